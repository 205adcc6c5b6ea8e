/*
 * Turns a list of requested device reads into a small set of communication blocks and records
 * where each request's data lands. BuildBestCommunication makes a task per row with CreateTask,
 * which uses GetDeviceType, GetBitNumber and GetDeviceCount to get an element count and a virtual
 * address. Touching or overlapping tasks on the same register, connection and update time are
 * merged up to MAX_NUMBER elements, and longer ones are split. The blocks are appended to the
 * table, then GetMemOffset and GetTaskIndex map each input row back onto them.
 */
using System.Data;
using System.Collections;
using System;
namespace Vallera.DalmeRio.Device.Keyence
{
    class Communication
    {
		/// <summary>
		/// Values match the low nibble of the DataType codes, which is why callers mask with 0x0f
		/// before comparing.
		/// </summary>
		private enum DataType
		{
			Bit = 1,
			Byte = 2,
			Word = 3,
			DWord = 4,
			Float = 5
		}
        /// <summary>
        /// Used as the bit width of one 32-bit element, both for DWord/Float requests on bit
        /// devices and for other IDs above 0x80 in GetBitNumber.
        /// </summary>
        const int MAX_BYTE = 32;
        const int SPACE_ADDRESS = 1;
		/// <summary>
		/// Caps the element count of one merged or split block; GetByteNumber also divides by it as
		/// bits per byte.
		/// </summary>
		const int MAX_NUMBER = 8;

        public Communication()
        {
        }

       
        /// <summary>
        /// Bits per device element: 1 for 0x80, 0x83, 0x86 and 0x01 to 0x04, 32 for other IDs above
        /// 0x80, and 16 for the rest. GetDeviceType classifies the same IDs, so the two must change
        /// together.
        /// </summary>
        int GetBitNumber(int DeviceID)
        {
			switch (DeviceID)
			{
				case 0x80:
				case 0x83:
				case 0x86:
					return 1;
				default:
					if (DeviceID >= 0x01 && DeviceID <= 0x04)
						return 1;
				break;
			}
			if (DeviceID > 0x80)
				return MAX_BYTE;
			return 16;
        }

		DataType GetDeviceType(int DeviceID)
		{
			switch (DeviceID)
			{
				case 0x80:
				case 0x83:
				case 0x86:
					return DataType.Bit;
				default:
					if (DeviceID >= 0x01 && DeviceID <= 0x04)
						return DataType.Bit;
				break;
			}
			if (DeviceID > 0x80)
				return DataType.DWord;
			return DataType.Word;

		}


		/// <summary>
		/// Converts a length in the requested data type into device elements. Example: a Word
		/// device read as DWord with number 3 gives 6 words. Combinations not listed, such as Byte
		/// on a Word device, leave count at 0, and BuildBestCommunication then emits no block for
		/// that task.
		/// </summary>
		int GetDeviceCount(int DeviceID, int Type, int number)
		{
			int count = 0;
			Type &= 0x0f;
			switch (GetDeviceType(DeviceID))
			{
				case DataType.Bit:
					if (Type == (int)DataType.Bit)
						count = number;
					else if (Type == (int)DataType.Byte)
						count = number * 8;
					else if (Type == (int)DataType.Word)
						count = number * 16;
					else if (Type == (int)DataType.DWord || Type == (int)DataType.Float)
						count = number * MAX_BYTE;
					break;
				case DataType.Word:
					if (Type == (int)DataType.Word)
						count = number;
					else if (Type == (int)DataType.DWord || Type == (int)DataType.Float)
						count = number * 2;
					break;
				case DataType.DWord:
					count = number;
					break;
			}
			return count;
		}


		/// <summary>
		/// Bytes spanned by elements Addr_Start to Addr_End inclusive, at least 1. Example: a
		/// 16-bit device from 10 to 15 gives 6 × 16 / 8 = 12.
		/// </summary>
		int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
		{
			int bit_num = GetBitNumber(DevID);

			int byte_num = ((Addr_End - Addr_Start + 1) * bit_num) / (MAX_NUMBER);
			if (byte_num == 0)
				byte_num = 1;
			return byte_num;
		}

