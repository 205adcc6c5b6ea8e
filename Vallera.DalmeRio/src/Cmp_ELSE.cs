/*
 * Writes the record for an ELSE statement: the running address, the function code, an operand
 * count of two, and two instruction-address operands carrying EndAddress and then NextAddress.
 * Both default to 0xffffffff and must be set before CompileLine runs, or the placeholder is
 * written as is.
 */
using System.Collections;
using System.IO;


namespace Vallera.DalmeRio
{
	public class Cmp_ELSE : Cmp_Base
	{
		private uint fEndAddress;
		private uint fNextAddress;

		public Cmp_ELSE(int fncode):base(fncode)
		{
			fEndAddress = 0xffffffff;
			fNextAddress = 0xffffffff;

		}

		public uint EndAddress { 
			get { return fEndAddress; }
			set { fEndAddress = value; }
		}

		public uint NextAddress
		{
			get{ return fNextAddress; }
			set { fNextAddress = value; }
		}
		public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);

			uint len;
			
			// The count must match the two address operands written below.
			len = 2;
			bw.Write(len);

			// Goto Address
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS); // write type of address
			WriteAddress(bw, fEndAddress);
			// Next Address
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS); // write type of address
			WriteAddress(bw, fNextAddress);




			return true;
		}
	}
}
