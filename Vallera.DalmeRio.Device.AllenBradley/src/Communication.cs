/*
 * Turns a list of configured tag rows into a compact set of read tasks and writes them into the
 * table. Each row becomes a word-typed CommunicationTask. The tasks are sorted. Neighbours that
 * share register, connection, update time, file and slot are merged while the merged read stays
 * within 64 bytes. Anything longer is split into chunks of at most 64 bytes. A running MemOffset
 * lays the tasks end to end in one buffer. After the new rows are appended, each source row gets
 * back its buffer offset and the indices of the tasks that cover it.
 */
using System;
using System.Data;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Device.AllenBradley
{
	internal class Communication
	{
		/// <summary>
		/// Only GetDeviceType uses this, and it always returns Word, so GetDeviceCount always takes
		/// its Word branch.
		/// </summary>
		enum DataType
		{
			Bit=1,
			Byte,
			Word,
			DWord,
			Float,
		}

		/// <summary>
		/// MAX_BYTE caps the byte length of one built task. SPACE_ADDRESS is the largest byte gap
		/// between two tasks that a single merged read may still bridge.
		/// </summary>
		private const int MAX_BYTE = 64;
		private const int SPACE_ADDRESS = 32;

		public Communication()
		{
		}

		/// <summary>
		/// Register numbers 5, 6 and 7 count 48 bits per element and all others count 16. Every
		/// byte-length and offset calculation below goes through this value.
		/// </summary>
		private int GetBitNumber(int DeviceID)
		{
            if (DeviceID == 5 || DeviceID == 6 || DeviceID == 7)
                return 48;

			return 16;
		}

		private DataType GetDeviceType(int DeviceID)
		{
			return DataType.Word;
		}

		/// <summary>
		/// Converts an element count of the requested type into a word count. Word keeps Number,
		/// DWord and Float double it, and Bit gives 1. Any other type gives 0, and the build loop
		/// then skips that task.
		/// </summary>
		private int GetDeviceCount(int DeviceID, int Type, int Number)
		{
			int Count = 0;
			Type &= 0x0F;

			DataType NewType = GetDeviceType(DeviceID);
            if (NewType == DataType.Word)
            {
                if (Type == (int)DataTypes.Word)
                    Count = Number;
                else if (Type == (int)DataTypes.DWord || Type == (int)DataTypes.Float)
                    Count = Number * 2;
                else if (Type == (int)DataTypes.Bit)
                    Count = 1;
            }

			return Count;
		}

		/// <summary>
		/// Only the low byte of each address counts. For example, addresses 10 to 12 on a 16-bit
		/// register give 3*16/8 = 6 bytes, and on register 7 they give 3*48/8 = 18 bytes. A result
		/// of 0 is raised to 1.
		/// </summary>
		private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
		{
			int BitNumber = GetBitNumber(DevID);
			int Number = (((Addr_End & 0xFF) - (Addr_Start & 0xFF) + 1) * BitNumber) / 8;
			if (Number == 0)
				Number = 1;
			return Number;
		}

		/// <summary>
		/// Reads one configured row and normalises it to a plain word read. Count becomes a word
		/// count, the type becomes Word, and the bit offset is dropped. The row is kept in Tag.
		/// </summary>
		private CommunicationTask CreateTask(DataRowView row)
		{
			CommunicationTask newTask = new CommunicationTask();
			newTask.PortNo = (Int32)row["PortID"];
			newTask.RegNo = (Int32)row["RegNo"];
			newTask.Address = (Int32)row["Address"];
			newTask.SubAddress = (Int32)row["SubAddress"];
			newTask.DataType = (Int32)row["DataType"];
			newTask.ConnectID = (Int32)row["ConnectID"];
			newTask.Count = (Int32)row["ArrayLength"];
			newTask.UpdateTimeValue = (Int32)row["UpdateTimeValue"];

			//Memory Device Configure...
			newTask.Count = GetDeviceCount(newTask.RegNo, newTask.DataType & 0xF, newTask.Count);
			newTask.DataType = (Int32)DataTypes.Word;
			newTask.SubAddress = 0;
			// VirtualAddress is the word address times two, a byte position. Overlap and gap tests
			// compare it against LengthOfByte.
			newTask.VirtualAddress = newTask.Address * 2;
			newTask.LengthOfByte = GetByteNumber(newTask.RegNo, newTask.Address, newTask.Address + newTask.Count - 1);

            newTask.Tag = row;

			return newTask;
		}

		public void BuildBestCommunication(System.Collections.ArrayList list, DataTable table)
		{
			CommunicationTask lastTask = null;
			System.Collections.ArrayList sortList = new System.Collections.ArrayList();
			System.Collections.ArrayList buildList = new System.Collections.ArrayList();
			int MemOffset = 0;
			int Length = 0;

			// The list must not be empty, because the port filter reads its first entry.
			table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
			table.DefaultView.RowFilter = "PortID = " + (int)((DataRowView)list[0])["PortID"];
			foreach (DataRowView row in list)
			{
				sortList.Add(CreateTask(row));
			}
			// Merging below assumes each task comes no earlier than the previous one, so it
			// depends on the order CommunicationTask defines.
			sortList.Sort();

			//
			//Build Task...
			//
			foreach (CommunicationTask x in sortList)
			{
				if (x.Count <= 0)
					continue;

				if (buildList.Count > 0)
				{
					lastTask = (CommunicationTask)buildList[buildList.Count - 1];

					//Continuous or Extensible Continuous Address!!
                    int fileNo = ((x.Address >> 16) & 0xFF);
                    int lastFileNo = ((lastTask.Address >> 16) & 0xFF);
                    int slot = ((x.Address >> 8) & 0xFF);
                    int lastSlot = ((lastTask.Address >> 8) & 0xFF);
                    // Bits 16-23 of Address hold the file number and bits 8-15 the slot. Tasks
                    // from different files or slots are never merged.
                    if (x.RegNo == lastTask.RegNo && x.ConnectID == lastTask.ConnectID && x.UpdateTimeValue == lastTask.UpdateTimeValue && fileNo == lastFileNo && slot == lastSlot)
					{
						// Tasks on registers 5-7 are never merged. A repeat of the same address is
						// dropped, and a different address starts its own task.
						if (lastTask.RegNo == 5 || lastTask.RegNo == 6 || lastTask.RegNo == 7)
						{
                            if (x.Address != lastTask.Address)
                                goto foundExist;

							continue;
						}

						//##because x >= lastTask, no need "Math.Abs(Address-lastTask.Address)";
						Int64 Span = x.VirtualAddress - (lastTask.VirtualAddress + lastTask.LengthOfByte);
						if (Span <= 0)	//virtual Length
						{
							if (x.VirtualAddress < (lastTask.VirtualAddress + lastTask.LengthOfByte))
							{
								// Trims the part already covered. If the last task is address 10
								// with Count 3 and x is address 12 with Count 4, OffsetAddr is 1,
								// so x becomes address 13 with Count 3. If nothing is left, x is
								// dropped.
								int OffsetAddr = lastTask.Address + lastTask.Count - x.Address;
								x.Count -= OffsetAddr;
								x.Address += OffsetAddr;
								x.VirtualAddress += OffsetAddr * 2;

								if (x.Count <= 0)
									continue;
							}

                            Length = GetByteNumber(lastTask.RegNo, lastTask.Address, x.Address + x.Count - 1);
                            // When the merge would pass 64 bytes, x goes on trimmed and is emitted
                            // as its own task.
                            if (Length > MAX_BYTE)
                                goto foundExist;

							lastTask.Count = x.Address + x.Count - lastTask.Address;
							lastTask.LengthOfByte = Length;
							MemOffset = lastTask.MemoryOffset + Length;

							continue;
						}
						else if (Span <= SPACE_ADDRESS)//virtual Length
						{
                            Length = GetByteNumber(lastTask.RegNo, lastTask.Address, x.Address + x.Count - 1);
							if (Length <= MAX_BYTE)
							{
								lastTask.Count = x.Address + x.Count - lastTask.Address;
								lastTask.LengthOfByte = Length;
								MemOffset = lastTask.MemoryOffset + Length;
								continue;
							}
						}
					}
				}

			// New task, or the tail of a task that could not be merged. Anything over MAX_BYTE is
			// cut into chunks, and each chunk takes the current MemOffset and advances it.
			foundExist:

				//
				//Du-deul-kyung-ban...
				//
                do
                {
                    CommunicationTask newTask = x.Clone();

                    newTask.MemoryOffset = MemOffset;
                    Length = GetByteNumber(newTask.RegNo, newTask.Address, newTask.Address + newTask.Count - 1);
                    if (Length > MAX_BYTE)
                    {
                        // Example: 40 words on a 16-bit register is 80 bytes. The first chunk
                        // takes 40*64/80 = 32 words (64 bytes). x keeps 8 words, starting 32 words
                        // later with VirtualAddress advanced by 64. The next pass emits 16 bytes
                        // and ends the loop.
                        x.Count = newTask.Count - (newTask.Count * MAX_BYTE) / Length;
                        newTask.Count = (newTask.Count * MAX_BYTE) / Length;
                        x.Address = newTask.Address + newTask.Count;
                        int ChunkLength = (newTask.Count * GetBitNumber(newTask.RegNo)) / 8;
                        MemOffset += ChunkLength;
                        x.VirtualAddress += newTask.Count * 2;

                        newTask.LengthOfByte = ChunkLength;
                    }
                    else
                    {
                        MemOffset += Length;
                        newTask.LengthOfByte = Length;
                    }
                    buildList.Add(newTask);
                } while (Length > MAX_BYTE);
			}//Sort Task End...


			//
			//Save SQL Table...
			//
			foreach (CommunicationTask task in buildList)
			{
				DataRow row = table.NewRow();
				// Index is the position the new row will take in the table, and GetTaskIndex
				// reports it.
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

			//Update MemOffset & TaskIndex
			foreach (DataRowView row in list)
			{
				// Rebuilds the normalised task for the source row only to get its VirtualAddress
				// and LengthOfByte for the overlap test.
				CommunicationTask x = CreateTask(row);
				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(x, buildList);
			}
		}

		/// <summary>
		/// Collects, space-separated, the Index of every built task with the same register,
		/// connection and update time whose byte range overlaps x's. With x at bytes 20-26 and task
		/// 4 covering 0-64, the result is "4". No match gives an empty string.
		/// </summary>
		private string GetTaskIndex(CommunicationTask x, System.Collections.ArrayList taskList)
		{
			string TaskIndexList = "";
			foreach (CommunicationTask y in taskList)
			{
                if (x.RegNo == y.RegNo && x.ConnectID == y.ConnectID && x.UpdateTimeValue == y.UpdateTimeValue && x.VirtualAddress < (y.VirtualAddress + y.LengthOfByte) && (x.VirtualAddress + x.LengthOfByte) > y.VirtualAddress)
					TaskIndexList += y.Index.ToString() + " ";
			}
			return TaskIndexList.Trim();
		}

		/// <summary>
		/// Scans from the last row backwards, so appended task rows are met first. It returns the
		/// first match's MemOffset plus the byte distance. Example: a task at address 10 with
		/// MemOffset 64 and a row at address 13 on a 16-bit register give 64 + 3*16/8 = 70. No
		/// match gives -1.
		/// </summary>
		private int GetMemOffset(DataTable table, DataRowView row)
        {
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                DataRow table_row = table.Rows[i];
                if ((int)row["ConnectID"] == (int)table_row["ConnectID"] && (int)row["UpdateTimeValue"] == (int)table_row["UpdateTimeValue"])
                {
                    if ((int)row["RegNo"] == (int)table_row["RegNo"] && (int)row["Address"] >= (int)table_row["Address"])
                    {
                        int dif = (int)row["Address"] - (int)table_row["Address"];
                        return (int)(table_row["MemOffset"]) + (dif * GetBitNumber((int)(row["RegNo"]))) / 8;
                    }
                }
            }
			return -1;
		}
	}
}
