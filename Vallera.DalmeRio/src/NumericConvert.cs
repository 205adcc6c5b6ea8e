/*
 * Static helpers that test whether a string holds an Int32 value in base 10, 8 or 16, and that
 * format an unsigned integer as octal text.
 */
using System;

using System.Windows.Forms;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 提供數值的轉換
	/// </summary>
	public class NumericConvert
	{
		/// <summary>
		/// The private constructor keeps outside code from creating instances, so callers use the
		/// static members.
		/// </summary>
		private NumericConvert()
		{			
		}

		/// <summary>
		/// 確定字串是否為數值的列舉方式
		/// </summary>
		public enum NumericType
		{
			/// <summary>
			/// 十進位
			/// </summary>
			Decimal,

			/// <summary>
			/// 八進位
			/// </summary>
			Octal,

			/// <summary>
			/// 十六進位
			/// </summary>
			Hexadecimal
		}
		
		/// <summary>
		/// 確定字串是否為數值
		/// </summary>
		/// <param name="str">欲測試的字串String</param>	
		/// <param name="type">確定字串是否為數值的列舉值enum Type</param>	
		/// <returns>字串是數值則返回真</returns>	    
		public static bool IsNumeric( string str , NumericType type )
		{
			// 沒有資料 則返回假
			if( str == "" || str == null )								
				return false;
			
			// 判斷為十進位的情形
			if( type == NumericType.Decimal )
			{
				// Only 0-9 pass, so a sign, surrounding spaces or a decimal point make the string
				// non-numeric.
				for (int i=0;i<str.Length;i++) 
				{
					if ((str[i]<'0') || (str[i]>'9')) 
						return false ;
				}
				
				try
				{
					// The parse catches overflow: "2147483648" passes the scan but exceeds Int32,
					// so false is returned.
					Convert.ToInt32( str , 10 );
				}
				catch
				{
					return false;
				}
			}
			
			// 判斷為八進位的情形
			else if ( type == NumericType.Octal )
			{
				for (int i=0;i<str.Length;i++) 
				{
					if ((str[i]<'0') || (str[i]>'7')) 
						return false ;
				}
				
				try
				{
					Convert.ToInt32( str , 8 );
				}
				catch
				{
					return false;
				}

			}

			// 判斷為十六進位的情形
			else if ( type == NumericType.Hexadecimal )
			{
				for (int i=0;i<str.Length;i++) 
				{
					if (!( ( (str[i]>='0') && (str[i]<='9') )||( (str[i]>='a') && (str[i] <= 'f') ) || ((str[i] >= 'A') && ( str[i]<='F') ) ) )
						return false ;
				}
				
				try
				{
					// Base-16 parsing reads up to 32 bits as a two's-complement pattern, so
					// "FFFFFFFF" is accepted, while values needing more bits overflow and return
					// false.
					Convert.ToInt32( str , 16 );
				}
				catch
				{
					return false;
				}
			}

			return true;
		}
		
		/// <summary>
		/// 十進位轉八進位
		/// </summary>
		public static string ToOctal(uint value)
		{
			string r="";

			// 如果欲轉換的值為0的話，則直接返回字串0
			if(value == 0) return "0";

			// 計算轉換過程
			while (value != 0)
			{
				// Prepends each base-8 digit: 100 gives 4, then 4, then 1, producing "144". Zero
				// is handled separately because the loop would leave an empty string.
				r = value % 8 + r;
				value = value / 8;
			}

			// 返回結果
			return r;
		}
	}
}
