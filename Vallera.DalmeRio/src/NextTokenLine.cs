/*
 * Represents a NEXT line that carries the address of its FOR and passes it to the NEXT compile
 * function just before that function compiles the line.
 */
using System.IO;
using System.Collections;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// NextTokenLine 的摘要说明。
	/// </summary>
	public class NextTokenLine:TokenLine
	{
		uint fForAddress;
		public NextTokenLine(int pos_s,int pos_e,MacroCollection mc):base(pos_s,pos_e,mc)
		{
			fForAddress = uint.MaxValue;
		}
		public uint ForAddress
		{
			get{return fForAddress;}
			set{fForAddress = value;}
		}

		public override bool LineCompile(ref uint address_count,ref int pos,MacroLines ml,BinaryWriter bw,ArrayList errlist)
		{
			MacroCompiler mc = MacroCompiler.GetMacroCompiler;
			BinaryCompiler bc =mc.GetCompileFunction(this.Command.TokenString);
			if(bc != null)
			{
				((Cmp_NEXT)bc).ForAddress = fForAddress;
				return bc.CompileLine(ref address_count,this.fMacroLine,bw,errlist);
			}
			return false;
		}
	}
}
