/*
 * Reads a SIP button's settings from a compiled binary stream into a new SF_BSipButton.
 * OnCreateComponent supplies the component. OnUncompiler lets the base class read its shared data,
 * reads a version integer, and then hands the stream to Uncompiler_1007. Uncompiler_1007 reads the
 * remaining fields in a fixed order: surface colours, label alignment, off and on label texts, off
 * and on pictures, multi-language fonts, shadow, authority, the comm value and the MouseDown
 * macro. Every field is positional, so reading must match the order and number of values the
 * writer produced. Picture IDs and macro data are resolved against the DataSet passed along.
 */
using System;
using System.IO;
using System.Data;

using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// This is SipButton Uncompiler
    /// </summary>
    public class SF_BSipButtonUncompiler : SF_ComponentUncompiler
    {
        const int _ID = 97;

        public SF_BSipButtonUncompiler()
        {
        }

        /// <summary>
        /// Returns a new SF_BSipButton. Uncompiler_1007 casts comp with as, so a component of any
        /// other type would leave current null and throw on the first property write.
        /// </summary>
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_BSipButton();
        }

        /// <summary>
        /// Reads each field in stream order. Most values are 32-bit integers; the rest are strings,
        /// fonts or macro data read by helpers. One missing or extra read shifts every later field.
        /// </summary>
        private void Uncompiler_1007(int version, IProject project, BaseComponent comp, 
            DataSet ds, Stream stream)
        {
            DataTable table = ds.Tables["PictureTable"];
            BinaryReader br = new BinaryReader(stream);
            SF_BSipButton current = comp as SF_BSipButton;
            //Surface            
            current.PropSurface.SurfaceType = br.ReadInt32();
            // A single count sizes both colour loops. With count 2, the stream holds two off
            // colours followed by two on colours, four integers in all.
            int count = br.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                current.PropSurface.OffColor[i] = DataConvert.IntToColor(br.ReadInt32());
            }
            for (int i = 0; i < count; ++i)
            {
                current.PropSurface.OnColor[i] = DataConvert.IntToColor(br.ReadInt32());
            }
            //Label
            current.PropFonts.Align = DataConvert.IntToAlign(br.ReadInt32());
			// These four integers, like the later dummy runs, are read only to move past reserved
			// slots in the layout, and their values are discarded.
			int dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();

            //Off label text
            count = br.ReadInt32();
            // Each entry is read by StringProcess.ReadString, so the bytes consumed depend on the
            // strings, not only on count.
            for (int i = 0; i < count; ++i)
            {
                current.PropOffText.Text[i] = StringProcess.ReadString(br);
            }
            current.PropOffText.ForeColor = DataConvert.IntToColor(br.ReadInt32());
            current.PropOffText.BackColor = DataConvert.IntToColor(br.ReadInt32());
            // Convert.ToBoolean turns any nonzero integer into true and 0 into false.
            current.PropOffText.BackTransparent = Convert.ToBoolean(br.ReadInt32());
            //Dummy
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
            //On label text
            count = br.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                current.PropOnText.Text[i] = StringProcess.ReadString(br);
            }
            current.PropOnText.ForeColor = DataConvert.IntToColor(br.ReadInt32());
            current.PropOnText.BackColor = DataConvert.IntToColor(br.ReadInt32());
            current.PropOnText.BackTransparent = Convert.ToBoolean(br.ReadInt32());
            //Dummy
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			//Off Picture
			current.PropOffPicture.ImageID = UncompilerHelper.GetImage(br.ReadInt32(), ds);
			// The integer is cast straight to SizeModes with no range check.
			current.PropOffPicture.SizeMode = (SizeModes)br.ReadInt32();
			current.PropOffPicture.UseTransparent = Convert.ToBoolean(br.ReadInt32());
			current.PropOffPicture.TransparentColor = DataConvert.IntToColor(br.ReadInt32());
			//Dummy
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
			//On Picture
			current.PropOnPicture.ImageID = UncompilerHelper.GetImage(br.ReadInt32(),ds);
			current.PropOnPicture.SizeMode = (SizeModes)br.ReadInt32();
			current.PropOnPicture.UseTransparent = Convert.ToBoolean(br.ReadInt32());
			current.PropOnPicture.TransparentColor = DataConvert.IntToColor(br.ReadInt32());			
			//Dummy
			dummy = br.ReadInt32();
			dummy = br.ReadInt32();
            //Multiple language font
            UncompilerHelper.ReadMultiFont(br, current.PropFonts);
            // Shadow
            current.PropShadow.IsUse = Convert.ToBoolean(br.ReadInt32());
            current.PropShadow.ShadowColor = DataConvert.IntToColor(br.ReadInt32());
            current.PropShadow.Offset_X = br.ReadInt32();
            current.PropShadow.Offset_Y = br.ReadInt32();
            //Dummy
			dummy = br.ReadInt32();

            current.PropAuthority = br.ReadInt32();
            //Dummy
            dummy = br.ReadInt32();
            // The integer is stored unchanged in the public comm field of PropSipButton.
            current.PropSipButton.comm = br.ReadInt32();
            //MacroSet
            current.PropEventTable.GetEvent("MouseDown").MacroCode = UncompilerHelper.ReadMacroData(br, ds);
        }

        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, 
            Stream stream, int id)
        {
            // The base class reads its shared data first, so the version integer read next comes
            // after whatever the base consumed from the same stream.
            base.OnUncompiler(project, c, ds, stream, id);

            // This new reader continues from the stream position the base call left.
            BinaryReader br=new BinaryReader(stream);
            int version = br.ReadInt32();
			// Uncompiler_1007 reads one fixed layout, and the version value does not change which
			// fields it reads.
			Uncompiler_1007(version, project, c, ds, stream);
        }
    }
}
