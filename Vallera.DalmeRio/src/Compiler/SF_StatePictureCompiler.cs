/*
 * Serializes a state-picture component into a binary stream. After the base compiler writes its
 * shared part, it writes a version and the read tag's index. It then writes the state list twice:
 * first with per-language images and display settings, then with per-language texts and colors. It
 * finishes with the fonts and the shadow settings. Per-language values are reordered through the
 * LanguageTable rows so each lands at its target index, and a reader must take the fields in
 * exactly this order.
 */
using System;
using System.Data;
using Vallera.DalmeRio.Component;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio; 

namespace Vallera.DalmeRio.Compiler
{
    public class SF_StatePictureCompiler : SF_ComponentCompiler
    {

        private const int _Version = 1002 ;
        /// <summary>
        /// Type number that GetObjectID returns for every state-picture component.
        /// </summary>
        private const int _ID = 23 ;
        public SF_StatePictureCompiler() : base() { }

        #region IComponentCompiler 成员

        public override int GetObjectID(Vallera.DalmeRio.Component.BaseComponent c)
        {
            return _ID;
        }

        public override void Compiler(Vallera.DalmeRio.Component.BaseComponent c, DataSet resData, Stream stream)
        {
            SF_StatePicture comp = (SF_StatePicture)c;
            // The base block goes first, so this compiler's version and fields follow it in the
            // stream.
            base.Compiler(c, resData, stream);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(_Version);

            // The read tag's Guid is written as an int that DataConvert resolves against resData.
            writer.Write(DataConvert.VarGuidToInt(comp.PropReadTag.ID, resData)); //read tag
            DataTable languageTable = resData.Tables["LanguageTable"];
            
            writer.Write((int)comp.PropState.StateFormat);
            writer.Write(comp.PropState.States.Count);
            foreach (Prop_StateItem_2 p in comp.PropState.States)
            {
                writer.Write(p.MinValue);
                writer.Write(p.MaxValue);
                writer.Write(languageTable.Rows.Count);

                // The array is sized by the language row count and filled by each row's Index, so
                // every Index must lie in 0..Count-1. For example, a row with OriginalIndex 2 and
                // Index 0 writes the state's third image first. A slot no row fills is written as
                // 0.
                int[] imageIDArr = new int[languageTable.Rows.Count];
                foreach (DataRow row in languageTable.Rows)
                {
                    int originalIndex = (int)row["OriginalIndex"];
                    int targetIndex = (int)row["Index"];
                    // AddImage registers the chosen language's image in resData and returns the id
                    // stored in the stream.
                    imageIDArr[targetIndex] = CompilerHelper.AddImage(comp, p.Image.ImageID[originalIndex], resData);
                }				
                for (int i = 0; i < imageIDArr.Length; i ++)
                {
                    writer.Write(imageIDArr[i]);
                }

                writer.Write((int)p.Image.SizeMode);
                writer.Write(Convert.ToInt32(p.Image.UseTransparent));
                // Only the image's transparent color is converted to the component's ColorType
                // before being packed into an int.
                Color realColor = ImageProcess.ColorConvert(p.Image.TransparentColor, comp.ColorType);
                writer.Write(DataConvert.ColorToInt(realColor));
                writer.Write((int)p.Speed);
                writer.Write(DataConvert.AlignToInt(p.ImageAlign) ) ;
            }

            // The second pass repeats the format, count and value ranges, so the text block
            // carries its own header like the image block.
            writer.Write((int)comp.PropState.StateFormat);
            writer.Write(comp.PropState.States.Count);
            foreach (Prop_StateItem_2 p in comp.PropState.States)
            {
                writer.Write(p.MinValue);
                writer.Write(p.MaxValue);
                writer.Write(languageTable.Rows.Count);
				
                // A slot no row fills stays null and is still handed to WriteString.
                string[] stringArr = new string[languageTable.Rows.Count];
                foreach (DataRow row in languageTable.Rows)
                {
                    int originalIndex = (int)row["OriginalIndex"];
                    int targetIndex = (int)row["Index"];
                    stringArr[targetIndex] = p.Text.Text[originalIndex];
                }

			    foreach (string s in stringArr)
                {
                    StringProcess.WriteString(writer, s);
                }
                writer.Write(DataConvert.ColorToInt(p.Text.ForeColor));
                writer.Write(DataConvert.ColorToInt(p.Text.BackColor));
                writer.Write(Convert.ToInt32(p.Text.BackTransparent));
                writer.Write((int)p.Speed);
                writer.Write(DataConvert.AlignToInt(p.TextAlign));
            }
            // Fonts and then shadow settings close the record after both state blocks.
            CompilerHelper.WriterMultiFont(writer, resData, comp.PropFonts);
            writer.Write(Convert.ToInt32(comp.PropShadow.IsUse));
            writer.Write(DataConvert.ColorToInt(comp.PropShadow.ShadowColor));
            writer.Write(comp.PropShadow.Offset_X);
            writer.Write(comp.PropShadow.Offset_Y);
        }

        #endregion
    }
}
