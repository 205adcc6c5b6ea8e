/*
 * Writes the binary record for a BEGIN statement: the running address, which it then increments,
 * the function code, an operand count of one, and a single instruction-address operand. That
 * operand carries EndAddress, which stays 0xffffffff unless a caller sets it first.
 */
using System.Collections;
using System.IO;


namespace Vallera.DalmeRio
{
	public class Cmp_BEGIN : Cmp_Base
	{
		private uint fEndAddress;

		public Cmp_BEGIN(int fncode):base(fncode)
		{
			fEndAddress = 0xffffffff;
		}

		public uint EndAddress 
		{ 
			get { return fEndAddress; }
			set { fEndAddress = value; }
		}

		public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{

			bw.Write(address_count); address_count++;
			bw.Write(fFunCode); // function code;
			uint len = 1;
			bw.Write(len); // write size of BEGIN

			MacroManager smManager = MacroManager.GetMacroManager;

			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS); // write type of address
			WriteAddress(bw, fEndAddress);
			
			return true;

		}
	}

}
