namespace Vallera.DalmeRio
{
	/// <summary>
	/// Function codes written into each instruction record by the macro compilers (one per
	/// command word registered in MacroCompiler); the values are part of the binary format.
	/// </summary>
	public enum FunctionCode
	{
		//*** Arithmetic
		Function_Add = 0x01,
		Function_Sub = 0x02,
		Function_Nul = 0x03,
		Function_Div = 0x04,
		Function_Mod = 0x05,
		Function_Max = 0x06,
		Function_Min = 0x07,
		Function_Avg = 0x08,
		Function_Sum = 0x09,
		Function_Random = 0x0A,
		Function_Sqr = 0x0B,

		//*** Bit Operation
		Function_BitAnd = 0x10,
		Function_BitOr = 0x11,
		Function_BitXor = 0x12,
		Function_BCD = 0x13,
		Function_BIN = 0x14,
		Function_Not = 0x15,
		Function_SHL = 0x16,
		Function_SHR = 0x17,

		//*** Assign
		Function_Mov = 0x20,

		//*** Special Operation
		Function_BSet = 0x30,
		Function_BClr = 0x31,
		Function_BInv = 0x32,

		//*** Control
		Function_Call = 0x40,
		Function_Ret = 0x41,
		Function_Label = 0x42,
		Function_Goto = 0x43,
		Function_For = 0x44,
		Function_Next = 0x45,
		Function_Delay = 0x46,

		//*** Block and window
		Function_Block_Copy = 0x50,
		Function_Block_Fill = 0x51,
		Function_Open_Window = 0x52,
		Function_Hide_Window = 0x53,
		Function_Open_Screen = 0x54,

		//*** Branch
		BRANCH_IF = 0x60,
		BRANCH_ELSEIF = 0x61,
		BRANCH_ELSE = 0x62,
		BRANCH_ENDIF = 0x63
	}
}
