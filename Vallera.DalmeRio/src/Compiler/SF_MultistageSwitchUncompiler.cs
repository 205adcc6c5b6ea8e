/*
 * Rebuilds an SF_MultistageSwitch from a compiled binary stream, resolving tag and picture indices
 * through the DataSet. OnUncompiler lets the base class read its share of the stream first. It
 * then reads a version number and hands the rest of the stream either to the old-layout reader or
 * to the reader for versions 1002 to 1007. Both readers consume fields in one fixed order: surface
 * colors, alignment, read tag, per-state text, per-state images over the same state list, font,
 * shadow, authority, write and read tags, switch type and multistage settings. Any read added or
 * dropped shifts every later field, so the order must match the stream exactly.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_MultistageSwitchUncompiler 的摘要说明。
	/// </summary>
	public class SF_MultistageSwitchUncompiler:SF_ComponentUncompiler
	{
		private const int _ID=51;
		public SF_MultistageSwitchUncompiler():base()
		{
		}
		/// <summary>
		/// Supplies the concrete component that the base uncompiler fills with the data read below.
		/// </summary>
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_MultistageSwitch();
		}
		/// <summary>
		/// Reads the oldest layout, in which the switch type is the very first int. Blink speed and
		/// alignment are not stored per state here, so each state gets Slow and MiddleCenter.
		/// </summary>
		private void Uncompiler_1001(int version,IProject project,BaseComponent c,DataSet ds,Stream stream)
		{
			DataTable dtbl= ds.Tables["PictureTable"];
			BinaryReader reader=new BinaryReader(stream);
			SF_MultistageSwitch ctrl=c as SF_MultistageSwitch;

			int switchType=reader.ReadInt32();
			ctrl.PropSurface.SurfaceType=reader.ReadInt32();
			// The same count i covers both color arrays, so the stream holds i off colors followed
			// by i on colors.
			int i=reader.ReadInt32();
			for (int j=0;j<i;j++)
			{
				ctrl.PropSurface.OffColor[j]=DataConvert.IntToColor(reader.ReadInt32());
			}
			for (int j=0;j<i;j++)
			{
				ctrl.PropSurface.OnColor[j]=DataConvert.IntToColor(reader.ReadInt32());
			}
			ctrl.PropFonts.Align=DataConvert.IntToAlign(reader.ReadInt32());
			int t=reader.ReadInt32();
			// The tag index t is resolved to a GUID and a name through the DataSet; the read tag
			// is assigned again further down from a second index.
			ctrl.PropReadTag.ID=this.GetTagGuid(t,ds);
			ctrl.PropReadTag.Name=this.GetTagName(t,ds);
			this.GetTagType(t,ds);
			ctrl.PropState.StateFormat=(StateFormats)reader.ReadInt32();
			int n=reader.ReadInt32();
			// Clearing first makes the stream replace any default states. The image pass below
			// looks up these entries by position, so this text pass must create all n of them
			// first.
			ctrl.PropState.States.Clear();
			for (int j=0;j<n;j++)
			{
				Prop_StateItem_2 states=new Prop_StateItem_2();
				states.MinValue=reader.ReadUInt32();
				states.MaxValue=reader.ReadUInt32();
				// i is reused here as the per-state count of text strings.
				i=reader.ReadInt32();
				for (int k=0;k<i;k++)
				{
					states.Text.Text[k]=Vallera.DalmeRio.StringProcess.ReadString(reader);
				}
				states.Text.ForeColor=Vallera.DalmeRio.DataConvert.IntToColor(reader.ReadInt32());
				states.Text.BackColor=Vallera.DalmeRio.DataConvert.IntToColor(reader.ReadInt32());
				states.Text.BackTransparent=Convert.ToBoolean(reader.ReadInt32());
				states.Speed=GlistenSpeed.Slow;
				states.TextAlign=ContentAlignment.MiddleCenter;
				ctrl.PropState.States.Add(states);
			}
			// Two ints between the text and image passes are read and discarded so that the image
			// pass starts at the right offset.
			reader.ReadInt32();
			reader.ReadInt32();//flag信息
			// Walks the same n states in the same order; the min and max values read here
			// overwrite those from the text pass.
			for(int j=0;j<n;j++)
			{
				Prop_StateItem_2 state=(Prop_StateItem_2)ctrl.PropState.States[j];
				state.MinValue=reader.ReadUInt32();
				state.MaxValue=reader.ReadUInt32();
				i=reader.ReadInt32();
				for (int k=0;k<i;k++)
				{
					// Each stored picture index is turned into an image ID by looking it up in the
					// DataSet.
					state.Image.ImageID[k]=UncompilerHelper.GetImage(reader.ReadInt32(),ds);
				}
				state.Image.SizeMode=(SizeModes)reader.ReadInt32();
				state.Image.UseTransparent=Convert.ToBoolean(reader.ReadInt32());
				state.Image.TransparentColor=Vallera.DalmeRio.DataConvert.IntToColor(reader.ReadInt32());
				state.Speed=GlistenSpeed.Slow;
				state.ImageAlign=ContentAlignment.MiddleCenter;
			}
			// Name, size and style form one Font, which is applied to every font slot.
			string s=Vallera.DalmeRio.StringProcess.ReadString(reader);
			float pt=reader.ReadSingle();
			FontStyle fs=DataConvert.IntToFontStyle(reader.ReadInt32());
			ctrl.PropFonts.SetAllFont(new System.Drawing.Font(s,pt,fs));
			ctrl.PropShadow.IsUse=Convert.ToBoolean(reader.ReadInt32());
			ctrl.PropShadow.ShadowColor=Vallera.DalmeRio.DataConvert.IntToColor(reader.ReadInt32());
			ctrl.PropShadow.Offset_X=reader.ReadInt32();
			ctrl.PropShadow.Offset_Y=reader.ReadInt32();
			// This int and the one after authority are read only to advance the stream.
			reader.ReadInt32();
			ctrl.PropAuthority=reader.ReadInt32();
			reader.ReadInt32();//watch...
			t=reader.ReadInt32();
			ctrl.PropWriteTag.ID=this.GetTagGuid(t,ds);
			ctrl.PropWriteTag.Name=this.GetTagName(t,ds);
			// This second read-tag index overwrites the read tag set earlier from the first index.
			t=reader.ReadInt32();
			ctrl.PropReadTag.ID=this.GetTagGuid(t,ds);
			ctrl.PropReadTag.Name=this.GetTagName(t,ds);
			ctrl.PropMultistage.StateCount=reader.ReadInt32();
			ctrl.PropMultistage.StateOrder=(StateOrder)reader.ReadInt32();
			ctrl.PropMultistage.UseCyclle=Convert.ToBoolean(reader.ReadInt32());
			// switchType comes from the first int of the record: 10 selects Value, any other
			// number selects LSB.
			if(switchType==10)
			{
				ctrl.PropSwitchType=MultistageType.Value;
			}
			else
			{
				ctrl.PropSwitchType=MultistageType.LSB;
			}
		}
		/// <summary>
		/// Reads the layout for versions 1002 to 1007, adding fields by version: from 1004 the
		/// MouseDown and MouseUp macros, from 1006 two more macro blocks, and from 1007 per-state
		/// speed and alignment plus multi-font data. For example, version 1005 reads the two mouse
		/// macros but uses the single-font form and the default Slow/MiddleCenter values.
		/// </summary>
		private void Uncompiler_1002_1007(int version,IProject project,BaseComponent c,DataSet ds,Stream stream)
		{
			DataTable dtbl= ds.Tables["PictureTable"];
			BinaryReader reader=new BinaryReader(stream);
			SF_MultistageSwitch ctrl=c as SF_MultistageSwitch;
			ctrl.PropSurface.SurfaceType=reader.ReadInt32();
			int i=reader.ReadInt32();
			int j;
			for (j=0;j<i;j++)
			{
				ctrl.PropSurface.OffColor[j]=DataConvert.IntToColor(reader.ReadInt32());
			}
			for (j=0;j<i;j++)
			{
				ctrl.PropSurface.OnColor[j]=DataConvert.IntToColor(reader.ReadInt32());
			}
			ctrl.PropFonts.Align=DataConvert.IntToAlign(reader.ReadInt32());


			int t=reader.ReadInt32();//tag
			ctrl.PropReadTag.ID=this.GetTagGuid(t,ds);
			ctrl.PropReadTag.Name=this.GetTagName(t,ds);
			this.GetTagType(t,ds);


			ctrl.PropState.StateFormat=(StateFormats)reader.ReadInt32();
			int n=reader.ReadInt32();
			ctrl.PropState.States.Clear();
			for (j=0;j<n;j++)
			{
				Prop_StateItem_2 states=new Prop_StateItem_2();

				states.MinValue=reader.ReadUInt32();
				states.MaxValue=reader.ReadUInt32();

				i=reader.ReadInt32();
				for (int k=0;k<i;k++)
				{
					states.Text.Text[k]=Vallera.DalmeRio.StringProcess.ReadString(reader);
				}
				states.Text.ForeColor=Vallera.DalmeRio.DataConvert.IntToColor(reader.ReadInt32());
				states.Text.BackColor=Vallera.DalmeRio.DataConvert.IntToColor(reader.ReadInt32());
				states.Text.BackTransparent=Convert.ToBoolean(reader.ReadInt32());
				// Versions from 1007 store blink speed and text alignment for each state; older
				// ones get the defaults.
				if(version>=1007)
				{
					states.Speed=(GlistenSpeed)reader.ReadInt32();
					states.TextAlign=DataConvert.IntToAlign(reader.ReadInt32());
				}
				else
				{
					states.Speed=GlistenSpeed.Slow;
					states.TextAlign=ContentAlignment.MiddleCenter;
				}
				ctrl.PropState.States.Add(states);
			}


			//flag
			reader.ReadInt32();
			// Second of the two discarded ints between the text and image passes.
			reader.ReadInt32();

			
			for(j=0;j<n;j++)
			{
				Prop_StateItem_2 state=(Prop_StateItem_2)ctrl.PropState.States[j];
				state.MinValue=reader.ReadUInt32();
				state.MaxValue=reader.ReadUInt32();


				i=reader.ReadInt32();
				for (int k=0;k<i;k++)
				{
					state.Image.ImageID[k]=UncompilerHelper.GetImage(reader.ReadInt32(),ds);
				}
				state.Image.SizeMode=(SizeModes)reader.ReadInt32();
				state.Image.UseTransparent=Convert.ToBoolean(reader.ReadInt32());
				state.Image.TransparentColor=Vallera.DalmeRio.DataConvert.IntToColor(reader.ReadInt32());
				if(version>=1007)
				{
					state.Speed=(GlistenSpeed)reader.ReadInt32();
					state.ImageAlign=DataConvert.IntToAlign(reader.ReadInt32());
				}
				else
				{
					state.Speed=GlistenSpeed.Slow;
					state.ImageAlign=ContentAlignment.MiddleCenter;
				}
			}

			// Before 1007 one font is stored and shared by every slot; from 1007 UncompilerHelper
			// reads the fonts into PropFonts itself.
			if(version<1007)
			{
				string s=Vallera.DalmeRio.StringProcess.ReadString(reader);
				float pt=reader.ReadSingle();
				FontStyle fs=DataConvert.IntToFontStyle(reader.ReadInt32());
				ctrl.PropFonts.SetAllFont(new System.Drawing.Font(s,pt,fs));
			}
			else
			{
				UncompilerHelper.ReadMultiFont(reader,ctrl.PropFonts);
			}
			ctrl.PropShadow.IsUse=Convert.ToBoolean(reader.ReadInt32());
			ctrl.PropShadow.ShadowColor=Vallera.DalmeRio.DataConvert.IntToColor(reader.ReadInt32());
			ctrl.PropShadow.Offset_X=reader.ReadInt32();
			ctrl.PropShadow.Offset_Y=reader.ReadInt32();
			// This layout has four discarded ints around authority, one more than the 1001 layout.
			reader.ReadInt32();
			ctrl.PropAuthority=reader.ReadInt32();
			reader.ReadInt32();//watch...
			reader.ReadInt32();//watch...
			reader.ReadInt32();
			t=reader.ReadInt32();
			ctrl.PropWriteTag.ID=this.GetTagGuid(t,ds);
			ctrl.PropWriteTag.Name=this.GetTagName(t,ds);
			t=reader.ReadInt32();
			ctrl.PropReadTag.ID=this.GetTagGuid(t,ds);
			ctrl.PropReadTag.Name=this.GetTagName(t,ds);
			// Unlike the 1001 layout, the switch type sits here, near the end: 1 selects Value and
			// any other value selects LSB.
			if(reader.ReadInt32()==1)
			{
				ctrl.PropSwitchType=MultistageType.Value;
			}
			else
			{
				ctrl.PropSwitchType=MultistageType.LSB;
			}
			ctrl.PropMultistage.StateCount=reader.ReadInt32();
			ctrl.PropMultistage.StateOrder=(StateOrder)reader.ReadInt32();
			ctrl.PropMultistage.UseCyclle=Convert.ToBoolean(reader.ReadInt32());
			if(version>=1004)
			{
				// The two macros are read in a fixed order, MouseDown then MouseUp.
				ctrl.PropEventTable.GetEvent("MouseDown").MacroCode=UncompilerHelper.ReadMacroData(reader,ds);
				ctrl.PropEventTable.GetEvent("MouseUp").MacroCode=UncompilerHelper.ReadMacroData(reader,ds);
			}
			if(version>=1006)
			{
				// These two macro blocks are read only to advance the stream; their results are
				// not kept.
				UncompilerHelper.ReadMacroData(reader,ds);
				UncompilerHelper.ReadMacroData(reader,ds);
			}
		}

		/// <summary>
		/// The base part of the record is read first, so the version int comes right after it in
		/// the same stream.
		/// </summary>
		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream,int id)
		{
			base.OnUncompiler (project, c, ds, stream,id);
			BinaryReader reader=new BinaryReader(stream);
			int version=reader.ReadInt32();

			// For example, version 1001 takes the old layout, 1003 takes the newer one, and a
			// version above 1007 is also read with the 1007 rules.
			if(version<=1001)
			{
				Uncompiler_1001(version,project,c,ds,stream);
			}
			else
			{
				Uncompiler_1002_1007(version,project,c,ds,stream);
			}
		}
	}
}
