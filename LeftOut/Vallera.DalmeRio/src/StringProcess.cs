/*
 * Writes and reads strings as an Int32 byte count followed by little-endian UTF-16 units and zero
 * padding; ReadString stops at the first zero char, so the padding is dropped.
 */
using System;
using System.Security.Cryptography;
using System.IO;
namespace Vallera.DalmeRio
{
	public class StringProcess
	{
		public static void WriteString(BinaryWriter w,string value)
		{
			int n=NumOfBytes(value);
			w.Write(n);
			for(int i=0;i<value.Length;i++)
			{
				char[] c=value.ToCharArray(i,1);
				w.Write(Convert.ToUInt16(c[0]));
			}
			for(int i=value.Length*2;i<n;i++)
			{
				w.Write((byte)0);
			}
		}
		public static int NumOfBytes(string s)
		{
			int ret;
			// Leaves room for a zero terminator and rounds up to a multiple of four: "ab" gives 6,
			// then 8.
			ret=s.Length*2+2;
			if(ret%4!=0)
				ret=ret+(4-ret%4);
			return ret;
		}
		public static string ReadString(BinaryReader r)
		{
			int n=r.ReadInt32();
			byte[] buf=r.ReadBytes(n);
			string ret="";
			for(int i=0;i<n;i+=2)
			{
				char c;
				c=Convert.ToChar(buf[i]);
				c|=Convert.ToChar(buf[i+1]<<8);
				if(c==0)
					break;
				ret=ret+c;
			}
			return ret;
		}
	}
}
