/*
 * Compiles an end line by fetching the compile function for its command, copying BeginAddress into
 * it as a Cmp_END and delegating. Cmp_END writes whatever BeginAddress holds, so the copy must
 * come first. A command with no compile function returns false.
 */
using System.Collections;
using System.IO;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// EndTokenLine 的摘要描述。
	/// </summary>
	public class EndTokenLine:TokenLine
	{
		private uint fBeginAddress;

		public EndTokenLine(int pos_s, int pos_e,MacroCollection mc):base(pos_s, pos_e,mc)
		{
			this.fBeginAddress = uint.MaxValue;
		}

		public uint BeginAddress
		{
			get{return this.fBeginAddress;}
			set{this.fBeginAddress = value;}
		}

		public override bool LineCompile(ref uint address_count, ref int pos, MacroLines ml, BinaryWriter bw, ArrayList errlist)
		{
			MacroCompiler mc = MacroCompiler.GetMacroCompiler;
			BinaryCompiler cmp = mc.GetCompileFunction(this.Command.TokenString);
			if(cmp!=null)
			{
				((Cmp_END)cmp).BeginAddress = this.fBeginAddress;
				return cmp.CompileLine(ref address_count, this.fMacroLine, bw, errlist);
			}
			return false;
		}

	}
}
