/*
 * Turns requested PLC items for one port into a short list of read tasks and writes those tasks
 * back as table rows. Each item row becomes a task with a 0-based address, an address count and a
 * byte span. Tasks are sorted and merged with the previous task when they share register,
 * connection and update time and lie close together, then split into pieces of at most MAX_BYTE
 * bytes. The task rows get running memory offsets, and each item row then receives its offset in
 * that buffer and the indexes of the tasks covering it.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio.Device.ModBus
{
	internal class Communication
	{
		/// <summary>
		/// Most bytes a single task may span; longer spans are split into several tasks.
		/// </summary>
		int MAX_BYTE = 32;
		/// <summary>
		/// Bits per address for word registers; register numbers 1 and 2 use one bit per address
		/// instead.
		/// </summary>
		int SPACE_ADDRESS = 16;

		private enum DataType
		{
			Bit = 0x01,
			Byte = 0x02,
			Word = 0x03,
			DWord = 0x04,
			Float = 0x05
		}

		public Communication()
		{

		}
		
		private int GetBitNumber(int DeviceID)
		{
			switch(DeviceID)
			{
				case 1:
				case 2:
					return 1;
				default:
					return SPACE_ADDRESS;
			}
		}
		private DataType GetDeviceType(int DeviceID)
		{
			switch(DeviceID)
			{
				case 1:
				case 2:
					return DataType.Bit;
				default:
					return DataType.Word;
			}
		}

		/// <summary>
		/// Converts an element count of a data type into a count of register addresses. On a bit
		/// register, 3 words become 48 addresses. On a word register, 3 double words or floats
		/// become 6 addresses, and any bit request takes 1. Types with no case give 0, and tasks
		/// with a count of 0 are skipped later.
		/// </summary>
		private int GetDeviceCount(int DeviceID, int Type, int Number)
		{
			int DeviceCount = 0;
			Type &= 0x0F;
			switch(this.GetDeviceType(DeviceID))
			{
				case DataType.Bit:
					switch (Type)
					{
						case 0x01:
							DeviceCount = Number;
							break;
						case 0x02:
							DeviceCount = Number * 8;
							break;
						case 0x03:
							DeviceCount = Number * SPACE_ADDRESS;
							break;
						case 0x04:
						case 0x05:
							DeviceCount = Number * 32;
							break;
					}				
					break;
				case DataType.DWord:
					DeviceCount = Number;
					break;
				case DataType.Word:
					switch (Type)
					{
						case 0x03:
							DeviceCount = Number;
							break;
						case 0x04:
						case 0x05:
							DeviceCount = Number * 2;
							break;
						case 0x01:
							DeviceCount = 1;
							break;
					}				
					break;
			}
			return DeviceCount;
		}

		/// <summary>
		/// The list must not be empty, because the port filter is taken from its first item. Rows
		/// are added to the table, and the table is not cleared first.
		/// </summary>
		public void BuildBestCommunication(ArrayList list, System.Data.DataTable table)
		{
			CommunicationTask previousTask = null;
			ArrayList tasklist = new ArrayList();
			ArrayList result = new ArrayList();
			int new_MemOffset = 0;
			int length;

			table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
			table.DefaultView.RowFilter = "PortID = "+(int)((System.Data.DataRowView)list[0])["PortID"];
			foreach (System.Data.DataRowView row in list)
			{
				tasklist.Add(CreateTask(row));
			}
			// The merge below compares each task only with the last result task, so only
			// neighbours in this sorted order can be combined.
			tasklist.Sort();
			//Build best task list
			int new_Address;
			int distance;
			foreach(CommunicationTask task in tasklist)
			{
				if (task.Count > 0)
				{
					if (result.Count > 0)
					{
						previousTask = (CommunicationTask)result[result.Count-1];
						if (task.RegNo == previousTask.RegNo && 
							task.ConnectID == previousTask.ConnectID &&
							task.UpdateTimeValue == previousTask.UpdateTimeValue)
						{
							long new_VirtualAddress = task.VirtualAddress;
							long latest_VirtualAddress = previousTask.VirtualAddress+previousTask.LengthOfByte;
							// Gap in bytes between the end of the last task and the start of this
							// one; zero or less means they touch or overlap.
							distance = (int)(new_VirtualAddress-latest_VirtualAddress);

							if (distance <= 0)
							{	//include
								if (new_VirtualAddress < latest_VirtualAddress)
								{
									// Example: the previous task covers words 0..9 and this task
									// covers 5..14. The overlap is 5, so this task becomes 10..14
									// and its virtual address moves 10 bytes. A task that is fully
									// covered is dropped.
									new_Address = previousTask.Address+previousTask.Count - task.Address;	//column Index
									task.Count -= new_Address;
									task.Address += new_Address;
									task.VirtualAddress += new_Address * this.GetBitNumber(task.RegNo) / 8;
									if (task.Count <= 0) continue;									
								}
								
								// Span from the previous start to this task's end. In the example,
								// 15 words give 30 bytes, which is within MAX_BYTE, so the
								// previous task grows to count 15 and no new task is made.
								length = this.GetByteNumber(previousTask.RegNo, previousTask.Address, task.Address+task.Count-1);
								if (length <= MAX_BYTE)
								{
									previousTask.Count = task.Address + task.Count - previousTask.Address;
									previousTask.LengthOfByte = length;
									new_MemOffset = previousTask.MemoryOffset+length;
									continue;									
								}
							}
							else if (distance <= 16)
							{
								//連結(adjacentlize) connected
								length = this.GetByteNumber(previousTask.RegNo, previousTask.Address, task.Address+task.Count-1);
								// A gap of up to 16 bytes is bridged, so the unused addresses in
								// between are read too, as long as the joined span still fits
								// MAX_BYTE. Otherwise a new task starts below.
								if (length <= MAX_BYTE)
								{
									previousTask.Count = task.Address + task.Count - previousTask.Address;
									previousTask.LengthOfByte = length;
									new_MemOffset = previousTask.MemoryOffset+length;
									continue;									
								}
							}
						}
					}

					// new task
					//create
					do
					{
						// Splits the task into pieces of at most MAX_BYTE bytes, each placed at
						// the running memory offset. Example: 20 words (40 bytes) give a 16-word
						// piece of 32 bytes, then a 4-word piece of 8 bytes starting at address
						// 16.
						CommunicationTask piece = task.Clone();
						piece.MemoryOffset = new_MemOffset;
						length = this.GetByteNumber(piece.RegNo, piece.Address, piece.Address+piece.Count-1);
						if (length > MAX_BYTE)
						{
							//need another worktask
							task.Count = piece.Count-(piece.Count*MAX_BYTE/length);
							piece.Count -= task.Count;
							task.Address = piece.Address+piece.Count;
							new_MemOffset += MAX_BYTE;
							task.VirtualAddress += MAX_BYTE;
							piece.LengthOfByte = MAX_BYTE;
						}
						else
						{
							new_MemOffset += length;
							piece.LengthOfByte = length;
						}
						result.Add(piece);
					}
					while (length > MAX_BYTE);
				}
				
			}
			
			//Rebuild plclist
			foreach (CommunicationTask task in result)
			{
				System.Data.DataRow new_row = table.NewRow();
				// Index is the row position the task takes in the table; GetTaskIndex reports
				// these values.
				task.Index = table.Rows.Count;
				new_row["PortID"] = task.PortNo;
				new_row["ConnectID"] = task.ConnectID;
				new_row["RegNo"] = task.RegNo;
				// Converts back to the 1-based address used in table rows, undoing the decrement
				// in CreateTask.
				new_row["Address"] = task.Address + 1;
				new_row["SubAddress"] = task.SubAddress;
				new_row["DataType"] = task.DataType;
				new_row["ArrayLength"] = task.Count;
				new_row["MemOffset"] = task.MemoryOffset;
				new_row["Priority"] = 2;
				new_row["Access"] = 1;
				new_row["Index"] = task.Index;
				new_row["VirtualAddress"] = task.VirtualAddress;
				new_row["LengthOfByte"] = task.LengthOfByte;
				new_row["UpdateTimeValue"] = task.UpdateTimeValue;
				table.Rows.Add(new_row);							
			}

			// Rebuild item memory offset
			foreach (System.Data.DataRowView row in list)
			{
				CommunicationTask task = CreateTask(row);
				// Both values are looked up from the task rows just appended, so this loop must
				// run after them.
				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(task, result);
			}
		}

		/// <summary>
		/// Builds a task with a 0-based address from one item row. Bit registers are widened to
		/// whole bytes: address 10 with 5 bits becomes 9..13, then starts at 8 with count 8, giving
		/// virtual byte 1 and length 1. Word registers use 2 bytes per address, so address 10 gives
		/// virtual byte 18.
		/// </summary>
		private CommunicationTask CreateTask(System.Data.DataRowView row)
		{
			CommunicationTask ct = new CommunicationTask();
			ct.PortNo = (int)row["PortID"];
			ct.RegNo = (int)row["RegNo"];
			ct.Address = (int)row["Address"];
			ct.SubAddress = (int)row["SubAddress"];
			ct.DataType = (int)row["DataType"];
			ct.ConnectID = (int)row["ConnectID"];
			ct.UpdateTimeValue = (int) row["UpdateTimeValue"];
			ct.Count = (int)row["ArrayLength"];
			ct.Count = this.GetDeviceCount(ct.RegNo, ct.DataType & 0x0f, ct.Count);
			ct.Address--;		//column start from 1 to index start from 0		
			switch (this.GetDeviceType(ct.RegNo))
			{
				case DataType.Bit:
					int Len;
					Len = ct.Address + ct.Count;
					ct.Address &= 0xFFF8;
					ct.Count = Len - ct.Address;
					if ((ct.Count % 8) != 0)
						ct.Count = ct.Count + (8 - ct.Count % 8);
					ct.DataType = 1;	//set as boolean
					ct.VirtualAddress = ct.Address/8;

					ct.LengthOfByte = ct.Count/8;
					break;
				case DataType.Word:
					ct.VirtualAddress = ct.Address * 2;
					ct.LengthOfByte = ct.Count * 2;
					ct.DataType = (int) DataType.Word;
					break;
			}
			ct.Tag = row;
			return ct;
		}

		/// <summary>
		/// Returns the space-separated indexes, such as "3 4", of every task whose byte range
		/// overlaps the item's; the result is empty when none does.
		/// </summary>
		private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
		{
			string ret = "";
			foreach (CommunicationTask task in taskList)
			{
				if (x.RegNo == task.RegNo && 
					x.ConnectID == task.ConnectID &&
					x.UpdateTimeValue == task.UpdateTimeValue &&
					x.VirtualAddress < task.VirtualAddress+task.LengthOfByte && 
					x.VirtualAddress+x.LengthOfByte > task.VirtualAddress)
				{
					ret += task.Index.ToString() + " ";
				}
			}
			return ret.Trim();
		}

		/// <summary>
		/// Scans from the last row back for a row with the same connection, update time and
		/// register that starts at or before the item, then adds the item's distance in bytes. Five
		/// addresses past a word row add 10 bytes; five past a bit row add 0. Returns -1 when no
		/// row matches.
		/// </summary>
		private int GetMemOffset(System.Data.DataTable table, System.Data.DataRowView row)
		{
			for (int i = table.Rows.Count-1; i >= 0; i--)
			{
				System.Data.DataRow temp_row = table.Rows[i];
				if ((int)row["ConnectID"] == (int)temp_row["ConnectID"] &&
					(int)row["UpdateTimeValue"] == (int)temp_row["UpdateTimeValue"] &&
					(int)row["RegNo"] == (int)temp_row["RegNo"] &&
					(int)row["Address"] >= (int)temp_row["Address"])
				{
					double gap=(int)row["Address"]-(int)temp_row["Address"];
					return (int)(temp_row["MemOffset"]) + (int)(gap*((double)this.GetBitNumber((int)row["RegNo"])/8.0));
				}
			}
			return -1;
		}

		/// <summary>
		/// Bytes covered by an inclusive address range. Word addresses 0..9 give 20. A bit range
		/// shorter than 8 rounds down to 0 and is raised to 1.
		/// </summary>
		private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
		{
			int bitNumer = this.GetBitNumber(DevID);
			int ByteNumer = ((Addr_End-Addr_Start+1)*bitNumer)/8;
			if (ByteNumer == 0)		//ex: bit8 ~ bit15 (modicon PLC work area 16 bits/16, Io Register 1 bit)
				ByteNumer = 1;		 
			return ByteNumer;
		}
	}
}
