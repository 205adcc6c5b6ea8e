/*
 * Writes a RET record: the running address, the function code and an operand count of zero. The
 * line argument is never read, so a null line is accepted.
 */
using System.Collections;
using System.IO;


namespace Vallera.DalmeRio
{
	public class Cmp_RET : Cmp_Base
	{
		public Cmp_RET(int fncode):base(fncode)
		{
		}

		public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);

			uint len = 0;
			bw.Write(len);

			return true;
		}
	}
}
