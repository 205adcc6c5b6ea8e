/*
 * Turns one port's tag rows into batched read requests and writes them back into the table.
 * BuildBestCommunication converts each row into a CommunicationTask through CreateTask, which
 * converts counts and addresses into device units and bytes. It sorts the tasks and merges a task
 * into the previous result when both share RegNo, ConnectID and UpdateTimeValue, overlap or lie
 * within SPACE_ADDRESS bytes, and the merged block stays within MAX_BYTE. Longer tasks are split
 * into MAX_BYTE chunks. Each result becomes a new table row with a running byte offset, and each
 * source row then receives its MemOffset and the indexes of the result rows covering it.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
	internal class Communication_Mitsubishi_A
	{
		private enum DataType : int
		{
			Bit		= 1,
			Byte	= 2,
			Word	= 3,
			DWord	= 4,
			Float	= 5
		}

		private const int MAX_BYTE = 32;
		private const int SPACE_ADDRESS = 16;

		public Communication_Mitsubishi_A()
		{
		}

		/// <summary>
		/// Converts a count of elements of the given type into device units. On a bit device a byte
		/// is 8 bits, a word 16 and a dword or float 32, so 3 words give 48. On a word device a
		/// dword is 2 words and a bit read takes 1 word. Other combinations, such as bytes on a
		/// word device, give 0, and BuildBestCommunication then drops the task.
		/// </summary>
		private int GetDeviceCount(int DeviceID, int Type, int Number)
		{
			int count = 0;
			// Only the low four bits select the type.
			Type &= 0x0F;
			switch( GetDeviceType(DeviceID) ) {
				case DataType.Bit:
					if( Type == (int)DataType.Bit )
						count = Number;
					else if( Type == (int)DataType.Byte )
						count = Number << 3;
					else if( Type == (int)DataType.Word )
						count = Number * SPACE_ADDRESS;
					else if( Type == (int)DataType.DWord || Type == (int)DataType.Float )
						count = Number * MAX_BYTE;
					break;
				case DataType.Word:
					if( Type == (int)DataType.Word )
						count = Number;
					else if( Type == (int)DataType.DWord || Type == (int)DataType.Float )
						count = Number << 1;	//* 2
					else if( Type == (int)DataType.Bit )
						count = 1;
					break;
			}
			return count;
		}
		private DataType GetDeviceType(int DeviceID)
		{
			//1~12 為 Bit
			if( DeviceID >= 0x01 && DeviceID <= 0x0C )
				return DataType.Bit;
			return DataType.Word;
		}
		/// <summary>
		/// Bytes spanned by an inclusive address range. Bit addresses 0..15 give 16*1/8 = 2, and
		/// word addresses 0..3 give 4*16/8 = 8. A bit range shorter than 8 would round down to 0,
		/// so it is raised to 1.
		/// </summary>
		private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
		{
			int BitNumber = GetBitNumber(DevID);
			int ReqNumber = (Addr_End - Addr_Start + 1) * BitNumber / 8;
			if( ReqNumber == 0 )
				ReqNumber = 1;
			return ReqNumber;
		}
		private int GetBitNumber(int DeviceID)
		{
			if( DeviceID >= 1 && DeviceID <= 12 )
				return 1;
			else
				return SPACE_ADDRESS;
		}
		/// <summary>
		/// Scans from the end so that result rows, which are appended last, are found first. It
		/// picks the first row with the same connection, update time and register whose start is at
		/// or below this address, and it returns -1 when none match. With a word row at Address 100
		/// and MemOffset 8, Address 103 gives 8 + 3*16/8 = 14.
		/// </summary>
		private int GetMemOffset(DataTable table, DataRowView row)
		{
			DataRow tlistrow;
			int Number;
			for(int i=table.Rows.Count-1; i>=0; i--) {
				tlistrow = table.Rows[i];
				if( (int)row["ConnectID"] != (int)tlistrow["ConnectID"] ||
					(int)row["UpdateTimeValue"] != (int)tlistrow["UpdateTimeValue"] ||
					(int)row["RegNo"] != (int)tlistrow["RegNo"] ||
					(int)row["Address"] < (int)tlistrow["Address"] )
					continue;
				Number = (int)row["Address"] - (int)tlistrow["Address"];
				return (int)tlistrow["MemOffset"] + Number * GetBitNumber((int)row["RegNo"]) / 8;
			}
			return -1;
		}

		private CommunicationTask CreateTask(DataRowView row)
		{
			CommunicationTask taskobj = new CommunicationTask();
			taskobj.PortNo			= (int)row["PortID"];
			taskobj.RegNo			= (int)row["RegNo"];
			taskobj.Address			= (int)row["Address"];
			taskobj.SubAddress		= (int)row["SubAddress"];
			taskobj.DataType		= (int)row["DataType"];
			taskobj.ConnectID		= (int)row["ConnectID"];
			taskobj.UpdateTimeValue	= (int)row["UpdateTimeValue"];
			taskobj.Count			= (int)row["ArrayLength"];
			
			taskobj.Count = GetDeviceCount(taskobj.RegNo, taskobj.DataType&0x0F, taskobj.Count);
			switch( GetDeviceType(taskobj.RegNo) ) {
				case DataType.Bit:
					// Bit reads start on a 16-bit boundary and keep their original end. Address 20
					// with Count 10 has end 30, so the start becomes 16 and Count 14, rounded up
					// to 16. VirtualAddress is then 2 and LengthOfByte 2.
					int MaxAddress = taskobj.Address + taskobj.Count;
					//只允許指定在16Bit的倍數上
					taskobj.Address &= 0xFFF0;
					taskobj.Count = MaxAddress - taskobj.Address;
					if( taskobj.Count % SPACE_ADDRESS != 0 )
						taskobj.Count += SPACE_ADDRESS - (taskobj.Count % SPACE_ADDRESS);
					taskobj.DataType = (int)DataType.Bit;
					taskobj.VirtualAddress = taskobj.Address / 8;
					taskobj.LengthOfByte = taskobj.Count / 8;
					break;
				case DataType.Word:
					// Each word is two bytes, so the address and length double into byte units.
					taskobj.VirtualAddress = taskobj.Address << 1;
					taskobj.LengthOfByte = taskobj.Count << 1;
					taskobj.DataType = (int)DataType.Word;
					break;
				case DataType.DWord:
					taskobj.VirtualAddress = taskobj.Address << 2;
					taskobj.LengthOfByte = taskobj.Count << 2;
					taskobj.DataType = (int)DataType.DWord;
					break;
			}
			taskobj.Tag = row;
			return taskobj;
		}

		public void BuildBestCommunication(ArrayList list, DataTable table)
		{
			CommunicationTask prevresult = null;
			ArrayList TaskList = new ArrayList();
			ArrayList ResultList = new ArrayList();
			int MemOffset = 0;
			int LengthOfByte = 0;

			// Throws when list is empty because the filter reads the PortID of list[0].
			table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
			table.DefaultView.RowFilter = "PortID = " + (int)((DataRowView)list[0])["PortID"];
			foreach(DataRowView row in list) {
				TaskList.Add(CreateTask(row));
			}
			// ArrayList.Sort orders the tasks through CommunicationTask's own comparison.
			TaskList.Sort();

			//長度是否超過最大通訊長度
			//是否相同 相連
			foreach(CommunicationTask task in TaskList) {
				if( task.Count <= 0 )
					continue;
				// Only the most recently emitted result is a candidate for merging.
				if( ResultList.Count > 0) {
					prevresult = (CommunicationTask)ResultList[ResultList.Count-1];
					if( task.RegNo == prevresult.RegNo &&
						task.ConnectID == prevresult.ConnectID &&
						task.UpdateTimeValue == prevresult.UpdateTimeValue ) {
						long TaskStartAddr = task.VirtualAddress;
						long PrevStopAddr = prevresult.VirtualAddress + prevresult.LengthOfByte;

						long Distance = TaskStartAddr - PrevStopAddr;
						if( Distance <= 0) {
							//重疊
							if ( TaskStartAddr < PrevStopAddr) {
								// Trims the already covered front of the task in device units.
								// With the previous result at 100 with Count 10 and the task at
								// 105 with Count 10, the difference is 5, so the task becomes 110
								// with Count 5.
								int difference = prevresult.Address + prevresult.Count - task.Address;
								task.Count -= difference;
								task.Address += difference;
								task.VirtualAddress = task.Address * GetBitNumber(task.RegNo) / 8;
								if( task.Count <= 0 )
									continue;
							}
							//判斷通訊區是否超過 MAX_BYTE
							LengthOfByte = GetByteNumber(prevresult.RegNo, prevresult.Address, task.Address+task.Count-1);
							if( LengthOfByte <= MAX_BYTE ) {
								//可合併
								prevresult.Count = task.Address + task.Count - prevresult.Address;
								prevresult.LengthOfByte = LengthOfByte;
								// The next new result is placed right after the enlarged block.
								MemOffset = prevresult.MemoryOffset + LengthOfByte;
								continue;
							}
						} else if ( Distance <= SPACE_ADDRESS ) {
							//判斷通訊區是否超過 MAX_BYTE
							LengthOfByte = GetByteNumber(prevresult.RegNo, prevresult.Address, task.Address+task.Count-1);
							// Small gaps are read along with the data so that one request serves
							// both. If the merged block would pass MAX_BYTE, control falls through
							// to a new result.
							if( LengthOfByte <= MAX_BYTE ) {
								//可合併 
								prevresult.Count = task.Address + task.Count - prevresult.Address;
								prevresult.LengthOfByte = LengthOfByte;
								MemOffset = prevresult.MemoryOffset + LengthOfByte;
								continue;
							}
						}
					}
				}
				//長度超過 MAX_BYTE
				do {
					// Each pass emits one chunk at MemOffset, and the overflow stays in task for
					// the next pass. A word task with Count 24 spans 48 bytes. Its first chunk is
					// 24*32/48 = 16 words, and the remaining 8 words move 32 bytes ahead.
					CommunicationTask tmptask = task.Clone();
					tmptask.MemoryOffset = MemOffset;
					LengthOfByte = GetByteNumber(tmptask.RegNo, tmptask.Address, tmptask.Address+tmptask.Count-1);
					if( LengthOfByte > MAX_BYTE ) {
						task.Count = tmptask.Count - (tmptask.Count * MAX_BYTE / LengthOfByte);
						tmptask.Count = tmptask.Count * MAX_BYTE / LengthOfByte;
						task.Address = tmptask.Address+tmptask.Count;
						MemOffset += MAX_BYTE;
						task.VirtualAddress += MAX_BYTE;
						tmptask.LengthOfByte = MAX_BYTE;
					} else {
						MemOffset += LengthOfByte;
						tmptask.LengthOfByte = LengthOfByte;
					}
					ResultList.Add(tmptask);
				} while(LengthOfByte > MAX_BYTE);
			}
			
			foreach (CommunicationTask result in ResultList) {
				DataRow row = table.NewRow();
				// Index is the row's position in the table, so new rows are numbered after the
				// existing ones.
				result.Index = table.Rows.Count;

				row["PortID"]			= result.PortNo;
				row["ConnectID"]		= result.ConnectID;
				row["RegNo"]			= result.RegNo;
				row["Address"]			= result.Address;
				row["SubAddress"]		= result.SubAddress;
				row["DataType"]			= result.DataType;
				row["ArrayLength"]		= result.Count;
				row["MemOffset"]		= result.MemoryOffset;
				row["Priority"]			= 2;
				row["Access"]			= 1;
				row["Index"]			= result.Index;
				row["VirtualAddress"]	= result.VirtualAddress;
				row["LengthOfByte"]		= result.LengthOfByte;
				row["UpdateTimeValue"]	= result.UpdateTimeValue;
				
				table.Rows.Add(row);
			}
			foreach(DataRowView row in list) {
				// The task is rebuilt from the row to get its unmerged byte range for the overlap
				// test.
				CommunicationTask x = CreateTask(row);
				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(x, ResultList);
			}
		}
		/// <summary>
		/// Matches results whose byte ranges [VirtualAddress, VirtualAddress+LengthOfByte)
		/// intersect the task's range. It returns their indexes separated by spaces, or an empty
		/// string when none match.
		/// </summary>
		private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
		{
			string TaskIndexList = "";
			foreach(CommunicationTask y in taskList) {
				if ( x.RegNo == y.RegNo &&
					x.ConnectID == y.ConnectID &&
					x.UpdateTimeValue == y.UpdateTimeValue &&
					x.VirtualAddress < y.VirtualAddress + y.LengthOfByte &&
					x.VirtualAddress + x.LengthOfByte > y.VirtualAddress)
					TaskIndexList += y.Index.ToString() + " ";
			}
			return TaskIndexList.Trim();
		}
	}
}
