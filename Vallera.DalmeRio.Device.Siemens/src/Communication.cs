/*
 * Plans the read blocks for one S7-200 port. CreateTask turns each tag row in the list into a byte
 * span, and the spans are sorted. BuildBestCommunication then merges spans that share RegNo,
 * ConnectID and UpdateTimeValue when they overlap or lie at most SPACE_ADDRESS bytes apart, and
 * cuts any span longer than MAX_BYTE into pieces. The resulting blocks are appended to the table
 * with a running MemOffset into one packed buffer. Each tag row then gets back its own MemOffset
 * and the Index list of the blocks that cover it. RegNo holds the area in its low nibble and the
 * element width in its high nibble.
 */
using System;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio.Device.Siemens
{
	/// <summary>
	/// Communication에 대한 요약 설명입니다.
	/// </summary>
	internal class Communication
	{
		#region 장치 구분 상수 선언 멤버...
		/// <summary>
		/// Area codes found in the low nibble of RegNo. The high nibble picks the width: 0x00 bit,
		/// 0x20 byte, 0x40 word, 0x60 double word.
		/// </summary>
		private const int Device_I = 1;
		private const int Device_Q = 2;
		private const int Device_M = 3;
		private const int Device_V = 4;
		private const int Device_T = 5;
		private const int Device_C = 6;
		#endregion

		private const int MAX_BYTE = 48;// 최대 Byte길이, 프로토콜에 따라 설정해 줄것
		/// <summary>
		/// Largest byte gap that may still be bridged, so up to this many unused bytes are read
		/// instead of starting a separate block.
		/// </summary>
		private const int SPACE_ADDRESS = 4;	//2006.07.17
		private enum DataType {Bit=1,Byte,Word,DWord,Float};


		#region 생성자
		/// <summary>
		/// Communication에 대한 생성자입니다.
		/// </summary>
		public Communication()
		{
		}
		#endregion



		#region 반복 루프 생성 및 Table 생성 함수 멤버..
		#region 해당 장치에 대한 1 S7_200로 Bit Type 개수를 구하는 함수 멤버...
		/// <summary>
		/// Bits per element. Timers and counters give 24 whatever their width nibble; other areas
		/// give 1, 8, 16 or 32 from the width nibble. Any other width gives 0, which GetByteNumber
		/// turns into a length of 1.
		/// </summary>
		private int GetBitNumber(int DeviceID)
		{
			if ((DeviceID & 0x0f) == Device_T || (DeviceID & 0x0f) == Device_C)
			{
				return 24;
			}
			else
			{
				switch (DeviceID & 0xf0)
				{
					case 0x00:
						return 1;
					case 0x20:
						return 8;
					case 0x40:
						return 16;
					case 0x60:
						return 32;
					default:
						return 0;
				}
			}
		}
		#endregion

		#region 해당 장치id의 Data 타입을 타입형태로 반환하는 함수 멤버...
		private DataType GetDeviceType(int DeviceID)
		{
			switch (DeviceID & 0xf)
			{
				case Device_I:
				case Device_Q:
				case Device_M:
				case Device_V:
				{
					switch (DeviceID & 0xf0)
					{
						case 0x00:
							return DataType.Bit;
						case 0x20:
							return DataType.Byte;
						case 0x40:
							return DataType.Word;
						case 0x60:
							return DataType.DWord;
						default:
							return 0;
					}
				}
				case Device_T:
				{
					if (DeviceID == 0x05)
					{
						return DataType.Bit;
					}
					else
					{
						return DataType.Word;
					}
				}
				case Device_C:
				{
					if (DeviceID == 0x06)
					{
						return DataType.Bit;
					}
					else
					{
						return DataType.Word;
					}
				}
			}
			return 0;
		}
		#endregion    

		#region 해당 장치에 대한 상수 주소 길이를 구하는 함수...
		/// <summary>
		/// Byte length of the inclusive range, rounded down, with 1 as a floor. A word range 10..14
		/// gives 5*16/8 = 10, while 3 bits give 3/8 = 0 and so 1. An empty range (end = start - 1)
		/// also gives 1.
		/// </summary>
		private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
		{
			int BitNumber = GetBitNumber(DevID);        
			int ByteNumber = (Addr_End - Addr_Start + 1)*BitNumber/8;
			if (ByteNumber == 0)
			{
				ByteNumber = 1;
			}
			return ByteNumber;
		}
		#endregion    


		#region CommunicationTask 객체 생성...
		/// <summary>
		/// Normalises a tag row into a task measured in bytes, so the merge logic only compares
		/// byte spans. Timers and counters get word width at 3 bytes per element; everything else
		/// becomes a byte-width read. The row itself is kept in Tag.
		/// </summary>
		private CommunicationTask CreateTask(DataRowView row)
		{
			CommunicationTask task = new CommunicationTask();
			task.PortNo = (int)(row["PortID"]);
			task.RegNo  = (int)(row["RegNo"]);
			task.Address = (int)(row["Address"]);
			task.SubAddress = (int)(row["SubAddress"]);
			task.DataType = (int)(row["DataType"]);
			task.ConnectID = (int)(row["ConnectID"]);
			task.UpdateTimeValue = (int)(row["UpdateTimeValue"]);
			task.Count   = (int)row["ArrayLength"];
			

			if((task.RegNo & 0x0f) == Device_T || (task.RegNo & 0x0f) == Device_C)
			{
				task.RegNo &= 0x0f;
				task.RegNo |= 0x40;
				task.DataType = (int)(DataType.Word);
				// Timer or counter byte position at 3 bytes per element: address 5 with 4 elements
				// gives VirtualAddress 15 and LengthOfByte 12.
				task.VirtualAddress = task.Address*3;
				task.LengthOfByte = GetByteNumber(task.RegNo, task.Address, task.Address + task.Count - 1);
			}
			else
			{
				//bit type 일 경우에는 Byte로 바꾸어 준다...
				if ((task.RegNo & 0xf0) == 0x00)
				{			
					// The bit offset is added before rounding up to whole bytes, so SubAddress 5
					// with 10 bits gives 15 bits and so 2 bytes.
					task.Count += task.SubAddress;
					if (task.Count % 8 != 0)
					{
						task.Count = (task.Count / 8)+1;
					}
					else
					{
						task.Count = task.Count / 8;	
					}
				}
				else if((task.RegNo & 0xf0) == 0x40)
				{
					// Words take 2 bytes and double words 4 bytes per element; byte counts and
					// other widths pass through unchanged.
					task.Count = task.Count*2;
				}
				else if((task.RegNo & 0xf0) == 0x60)
				{
					task.Count = task.Count*4;
				}

				task.DataType = (int)(DataType.Byte);        
				task.SubAddress = 0;
				task.RegNo &= 0x0f;
				// The area nibble is kept but the width becomes byte (0x20), so GetBitNumber gives
				// 8 and LengthOfByte equals Count, with a minimum of 1.
				task.RegNo |= 0x20;
				task.VirtualAddress = task.Address;
				task.LengthOfByte = GetByteNumber(task.RegNo, task.Address, task.Address + task.Count - 1);
			}
    
			task.Tag = row;

			return task;
		}
		#endregion



		#region 반복 루프 리스트 생성...
		/// <summary>
		/// list must hold at least one row, because the PortID of its first row sets the view
		/// filter. table must already have every column written below.
		/// </summary>
		public void BuildBestCommunication(ArrayList list, DataTable table)
		{
			// 반복 루프 생성 
			CommunicationTask Last			= null;

			ArrayList sortList				= new ArrayList();//sort위한 리스트
			ArrayList taskList				= new ArrayList();
            int mPort = (int)((DataRowView)list[0]) ["PortID"];
            // Only DefaultView is sorted and filtered. table.Rows, which the code below indexes
            // and GetMemOffset scans, keeps its own order and all ports.
            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
            table.DefaultView.RowFilter = "PortID = " + mPort;

			// Next free byte in the packed buffer. It is never reset between keys, so blocks of
			// every connection share one buffer.
			int MemoryOffset = 0;
			int LengthOfByte = 0;

			// sorting을 위한 리스트
			foreach(DataRowView row in list)
			{
				sortList.Add(CreateTask(row));
			}

			// sorting...
			sortList.Sort();

			// Only the last emitted block is compared, so tasks with the same key merge only when
			// CommunicationTask's sort order places them next to each other.
			foreach(CommunicationTask task in sortList)
			{
				if(task.Count > 0)
				{
					if (taskList.Count > 0) 
					{
						Last = (CommunicationTask)taskList[taskList.Count - 1];
						if((task.RegNo == Last.RegNo) && (task.ConnectID == Last.ConnectID) && (task.UpdateTimeValue == Last.UpdateTimeValue))
						{
							// EndAddress is one past Last's final byte. AddrDistanse is the byte
							// gap: negative for an overlap, 0 for adjacent spans.
							long AddrDistanse, StartAddress = task.VirtualAddress, EndAddress = Last.VirtualAddress + Last.LengthOfByte;

							AddrDistanse = StartAddress - EndAddress;


							if (AddrDistanse <= 0)
							{

								// Elements already covered are cut from the front of task. For
								// example, Last at 0 with 10 bytes and task at 6 with 8 bytes give
								// a margin of 4, leaving task at address 10 with 4 bytes. If
								// nothing is left, the task is dropped.
								if (StartAddress < EndAddress)
								{
									int TaskMargin = ((Last.Address + Last.Count) - task.Address);
									task.Count -= TaskMargin;
									task.Address += TaskMargin;
									task.VirtualAddress += TaskMargin*GetBitNumber(task.RegNo)/8;
									if (task.Count <= 0) continue;
								}

								// Continuing that example, the joined span 0..13 is 14 bytes,
								// which fits, so Last grows to Count 14. Past MAX_BYTE, the
								// trimmed task falls through and starts its own block.
								LengthOfByte = GetByteNumber(Last.RegNo, Last.Address, task.Address + task.Count - 1);
					
								if (LengthOfByte <= MAX_BYTE)
								{
									Last.Count = task.Address + task.Count - Last.Address;
									Last.LengthOfByte = LengthOfByte;
									MemoryOffset = Last.MemoryOffset + LengthOfByte;
									continue;
								}
							}
							else if (AddrDistanse <= SPACE_ADDRESS)
							{
								// Small gap: the gap bytes are read as part of Last. Last at 0
								// with 10 bytes and task at 12 with 3 bytes give 15 bytes, so
								// Last.Count becomes 15.
								LengthOfByte = GetByteNumber(task.RegNo, Last.Address, task.Address + task.Count - 1);
                        
								if (LengthOfByte <= MAX_BYTE)
								{
									Last.Count = task.Address + task.Count - Last.Address;
									Last.LengthOfByte = LengthOfByte;
									MemoryOffset = Last.MemoryOffset + LengthOfByte;
									continue;
								}
							}
						}
					}
                
					// The copy becomes a block and task is rewritten to hold what is left.
					// Starting from an empty buffer, 100 bytes give blocks of 48, 48 and 4 bytes
					// at offsets 0, 48 and 96. Twenty timers (60 bytes) give 20*48/60 = 16 timers
					// (48 bytes), then 4 timers (12 bytes).
					do
					{				
						CommunicationTask copyTask = task.Clone();

						copyTask.MemoryOffset = MemoryOffset;
						LengthOfByte = GetByteNumber(copyTask.RegNo, copyTask.Address, copyTask.Address + copyTask.Count - 1);

						if (LengthOfByte > MAX_BYTE)
						{
							task.Count = (copyTask.Count - copyTask.Count*MAX_BYTE/LengthOfByte);
							copyTask.Count = copyTask.Count*MAX_BYTE/LengthOfByte;
					
							task.Address = copyTask.Address + copyTask.Count;
							MemoryOffset += MAX_BYTE;
							task.VirtualAddress += MAX_BYTE;						
							copyTask.LengthOfByte = MAX_BYTE;
						}
						else
						{
							MemoryOffset += LengthOfByte;
							copyTask.LengthOfByte = LengthOfByte;
						}
				
						taskList.Add(copyTask);
					} while (LengthOfByte > MAX_BYTE);

				}
            
			}

			// table에 반복 루프 추가...
				DataRow taskRow;
				foreach(CommunicationTask task in taskList)
				{
					taskRow = table.NewRow();        

					// Index is the row's position in table.Rows when it is added, which is the
					// value GetTaskIndex reports. Priority and Access are fixed at 2 and 1 for
					// every generated row.
					task.Index = table.Rows.Count;

					taskRow["PortID"] = task.PortNo;
					taskRow["ConnectID"] = task.ConnectID;
					taskRow["RegNo"] = task.RegNo; 
					taskRow["Address"] = task.Address;
					taskRow["SubAddress"] = task.SubAddress;
					taskRow["DataType"] = task.DataType;
					taskRow["ArrayLength"] = task.Count;
					taskRow["MemOffset"] = task.MemoryOffset;
					taskRow["Priority"] = 2;              
					taskRow["Access"] = 1;              
					taskRow["Index"]  = task.Index;
					taskRow["VirtualAddress"] = task.VirtualAddress;
					taskRow["LengthOfByte"] = task.LengthOfByte;
					taskRow["UpdateTimeValue"] = task.UpdateTimeValue;

					table.Rows.Add(taskRow);
				}

			CommunicationTask newTask;
			foreach(DataRowView row in list)
			{
				// The row is normalised again because the tasks in sortList were trimmed and
				// rewritten during merging.
				newTask = CreateTask(row);				
				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(newTask, taskList);
			}
		}
		#endregion

		/// <summary>
		/// Returns, space separated and in list order, the Index of every same-key block whose byte
		/// range overlaps x's half-open span. A tag at 40 with 16 bytes, checked against blocks
		/// [0,48) with Index 3 and [48,60) with Index 4, gives "3 4". With no overlap the result is
		/// an empty string.
		/// </summary>
		private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
		{
			string taskIndex = "";
			foreach(CommunicationTask task in taskList)
			{
				if (x.RegNo == task.RegNo && x.ConnectID == task.ConnectID && x.UpdateTimeValue == task.UpdateTimeValue && x.VirtualAddress < (task.VirtualAddress + task.LengthOfByte) && (x.VirtualAddress + x.LengthOfByte) > task.VirtualAddress )
				{
					taskIndex = taskIndex + task.Index.ToString() + " ";
				}
			}
			return taskIndex.Trim();
		}

		/// <summary>
		/// Scans every table row from the end, including rows that existed before the call and rows
		/// of any port. It takes the first row with the same ConnectID, UpdateTimeValue and area
		/// nibble whose Address is at or below the tag's Address. Returns -1 when no row matches.
		/// </summary>
		private int GetMemOffset(DataTable table, DataRowView row)
		{
			for (int i = table.Rows.Count - 1; i >= 0; i--)
			{
				DataRow task = table.Rows[i];
				if (((int)row["ConnectID"] == (int)task["ConnectID"]) && ((int)row["UpdateTimeValue"] == (int)task["UpdateTimeValue"]) && (((int)row["RegNo"] & 0x0f) == ((int)task["RegNo"] & 0x0f)) && ((int)row["Address"] >= (int)task["Address"]))
				{
					int MemOffset;

					//2006.08.29
					if(((int)row["RegNo"] & 0x0f) == Device_T || ((int)row["RegNo"] & 0x0f) == Device_C)
					{
						int SubAddress = (int)row["Address"] - (int)task["Address"];
						// Three bytes per timer or counter: address 7 in a block that starts at 5
						// with MemOffset 48 gives 48 + 2*3 = 54.
						MemOffset = (int)task["MemOffset"] + SubAddress*3;
					}
					else//.2006.08.29
					{
						int SubAddress = (int)row["Address"] - (int)task["Address"];
						// Generated blocks have byte width, so the offset moves one byte per
						// address.
						MemOffset = (int)task["MemOffset"] + SubAddress*GetBitNumber((int)task["RegNo"])/8;
					}

					return MemOffset;
				}
			}
			return -1;
		}

		#endregion
	}
}
