/*
 * Rebuilds a jog button's settings from a compiled binary stream. OnUncompiler lets the base class
 * read its shared part first, then reads a version number and passes the same stream to
 * OnUncompiler_1000. That method reads every field in one fixed order: surface colors, off and on
 * text, off and on pictures, fonts, shadow, authority, function tags, limit, interval, timers, and
 * from version 1001 the mouse macros. Many ints are read and dropped only to move past header
 * values. The version thresholds 1001 and 1003 decide which fields the stream holds, so reads must
 * stay in step with the writer's layout.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_JogButtonUncompiler : SF_ComponentUncompiler
	{
		const int _ID=67;

		/// <summary>
		/// Reads the whole body in writer order; c is cast with as and is expected to be an
		/// SF_JogButton, and the stream must sit just past the version int that OnUncompiler
		/// consumed.
		/// </summary>
		private void OnUncompiler_1000(int version, IProject project , BaseComponent c, DataSet ds, Stream stream)
		{
			DataTable pictureTable=ds.Tables["PictureTable"];
			BinaryReader reader=new BinaryReader(stream);
			SF_JogButton myComp=c as SF_JogButton;

			//surface
			myComp.PropSurface.SurfaceType=reader.ReadInt32();
			//surface.OffColor.Length
			int len=reader.ReadInt32();
			// A single length covers both color arrays, so the stream holds len off colors
			// followed by len on colors; for example, len=2 means four color ints.
			for(int i=0;i<len;i++){myComp.PropSurface.OffColor[i]=DataConvert.IntToColor(reader.ReadInt32());}
			for(int i=0;i<len;i++){myComp.PropSurface.OnColor[i]=DataConvert.IntToColor(reader.ReadInt32());}
			myComp.PropFonts.Align=DataConvert.IntToAlign(reader.ReadInt32());

			//text state
			reader.ReadInt32(); //State
			// These header ints are read only to advance the stream; their values are not used.
			reader.ReadInt32(); //defaultState
			//offSTate 
			reader.ReadInt32(); //state=text
			//count
			reader.ReadInt32(); //count=1
			//Text count
			len=reader.ReadInt32();
			// Each of the len entries is a string read by StringProcess and stored in the matching
			// off-text slot.
			for( int i=0 ; i < len ; i++)	myComp.PropOffText.Text[i]=StringProcess.ReadString( reader );
			myComp.PropOffText.ForeColor=DataConvert.IntToColor(reader.ReadInt32());
			myComp.PropOffText.BackColor=DataConvert.IntToColor(reader.ReadInt32());
			myComp.PropOffText.BackTransparent=Convert.ToBoolean(reader.ReadInt32());
			// Version 1001 and later store two extra ints per state, which are skipped here.
			if( version >= 1001 )
			{
				reader.ReadInt32();
				reader.ReadInt32();
			}
			//OnState
			reader.ReadInt32();
			reader.ReadInt32();
			//Text Count
			len=reader.ReadInt32();
			// The on-state text uses the same layout as the off state: a count, that many strings,
			// then the colors and the transparency flag.
			for( int i=0 ; i < len ; i++)	myComp.PropOnText.Text[i]=StringProcess.ReadString( reader );
			myComp.PropOnText.ForeColor=DataConvert.IntToColor(reader.ReadInt32());
			myComp.PropOnText.BackColor=DataConvert.IntToColor(reader.ReadInt32());
			myComp.PropOnText.BackTransparent=Convert.ToBoolean(reader.ReadInt32());
			if( version >= 1001 )
			{
				reader.ReadInt32();
				reader.ReadInt32();
			}

			//picture
			reader.ReadInt32(); //image state
			reader.ReadInt32(); //defaultState
			reader.ReadInt32(); //count=1
			reader.ReadInt32(); //state=offstate
			reader.ReadInt32(); //count=1	
			// The stored int is resolved to the picture's image id through the resource tables in
			// ds.
			myComp.PropOffPicture.ImageID=UncompilerHelper.GetImage(reader.ReadInt32(), ds);		//ImageID
			myComp.PropOffPicture.SizeMode=(Property.SizeModes)reader.ReadInt32();		//SizeModes
			myComp.PropOffPicture.UseTransparent=Convert.ToBoolean(reader.ReadInt32());		//UseTransparent
			myComp.PropOffPicture.TransparentColor=DataConvert.IntToColor(reader.ReadInt32());	//TransparentColor
			if( version >= 1001 )
			{
				reader.ReadInt32();
				reader.ReadInt32();
			}
			// One more int lies between the off and on picture states and is dropped.
			reader.ReadInt32();
			//OnState
			reader.ReadInt32();
			reader.ReadInt32();
			// The on picture repeats the off picture's layout: image, size mode, transparency flag
			// and transparent color.
			myComp.PropOnPicture.ImageID=UncompilerHelper.GetImage(reader.ReadInt32(), ds );		//Imge Index
			myComp.PropOnPicture.SizeMode=(Property.SizeModes)reader.ReadInt32();		//SizeModes
			myComp.PropOnPicture.UseTransparent=Convert.ToBoolean(reader.ReadInt32());
			myComp.PropOnPicture.TransparentColor=DataConvert.IntToColor(reader.ReadInt32());	//transparent color
			if( version >= 1001 )
			{
				reader.ReadInt32();
				reader.ReadInt32();
			}

			//font
			if( version <= 1001 )
			{
				// Versions up to 1001 store one font (name, size, style) that is applied to every
				// font slot, and later versions use ReadMultiFont; for example, version 1001 takes
				// this branch and version 1002 takes the other.
				string fontName=StringProcess.ReadString( reader );
				float fontSize=reader.ReadSingle();
				FontStyle fontStyle=DataConvert.IntToFontStyle( reader.ReadInt32() );
				myComp.PropFonts.SetAllFont( new Font( fontName , fontSize , fontStyle ) );
			}
			else
			{
				UncompilerHelper.ReadMultiFont( reader , myComp.PropFonts );
			}

			//Shadow
			myComp.PropShadow.IsUse=Convert.ToBoolean(reader.ReadInt32());
			myComp.PropShadow.ShadowColor=DataConvert.IntToColor(reader.ReadInt32());
			myComp.PropShadow.Offset_X=reader.ReadInt32();
			myComp.PropShadow.Offset_Y=reader.ReadInt32();							

			//others
			myComp.PropAuthority=reader.ReadInt32();
			myComp.PropFunction.IncreaseMode=(IncreaseMode)reader.ReadInt32();

			// A single tag index gives both the GUID and the name of the write tag through ds.
			int tagIndex=reader.ReadInt32();
			myComp.PropFunction.PropWriteTag.ID=GetTagGuid( tagIndex , ds );
			myComp.PropFunction.PropWriteTag.Name=GetTagName( tagIndex , ds );

			tagIndex=reader.ReadInt32();
			myComp.PropFunction.PropReadTag.ID=GetTagGuid( tagIndex , ds );
			myComp.PropFunction.PropReadTag.Name=GetTagName( tagIndex , ds );
			// The read tag's type decides below whether Limit is signed or unsigned and whether
			// Interval is a float.
			DataTypes tagType=GetTagType( tagIndex , ds );
			// From version 1003 a LimitType comes first: 0 means a constant limit follows, and any
			// other value means a tag index follows.
			if( version >= 1003 )
			{
				myComp.PropFunction.LimitType=reader.ReadInt32();
				if( myComp.PropFunction.LimitType==0 )
				{
					// DataTypes is tested as flags here, so any type with the Signed bit set reads
					// a signed Int32.
					if( (tagType & DataTypes.Signed) != 0 )
					{
						//有符?
						myComp.PropFunction.Limit=reader.ReadInt32();
					}
					else
					{
						myComp.PropFunction.Limit=reader.ReadUInt32();
					}
					myComp.PropFunction.LimitTag.ID=Guid.Empty;
				}
				else
				{
					// In tag mode the stream carries no constant, so Limit is set to 100 and the
					// following int is the limit tag's index.
					myComp.PropFunction.Limit=100;
					tagIndex=reader.ReadInt32();
					myComp.PropFunction.LimitTag.ID=GetTagGuid( tagIndex , ds );
					myComp.PropFunction.LimitTag.Name=GetTagName( tagIndex , ds );
				}
			}
			else
			{
				// Older streams only hold a constant limit, so the mode is forced to 0 and the
				// limit tag is cleared.
				myComp.PropFunction.LimitType=0;
				myComp.PropFunction.LimitTag.ID=Guid.Empty;
				if( (tagType & DataTypes.Signed) != 0 )
				{
					myComp.PropFunction.Limit=reader.ReadInt32();
				}
				else
				{
					myComp.PropFunction.Limit=reader.ReadUInt32();
				}
			}

			// Interval is read as a Single only when the tag type equals Float exactly; every
			// other type reads an Int32.
			if( tagType == DataTypes.Float )
			{
				myComp.PropFunction.Interval=Convert.ToDecimal( reader.ReadSingle() );
			}
			else
			{
				myComp.PropFunction.Interval=reader.ReadInt32();
			}
			myComp.PropFunction.Timer1=reader.ReadInt32();
			myComp.PropFunction.Timer2=reader.ReadInt32();

			//macro
			if( version >= 1001 )
			{
				// MouseDown comes before MouseUp in the stream; swapping them would attach each
				// macro to the wrong event.
				myComp.PropEventTable.GetEvent("MouseDown").MacroCode=UncompilerHelper.ReadMacroData( reader , ds );
				myComp.PropEventTable.GetEvent("MouseUp").MacroCode=UncompilerHelper.ReadMacroData( reader , ds );
			}
		}

		protected override BaseComponent OnCreateComponent()
		{
			return new SF_JogButton();
		}
		/// <summary>
		/// The base class reads the shared component data first; the version int that follows picks
		/// the layout that OnUncompiler_1000 reads.
		/// </summary>
		protected override void OnUncompiler(IProject project  , BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler (project , c, ds, stream, id);

			BinaryReader reader=new BinaryReader(stream);
			int version=reader.ReadInt32();
			OnUncompiler_1000( version , project , c , ds , stream );
		}
	}
}
