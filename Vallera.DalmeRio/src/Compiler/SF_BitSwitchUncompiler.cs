/*
 * Rebuilds a bit-switch component from compiled binary data, so that a compiled project can be
 * turned back into editable components. OnUncompiler first lets the base class read its part of
 * the stream, then reads a version number and hands the same stream to one of three readers, each
 * for one binary layout. Each reader fills the switch's surface, texts, pictures, fonts, shadow,
 * authority, switch type and tags in the exact order that layout stores them. Tag and image values
 * are stored as numbers and are looked up in the project DataSet to get tag IDs, tag names and
 * image IDs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using Vallera;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// <para class="zh-cn">开关图元反编译类。</para>
	/// </summary>
	public class SF_BitSwitchUncompiler : SF_ComponentUncompiler
	{
		private const int _ID = 50;
	
		/// <summary>
		/// <para class="zh-cn">构造函数。</para>
		/// </summary>
		public SF_BitSwitchUncompiler()
		{
		}

		#region 重写基类方法

		/// <summary>
		/// <para class="zh-cn">根据类标识创建图元的实例。</para>
		/// </summary>
		/// <returns>图元的实例引用。</returns>
		protected override BaseComponent OnCreateComponent()
		{
			// The Uncompiler_ methods cast the component they receive to SF_BitSwitch, so they
			// expect an instance like this one; any other type leaves their bitSwitch variable
			// null.
			return new SF_BitSwitch();
		}

		/// <summary>
		/// <para class="zh-cn">转换版本1001。</para>
		/// </summary>
		/// <param name="project">工程引用。</param>
		/// <param name="c">对应的图元引用。</param>
		/// <param name="ds">工程数据集。</param>
		/// <param name="stream">二进制流引用。</param>
		private void Uncompiler_1001(IProject project, BaseComponent c, DataSet ds, System.IO.Stream stream)
		{
			DataTable pictureTable = ds.Tables["PictureTable"];

			// The new reader starts wherever the stream currently is, so reading continues
			// directly after the version number that OnUncompiler already consumed.
			BinaryReader reader = new BinaryReader(stream);
			SF_BitSwitch bitSwitch = c as SF_BitSwitch;

			int switchType;
			int tempIndex;

			// In the 1001 layout the switch type comes first, while later layouts store it near
			// the end, so it is kept here and applied only in the switch at the end.
			switchType = reader.ReadInt32();
			bitSwitch.PropSurface.SurfaceType = reader.ReadInt32(); 
			// One count is used for both colour lists: a count of 2 reads two off colours and then
			// two on colours, four ints in all.
			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropSurface.OffColor[index] = DataConvert.IntToColor(reader.ReadInt32());
			}
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropSurface.OnColor[index] = DataConvert.IntToColor(reader.ReadInt32());
			}

			bitSwitch.PropFonts.Align = DataConvert.IntToAlign(reader.ReadInt32());

			// This index is resolved to a tag ID and a tag name through the DataSet; for a Toggle
			// switch the final switch replaces both with a second index.
			tempIndex = reader.ReadInt32();
			bitSwitch.PropReadTag.ID = GetTagGuid(tempIndex, ds);
			bitSwitch.PropReadTag.Name = GetTagName(tempIndex, ds);

			GetTagType(tempIndex, ds);

			// These four ints are read only to move past them, so that the off-text count that
			// follows is read from the right position.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			// The count tells how many off-text strings follow; each string is read with
			// StringProcess.ReadString.
			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropOffText.Text[index] = StringProcess.ReadString(reader);
			}

			bitSwitch.PropOffText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOffText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			// Convert.ToBoolean maps 0 to false and any other int to true.
			bitSwitch.PropOffText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

			reader.ReadInt32();
			reader.ReadInt32();

			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropOnText.Text[index] = StringProcess.ReadString(reader);
			}

			bitSwitch.PropOnText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOnText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOnText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			// The stored value is resolved through the DataSet to the image ID; the size mode that
			// follows is cast directly to SizeModes.
			bitSwitch.PropOffPicture.ImageID = UncompilerHelper.GetImage(reader.ReadInt32(), ds);
			bitSwitch.PropOffPicture.SizeMode = (SizeModes)reader.ReadInt32();
			bitSwitch.PropOffPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropOffPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			bitSwitch.PropOnPicture.ImageID = UncompilerHelper.GetImage(reader.ReadInt32(), ds);
			bitSwitch.PropOnPicture.SizeMode = (SizeModes)reader.ReadInt32();
			bitSwitch.PropOnPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropOnPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			string fontName;
			float emSize;
			FontStyle fontStyle;
			fontName = StringProcess.ReadString(reader);
			emSize = reader.ReadSingle();
			fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
			// A single font is stored in this layout, and SetAllFont applies it to the switch's
			// whole font set.
			bitSwitch.PropFonts.SetAllFont(new System.Drawing.Font(fontName, emSize, fontStyle));

			bitSwitch.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropShadow.Offset_X = reader.ReadInt32();
			bitSwitch.PropShadow.Offset_Y = reader.ReadInt32();

			reader.ReadInt32();
			// The int read just before authority and the one after it are consumed only to keep
			// the stream in step.
			bitSwitch.PropAuthority = reader.ReadInt32();

			reader.ReadInt32();

			// Each of the four known types reads one write-tag index, and Toggle also reads a
			// read-tag index; a value that matches no case reads nothing more.
			switch((BitSwitchType)switchType)
			{
				case BitSwitchType.SetOn:
					bitSwitch.PropSwitchType = BitSwitchType.SetOn;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.SetOff:
					bitSwitch.PropSwitchType = BitSwitchType.SetOff;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.Momentary:
					bitSwitch.PropSwitchType = BitSwitchType.Momentary;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.Toggle:
					bitSwitch.PropSwitchType = BitSwitchType.Toggle;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);

					// This second index overrides the read tag that was set from the earlier index
					// in this method.
					tempIndex = reader.ReadInt32();
					bitSwitch.PropReadTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropReadTag.Name = GetTagName(tempIndex, ds);

					break;
			}
		}

		/// <summary>
		/// Handles layouts 1002 to 1006, which match 1001 except that the switch type is stored
		/// after the authority fields and event macros may follow the tags, depending on the
		/// version number.
		/// </summary>
		private void Uncompiler_1002_1006(int version, IProject project, BaseComponent c, DataSet ds, System.IO.Stream stream)
		{
			DataTable pictureTable = ds.Tables["PictureTable"];

			BinaryReader reader = new BinaryReader(stream);
			SF_BitSwitch bitSwitch = c as SF_BitSwitch;

			int switchType;
			int tempIndex;

			bitSwitch.PropSurface.SurfaceType = reader.ReadInt32(); 
			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropSurface.OffColor[index] = DataConvert.IntToColor(reader.ReadInt32());
			}
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropSurface.OnColor[index] = DataConvert.IntToColor(reader.ReadInt32());
			}

			bitSwitch.PropFonts.Align = DataConvert.IntToAlign(reader.ReadInt32());

			tempIndex = reader.ReadInt32();
			bitSwitch.PropReadTag.ID = GetTagGuid(tempIndex, ds);
			bitSwitch.PropReadTag.Name = GetTagName(tempIndex, ds);

			GetTagType(tempIndex, ds);

			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropOffText.Text[index] = StringProcess.ReadString(reader);
			}

			bitSwitch.PropOffText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOffText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOffText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

			reader.ReadInt32();
			reader.ReadInt32();

			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropOnText.Text[index] = StringProcess.ReadString(reader);
			}

			bitSwitch.PropOnText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOnText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOnText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			bitSwitch.PropOffPicture.ImageID = UncompilerHelper.GetImage(reader.ReadInt32(), ds);
			bitSwitch.PropOffPicture.SizeMode = (SizeModes)reader.ReadInt32();
			bitSwitch.PropOffPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropOffPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			bitSwitch.PropOnPicture.ImageID = UncompilerHelper.GetImage(reader.ReadInt32(), ds);
			bitSwitch.PropOnPicture.SizeMode = (SizeModes)reader.ReadInt32();
			bitSwitch.PropOnPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropOnPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			string fontName;
			float emSize;
			FontStyle fontStyle;
			fontName = StringProcess.ReadString(reader);
			emSize = reader.ReadSingle();
			fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
			bitSwitch.PropFonts.SetAllFont(new System.Drawing.Font(fontName, emSize, fontStyle));

			bitSwitch.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropShadow.Offset_X = reader.ReadInt32();
			bitSwitch.PropShadow.Offset_Y = reader.ReadInt32();

			reader.ReadInt32();
			bitSwitch.PropAuthority = reader.ReadInt32();

			reader.ReadInt32();

			// Here the switch type sits between two ints that are only consumed, so the
			// type-specific tag indices are read directly after the second one.
			switchType = reader.ReadInt32();

			reader.ReadInt32();

			switch((BitSwitchType)switchType)
			{
				case BitSwitchType.SetOn:
					bitSwitch.PropSwitchType = BitSwitchType.SetOn;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.SetOff:
					bitSwitch.PropSwitchType = BitSwitchType.SetOff;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.Momentary:
					bitSwitch.PropSwitchType = BitSwitchType.Momentary;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.Toggle:
					bitSwitch.PropSwitchType = BitSwitchType.Toggle;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);

					tempIndex = reader.ReadInt32();
					bitSwitch.PropReadTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropReadTag.Name = GetTagName(tempIndex, ds);

					break;
			}

			// Versions 1004 and 1005 add the MouseDown and MouseUp macros, and 1006 adds OnMacro
			// and OffMacro after them; each ReadMacroData call must happen in this order to match
			// the stream.
			if(version >= 1004)
			{
				bitSwitch.PropEventTable.GetEvent("MouseDown").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
				bitSwitch.PropEventTable.GetEvent("MouseUp").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
			}

			if(version >= 1006)
			{
				bitSwitch.PropEventTable.GetEvent("OnMacro").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
				bitSwitch.PropEventTable.GetEvent("OffMacro").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
			}
		}

		/// <summary>
		/// Used for 1007 and for every newer version number; compared with 1002 to 1006 it skips
		/// more ints between fields, reads a multi-font block instead of one font, and always reads
		/// all four event macros.
		/// </summary>
		private void Uncompiler_1007(int version, IProject project, BaseComponent c, DataSet ds, System.IO.Stream stream)
		{
			DataTable pictureTable = ds.Tables["PictureTable"];

			BinaryReader reader = new BinaryReader(stream);
			SF_BitSwitch bitSwitch = c as SF_BitSwitch;

			int switchType;
			int tempIndex;

			bitSwitch.PropSurface.SurfaceType = reader.ReadInt32(); 
			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropSurface.OffColor[index] = DataConvert.IntToColor(reader.ReadInt32());
			}
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropSurface.OnColor[index] = DataConvert.IntToColor(reader.ReadInt32());
			}

			bitSwitch.PropFonts.Align = DataConvert.IntToAlign(reader.ReadInt32());

			tempIndex = reader.ReadInt32();
			bitSwitch.PropReadTag.ID = GetTagGuid(tempIndex, ds);
			bitSwitch.PropReadTag.Name = GetTagName(tempIndex, ds);

			GetTagType(tempIndex, ds);

			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropOffText.Text[index] = StringProcess.ReadString(reader);
			}

			bitSwitch.PropOffText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOffText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOffText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

			// This layout has four ints between the off-text colours and the on-text count, where
			// older layouts have two.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			tempIndex = reader.ReadInt32();
			for(int index = 0; index < tempIndex; index++)
			{
				bitSwitch.PropOnText.Text[index] = StringProcess.ReadString(reader);
			}

			bitSwitch.PropOnText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOnText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropOnText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

			// Seven ints come before the off-picture fields here, where older layouts have five.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			bitSwitch.PropOffPicture.ImageID = UncompilerHelper.GetImage(reader.ReadInt32(), ds);
			bitSwitch.PropOffPicture.SizeMode = (SizeModes)reader.ReadInt32();
			bitSwitch.PropOffPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropOffPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			// Five ints come before the on-picture fields here, where older layouts have three.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			bitSwitch.PropOnPicture.ImageID = UncompilerHelper.GetImage(reader.ReadInt32(), ds);
			bitSwitch.PropOnPicture.SizeMode = (SizeModes)reader.ReadInt32();
			bitSwitch.PropOnPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropOnPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			reader.ReadInt32();
			reader.ReadInt32();

			// ReadMultiFont fills the font set from the stream and takes the place of the single
			// name, size and style read in older layouts.
			UncompilerHelper.ReadMultiFont(reader, bitSwitch.PropFonts);

			bitSwitch.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			bitSwitch.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
			bitSwitch.PropShadow.Offset_X = reader.ReadInt32();
			bitSwitch.PropShadow.Offset_Y = reader.ReadInt32();

			reader.ReadInt32();
			bitSwitch.PropAuthority = reader.ReadInt32();

			reader.ReadInt32();

			switchType = reader.ReadInt32();

			reader.ReadInt32();

			switch((BitSwitchType)switchType)
			{
				case BitSwitchType.SetOn:
					bitSwitch.PropSwitchType = BitSwitchType.SetOn;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.SetOff:
					bitSwitch.PropSwitchType = BitSwitchType.SetOff;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.Momentary:
					bitSwitch.PropSwitchType = BitSwitchType.Momentary;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);
					break;
				case BitSwitchType.Toggle:
					bitSwitch.PropSwitchType = BitSwitchType.Toggle;

					tempIndex = reader.ReadInt32();
					bitSwitch.PropWriteTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropWriteTag.Name = GetTagName(tempIndex, ds);

					tempIndex = reader.ReadInt32();
					bitSwitch.PropReadTag.ID = GetTagGuid(tempIndex, ds);
					bitSwitch.PropReadTag.Name = GetTagName(tempIndex, ds);

					break;
			}

			// All four macros are read every time, in the same order the gated reads use in the
			// 1002 to 1006 layout.
			bitSwitch.PropEventTable.GetEvent("MouseDown").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
			bitSwitch.PropEventTable.GetEvent("MouseUp").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
			bitSwitch.PropEventTable.GetEvent("OnMacro").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
			bitSwitch.PropEventTable.GetEvent("OffMacro").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
		}


		/// <summary>
		/// <para class="zh-cn">执行图元反编译。</para>
		/// </summary>
		/// <param name="project">工程引用。</param>
		/// <param name="c">图元引用。</param>
		/// <param name="ds">工程数据集。</param>
		/// <param name="stream">后台代码二进制流引用。</param>
		/// <param name="id">对应的序号</param>
		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, System.IO.Stream stream, int id)
		{
			// The base class reads its shared component data first, which leaves the stream
			// positioned at this component's version number.
			base.OnUncompiler (project, c, ds, stream, id);

			BinaryReader reader = new BinaryReader(stream);

			// 读取版本号
			int version = reader.ReadInt32();

			// Example: version 1001 or lower goes to the 1001 reader, 1003 goes to the 1002 to
			// 1006 reader and gets only the MouseDown and MouseUp macros, and 1007 or higher goes
			// to the last reader.
			if(version <= 1001)
			{
				Uncompiler_1001(project, c, ds, stream);
				return;
			}

			if(version <= 1006)
			{
				Uncompiler_1002_1006(version, project, c, ds, stream);
				return;
			}

			Uncompiler_1007(version, project, c, ds, stream);
		}

		#endregion
	}
}
