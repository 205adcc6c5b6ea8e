/*
 * Emits a GOTO instruction whose single operand is the number of the label named by token 1. The
 * label is found by a linear search through the compiler's shared label table, and the first
 * matching name wins.
 */
using System.Collections;
using System.IO;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpGOTO 的摘要描述。
	/// </summary>
	public class Cmp_GOTO:Cmp_Base
	{
		public Cmp_GOTO(int fncode):base(fncode)
		{
		}
		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{
			MacroCompiler mc = MacroCompiler.GetMacroCompiler;
			LabelAddressItem label=null;
			int i;
			for(i=0;i<mc.fLabelTable.Count;i++)
			{
				if(((LabelAddressItem)mc.fLabelTable[i]).LabelName == line[1].TokenString)
				{
					label = (LabelAddressItem)mc.fLabelTable[i];
					break;
				}
			}

			// An unknown label returns false before anything is written, so address_count is
			// unchanged and no error entry is added.
			if(label == null)return false;
			bw.Write(address_count); address_count++;//寫入位置
			bw.Write(fFunCode);
			uint lc = 1;
			bw.Write(lc);
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);
			this.WriteValue(bw, (long)label.LabelNo);
			return true;
		}
	}
}
