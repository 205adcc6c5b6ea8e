/*
 * Holds the single shared compiler state: a map from statement keywords to their per-statement
 * compiler objects, a stack of instruction addresses, and the label table that MacroTranslate
 * fills and writes out. The instance is created lazily on first access to GetMacroCompiler and
 * keeps its contents between translations. Callers must therefore clear the label table and
 * balance pushes and pops themselves.
 */
using System.Collections;


namespace Vallera.DalmeRio
{
	public class MacroCompiler
	{
		/// <summary>
		/// Created on first access with no locking, so concurrent first calls can build separate
		/// instances.
		/// </summary>
		private static MacroCompiler fMacroCompiler;
		private Hashtable fFunCompileMap;
		/// <summary>
		/// Holds boxed uint addresses. PopAddressStack unboxes them, so only uint values should
		/// ever be pushed.
		/// </summary>
		private Stack fLoopStack;
		/// <summary>
		/// Each entry's index is its LabelNo, assigned by MacroTranslate.SearchLabel.
		/// </summary>
		public  ArrayList fLabelTable;

		public static MacroCompiler GetMacroCompiler
		{
			get
			{
				if (fMacroCompiler == null)
				{
					fMacroCompiler = new MacroCompiler();
				}
				return fMacroCompiler;
			}
		}

		private MacroCompiler()
		{
			fFunCompileMap = new Hashtable();
			fLoopStack = new Stack();
			fLabelTable = new ArrayList();

			initFunCompileMap();
		}

		/// <summary>
		/// Keys are upper-case and compared case-sensitively. Hashtable.Add throws on a duplicate
		/// key, so each keyword can appear only once. Symbols from SymbolTranslate reach these
		/// keys, for example "*" becomes "NUL". One compiler object per keyword is reused for every
		/// line that uses it.
		/// </summary>
		private void initFunCompileMap()
		{

			//*** Arithmetic
			fFunCompileMap.Add("ADD",new Cmp_OperA((int)FunctionCode.Function_Add));
			fFunCompileMap.Add("SUB",new Cmp_OperA((int)FunctionCode.Function_Sub));
			fFunCompileMap.Add("NUL",new Cmp_OperA((int)FunctionCode.Function_Nul));
			fFunCompileMap.Add("DIV",new Cmp_OperA((int)FunctionCode.Function_Div));
			fFunCompileMap.Add("MOD",new Cmp_OperA((int)FunctionCode.Function_Mod));

			fFunCompileMap.Add("MAX",new Cmp_OperB((int)FunctionCode.Function_Max));
			fFunCompileMap.Add("MIN",new Cmp_OperB((int)FunctionCode.Function_Min));
			fFunCompileMap.Add("AVG",new Cmp_OperB((int)FunctionCode.Function_Avg));
			fFunCompileMap.Add("SUM",new Cmp_OperB((int)FunctionCode.Function_Sum));

			fFunCompileMap.Add("RANDOM",new Cmp_OperC((int)FunctionCode.Function_Random));
			fFunCompileMap.Add("SQR",new Cmp_OperC((int)FunctionCode.Function_Sqr));

			//*** Bit Operation
			fFunCompileMap.Add("AND",new Cmp_OperB((int)FunctionCode.Function_BitAnd));
			fFunCompileMap.Add("OR",new Cmp_OperB((int)FunctionCode.Function_BitOr));
			fFunCompileMap.Add("XOR",new Cmp_OperB((int)FunctionCode.Function_BitXor));
			fFunCompileMap.Add("BCD",new Cmp_OperC((int)FunctionCode.Function_BCD));
			fFunCompileMap.Add("BIN",new Cmp_OperC((int)FunctionCode.Function_BIN));
			fFunCompileMap.Add("NOT",new Cmp_OperC((int)FunctionCode.Function_Not));
			
			fFunCompileMap.Add("SHL",new Cmp_OperB((int)FunctionCode.Function_SHL));
			fFunCompileMap.Add("SHR",new Cmp_OperB((int)FunctionCode.Function_SHR));

			//*** Assign
			fFunCompileMap.Add("MOV",new Cmp_AssignA((int)FunctionCode.Function_Mov));

			//*** Special Operation
			fFunCompileMap.Add("BSET",new Cmp_SPOPA((int)FunctionCode.Function_BSet));
			fFunCompileMap.Add("BCLR",new Cmp_SPOPA((int)FunctionCode.Function_BClr));
			fFunCompileMap.Add("BINV",new Cmp_SPOPB((int)FunctionCode.Function_BInv));

			//*** Control
			fFunCompileMap.Add("CALL",new Cmp_CALL((int)FunctionCode.Function_Call));
			fFunCompileMap.Add("RET",new Cmp_RET((int)FunctionCode.Function_Ret));
			fFunCompileMap.Add("LABEL",new Cmp_LABEL((int)FunctionCode.Function_Label));
			fFunCompileMap.Add("GOTO",new Cmp_GOTO((int)FunctionCode.Function_Goto));

			fFunCompileMap.Add("FOR",new Cmp_FOR((int)FunctionCode.Function_For));
			fFunCompileMap.Add("NEXT",new Cmp_NEXT((int)FunctionCode.Function_Next));
			fFunCompileMap.Add("DELAY",new Cmp_OperF((int)FunctionCode.Function_Delay));

			fFunCompileMap.Add("COPY",new Cmp_SPOPC((int)FunctionCode.Function_Block_Copy));
			fFunCompileMap.Add("FILL",new Cmp_SPOPF((int)FunctionCode.Function_Block_Fill));
			fFunCompileMap.Add("SHOWWINDOW",new Cmp_SPOPG((int)FunctionCode.Function_Open_Window));
			fFunCompileMap.Add("HIDEWINDOW",new Cmp_SPOPH((int)FunctionCode.Function_Hide_Window));
			// HIDEWINDOW and SHOWSCREEN share the Cmp_SPOPH class and differ only by function
			// code.
			fFunCompileMap.Add("SHOWSCREEN",new Cmp_SPOPH((int)FunctionCode.Function_Open_Screen));

			fFunCompileMap.Add("IF",new Cmp_IF((int)FunctionCode.BRANCH_IF));
			fFunCompileMap.Add("ELSEIF",new Cmp_ELSEIF((int)FunctionCode.BRANCH_ELSEIF));
			fFunCompileMap.Add("ELSE",new Cmp_ELSE((int)FunctionCode.BRANCH_ELSE));
			fFunCompileMap.Add("ENDIF",new Cmp_ENDIF((int)FunctionCode.BRANCH_ENDIF));
		}

		/// <summary>
		/// Returns null for a keyword with no registered compiler, so callers must check for null
		/// before calling CompileLine.
		/// </summary>
		public BinaryCompiler GetCompileFunction(string keyword)
		{
			if (fFunCompileMap.ContainsKey(keyword))
				return (BinaryCompiler)fFunCompileMap[keyword]; 

			return null;
		}
		public void PushAddressStack(uint adr)
		{
			fLoopStack.Push(adr);
		}

		/// <summary>
		/// Stack.Pop throws InvalidOperationException when the stack is empty. Use AssressStackSize
		/// to check first.
		/// </summary>
		public uint PopAddressStack()
		{
			return (uint)fLoopStack.Pop();
		}

		public int AssressStackSize()
		{
			return fLoopStack.Count;
		}
	}
}
