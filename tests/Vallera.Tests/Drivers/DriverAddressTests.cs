using System.Collections;
using System.Data;
using System.Linq;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project.Compiler;
using Xunit;

namespace Vallera.Tests.Drivers
{
	/// <summary>
	/// Each driver plug-in as the designer reaches it: its PLC.xml entry, the DLL loaded from the
	/// program folder, the controller and its memory devices checking what a user types.
	/// </summary>
	public class DriverAddressTests
	{
		const int Bit = 1, Word = 3, DWord = 4;

		/// <summary>A controller of the designer's PLC.xml, as its start loads it.</summary>
		static ControllerProxy Controller(int id)
		{
			Designer.Start();
			return ControllerManager.Controller[id];
		}

		/// <summary>
		/// Plans the reads of one port as CommCompiler does; each variable is {RegNo, Address,
		/// SubAddress, DataType, ArrayLength} and, where given, its update time (else 100 ms).
		/// The variable rows get MemOffset and TaskIndexList.
		/// </summary>
		static DataTable Plan(int id, DataTable vars, params int[][] rows)
		{
			DataTable tasks = new CompilerDataset().Tables["CommTaskTable"];
			int n = 0;
			foreach (int[] r in rows)
			{
				DataRow row = vars.NewRow();
				row["VarID"] = ++n;
				row["PortID"] = 1;
				row["ConnectID"] = 1;
				row["PlcModel"] = id;
				row["UpdateTimeValue"] = r.Length > 5 ? r[5] : 100;
				row["RegNo"] = r[0];
				row["Address"] = r[1];
				row["SubAddress"] = r[2];
				row["DataType"] = r[3];
				row["ArrayLength"] = r[4];
				vars.Rows.Add(row);
			}
			ArrayList list = new ArrayList();
			foreach (DataRowView r in new DataView(vars, "", "ConnectID, UpdateTimeValue, RegNo, Address, SubAddress", DataViewRowState.CurrentRows))
				list.Add(r);
			Controller(id).BuildBestCommunication(list, tasks);
			return tasks;
		}

		[Theory]
		[InlineData(61441, Word, "N7:10", "N7:256")]		// Allen-Bradley DF1
		[InlineData(61442, Word, "PV", "XYZ")]				// TOHO
		[InlineData(61443, Word, "W2047", "W2048")]		// OEMax
		[InlineData(61444, Word, "D4999", "D5000")]		// LG
		[InlineData(61445, Bit, "X109F", "X1100")]		// Matsushita
		[InlineData(61446, Word, "DM100", "DM65535")]		// Keyence
		[InlineData(61447, Word, "D100", "D8512")]			// Vigor
		[InlineData(61448, Word, "VW10", "VW10239")]		// Siemens S7-200
		[InlineData(61449, Word, "DB10 DBW4", "DB4096 DBW4")]	// Siemens S7-300
		[InlineData(61451, Word, "1A", "100")]				// DCL
		[InlineData(61452, Word, "D100", "D8256")]			// Mitsubishi FX
		[InlineData(61456, Bit, "X7FF", "X800")]			// Mitsubishi A
		[InlineData(61440, Word, "4x100", "4x65536")]		// ModBus RTU
		[InlineData(61459, Bit, "CIO6143.15", "CIO6143.16")]	// Omron
		[InlineData(65286, Word, "SYS3", "SYS10")]			// the panel's own memory
		[InlineData(61462, Word, "%MW1.100", "%MW10.512")]	// Fuji SPH
		public void DriverAcceptsValidAddressAndRefusesOutOfRange(int id, int type, string valid, string refused)
		{
			ControllerProxy controller = Controller(id);
			PlcAddress address = PlcAddress.Empty;
			Assert.True(controller.ConvertToPlcAddress(valid, type, 1, ref address));
			Assert.Equal(valid, controller.ConvertToString(address));
			Assert.Equal(type, address.DataType);

			PlcAddress wrong = PlcAddress.Empty;
			Assert.False(controller.ConvertToPlcAddress(refused, type, 1, ref wrong));
		}

