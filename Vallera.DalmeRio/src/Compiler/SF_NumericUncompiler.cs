/*
 * Rebuilds an SF_Numeric component from a compiled binary stream. The base class reads the shared
 * component data first; OnUncompiler then reads a version number and every remaining field in one
 * fixed order of Int32, UInt32, Single and string values. Tag numbers taken from the stream are
 * turned into an ID, a name and a data type through the DataSet, and the read tag's type decides
 * how the range constants are decoded. Fields from later formats come at the end and are read only
 * when the version is high enough, so changing the order or a version check shifts every read
 * after it.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using System.Drawing;
namespace Vallera.DalmeRio.Compiler
{
	public class SF_NumericUncompiler:SF_ComponentUncompiler
	{
		private const int _ID=19;

		public SF_NumericUncompiler()
		{
		}

		#region »―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
		/// <summary>
		/// Supplies the component instance to be filled; OnUncompiler casts its component argument
		/// to SF_Numeric and sets its properties from the stream.
		/// </summary>
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_Numeric();
		}
		#endregion

		#region Öī ïŋ―ïŋ―
		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id) 
		{
			// The base call must come first so that the stream position is past the common
			// component data before the numeric-specific fields are read.
			base.OnUncompiler (project, c, ds, stream, id);
			SF_Numeric numeric = c as SF_Numeric;
			BinaryReader reader = new BinaryReader(stream);
			// The version is read once here but used only at the end, where each threshold adds
			// trailing fields.
			int version = reader.ReadInt32();

			#region ïŋ―ïŋ―Ęūïŋ―ïŋ―ïŋ―ïŋ―
			numeric.PropText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			numeric.PropText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			numeric.PropText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			#endregion

			#region -ïŋ―ïŋ―ïŋ―Ų·ïŋ―Îŧïŋ―ïŋ―ïŋ―ïŋ―
			numeric.PropNumericRange.MaxColorSet.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			numeric.PropNumericRange.MaxColorSet.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			numeric.PropNumericRange.MaxColorSet.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			numeric.PropNumericRange.MinColoSet.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			numeric.PropNumericRange.MinColoSet.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			numeric.PropNumericRange.MinColoSet.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			#endregion

			#region ïŋ―ïŋ―Öĩïŋ―ïŋ―ïŋ―ïŋ―
			numeric.PropNumeric.NumericLength = reader.ReadInt32();
			numeric.PropNumeric.DotSite = reader.ReadInt32();
			numeric.PropNumeric.DisplayType = (NumericDisplayType)reader.ReadInt32();
			numeric.PropFont.Align = DataConvert.IntToAlign(reader.ReadInt32());			
			numeric.PropNumeric.TypeChoice = (NumericOperateMode)reader.ReadInt32();
			numeric.PropNumeric.FillZero = Convert.ToBoolean(reader.ReadInt32());
			#endregion

			#region ïŋ―ïŋ―Öĩ
			// The read tag's data type is kept in dt because it decides below how the range limits
			// are decoded.
			int tagNo = reader.ReadInt32();
			numeric.PropReadTag.ID = GetTagGuid(tagNo, ds);
			numeric.PropReadTag.Name = GetTagName(tagNo, ds);
			DataTypes dt = GetTagType(tagNo, ds);

			tagNo = reader.ReadInt32();
			numeric.PropWriteTag.ID = GetTagGuid(tagNo, ds);
			numeric.PropWriteTag.Name = GetTagName(tagNo, ds);

			// A data type of zero for the read tag falls back to the write tag's type.
			if ( (int)dt ==	0 )
				dt = GetTagType(tagNo, ds);
			#endregion

			#region ïŋ―ïŋ―Ę ïŋ―ïŋ―ïŋ―ïŋ―
			numeric.PropNumericRange.IsUse = Convert.ToBoolean(reader.ReadInt32());
			numeric.PropNumericRange.MaxType  = reader.ReadInt32();
			numeric.PropNumericRange.MinType = reader.ReadInt32()  ;
			// For a signed type the limits are read as Int32, otherwise as UInt32, and both are
			// scaled by 10 to the power DotSite, so a raw 12345 with DotSite 2 becomes 123.45.
			if ((dt&DataTypes.Signed)!=0)
			{
				numeric.PropNumericRange.Max_Constant = (decimal)reader.ReadInt32() / Convert.ToDecimal(Math.Pow(10, numeric.PropNumeric.DotSite));
				numeric.PropNumericRange.Min_Constant = (decimal)reader.ReadInt32() / Convert.ToDecimal(Math.Pow(10, numeric.PropNumeric.DotSite));
			}
			else
			{
				numeric.PropNumericRange.Max_Constant = (decimal) reader.ReadUInt32() / Convert.ToDecimal(Math.Pow(10, numeric.PropNumeric.DotSite));
				numeric.PropNumericRange.Min_Constant = (decimal) reader.ReadUInt32() / Convert.ToDecimal(Math.Pow(10, numeric.PropNumeric.DotSite));
			}
			// Two Single values always follow the integer limits; they replace the constants only
			// for a Float tag and are otherwise read and discarded to keep the stream aligned.
			if(dt == DataTypes.Float)
			{
				numeric.PropNumericRange.Max_Constant = Convert.ToDecimal(reader.ReadSingle());
				numeric.PropNumericRange.Min_Constant = Convert.ToDecimal(reader.ReadSingle());
			}
			else
			{
				reader.ReadSingle();
				reader.ReadSingle();
			}

			tagNo = reader.ReadInt32();
			numeric.PropNumericRange.MaxVarID.ID = GetTagGuid(tagNo, ds);
			numeric.PropNumericRange.MaxVarID.Name = GetTagName(tagNo, ds);
			dt = GetTagType(tagNo, ds);

			tagNo = reader.ReadInt32();
			numeric.PropNumericRange.MinVarID.ID = GetTagGuid(tagNo, ds);
			numeric.PropNumericRange.MinVarID.Name = GetTagName(tagNo, ds);
			#endregion

			#region ïŋ―ïŋ―ïŋ―
			numeric.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			numeric.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
			numeric.PropShadow.Offset_X = reader.ReadInt32();
			numeric.PropShadow.Offset_Y = reader.ReadInt32();
			#endregion

			#region ïŋ―ïŋ―ïŋ―ïŋ―
			string FontName = StringProcess.ReadString(reader);
			float FontSize = reader.ReadSingle();
			FontStyle fs = DataConvert.IntToFontStyle(reader.ReadInt32());
			numeric.PropFont.Font = new Font(FontName, FontSize, fs);
			#endregion

			#region 3DĖŦĖÁïŋ―ïŋ―Ęū-ïŋ―-ïŋ―ïŋ―Æ―ïŋ―ÃœÓŋ
			// This Int32 is read and dropped so that the reads after it stay in step with the
			// stream layout.
			reader.ReadInt32();
			#endregion

			#region ïŋ―Ö°ïŋ―ĘąĘđïŋ―ïŋ―
			tagNo = reader.ReadInt32();
			numeric.PropNotifyTag.ID = GetTagGuid(tagNo, ds);
			numeric.PropNotifyTag.Name = GetTagName(tagNo, ds);
			#endregion

			#region vs1.1.0.0 įĩîåžķČ
			if( version >= 1001 )
			{
				numeric.PropAuthority = reader.ReadInt32();
				numeric.PropNumeric.UseStarShow = Convert.ToBoolean(reader.ReadInt32());
			}
			#endregion

			#region version 1004 æ·ŧå ââ-ææ°åThree.Point äŧĨååæ¯äülongåž?  ä―įĻäŧĨæåŪnumericScale.IsUse äŧĨåäŧĨåmapkendçčŋäŧķéčŊŊŊįŲ
			// The 1004 field comes before the 1002 fields in the stream, so these blocks must keep
			// this order even though the version numbers do not.
			if( version >= 1004 )
			{
				numeric.PropNumericScale.IsUse = Convert.ToBoolean(reader.ReadInt32());
			}
			#endregion

			#region version 1002 æ·ŧå NumericScaleå æ°ïž 
			if( version >= 1002 )
			{
				numeric.PropNumericScale.Gain = reader.ReadSingle();
				numeric.PropNumericScale.OffsetValue = reader.ReadInt32();
				numeric.PropNumericScale.RoundOff = Convert.ToBoolean(reader.ReadInt32());
			}
			#endregion
			
			#region MacroCode
			if(version >= 1003)
			{
				// The macro data is attached to the component's "Setting" event.
				numeric.PropEventTable.GetEvent("Setting").MacroCode = UncompilerHelper.ReadMacroData(reader,ds);
			}
			#endregion

			#region vs1.1.0.0
			if( version >= 1005 )
			{
				numeric.PropKeyboard.Action = (Vallera.DalmeRio.Property.KeyboardAction)reader.ReadInt32();
				numeric.PropKeyboard.ScreenNo = reader.ReadInt32();
			}
			#endregion
			
		}
		#endregion
	}
}
