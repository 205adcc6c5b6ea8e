/*
 * Emits an IF comparison instruction with six operands in a fixed order: the left value from token
 * 2, the right value from token 4, and a condition code built from operator token 3. After these
 * come EndAddress, NextAddress and IFType. Each value may be a non-PLC tag, an integer or a float.
 * The three trailing fields start at uint.MaxValue and are written as they stand, so the caller
 * sets them before CompileLine.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpIF 的摘要描述。
	/// </summary>
	public class Cmp_IF:Cmp_Base
	{
		/// <summary>
		/// Written as the fourth operand; holds uint.MaxValue until assigned.
		/// </summary>
		private uint fEndAddress;
		/// <summary>
		/// Written as the fifth operand, the address of the next comparison; holds uint.MaxValue
		/// until assigned.
		/// </summary>
		private uint fNextAddress;
		/// <summary>
		/// Written as the sixth operand; holds uint.MaxValue until assigned.
		/// </summary>
		private uint fIFType;

		public Cmp_IF(int fncode):base(fncode)
		{
			this.fEndAddress = uint.MaxValue;
			this.fNextAddress = uint.MaxValue;
			this.fIFType = uint.MaxValue;
		}
		public uint EndAddress
		{
			get{return this.fEndAddress;}
			set{this.fEndAddress = value;}
		}
		public uint NextAddress
		{
			get{return this.fNextAddress;}
			set{this.fNextAddress = value;}
		}
		public uint IFType
		{
			get{return this.fIFType;}
			set{this.fIFType = value;}
		}

		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint lc = 6;
			bw.Write(lc);
			MacroManager mm = MacroManager.GetMacroManager;

			DataRow[] dr;
			long lv = 0;
			//比較值
			//Tag
			if(line[2].Type == TokenType.isTag)
			{
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[2].TokenString+"'");
				if(dr.Length == 0)return false;
				// A PLC tag on the left side is refused with L05001; on the right side (token 4)
				// the error code is L05005.
				if((bool)dr[0]["PLCTag"])
				{
					errlist.Add(new MacroErrorMsg(line[2].LineNo, line[2].Position,"L05001"));
					return false;
				}
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);//參數型態
				this.WriteTag(bw, dr[0]);
			}
				//數值
			else if(line[2].Type == TokenType.isValue)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);//參數型態
				lv = Convert.ToInt64(line[2].TokenString);
				this.WriteValue(bw, lv);
			}
			else if(line[2].Type == TokenType.isFloat)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING);//參數型態
				double fv = Convert.ToDouble(line[2].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				this.WriteValue(bw, fv);
			}
			//比較值
			//Tag
			if(line[4].Type == TokenType.isTag)
			{
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[4].TokenString+"'");
				if(dr.Length == 0)return false;
				if((bool)dr[0]["PLCTag"])
				{
					errlist.Add(new MacroErrorMsg(line[4].LineNo, line[4].Position,"L05005"));
					return false;
				}
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);//參數型態
				this.WriteTag(bw, dr[0]);
			}
				//數值
			else if(line[4].Type == TokenType.isValue)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);//參數型態
				lv = Convert.ToInt64(line[4].TokenString);
				this.WriteValue(bw, lv);
			}
			else if(line[4].Type == TokenType.isFloat)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING);//參數型態
				double fv = Convert.ToDouble(line[4].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				this.WriteValue(bw, fv);
			}
			//比較符號
			lv = GetConditionCode(line[3].TokenString);
			
			// A zero code means token 3 was none of the six operators, and the line stops with
			// false and no error entry.
			if(lv == 0)return false;
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);//參數型態
			this.WriteValue(bw, lv);

			//結束位置
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS);
			this.WriteAddress(bw, this.fEndAddress);

			//下一個比較位置
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS);
			this.WriteAddress(bw, this.fNextAddress);

			//比較類型
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);//參數型態
			this.WriteAddress(bw, this.fIFType);

			return true;
		}

		/// <summary>
		/// Packs the operator into one number: the single-mark token type shifted left 8 bits, plus
		/// the condition kind. For mark type m and condition c the result is m × 256 + c. Matching
		/// is exact, so only "&lt;&gt;" means not-equal, and any other string returns 0.
		/// </summary>
		private long GetConditionCode(string tkstr)
		{
			if(tkstr == "<")return((int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK<<8)+(int)SMLanguage.CONDITION_TYPE.CONDITION_LT; 
			if(tkstr == "<=")return((int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK<<8)+(int)SMLanguage.CONDITION_TYPE.CONDITION_LE; 
			if(tkstr == "==")return((int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK<<8)+(int)SMLanguage.CONDITION_TYPE.CONDITION_EQU;
			if(tkstr == ">=")return((int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK<<8)+(int)SMLanguage.CONDITION_TYPE.CONDITION_GE;
			if(tkstr == ">")return((int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK<<8)+(int)SMLanguage.CONDITION_TYPE.CONDITION_GT;
			if(tkstr == "<>")return((int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK<<8)+(int)SMLanguage.CONDITION_TYPE.CONDITION_NOT_EQUAL;
			return 0;
		}
	}
}
