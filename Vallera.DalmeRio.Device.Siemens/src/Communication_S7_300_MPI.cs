/*
 * Plans the read blocks for one S7-300 MPI port. Tag rows become byte spans through CreateTask and
 * are sorted. Spans with equal RegNo, ConnectID and UpdateTimeValue are merged when they overlap
 * or lie at most four bytes apart, and no block exceeds 64 bytes. The blocks are appended to the
 * table, after which each tag row receives its MemOffset and the Index list of the blocks covering
 * it. RegNo is a plain area code, widths come from the low nibble of DataType, and timers and
 * counters take 2 bytes each. DB spans split where the address bits above the low 16 change.
 */
using System;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio.Device.Siemens
{
	/// <summary>
	/// Communication에 대한 요약 설명입니다.
	/// </summary>
	internal class Communication_S7_300_MPI
	{
		#region 장치 구분 상수 선언 멤버...
		private const int Device_I  = 1;
		private const int Device_Q  = 2;
		private const int Device_M  = 3;
		private const int Device_DB = 4;
		private const int Device_T  = 5;
		private const int Device_C  = 6;
		#endregion

		private const int MAX_BYTE = 64;// 최대 Byte길이, 프로토콜에 따라 설정해 줄것
		/// <summary>
		/// Up to four unused bytes may be read to join two blocks.
		/// </summary>
		private const int SPACE_ADDRESS = 4;	//2006.07.17
		private enum DataType {Bit=1,Byte,Word,DWord,Float};


		#region 생성자
		/// <summary>
		/// Communication에 대한 생성자입니다.
		/// </summary>
		public Communication_S7_300_MPI()
		{
		}
		#endregion



		#region 반복 루프 생성 및 Table 생성 함수 멤버..
		#region 해당 장치에 대한 1 S7_300로 Bit Type 개수를 구하는 함수 멤버...
		/// <summary>
		/// Bits per element from the plain area code: 8 for I, Q, M and DB, 16 for timers and
		/// counters, and 0 for anything else.
		/// </summary>
		private int GetBitNumber(int DeviceID)
		{
			switch (DeviceID)
			{
				case Device_I:
				case Device_Q:
				case Device_M:
				case Device_DB:
					return 8;
				case Device_T:
				case Device_C:
					return 16;
				default:
					return 0;
			}
		}
		#endregion

		#region 해당 장치id의 Data 타입을 타입형태로 반환하는 함수 멤버...
		private DataType GetDeviceType(int DeviceID)
		{
			switch (DeviceID)
			{
				case Device_I:
				case Device_Q:
				case Device_M:
				case Device_DB:           
					return DataType.Byte;      
				case Device_T:
				case Device_C:
					return DataType.Word;
				default:
					return 0;
			}
		}
		#endregion    

		#region 해당 장치에 대한 상수 주소 길이를 구하는 함수...
		/// <summary>
		/// Inclusive range in whole bytes with a floor of 1, so an unknown area or an empty range
		/// still counts as 1 byte. Bytes 4..9 give 6.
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
		/// Turns a tag row into a byte span with RegNo left unchanged. Timers and counters sit at 2
		/// bytes per element, so address 8 with 5 elements gives VirtualAddress 16 and 10 bytes.
		/// Other areas become byte reads.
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
			

			if(task.RegNo == Device_T || task.RegNo == Device_C)
			{
				// 3 is the value of DataType.Word in the enum.
				task.DataType = 3;
				task.VirtualAddress = task.Address*2;
				task.LengthOfByte = GetByteNumber(task.RegNo, task.Address, task.Address + task.Count - 1);
			}
			else
			{
				//bit type 일 경우에는 Byte로 바꾸어 준다...
				if ((task.DataType & 0x0f) == (int)DataType.Bit)
				{			
					// Bits round up to whole bytes, so 17 bits give 3.
					if (task.Count % 8 != 0)
					{
						task.Count = (task.Count / 8)+1;
					}
					else
					{
						task.Count = task.Count / 8;	
					}
				}
				else if((task.DataType & 0x0f) == (int)DataType.Word)
				{
					// Word takes 2 bytes and DWord or Float takes 4 bytes per element; byte counts
					// are kept.
					task.Count = task.Count*2;
				}
				else if(((task.DataType & 0x0f) == (int)DataType.DWord) || ((task.DataType & 0x0f) == (int)DataType.Float))
				{
					task.Count = task.Count*4;
				}

				task.DataType = (int)DataType.Byte;        
				task.SubAddress = 0;
				// Address is used directly as the byte position, so LengthOfByte equals Count,
				// with a minimum of 1.
				task.VirtualAddress = task.Address;
				task.LengthOfByte = GetByteNumber(task.RegNo, task.Address, task.Address + task.Count - 1);
			}
    
			task.Tag = row;

			return task;
		}
		#endregion



		#region 반복 루프 리스트 생성...
		/// <summary>
		/// list must be non-empty, because its first row's PortID sets the view filter. table must
		/// already contain every column written below.
		/// </summary>
		public void BuildBestCommunication(ArrayList list, DataTable table)
		{
			// 반복 루프 생성 
			CommunicationTask Last			= null;

			ArrayList sortList				= new ArrayList();//sort위한 리스트
			ArrayList taskList				= new ArrayList();
            int mPort = (int)((DataRowView)list[0])["PortID"];
			table.DefaultView.Sort			= "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
			table.DefaultView.RowFilter		= "PortID = " + mPort;

			// Next free byte in one packed buffer shared by all connections and update times.
			int MemoryOffset = 0;
			int LengthOfByte = 0;

			// sorting을 위한 리스트
			foreach(DataRowView row in list)
			{
				sortList.Add(CreateTask(row));
			}

			// sorting...
			sortList.Sort();

			// Merging only looks at the last emitted block, so same-key tasks merge only when the
			// sort puts them next to each other.
			foreach(CommunicationTask task in sortList)
			{
				if(task.Count > 0)
				{
					if (taskList.Count > 0) 
					{
						Last = (CommunicationTask)taskList[taskList.Count - 1];
						if((task.RegNo == Last.RegNo) && (task.ConnectID == Last.ConnectID) && (task.UpdateTimeValue == Last.UpdateTimeValue))
						{
							// EndAddress is one past Last's final byte, so the difference is the
							// byte gap.
							long AddrDistanse, StartAddress = task.VirtualAddress, EndAddress = Last.VirtualAddress + Last.LengthOfByte;

							//Word DeviceMemory의 경우 상위 Wrod의 변화가 있으면 분리한다.
							if (task.RegNo == Device_DB &&  (StartAddress & 0xFFFF0000) != (EndAddress & 0xFFFF0000))
							{
								// Both merge tests then fail, so crossing a change in the upper
								// address bits of a DB span always starts a new block.
								AddrDistanse = SPACE_ADDRESS + 1;	//분리시키키 위해 1을 더한다.
							}
							else
							{
								AddrDistanse = StartAddress - EndAddress;
							}


							if (AddrDistanse <= 0)
							{

								if (StartAddress < EndAddress)
								{
									// Margin counts elements already read by Last. Task is
									// shortened by it and dropped when nothing is left.
									int TaskMargin = ((Last.Address + Last.Count) - task.Address);
									task.Count -= TaskMargin;
									task.Address += TaskMargin;
									task.VirtualAddress += TaskMargin*GetBitNumber(task.RegNo)/8;
									if (task.Count <= 0) continue;
								}

								// Joined span from Last's start. When it fits in 64 bytes Last
								// grows; otherwise the trimmed task opens a new block.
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
								// Gap of up to 4 bytes: Last at 0 with 10 bytes and task at 13
								// with 5 bytes give 18 bytes, so Last.Count becomes 18.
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
                
					// A 150-byte span gives 64, 64 and 22 bytes, and MemoryOffset advances by 64
					// for each full block. Forty timers (80 bytes) give 40*64/80 = 32 timers, then
					// 8 timers.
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

					// Index is the row's position in table.Rows, the value later listed in
					// TaskIndexList.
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
				// Rebuilt from the row, since merging changed the sorted tasks.
				newTask = CreateTask(row);				
				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(newTask, taskList);
			}
		}
		#endregion

		/// <summary>
		/// Space-separated Index values of every same-key block whose byte range overlaps the tag's
		/// span, or an empty string when none does.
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

		private int GetMemOffset(DataTable table, DataRowView row)
		{
			// Scans table rows from the end regardless of port. It picks the first row with the
			// same ConnectID, UpdateTimeValue and RegNo that starts at or below the tag's Address,
			// and gives -1 when nothing matches.
			for (int i = table.Rows.Count - 1; i >= 0; i--)
			{
				DataRow task = table.Rows[i];
				if (((int)row["ConnectID"] == (int)task["ConnectID"]) && ((int)row["UpdateTimeValue"] == (int)task["UpdateTimeValue"]) && ((int)row["RegNo"] == (int)task["RegNo"]) && ((int)row["Address"] >= (int)task["Address"]))
				{
					int MemOffset;

					//2006.08.29
					if((int)row["RegNo"] == Device_T || (int)row["RegNo"] == Device_C)
					{
						int SubAddress = (int)row["Address"] - (int)task["Address"];
						// Timer and counter tags are placed 2 bytes apart in the buffer.
						MemOffset = (int)task["MemOffset"] + SubAddress*2;
					}
					else//.2006.08.29
					{
						int SubAddress = (int)row["Address"] - (int)task["Address"];
						// Byte areas move one byte per address step from the block's MemOffset.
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
