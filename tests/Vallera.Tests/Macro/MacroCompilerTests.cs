/*
 * Checks how MacroManager.MacroMacroTranslate turns macro source into a binary stream and reports
 * errors into an ArrayList. Each test first resets the shared manager's TagInfo rows to three
 * known variables. The tests then read the output back field by field: a header (type, source ID,
 * body length), a label table, a record count, and one record per line. Other cases cover long and
 * float literals, a refused SHOWWINDOW form and the error code of each kind of bad source.
 */
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using Vallera.DalmeRio;
using Xunit;

namespace Vallera.Tests.Macro
{
	public class MacroCompilerTests
	{
		/// <summary>The macro manager with the variables a, b (internal words) and plc (a PLC word).</summary>
		static MacroManager Manager()
		{
			MacroManager manager = MacroManager.GetMacroManager;
			DataTable tags = manager.SMDataSet.Tables["TagInfo"];
			// The manager comes from a static property, so its TagInfo rows are cleared here to
			// leave only these three, whatever earlier tests added.
			tags.Rows.Clear();
			tags.Rows.Add("g1", 1, "a", 1, 3, false);
			tags.Rows.Add("g2", 2, "b", 1, 3, false);
			// The second value is the ID a record carries, 3 is the word type AssertTagOperand
			// reads back, and the last flag is set only for plc, which the L05001 case refuses in
			// arithmetic.
			tags.Rows.Add("g3", 3, "plc", 1, 3, true);
			return manager;
		}

		/// <summary>
		/// A tag operand takes 16 bytes; a constant operand, as read below, is an int kind 2, an
		/// 8-byte value and a trailing int.
		/// </summary>
		static void AssertTagOperand(BinaryReader r, int id)
		{
			Assert.Equal(0, r.ReadInt32());		// internal variable
			Assert.Equal(id, r.ReadInt32());
			Assert.Equal(3, r.ReadInt32());		// word
			Assert.Equal(1, r.ReadInt32());		// array length
		}

		[Fact]
		public void ValidMacroTranslatesToHeaderLabelsAndInstructionRecords()
		{
			ArrayList errors = new ArrayList();
			MemoryStream ms = new MemoryStream();
			Assert.True(Manager().MacroMacroTranslate(7, "{a} = 1\n{b} = {a} + 2\n", errors, ms));
			Assert.Empty(errors);

			BinaryReader r = new BinaryReader(new MemoryStream(ms.ToArray()));
			Assert.Equal(1002u, r.ReadUInt32());
			Assert.Equal(7, r.ReadInt32());
			// The length counts everything after the three 4-byte header fields, hence total
			// length minus 12.
			Assert.Equal((uint)ms.Length - 12, r.ReadUInt32());
			Assert.Equal(0u, r.ReadUInt32());		// labels
			Assert.Equal(3u, r.ReadUInt32());		// two lines and the closing RET

			// Each record starts with its index (0, 1, 2), its function code and its operand
			// count.
			Assert.Equal(0u, r.ReadUInt32());
			Assert.Equal((int)FunctionCode.Function_Mov, r.ReadInt32());
			Assert.Equal(2u, r.ReadUInt32());
			AssertTagOperand(r, 1);
			Assert.Equal(2, r.ReadInt32());		// value
			Assert.Equal(1L, r.ReadInt64());
			Assert.Equal(0, r.ReadInt32());

			Assert.Equal(1u, r.ReadUInt32());
			Assert.Equal((int)FunctionCode.Function_Add, r.ReadInt32());
			Assert.Equal(3u, r.ReadUInt32());
			// ADD writes the destination b first, then the sources a and constant 2.
			AssertTagOperand(r, 2);
			AssertTagOperand(r, 1);
			Assert.Equal(2, r.ReadInt32());
			Assert.Equal(2L, r.ReadInt64());
			Assert.Equal(0, r.ReadInt32());

			Assert.Equal(2u, r.ReadUInt32());
			Assert.Equal((int)FunctionCode.Function_Ret, r.ReadInt32());
			Assert.Equal(0u, r.ReadUInt32());
			// Nothing follows the RET record.
			Assert.Equal(ms.Length, r.BaseStream.Position);
		}

