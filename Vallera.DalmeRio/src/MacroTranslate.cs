/*
 * Turns a parsed MacroCollection into a binary macro image. Tokens are first grouped into
 * statement lines, and LABEL lines are collected into the shared label table. Each line then
 * compiles into a code stream that starts with the line count and ends with an extra RET. The
 * output ms receives keycode 1002, CodeNo, the combined size, the label table and finally the
 * code. An image larger than 64 KiB is rejected with L05013.
 */
using System.IO;
using System.Collections;

namespace Vallera.DalmeRio
{
	public class MacroTranslate
	{
		private MacroLines	fMacroLines;

		public MacroTranslate()
		{
			fMacroLines = new MacroLines();
		}

		public bool TranslateMacro(MacroCollection mc, int CodeNo, ArrayList errlist, MemoryStream ms)
		{
			if (mc.Count == 0)
			{
				// An empty collection counts as success but writes nothing to ms.
				return true;
			}
			 // 分析行的Type
			SplitTokenOnLine(mc);
			// 建立Label的地址表
			SearchLabel();

			MemoryStream BinaryCodeStream = new MemoryStream(65536);
			BinaryWriter bw = new BinaryWriter(BinaryCodeStream);
			
			//寫行編譯碼
			uint addr = 0;
			// The +1 counts the RET record that is appended after the loop.
			uint linecontent = (uint)(fMacroLines.Count+1);
			bw.Write(linecontent);
			for (int i=0;i<fMacroLines.Count;i++)
			{
				// i is passed by ref, so a line compiler may move the loop index.
				if (!fMacroLines[i].LineCompile(ref addr,ref i,fMacroLines,bw,errlist))
				{
					bw.Close();
					return false;
				}
			}
			BinaryCompiler cmp = MacroCompiler.GetMacroCompiler.GetCompileFunction("RET");
			// RET ignores its line argument, so null is passed.
			cmp.CompileLine(ref addr, null,bw,errlist);
			
		    // 結果輸出
			MemoryStream LabelTableStream = new MemoryStream(65536);
			bw = new BinaryWriter(LabelTableStream);
			
			linecontent = (uint)MacroCompiler.GetMacroCompiler.fLabelTable.Count;
			bw.Write(linecontent);
			
			foreach(LabelAddressItem itm in MacroCompiler.GetMacroCompiler.fLabelTable)
			{
				bw.Write(itm.LabelNo);
				bw.Write(itm.Address);
			}

			bw = new BinaryWriter(ms);
			{
				uint keycode = 1002; // 程式碼是巨集
				bw.Write(keycode);
				bw.Write(CodeNo);
			
				// The size covers the label table and the code only, not the 12-byte header
				// written here.
				linecontent = (uint)(LabelTableStream.Length+ BinaryCodeStream.Length);
				bw.Write(linecontent); // write size of uint

				LabelTableStream.WriteTo(ms);
				BinaryCodeStream.WriteTo(ms);
				
				LabelTableStream.Close();
				BinaryCodeStream.Close();	

				// ms.Length includes the header and anything ms already held before this call.
				if (ms.Length > 64 * 1024)
				{
					errlist.Add( new MacroErrorMsgPara("L05013",ms.Length.ToString()) );
					return false;
				}

				return true;
				
			}			
		}

		private void SplitTokenOnLine(MacroCollection mc)
		{
			
			fMacroLines.Clear();
			TokenLine tmpLine;

			for (int i=0;i<mc.Count;)
			{
				if (mc[i].CommandType==CommandType.isSingleIf)
				{
					// A single-line IF always takes exactly six tokens, starting at i.
					tmpLine= new IFTokenLine(i,i+6,mc);
					i+=6;
				}
				else
				{
					tmpLine= TokenLine.MacroSplit(ref i,mc);
				}
				
				if (tmpLine!= null)
				{
					fMacroLines.Add(tmpLine);
				}
			}

		}


		private void SearchLabel()
		{
			// The table is shared and lives on between calls, so it must be emptied before labels
			// are numbered again.
			MacroCompiler.GetMacroCompiler.fLabelTable.Clear();

			LabelAddressItem label;
			foreach (TokenLine line in fMacroLines)
			{
				if(line.Command !=null 
					&& line.Command.TokenString == "LABEL")
				{
					label = new LabelAddressItem();
					label.LabelName = line[0].TokenString;
					//***** LabelNo
					label.LabelNo = MacroCompiler.GetMacroCompiler.fLabelTable.Add(label);
				}
			}
		}

		
		public override string ToString()
		{
			string tmpMsg="";

			tmpMsg += "Label Count = "+MacroCompiler.GetMacroCompiler.fLabelTable.Count+"\r\n";
			foreach(LabelAddressItem itm in MacroCompiler.GetMacroCompiler.fLabelTable)
			{
				tmpMsg += itm.ToString();
			}

			tmpMsg += "Token Lines Count = "+fMacroLines.Count+"\r\n";
			foreach(TokenLine line in fMacroLines)
			{
				tmpMsg += line.ToString()+"\r\n";
			}

			return tmpMsg;
		}

	}
}