		/// <summary>
		/// VirtualAddress comes out in bits for bit devices and in bytes otherwise, and
		/// LengthOfByte is the byte span. Each column read here must hold a boxed int, or the cast
		/// throws.
		/// </summary>
		CommunicationTask CreateTask(DataRowView row)
		{
            CommunicationTask task = new CommunicationTask();

            task.PortNo = (int)row["PortID"];
            task.RegNo = (int)row["RegNo"];
            task.Address = (int)row["Address"];
            task.SubAddress = (int)row["SubAddress"];
            task.DataType = (int)row["DataType"];
            task.ConnectID = (int)row["ConnectID"];
            task.UpdateTimeValue = (int)row["UpdateTimeValue"];

			task.Count = (int)row["ArrayLength"];
            task.Count = GetDeviceCount(task.RegNo, task.DataType & 0x0f, task.Count);

			switch (GetDeviceType(task.RegNo))
			{
				case DataType.Bit:
					if (task.RegNo == 0x80 || task.RegNo == 0x83 || task.RegNo == 0x86)
					{
						task.DataType = (int)DataType.Bit;
						task.VirtualAddress = task.Address;
						// These IDs address bits directly, so the span counts from the bit's
						// position in its byte. Example: address 13, count 4 gives (5 + 3) / 8 + 1
						// = 2 bytes.
						task.LengthOfByte = ((task.Address % 0x08) + task.Count - 1) / 8 + 1;
					}
					else
					{
						task.DataType = (int)DataType.Bit;
						// Packs word and bit into one bit position with 16 bits per word, e.g.
						// Address 2, SubAddress 9 gives 41.
						task.VirtualAddress = ((task.Address) << 4 | (task.SubAddress));
						task.LengthOfByte = ((task.SubAddress % 0x08) + task.Count - 1) / 8 + 1;
					}
					break;
				case DataType.Word:
					task.DataType = (int)DataType.Word;
					task.VirtualAddress = (task.Address * 2);
					task.LengthOfByte = task.Count * 2;
					break;
				case DataType.DWord:
					task.DataType = (int)DataType.DWord;
					task.VirtualAddress = (task.Address * 4);
					task.LengthOfByte = task.Count * 4;
					break;
				default:
                    throw new ArgumentOutOfRangeException();
			}

			task.Tag = row;
			return task;
		}
		public void BuildBestCommunication(ArrayList list, DataTable table)
		{
			CommunicationTask prevTask = null;
			ArrayList taskList = new ArrayList();
			ArrayList newTaskList = new ArrayList();
			int memoryOffset = 0;

			table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
			// The list must hold at least one row, since the port filter reads list[0] and applies
			// that row's PortID to the whole view.
			table.DefaultView.RowFilter = "PortID = " + (int)((DataRowView)list[0])["PortID"];

			foreach (DataRowView row in list)
			{
				taskList.Add(CreateTask(row));
			}
            // Merging below compares each task only with the last emitted block, so only tasks
            // adjacent in this order can merge.
            taskList.Sort();

			foreach (CommunicationTask task in taskList)
			{
				if (task.Count <= 0)
					continue;

				if (newTaskList.Count > 0)
				{
					prevTask = (CommunicationTask)newTaskList[newTaskList.Count - 1];

					if (task.RegNo == prevTask.RegNo
                        && task.ConnectID == prevTask.ConnectID
                        && task.UpdateTimeValue == prevTask.UpdateTimeValue)
					{
						if (GetDeviceType(task.RegNo) == DataType.Bit)
						{
							
							Int64 currentAddress = task.VirtualAddress;
							// End of the previous block in bits; distance 0 means the task starts
							// right after it, negative means they overlap.
							Int64 prevAddress = prevTask.VirtualAddress + prevTask.Count;
							Int64 distance = currentAddress - prevAddress;

							if (distance <= 0x00)
							{
								if (currentAddress < prevAddress)
								{
									// Trims the bits already covered. Example: a block at 0x25
									// with Count 4 ends at 0x29; a task at 0x27 with Count 5 loses
									// 2 bits and restarts at 0x29, which is Address 2, SubAddress
									// 9.
									int overlap = (int)(prevAddress - currentAddress);
									task.Count -= overlap;
									if (task.RegNo == 0x80 || task.RegNo == 0x83 || task.RegNo == 0x86)
									{
										task.Address += overlap;
										task.VirtualAddress += overlap;
									}
									else
									{
										task.Address = (int)(prevAddress >> 4);
										task.SubAddress = (int)(prevAddress & 0x0F);
										task.VirtualAddress = prevAddress;
									}
									if (task.Count <= 0)
										continue;

									// Byte offset of the trimmed start inside the previous block,
									// kept in case the task becomes a block of its own.
									memoryOffset = prevTask.MemoryOffset + (int)((task.VirtualAddress - prevTask.VirtualAddress) / 0x08);
								}

								// Merges only while the joined block stays within MAX_NUMBER
								// elements; otherwise the task falls through to the split loop.
								if (prevTask.Count + task.Count <= MAX_NUMBER)
								{
									prevTask.Count += task.Count;
                                
									prevTask.LengthOfByte = (int)(((prevTask.VirtualAddress % 0x08) + prevTask.Count - 1) / 0x08 + 1);
	                                memoryOffset = prevTask.MemoryOffset + prevTask.LengthOfByte;
									continue;
								}
							}
						}
						else
						{
							Int64 currentAddress = task.VirtualAddress;
							Int64 prevAddress = prevTask.VirtualAddress + prevTask.LengthOfByte;
							Int64 distance = (currentAddress - prevAddress);

							if (distance <= 0x00)
							{
								if (currentAddress < prevAddress)
								{
									// Overlap is counted in elements. Example: a block at Address
									// 10, Count 3 (bytes 20 to 26) and a task at Address 12, Count
									// 4 (byte 24) overlap by 1, leaving Address 13, Count 3,
									// VirtualAddress 26.
									int overlap = prevTask.Address + prevTask.Count - task.Address;
									task.Count -= overlap;
									task.Address += overlap;
									task.VirtualAddress += overlap * GetBitNumber(task.RegNo) / 8;
									if (task.Count <= 0)
										continue;
								}

								if (prevTask.Count + task.Count <= MAX_NUMBER)
								{
									// Continuing the example, the block grows to cover Addresses
									// 10 through 15: Count 6 and 12 bytes.
									int byteLength = GetByteNumber(prevTask.RegNo, prevTask.Address, task.Address + task.Count - 1);
									prevTask.Count = task.Address + task.Count - prevTask.Address;
									prevTask.LengthOfByte = byteLength;

	                                memoryOffset = prevTask.MemoryOffset + byteLength;
	                                continue;
								}
							}
						}
					}
				}
				// Emits the task as blocks of at most MAX_NUMBER elements; task holds the
				// remainder between passes.
				bool split;
				do
				{
					CommunicationTask newTask = task.Clone();
					newTask.MemoryOffset = memoryOffset;
					split = false;
					if (newTask.Count > MAX_NUMBER)
					{
						split = true;
						task.Count = newTask.Count - MAX_NUMBER;
						newTask.Count = MAX_NUMBER;

						if ((newTask.RegNo >= 0x01) &&
							(newTask.RegNo <= 0x04)
							)
						{
							task.Address = (int)((newTask.VirtualAddress + newTask.Count) >> 4);
							task.SubAddress = (int)((newTask.VirtualAddress + newTask.Count) & 0x0F);
							task.VirtualAddress = newTask.VirtualAddress + newTask.Count;
						}
						else
						{
							task.Address += newTask.Count;
							// Word example: VirtualAddress 20 with Count 20 on a 16-bit device
							// emits 8 words and leaves Address + 8, VirtualAddress 36, Count 12
							// for the next pass.
							task.VirtualAddress += GetDeviceType(newTask.RegNo) == DataType.Bit ? newTask.Count : newTask.Count * GetBitNumber(newTask.RegNo) / 8;
						}

						int byteLength = GetDeviceType(newTask.RegNo) == DataType.Bit ? (int)(((newTask.VirtualAddress % 0x08) + newTask.Count - 1) / 0x08 + 1) : (GetBitNumber(newTask.RegNo) * newTask.Count - 1) / 8 + 1;
						// The next piece starts Count bits on, so a piece that starts mid-byte
						// shares its last byte with the next one.
						memoryOffset += (GetBitNumber(newTask.RegNo) * newTask.Count - 1) / 8 + 1;
                        newTask.LengthOfByte = byteLength;
					}
					else
					{
						int byteLength = GetDeviceType(newTask.RegNo) == DataType.Bit ? (int)(((newTask.VirtualAddress % 0x08) + newTask.Count - 1) / 0x08 + 1) : (GetBitNumber(newTask.RegNo) * newTask.Count - 1) / 8 + 1;
						memoryOffset += byteLength;
                        newTask.LengthOfByte = byteLength;
					}

					newTaskList.Add(newTask);

                } while (split);
			}

			foreach (CommunicationTask task in newTaskList)
			{
                DataRow row = table.NewRow();
				// Index is the position the row takes once added below.
				task.Index = table.Rows.Count;

                row["PortID"] = task.PortNo;
				row["ConnectID"] = task.ConnectID;
				row["RegNo"] = task.RegNo;
				row["Address"] = task.Address;
				row["SubAddress"] = task.SubAddress;
				row["DataType"] = task.DataType;
				row["ArrayLength"] = task.Count;
				row["MemOffset"] = task.MemoryOffset;
				row["Priority"] = 2;         
				row["Access"] = 1;            
				row["Index"] = task.Index;
				row["VirtualAddress"] = task.VirtualAddress;
				row["LengthOfByte"] = task.LengthOfByte;
                row["UpdateTimeValue"] = task.UpdateTimeValue;

                table.Rows.Add(row);
			}

			foreach (DataRowView row in list)
			{
				// Rebuilt from the row because the tasks in taskList may have been trimmed or
				// shortened during merging and splitting.
				CommunicationTask task = CreateTask(row);

                row["MemOffset"] = GetMemOffset(table, row);
                row["TaskIndexList"] = GetTaskIndex(task, newTaskList);
			}
		}
		/// <summary>
		/// Compares half-open ranges: bit devices use VirtualAddress plus Count in bits, others
		/// VirtualAddress plus LengthOfByte in bytes. Example: a request over bytes 24 to 32
		/// overlaps a block over 20 to 32. Returns an empty string when nothing matches.
		/// </summary>
		string GetTaskIndex(CommunicationTask x, ArrayList taskList)
		{
			string str = "";
			foreach (CommunicationTask task in taskList)
			{
				if (x.RegNo == task.RegNo 
					&& x.ConnectID == task.ConnectID
                    && x.UpdateTimeValue == task.UpdateTimeValue)
				{
					if (    x.RegNo >= 0x01 
						&&  x.RegNo <= 0x04 
						||  x.RegNo == 0x80 
						||  x.RegNo == 0x83 
						||  x.RegNo == 0x86)
					{
						if (x.VirtualAddress >= (task.VirtualAddress + task.Count)
							|| (x.VirtualAddress + x.Count) <= task.VirtualAddress)
						{
						}
						else
						{
							str += task.Index + " ";
						}
					}
					else
					{
						if (x.VirtualAddress >= (task.VirtualAddress + task.LengthOfByte)
							|| (x.VirtualAddress + x.LengthOfByte) <= task.VirtualAddress)
						{
						}
						else
						{
							str += task.Index + " ";
						}
					}
				}
			}
			return str.Trim();
		}

