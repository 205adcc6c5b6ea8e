using System;
using System.Data;
using System.Drawing;
using System.IO;
namespace Vallera.DalmeRio.Compiler
{
    using Vallera.DalmeRio.Component;

    /// <summary>
    /// Summary description for SF_PictureCompiler.
    /// </summary>
    public class SF_PictureCompiler : SF_ComponentCompiler
    {
        private const int _Version = 1002;
        private const int _ID = 33;

        /// <summary>
        /// Constructor
        /// </summary>
        public SF_PictureCompiler()
        {
        }

        /// <summary>
        /// 取得編譯ID
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }

        /// <summary>
        /// 執行編譯
        /// </summary>
        /// <param name="c"></param>
        /// <param name="stream"></param>
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            // The cast throws for any component that is not an SF_Picture.
            SF_Picture pic = (SF_Picture)c;
            base.Compiler(c, resData, stream);
            BinaryWriter writer = new BinaryWriter(stream);

            // Version
            writer.Write(_Version);
            writer.Write(Convert.ToInt32(pic.PropImage2.UseTransparent));
            // The transparent color is reduced to the device color depth before it is packed.
            Color color = Vallera.DalmeRio.ImageProcess.ColorConvert(pic.PropImage2.TransparentColor,pic.ColorType ) ;
            writer.Write(DataConvert.ColorToInt(color) );
            
            //Image
            writer.Write((int)pic.PropImage2.SizeMode);
            // One image ID is written per language row. imageIds is indexed by each row's "Index", so
            // IDs come out in Index order whatever the row order. Index must cover 0..Count-1
            // exactly once, or an index goes out of range or a slot is left 0. OriginalIndex
            // selects the design-time image.
            DataTable LanguageTable = resData.Tables["LanguageTable"] ;
            writer.Write(LanguageTable.Rows.Count ) ;
            int[] imageIds = new int[LanguageTable.Rows.Count] ;
            foreach(DataRow row in LanguageTable.Rows)
            {
                int oriIndex = (int)row["OriginalIndex"] ;
                int index = (int)row["Index"] ;
                imageIds[index] = CompilerHelper.AddImage(c ,pic.PropImage2.ImageID[oriIndex] ,resData) ;
            }

            for(int i = 0 ; i < imageIds.Length; i++)
            {
                writer.Write(imageIds[i]);
            }

            //Align
            writer.Write(DataConvert.AlignToInt(pic.PropAlign)) ;

            //Offset
            writer.Write(Convert.ToInt32(pic.PropSizeOffset.H_IsUse));
            writer.Write(DataConvert.VarGuidToInt(pic.PropSizeOffset.H_VarTag.ID, resData));
            writer.Write(Convert.ToInt32(pic.PropSizeOffset.V_IsUse));
            writer.Write(DataConvert.VarGuidToInt(pic.PropSizeOffset.V_VarTag.ID, resData));
        }
    }
}
