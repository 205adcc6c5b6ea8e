/*
 * Plans block reads: each requested row becomes a task sized in device units and bytes. Tasks on
 * the same register, connection and update time are merged when they overlap or lie within 16
 * bytes, and anything over 32 bytes is split. The merged tasks are appended to the table as rows
 * with running memory offsets. Each requested row then gets its byte offset in that memory and the
 * indexes of the tasks covering it, which requires the new rows to exist first.
 */
using System;
using System.Data;
using System.Collections;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	/// Communication 的摘要描述。
	/// </summary>
	internal class Communication
	{
		private enum DataType
		{
			Bit = 1,
			Byte = 2,
			Word = 3,
			DWord = 4,
			Float = 5
		}

		private const int MAX_BYTE = 32 ;
		/// <summary>
		/// Largest byte gap between the end of one task and the start of the next that still lets
		/// them merge, so up to 16 unneeded bytes are read instead of starting a separate task.
		/// </summary>
		private const int SPACE_ADDRESS = 16 ;

		public Communication() 
		{
		}

		/// <summary>
		/// Bits per address unit: device IDs 1 to 7 address single bits, 128 addresses 32-bit
		/// units, and every other ID 16-bit words.
		/// </summary>
		private int GetBitNumber(int DeviceID) 
		{
			// 位元元件 == 1 bit
			if (DeviceID>=1 && DeviceID<=7)
			{
				return 1;
			}

			// Device EXTEND == 32 bit
			if (DeviceID == 128)
			{
				return 32;
			}

			return 16 ;

		}

		private DataType GetDeviceType(int DeviceID) 
		{
			// Device Y , M
			if (DeviceID>=1 && DeviceID<=7)
			{
				return DataType.Bit;
			}

			// Device EXTEND == Dword
			if (DeviceID == 128)
			{
				return DataType.DWord;
			}

			return DataType.Word;

		}

		/// <summary>
		/// Converts an element count of the requested type into device address units: 3 words on a
		/// bit device are 48 bits, 3 DWords on a word device are 6 words, and a bit request on a
		/// word device takes 1 word. Pairs not listed give 0, and tasks with count 0 are skipped
		/// when blocks are built.
		/// </summary>
		private int GetDeviceCount(int DeviceID,int Type,int Number)
		{
			int result = 0;

			Type &= 0xF ;

			switch (GetDeviceType(DeviceID))
			{
				case DataType.Bit:
					if (Type == 1) //bit
					{
						result = Number;
					}
					else if (Type == 2)
					{
						result = Number * 8 ; 
					}
					else if (Type == 3)
					{
						result = Number * 16 ; 
					}
					else if (Type == 4 || Type == 5)
					{
						result = Number * 32 ; 
					}
					break;
				case DataType.Word:	
					if (Type == 3) //word
					{
						result = Number;
					}
					else if(Type == 4 || Type == 5)
					{
						result = Number * 2 ; 
					}
					else if(Type == 1) 
					{
						result = 1 ;
					}
					break;
				case DataType.DWord:
					result = Number ; 
					break;
			}
			return result ;
		}

		/// <summary>
		/// Bytes covered by the inclusive address range, rounded down but at least 1: word
		/// addresses 10 to 13 give 4*16/8 = 8, and bit addresses 0 to 3 give 0, which becomes 1.
		/// </summary>
		private int GetByteNumber(int DevID,int Addr_Start,int Addr_End)
		{
			int bitnumber = GetBitNumber(DevID);
			int result = ((Addr_End-Addr_Start+1)*bitnumber)/8;
			if (result == 0)
				result = 1;
			return result;
		}

		private CommunicationTask CreateTask(DataRowView row)
		{
			CommunicationTask task = new CommunicationTask();

			task.PortNo = (int)row["PortID"];
			task.RegNo = (int)row["RegNo"];
			task.Address = (int)row["Address"];
			task.SubAddress = (int)row["SubAddress"];
			task.DataType = (int)row["DataType"];
			task.ConnectID = (int)row["ConnectID"];
			task.Count = (int)row["ArrayLength"];
			task.UpdateTimeValue = (int)row["UpdateTimeValue"];

			task.Count = GetDeviceCount(task.RegNo,task.DataType&0xF,task.Count);
			switch (GetDeviceType(task.RegNo))
			{
				case DataType.Bit :
					// Bit devices are widened to whole 16-bit words: the start drops to a multiple
					// of 16, the count grows to reach the old end and rounds up to a multiple of
					// 16. Address 20 with 5 bits ends at 25, starts at 16, covers 9 then 16 bits,
					// giving VirtualAddress 2 and 2 bytes.
					int endSegment = task.Address+task.Count;
					task.Address = task.Address&0xFFF0;
					task.Count = endSegment - task.Address;
					if (task.Count % 16 != 0)
						task.Count += (16 - task.Count%16);
					task.DataType = (int)Vallera.DalmeRio.DataTypes.Bit ; 

					// 換算虛擬位址
					task.VirtualAddress = task.Address/8;
					task.LengthOfByte = task.Count/8 ;
					break;
				case DataType.Word :
					// 換算虛擬位址
					task.VirtualAddress = task.Address*2;
					task.LengthOfByte = task.Count*2;
					task.DataType = (int)Vallera.DalmeRio.DataTypes.Word ;
					break;
				case DataType.DWord :
					// 換算虛擬位址
					task.VirtualAddress = task.Address*4;
					task.LengthOfByte = task.Count*4;
					task.DataType = (int)Vallera.DalmeRio.DataTypes.DWord ;
					break;
			}
			task.Tag = row ;

			return task ;
		}

		public void BuildBestCommunication(ArrayList list, System.Data.DataTable table)
		{
			CommunicationTask curTask = null;

			// 把原始溝通排列需求存放入陣列中
			ArrayList sourceTasks = new ArrayList() ;
			ArrayList db = new ArrayList();
			// Running byte offset in the shared memory image; each new task starts here and it
			// moves past every task added or grown.
			int offset = 0 ;

			table.DefaultView.Sort = "PortID, ConnectID, RegNo, Address, SubAddress" ; 
			table.DefaultView.RowFilter = "PortID = " + ((DataRowView)list[0])["PortID"];
			foreach(DataRowView row in list)
			{
				sourceTasks.Add(CreateTask(row));
			}
			
			// 進行排序
			sourceTasks.Sort();

			// 依順序進行排列
			foreach(CommunicationTask task in sourceTasks)
			{
				if(task.Count > 0)
				{
                    // 資料區段可以合併 : 1. 同 PLC Register , 網路卡 , 更新時間 但不同的 SubAddress
                    if (db.Count > 0)
					{
						// 找出上一筆資料
						curTask = (CommunicationTask)db[db.Count-1];
						long taskSectStart = task.VirtualAddress;
						long curTaskSectStart = curTask.VirtualAddress + curTask.LengthOfByte;
						long sectGap = taskSectStart - curTaskSectStart;
                        if (task.RegNo == curTask.RegNo && task.ConnectID == curTask.ConnectID && task.UpdateTimeValue == curTask.UpdateTimeValue)
						{
						    if (sectGap <= 0)
						    {
							    // 起始區段有重疊部分時，將task的起始位置向後補足。例如：
							    // curTask : 0x0012000~0x00125FF 
							    // task    : 0x0011800~0x0012100
							    // 為產生有效傳輸任務，需調整task起始位置
							    if (taskSectStart < curTaskSectStart)
							    {
								    // Drops the part already covered by the previous task, in
								    // address units; a task with nothing left is skipped.
								    int s = (curTask.Address+curTask.Count)-task.Address;
								    task.Count -= s;
								    task.Address += s;
								    task.VirtualAddress = curTaskSectStart;
								    if(task.Count <= 0)
									    continue ;  // 不具效用的task，忽略不處理
							    }

							    // 合併資料
							    int newlen = GetByteNumber(curTask.RegNo,curTask.Address,task.Address+task.Count-1);
							    if (newlen <= MAX_BYTE)
							    {
								    curTask.Count = task.Address+task.Count-curTask.Address ;
								    curTask.LengthOfByte = newlen  ;
								    offset = curTask.MemoryOffset+newlen ;
								    continue ;
							    }
							    // 超過溝通所能負荷的長度，則這個區段不列入
						    }
						    else if(sectGap <= SPACE_ADDRESS)
						    {
							    // 資料區段相差不超過16則合併
							    int newlen = GetByteNumber(curTask.RegNo,curTask.Address,task.Address+task.Count-1);
							    if (newlen <= MAX_BYTE) 
							    {
								    curTask.Count = task.Address+task.Count-curTask.Address ;
								    curTask.LengthOfByte = newlen  ;
								    offset = curTask.MemoryOffset+newlen ;
								    continue ;
							    }
							    // 超過溝通所能負荷的長度，則這個區段不列入
						    }	
						}
					}
					// 單一條目超過溝通規範長度，則進行切割並加入工作序列
					// 1. 新增一個實體資料的存放空間
					// 2. 記錄實體資料的開始位置
					// 3. 但記錄的開始一半位置到陣列中 :詳見 中英繁簡體PLC 神州通訊資料結構 UC 8500 System Ver 2.0
					int segLength ;
					// Cuts the task into pieces of at most MAX_BYTE bytes at the current offset.
					// Each piece takes Count*32/segLength units, so 40 words (80 bytes) become 16
					// words, then 16 of the remaining 24, then 8 words as 16 bytes.
					do
					{
						CommunicationTask ntask = task.Clone(); 
						ntask.MemoryOffset = offset ;
						segLength = GetByteNumber(ntask.RegNo,ntask.Address,ntask.Address+ntask.Count-1);
						if (segLength > MAX_BYTE)
						{
							task.Count = ntask.Count - ntask.Count*MAX_BYTE/segLength;
							ntask.Count = ntask.Count*MAX_BYTE/segLength;
							task.Address = ntask.Address + ntask.Count ;
							offset += MAX_BYTE;
							task.VirtualAddress += MAX_BYTE;
							ntask.LengthOfByte = MAX_BYTE ;
						}
						else
						{
							offset += segLength;
							ntask.LengthOfByte = segLength ;
						}
						db.Add(ntask);
					}while(segLength > MAX_BYTE);
				}
			}

			// 將結果輸出
			// 新增工作任務
			foreach(CommunicationTask task in db) 
			{
				// Index is the row count before adding, so it equals the new row's position;
				// GetTaskIndex reports these values.
				DataRow row = table.NewRow() ;

				task.Index = table.Rows.Count ;
				row["PortID"] = task.PortNo ;
				row["ConnectID"] = task.ConnectID;
				row["RegNo"] = task.RegNo ; 
				row["Address"] = task.Address ; 
				row["SubAddress"] = task.SubAddress ; 
				row["DataType"] = task.DataType ; 
				row["ArrayLength"] = task.Count ; 
				row["MemOffset"] = task.MemoryOffset ; 
				row["Priority"] = 2 ;
				row["Access"] = 1 ;
				row["Index"] = task.Index ;
				row["VirtualAddress"] = task.VirtualAddress ;
				row["LengthOfByte"] = task.LengthOfByte ;
				row["UpdateTimeValue"] = task.UpdateTimeValue;
				table.Rows.Add(row);
			}
			// 建立索引表
			foreach(DataRowView row in list) 
			{
				CommunicationTask task = CreateTask(row);
				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(task,db); 
			}
		}

		/// <summary>
		/// Returns the Index of every merged task with the same register, connection and update
		/// time whose byte range overlaps x's, space-separated, or an empty string when none match.
		/// </summary>
		private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
		{
			string result = "" ;
			foreach(CommunicationTask y in taskList)
			{
				if (x.RegNo		  == y.RegNo && 
					x.ConnectID	  == y.ConnectID &&
					x.UpdateTimeValue == y.UpdateTimeValue &&
					x.VirtualAddress < (y.VirtualAddress + y.LengthOfByte) && 
					(x.VirtualAddress + x.LengthOfByte) > y.VirtualAddress )
				{
					result += (y.Index.ToString() + " ");
				}
			}
			return result.Trim() ;
		}

		/// <summary>
		/// Scans rows from the last backwards and takes the first with the same connection, update
		/// time and register whose Address is not above the requested one. Returns its MemOffset
		/// plus the address difference in bytes, or -1 when none match: a row at Address 100 with
		/// MemOffset 10 and a word at 104 give 10 + 4*16/8 = 18.
		/// </summary>
		private int GetMemOffset(DataTable table, DataRowView row)
		{
			DataRow trow;
			for (int k=table.Rows.Count-1;k>=0;k--)
			{
				trow = table.Rows[k];
                if ((int)row["ConnectID"] == (int)trow["ConnectID"] &&
                    (int)row["UpdateTimeValue"] == (int)trow["UpdateTimeValue"] && 
                    (int)row["RegNo"] == (int)trow["RegNo"] && 
					(int)row["Address"] >= (int)trow["Address"] )
				{
					int offset = (int)row["Address"] - (int)trow["Address"] ;
					return (int)trow["MemOffset"]+ offset*GetBitNumber((int)row["RegNo"])/8;
				}
			}
			return -1 ;
		}
	}
}