		/// <summary>
		/// Scans table rows from the last one back and takes the first with the same connection,
		/// update time and register whose Address is not above the row's. It returns the row's byte
		/// offset from that block's MemOffset, or -1 if no row matches.
		/// </summary>
		int GetMemOffset(DataTable table, DataRowView row)
		{
			int i = table.Rows.Count - 1;
			for (; i >= 0; --i)
			{
				DataRow trow = table.Rows[i];

				if ((int)row["ConnectID"] == (int)trow["ConnectID"] &&
                    (int)row["UpdateTimeValue"] == (int)trow["UpdateTimeValue"] &&
                    (int)row["RegNo"] == (int)trow["RegNo"] &&
					(int)row["Address"] >= (int)trow["Address"])
				{
					int regNo = (int)row["RegNo"];
					if (regNo >= 0x01 && regNo <= 0x04)
					{
						int rowBit = ((int)row["Address"] << 4) + (int)row["SubAddress"];
						int blockBit = ((int)trow["Address"] << 4) + (int)trow["SubAddress"];
						
						// Both bit positions are rounded down to a byte boundary first. Example:
						// 41 and 37 become 40 and 32, so the row starts 1 byte after the block's
						// offset.
						int bitDistance = (rowBit & 0x0FFFFFF8) - (blockBit & 0x0FFFFFF8);
						return (int)trow["MemOffset"] + bitDistance / 8;
					}
					else
					{
						switch (regNo)
						{
							case 0x80:
							case 0x83:
							case 0x86:
								int rowAddress = (int)row["Address"];
								int blockAddress = (int)trow["Address"];
								int bitDistance = (rowAddress & 0x0FFFFFF8) - (blockAddress & 0x0FFFFFF8);
								return (int)trow["MemOffset"] + bitDistance / 8;
						}

						int rowElement = (int)row["Address"];
						int blockElement = (int)trow["Address"];
						int elementDistance = rowElement - blockElement;
						// Example: a 16-bit device with row Address 15 and block Address 10 gives
						// 5 × 16 / 8 = 10 bytes.
						return (int)trow["MemOffset"] + elementDistance * GetBitNumber((int)row["RegNo"]) / 8;
					}
				}
			}
			return -1;
		}
    }
}
