using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Base of the per-command compilers; each subclass gets its function code at construction and
	/// writes its own record in CompileLine.
	/// </summary>
	public class Cmp_Base : BinaryCompiler
	{
		protected int fFunCode;

		public Cmp_Base(int funcode):base()
		{
			fFunCode = funcode;
		}

		public int FunctionCode { get { return fFunCode; } }

		/// <summary>
		/// Default refuses every line, so a subclass that does not override always fails
		/// compilation.
		/// </summary>
		public virtual bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{
			return false;
		}

		/// <summary>
		/// Writes three ints in fixed order ID, Type, ArrayLength; the runtime reads a tag operand
		/// as these 12 bytes.
		/// </summary>
		protected void WriteTag(BinaryWriter bw, DataRow row)
		{
			int field;

			field = Convert.ToInt32(row["ID"]);
			bw.Write(field);// write tag id
			field = Convert.ToInt32(row["Type"]);
			bw.Write(field);// write tag type
			field = Convert.ToInt32(row["ArrayLength"]);
			bw.Write(field);// write array length
		}

		/// <summary>
		/// Writes an 8-byte value plus a 4-byte zero pad, giving 12 bytes, the same size as a tag
		/// operand.
		/// </summary>
		protected void WriteValue(BinaryWriter bw, long Value)
		{
			bw.Write(Value);// write const value
			bw.Write(0);
		}

		/// <summary>
		/// Same 12-byte layout as the long overload, with the double in the first 8 bytes.
		/// </summary>
		protected void WriteValue(BinaryWriter bw, double Value)
		{
			bw.Write(Value);// write const value
			bw.Write(0);
		}
		
		/// <summary>
		/// Address operand: 4-byte address plus two zero ints, also 12 bytes, so all operands share
		/// one size.
		/// </summary>
		protected void WriteAddress(BinaryWriter bw, uint adr)
		{
			bw.Write(adr);// write function address
		
			bw.Write(0); // write deepth of expression
			bw.Write(0); // opration value
		}
	}
}
