/*
 * Rebuilds a picture component from its compiled binary stream. The base class reads the shared
 * properties first. Then come a version number, the transparency flag and colour, the size mode, a
 * counted list of image ids (each resolved through the DataSet), and, for version 1002 or later,
 * the horizontal and vertical size-offset settings. Every value is an Int32 read in a fixed order,
 * so the stream must have been written in exactly this sequence.
 */
using System;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_PictureUncompiler : SF_ComponentUncompiler
    {
        private const int _Version = 1000;
        private const int _ID = 33;

        /// <summary>
        /// Returns a fresh SF_Picture; OnUncompiler below reads into c through a cast to
        /// SF_Picture.
        /// </summary>
        protected override Component.BaseComponent OnCreateComponent()
        {
            return new Component.SF_Picture();
        }

        protected override void OnUncompiler(Project.IProject project, Component.BaseComponent c, DataSet ds, Stream stream, int id)
        {
            //繼承基本屬性
            base.OnUncompiler(project, c, ds, stream, id);

            DataTable t = ds.Tables["PictureTable"];

            //多媒體資料是可有可無的, 這邊不須做error handle

            BinaryReader br = new BinaryReader(stream);
            SF_Picture picture = c as SF_Picture;
            //Check Version
            int version = br.ReadInt32();
            //Transparnet and Color
            picture.PropImage2.UseTransparent = Convert.ToBoolean(br.ReadInt32());
            picture.PropImage2.TransparentColor = DataConvert.IntToColor(br.ReadInt32());
            // The stored Int32 is cast directly to the SizeModes enum.
            picture.PropImage2.SizeMode = (Property.SizeModes)br.ReadInt32();
            //Image
            int imageCount = br.ReadInt32();
            // Each entry is one Int32 id, resolved by UncompilerHelper.GetImage against the
            // DataSet and stored at the same index i; with a count of 0, no ids are read.
            for (int i = 0; i < imageCount; i++)
            {
                int imageId = br.ReadInt32();
                picture.PropImage2.ImageID[i] = UncompilerHelper.GetImage(imageId, ds);
            }

            //大小參數設定
            if (version >= 1002)
            {
                // Only streams whose version is 1002 or later carry these four Int32s, in this
                // order: horizontal flag, horizontal tag id, vertical flag, vertical tag id; older
                // streams stop after the images.
                picture.PropSizeOffset.H_IsUse = Convert.ToBoolean(br.ReadInt32());
                int TagID = br.ReadInt32();
                // GetTagGuid turns the stored integer tag id back into the tag's Guid by looking
                // it up in the DataSet.
                picture.PropSizeOffset.H_VarTag.ID = GetTagGuid(TagID, ds);
                picture.PropSizeOffset.V_IsUse = Convert.ToBoolean(br.ReadInt32());
                TagID = br.ReadInt32();
                picture.PropSizeOffset.V_VarTag.ID = GetTagGuid(TagID, ds);
            }
        }
    }
}