		[Fact]
		public void LabelTableHoldsTheAddressOfEachLabel()
		{
			ArrayList errors = new ArrayList();
			MemoryStream ms = new MemoryStream();
			Assert.True(Manager().MacroMacroTranslate(1, "{a} = 1\nL1:\nGOTO L1\n", errors, ms));

			BinaryReader r = new BinaryReader(new MemoryStream(ms.ToArray()));
			// Skips the 12-byte header; the label table follows as a count, then a number and
			// address per label.
			r.ReadBytes(12);
			Assert.Equal(1u, r.ReadUInt32());
			Assert.Equal(0, r.ReadInt32());		// label number
			Assert.Equal(1u, r.ReadUInt32());		// address of the LABEL record
		}

		[Fact]
		public void AssignedValueBeyondTheIntRangeIsWrittenAsLong()
		{
			MemoryStream ms = new MemoryStream();
			Assert.True(Manager().MacroMacroTranslate(1, "{a} = 3000000000\n", new ArrayList(), ms));

			BinaryReader r = new BinaryReader(new MemoryStream(ms.ToArray()));
			// 12 header bytes, then 4 each for label count (0, so no entries), record count,
			// address, function code and operand count, give 32.
			r.ReadBytes(32);		// header, labels, record count, address, function code, operand count
			AssertTagOperand(r, 1);
			Assert.Equal(2, r.ReadInt32());		// value
			// 3000000000 is above int.MaxValue (2147483647) yet reads back whole from the 8-byte
			// value field.
			Assert.Equal(3000000000L, r.ReadInt64());
		}

		[Fact]
		public void FloatLiteralsCompileAlikeUnderACommaDecimalCulture()
		{
			const string source = "{a} = 1.5\n{b} = {a} + 2.5\n";
			MemoryStream invariant = new MemoryStream();
			MemoryStream german = new MemoryStream();
			// The culture is restored in finally so de-DE, whose decimal separator is a comma,
			// does not leak into other tests on this thread.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				Assert.True(Manager().MacroMacroTranslate(1, source, new ArrayList(), invariant));
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				Assert.True(Manager().MacroMacroTranslate(1, source, new ArrayList(), german));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
			// Byte-equal output shows 1.5 and 2.5 are parsed the same under both cultures.
			Assert.Equal(invariant.ToArray(), german.ToArray());
		}

		/// <summary>SHOWWINDOW takes a constant 0 or 1 as state; a tag state would leave the record without its second operand.</summary>
		[Fact]
		public void ShowWindowWithATagStateIsRefused()
		{
			Assert.False(Manager().MacroMacroTranslate(1, "SHOWWINDOW(1, {a})\n", new ArrayList(), new MemoryStream()));
		}

		[Theory]
		[InlineData("{a} = 1\n{x} = 2\n", "C000003(2,1)")]	// undefined variable
		[InlineData("{plc} = {a} + 1", "L05001")]			// PLC variable in arithmetic
		[InlineData("GOTO L9", "C000002")]					// undefined label
		[InlineData("NEXT", "C010001")]					// NEXT without FOR
		[InlineData("IF ({a} < 10)\n{a} = 1\n", "C040002")]	// IF without ENDIF
		public void ErroneousMacroIsRefusedWithItsErrorCode(string source, string code)
		{
			ArrayList errors = new ArrayList();
			Assert.False(Manager().MacroMacroTranslate(1, source, errors, new MemoryStream()));
			// Only the first error is checked; in the first case {x} is on the second line and the
			// expected code ends in (2,1).
			MacroErrorMsg error = Assert.IsType<MacroErrorMsg>(errors[0]);
			Assert.StartsWith(code, error.Text);
			Assert.Equal(MessageType.MACROERROR, error.MessageType);
		}
	}
}
