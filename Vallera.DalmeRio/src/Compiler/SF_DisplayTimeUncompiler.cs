/*
 * Rebuilds a display-time component from a binary stream, after the base class has read its own
 * leading part. Fields are read in a fixed order: version, text fore and back colors, a
 * transparency flag, time format, alignment, four shadow values, and then the font's family, size
 * and style. The reads below do not branch on the version value.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_DisplayTimeUncompiler : SF_ComponentUncompiler
	{
		const int _Version = 1000;
		const int _ID = 40;

		public SF_DisplayTimeUncompiler(){}

		protected override BaseComponent OnCreateComponent()
		{
			return new SF_DisplayTime();
		}

		protected override void OnUncompiler(IProject project, BaseComponent c, System.Data.DataSet ds, System.IO.Stream stream, int id)
		{
			base.OnUncompiler (project, c, ds, stream, id);    

			//data
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
     
            SF_DisplayTime dtime = c as SF_DisplayTime;
			
			// Reading the version moves the stream past it, so the reads below start on the right
			// field.
			int version = reader.ReadInt32();

			//Text¼ö¼ÓÁ¤º¸.
			dtime.PropStaticText.ForeColor		= DataConvert.IntToColor(reader.ReadInt32());
			dtime.PropStaticText.BackColor		= DataConvert.IntToColor(reader.ReadInt32());
			// Flags are stored as 32-bit ints, and Convert.ToBoolean maps 0 to false and any other
			// value to true.
			dtime.PropStaticText.BackTransparent	= Convert.ToBoolean(reader.ReadInt32());

			dtime.PropTimeFormat		=  reader.ReadInt32();

			dtime.PropFont.Align		= DataConvert.IntToAlign(reader.ReadInt32());

			//Shadow ¼ö¼ÓÁ¤º¸
			dtime.PropShadow.IsUse		= Convert.ToBoolean(reader.ReadInt32());
			dtime.PropShadow.ShadowColor= DataConvert.IntToColor(reader.ReadInt32());
			dtime.PropShadow.Offset_X	= reader.ReadInt32();
			dtime.PropShadow.Offset_Y	= reader.ReadInt32();

			//Font¼ö¼ÓÁ¤º¸.
            String fontFamily = StringProcess.ReadString(reader);
			// The font size is a 4-byte float, while the fields around it are Int32.
			float fontSize		= reader.ReadSingle();
            FontStyle fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());

            // The Font is built only after the family, size and style have all been read.
            dtime.PropFont.Font = new Font(fontFamily, fontSize, fontStyle);
        }
	}
}
