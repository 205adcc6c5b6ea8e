/*
 * Compiles one OperC macro line into binary: the instruction address, the function code and the
 * value 2, then two operand records, each a type code followed by its data. The first operand must
 * be a tag found in MacroManager's TagInfo table and must not be a PLC tag. The second, from token
 * 4, may be such a tag, an integer or a floating value. A name missing from the table returns
 * false without an error entry. A PLC tag adds L05001 or L05005 to errlist and returns false.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio
{
	#region 編譯專用 instruction
	
	public class Cmp_OperC : Cmp_Base
	{
		public Cmp_OperC(int fncode) : base( fncode )
		{
		}

		/// <summary>
		/// OperC 編譯
		/// 
		/// </summary>
		/// <param name="address_count"></param>
		/// <param name="line">Macro 程式碼</param>
		/// <param name="bw">BinaryWriter</param>
		public override bool CompileLine( ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist )
		{
			// The current address is written first and then advanced, so this instruction takes
			// exactly one address.
			bw.Write( address_count );
			address_count += 1;

			bw.Write( this.fFunCode );

			// Written as 2, matching the two operand records that follow.
			uint length = 2;
			bw.Write( length );
			MacroManager mm = MacroManager.GetMacroManager;
			
			DataRow[] dr;

			long longValue = 0;

			//取 TagInfo 的 Read Only 資訊
			dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='" + EscapeFilterValue( line[0].TokenString ) + "'");
			if ( dr.Length == 0 ) 
			{
				return false;
			}

			if ( (bool)dr[0]["PLCTag"] == true ) 
			{  //Not support PLC Tag
				errlist.Add( new MacroErrorMsg(line[0].LineNo, line[0].Position, "L05001")  );
				return false;
			}

			bw.Write( (int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG );
			this.WriteTag( bw, dr[0] );
			
			// Tokens 1 to 3 are never read; only token 0 and token 4 supply operands.
			if ( line[4].Type == TokenType.isTag )
			{
				//取 TagInfo 的 Read Only 資訊
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='" + EscapeFilterValue( line[4].TokenString ) + "'");
				if ( dr.Length == 0 ) 
				{
					return false;
				}

				if ( (bool)dr[0]["PLCTag"] == true )
				{  //Not support PLC Tag
					errlist.Add( new MacroErrorMsg(line[4].LineNo, line[4].Position, "L05005")  );
					return false;
				}

				bw.Write( (int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG );
				this.WriteTag( bw, dr[0] );
			}
			else if ( line[4].Type == TokenType.isValue )
			{
				bw.Write( (int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE );
				longValue = Convert.ToInt64( line[4].TokenString );
				this.WriteValue( bw, longValue );
			}
			else if ( line[4].Type == TokenType.isFloat )
			{
				bw.Write( (int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING );
				// The invariant culture makes "1.5" parse the same on any machine locale.
				double floatValue = Convert.ToDouble( line[4].TokenString, System.Globalization.CultureInfo.InvariantCulture );
				this.WriteValue( bw, floatValue );
			}

			return true;
		}

		private static string EscapeFilterValue( string value )
		{
			// Doubling quotes keeps the name a literal inside the Select filter, so a'b becomes
			// a''b; null passes through unchanged.
			return value == null ? value : value.Replace( "'", "''" );
		}

	}
	#endregion
}