		/// <summary>
		/// N7:0 (30 words), N7:20 (20 words) and N7:25 for the compiler: the second array's words past
		/// the first read's 64 bytes make a second read, N7:30 (10 words), and N7:25 needs only the first.
		/// </summary>
		[Fact]
		public void AllenBradleyReadsOfOverlappingArraysListOnlyTheTasksTheyNeed()
		{
			DataTable vars = new CompilerDataset().Tables["VarTable"];
			DataTable tasks = Plan(61441, vars, new[] { 8, 7 << 16, 0, Word, 30 }, new[] { 8, (7 << 16) | 20, 0, Word, 20 }, new[] { 8, (7 << 16) | 25, 0, Word, 1 });

			Assert.Equal(2, tasks.Rows.Count);
			Assert.Equal(new[] { "0", "0 1", "0" }, vars.Rows.Cast<DataRow>().Select(r => (string)r["TaskIndexList"]).ToArray());
		}

		[Fact]
		public void OEMaxRegisterReadInTwoCyclesGetsTwoBufferPlaces()
		{
			// W100..W103 and W101 every 100 ms, W101 every 500 ms
			DataTable vars = new CompilerDataset().Tables["VarTable"];
			Plan(61443, vars, new[] { 80, 100, 0, Word, 4 }, new[] { 80, 101, 0, Word, 1 }, new[] { 80, 101, 0, Word, 1, 500 });
			Assert.NotEqual(vars.Rows[1]["MemOffset"], vars.Rows[2]["MemOffset"]);
		}

		[Theory]
		[InlineData(61449)]		// Siemens S7-300 (PC adapter)
		[InlineData(61450)]		// Siemens S7-300 (MPI)
		public void S7_300SecondTimerOfATaskIsTwoBytesOn(int id)
		{
			DataTable vars = new CompilerDataset().Tables["VarTable"];
			Plan(id, vars, new[] { 5, 0, 0, Word, 1 }, new[] { 5, 1, 0, Word, 1 });
			Assert.Equal(0, vars.Rows[0]["MemOffset"]);
			Assert.Equal(2, vars.Rows[1]["MemOffset"]);
		}

		[Fact]
		public void MqttLeavesOutOfRangeAddressEmpty()
		{
			ControllerProxy controller = Controller(61474);
			PlcAddress address = PlcAddress.Empty;
			Assert.True(controller.ConvertToPlcAddress("MW10", Word, 1, ref address));
			Assert.Equal("MW10", controller.ConvertToString(address));
			PlcAddress wrong = PlcAddress.Empty;
			controller.ConvertToPlcAddress("MW65536", Word, 1, ref wrong);
			Assert.Equal("", controller.ConvertToString(wrong));
		}

		[Fact]
		public void ModBusTrimmedBlockIsNotListedForTheVariableBeforeIt()
		{
			// 4x1 x10 words is block 0 (bytes 0-19); 4x6 x20 words is cut to 4x11 x15, block 1
			// (bytes 20-49), which the first variable does not touch.
			DataTable vars = new CompilerDataset().Tables["VarTable"];
			Plan(61440, vars, new[] { 4, 1, 0, Word, 10 }, new[] { 4, 6, 0, Word, 20 });
			Assert.Equal("0", vars.Rows[0]["TaskIndexList"]);
			Assert.Equal("0 1", vars.Rows[1]["TaskIndexList"]);
		}

		[Fact]
		public void KeyenceRelayWordFromMidByteIsReadWhole()
		{
			// R1.04 as a word is bits 20-35, cut into 8 bits from bit 20 and 8 bits from bit 28;
			// each starts mid-byte and so spans 2 bytes, and the second lies 1 byte further on.
			DataTable vars = new CompilerDataset().Tables["VarTable"];
			DataTable tasks = Plan(61446, vars, new[] { 1, 1, 4, Word, 1 });
			Assert.Equal(2, tasks.Rows.Count);
			Assert.Equal(28L, tasks.Rows[1]["VirtualAddress"]);
			Assert.Equal(1, tasks.Rows[1]["MemOffset"]);
			Assert.Equal(2, tasks.Rows[1]["LengthOfByte"]);
			Assert.Equal(0, vars.Rows[0]["MemOffset"]);
		}

		[Fact]
		public void FujiNModeRefusesRelayWordsPastTheArea()
		{
			// X ends at bit 511: a double word at WX1E (bits 480-511) fits, one at WX1F does not.
			ControllerProxy controller = Controller(61461);
			PlcAddress address = PlcAddress.Empty;
			Assert.True(controller.ConvertToPlcAddress("WX1E", DWord, 1, ref address));
			PlcAddress wrong = PlcAddress.Empty;
			Assert.False(controller.ConvertToPlcAddress("WX1F", DWord, 1, ref wrong));
		}
	}
}
