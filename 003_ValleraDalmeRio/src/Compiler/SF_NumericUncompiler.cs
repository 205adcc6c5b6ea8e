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
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_Numeric();
		}
		#endregion

		#region Öī ïŋ―ïŋ―
		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id) 
		{
			base.OnUncompiler (project, c, ds, stream, id);
			SF_Numeric num = c as SF_Numeric;
			// Fields are read in exactly the compiled order; each read moves the stream, so no
			// read may be moved or dropped.
			BinaryReader reader = new BinaryReader(stream);
			int version = reader.ReadInt32();

			#region ïŋ―ïŋ―Ęūïŋ―ïŋ―ïŋ―ïŋ―
			num.PropText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			num.PropText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			num.PropText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			#endregion

			#region -ïŋ―ïŋ―ïŋ―Ų·ïŋ―Îŧïŋ―ïŋ―ïŋ―ïŋ―
			num.PropNumericRange.MaxColorSet.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			num.PropNumericRange.MaxColorSet.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			num.PropNumericRange.MaxColorSet.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			num.PropNumericRange.MinColoSet.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			num.PropNumericRange.MinColoSet.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			num.PropNumericRange.MinColoSet.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			#endregion

			#region ïŋ―ïŋ―Öĩïŋ―ïŋ―ïŋ―ïŋ―
			num.PropNumeric.NumericLength = reader.ReadInt32();
			num.PropNumeric.DotSite = reader.ReadInt32();
			num.PropNumeric.DisplayType = (NumericDisplayType)reader.ReadInt32();
			num.PropFont.Align = DataConvert.IntToAlign(reader.ReadInt32());			
			num.PropNumeric.TypeChoice = (NumericOperateMode)reader.ReadInt32();
			num.PropNumeric.FillZero = Convert.ToBoolean(reader.ReadInt32());
			#endregion

			#region ïŋ―ïŋ―Öĩ
			int tagNo = reader.ReadInt32();
			num.PropReadTag.ID = GetTagGuid(tagNo, ds);
			num.PropReadTag.Name = GetTagName(tagNo, ds);
			// The read tag's data type decides how the range constants are read below.
			DataTypes dt = GetTagType(tagNo, ds);

			tagNo = reader.ReadInt32();
			num.PropWriteTag.ID = GetTagGuid(tagNo, ds);
			num.PropWriteTag.Name = GetTagName(tagNo, ds);

			// A zero type (no read tag) falls back to the write tag's type.
			if ( (int)dt ==	0 )
				dt = GetTagType(tagNo, ds);
			#endregion

			#region ïŋ―ïŋ―Ę ïŋ―ïŋ―ïŋ―ïŋ―
			num.PropNumericRange.IsUse = Convert.ToBoolean(reader.ReadInt32());
			num.PropNumericRange.MaxType  = reader.ReadInt32();
			num.PropNumericRange.MinType = reader.ReadInt32()  ;
			// Integer constants are stored scaled by the decimal places: raw 12345 with DotSite 2
			// gives 123.45.
			if ((dt&DataTypes.Signed)!=0)
			{
				num.PropNumericRange.Max_Constant = (decimal)reader.ReadInt32() / Convert.ToDecimal(Math.Pow(10, num.PropNumeric.DotSite));
				num.PropNumericRange.Min_Constant = (decimal)reader.ReadInt32() / Convert.ToDecimal(Math.Pow(10, num.PropNumeric.DotSite));
			}
			else
			{
				num.PropNumericRange.Max_Constant = (decimal) reader.ReadUInt32() / Convert.ToDecimal(Math.Pow(10, num.PropNumeric.DotSite));
				num.PropNumericRange.Min_Constant = (decimal) reader.ReadUInt32() / Convert.ToDecimal(Math.Pow(10, num.PropNumeric.DotSite));
			}
			// Float tags take their limits from the two singles after the integers; for other
			// types the singles are read and discarded to keep the stream aligned.
			if(dt == DataTypes.Float)
			{
				num.PropNumericRange.Max_Constant = Convert.ToDecimal(reader.ReadSingle());
				num.PropNumericRange.Min_Constant = Convert.ToDecimal(reader.ReadSingle());
			}
			else
			{
				reader.ReadSingle();
				reader.ReadSingle();
			}

			tagNo = reader.ReadInt32();
			num.PropNumericRange.MaxVarID.ID = GetTagGuid(tagNo, ds);
			num.PropNumericRange.MaxVarID.Name = GetTagName(tagNo, ds);
			// The type of the max-limit tag is fetched here but not used by any later read.
			dt = GetTagType(tagNo, ds);

			tagNo = reader.ReadInt32();
			num.PropNumericRange.MinVarID.ID = GetTagGuid(tagNo, ds);
			num.PropNumericRange.MinVarID.Name = GetTagName(tagNo, ds);
			#endregion

			#region ïŋ―ïŋ―ïŋ―
			num.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			num.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
			num.PropShadow.Offset_X = reader.ReadInt32();
			num.PropShadow.Offset_Y = reader.ReadInt32();
			#endregion

			#region ïŋ―ïŋ―ïŋ―ïŋ―
			string FontName = StringProcess.ReadString(reader);
			float FontSize = reader.ReadSingle();
			FontStyle fs = DataConvert.IntToFontStyle(reader.ReadInt32());
			num.PropFont.Font = new Font(FontName, FontSize, fs);
			#endregion

			#region 3DĖŦĖÁïŋ―ïŋ―Ęū-ïŋ―-ïŋ―ïŋ―Æ―ïŋ―ÃœÓŋ
			// A reserved int read only to keep the stream aligned.
			reader.ReadInt32();
			#endregion

			#region ïŋ―Ö°ïŋ―ĘąĘđïŋ―ïŋ―
			tagNo = reader.ReadInt32();
			num.PropNotifyTag.ID = GetTagGuid(tagNo, ds);
			num.PropNotifyTag.Name = GetTagName(tagNo, ds);
			#endregion

			#region vs1.1.0.0 įĩîåžķČ
			if( version >= 1001 )
			{
				num.PropAuthority = reader.ReadInt32();
				num.PropNumeric.UseStarShow = Convert.ToBoolean(reader.ReadInt32());
			}
			#endregion

			#region version 1004 æ·ŧå ââ-ææ°åThree.Point äŧĨååæ¯äülongåž?  ä―įĻäŧĨæåŪnumericScale.IsUse äŧĨåäŧĨåmapkendçčŋäŧķéčŊŊŊįŲ
			// Version 1004 data is read before 1002 data because the field order follows the
			// stream, not the version numbers.
			if( version >= 1004 )
			{
				num.PropNumericScale.IsUse = Convert.ToBoolean(reader.ReadInt32());
			}
			#endregion

			#region version 1002 æ·ŧå NumericScaleå æ°ïž 
			if( version >= 1002 )
			{
				num.PropNumericScale.Gain = reader.ReadSingle();
				num.PropNumericScale.OffsetValue = reader.ReadInt32();
				num.PropNumericScale.RoundOff = Convert.ToBoolean(reader.ReadInt32());
			}
			#endregion
			
			#region MacroCode
			if(version >= 1003)
			{
				// Macro code for the "Setting" event only exists from version 1003 on.
				num.PropEventTable.GetEvent("Setting").MacroCode = UncompilerHelper.ReadMacroData(reader,ds);
			}
			#endregion

			#region vs1.1.0.0
			if( version >= 1005 )
			{
				num.PropKeyboard.Action = (Vallera.DalmeRio.Property.KeyboardAction)reader.ReadInt32();
				num.PropKeyboard.ScreenNo = reader.ReadInt32();
			}
			#endregion
			
		}
		#endregion
	}
}
