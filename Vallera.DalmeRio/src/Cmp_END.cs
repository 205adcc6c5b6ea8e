/*
 * Emits an END instruction with one operand, the instruction address held in BeginAddress;
 * EndTokenLine sets it just before calling CompileLine, and until then it holds uint.MaxValue.
 */
using System.Collections;
using System.IO;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpEND 的摘要描述。
	/// </summary>
	public class Cmp_END:Cmp_Base
	{
		private uint	fBeginAddress;
		public Cmp_END(int fncode):base(fncode)
		{
			this.fBeginAddress = uint.MaxValue;
		}
		public uint BeginAddress
		{
			get{return this.fBeginAddress;}
			set{this.fBeginAddress = value;}
		}

		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint lc = 1;
			bw.Write(lc);

			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS);//參數型態
			this.WriteAddress(bw, fBeginAddress);
			return true;
		}
	}
}
