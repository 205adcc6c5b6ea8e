/*
 * Turns a list of data-point rows for one port into a compact set of read tasks, then records how
 * each point maps onto those tasks. BuildBestCommunication converts each row through CreateTask
 * and sorts the tasks. It folds a task into the previous result when they share RegNo, ConnectID
 * and UpdateTimeValue and the joined span fits MAX_BYTE bytes, and it splits any task whose span
 * is too long. The tasks are appended to the table, and each input row gets its MemOffset and
 * TaskIndexList from them. Every DeviceID is treated as a 16-bit word device.
 */
using System;
using System.Data;
using System.Collections;

namespace Vallera.DalmeRio.Device.Dcl
{
	/// <summary>
	/// Summary description for Communication.
	/// </summary>
	public class Communication
	{

		#region Private const
		/// <summary>
		/// Upper bound on the byte span of a task produced by BuildBestCommunication; longer tasks
		/// are cut into pieces of this size.
		/// </summary>
		private const int MAX_BYTE = 2;
		/// <summary>
		/// Largest byte gap between the end of the previous task and the start of the next that
		/// still allows them to be merged.
		/// </summary>
		private const int SPACE_ADDRESS = 0;
		#endregion
		
		/// <summary>
		/// Maps register kinds onto the Constant data-type codes so GetDeviceType's result can be
		/// matched against a masked DataType.
		/// </summary>
		enum DataType
		{
			Bit=Constant.DATA_BIT,
			Byte=Constant.DATA_BYTE,
			Word=Constant.DATA_WORD,
			DWord=Constant.DATA_DWORD,
			Float=Constant.DATA_FLOAT
		}


		public Communication()
		{
		}

		#region Private methods
		/// <summary>
		/// Every DeviceID is reported as a word device, so the Bit and DWord branches of
		/// GetDeviceCount and the throw in CreateTask depend on this return value.
		/// </summary>
		private DataType GetDeviceType(int DeviceID)
		{
			return DataType.Word;
		}

		/// <summary>
		/// Converts a count of elements of the given type into device registers. On a word device,
		/// a double word or float takes two registers (Number 3 gives 6), and a bit takes one
		/// register whatever Number is. A byte type matches no branch and yields 0.
		/// </summary>
		private int GetDeviceCount(int DeviceID, int Type, int Number)
		{
			int count = 0;
			Type &= Constant.DATA_MASK;

            switch (GetDeviceType(DeviceID))
            {
                case DataType.Bit:
                    if (Type == Constant.DATA_BIT)
                    {
                        count = Number;
                    }
                    else if (Type == Constant.DATA_BYTE)
                    {
                        count = Number * Constant.BIT_OF_BYTE;
                    }
                    else if (Type == Constant.DATA_WORD)
                    {
                        count = Number * Constant.BIT_OF_WORD;
                    }
                    else if (Type == Constant.DATA_DWORD || Type == Constant.DATA_FLOAT)
                    {
                        count = Number * Constant.BIT_OF_DOUBLE_WORD;
                    }
                    break;

                case DataType.DWord:
                    count = Number;
                    break;

                case DataType.Word:
                    if (Type == Constant.DATA_WORD)
                    {
                        count = Number;
                    }
                    else if (Type == Constant.DATA_DWORD || Type == Constant.DATA_FLOAT)
                    {
                        count = Number * 2;
                    }
                    else if (Type == Constant.DATA_BIT)
                    {
                        count = 1;
                    }
                    break;
            }

            return count;
		}

		private int GetBitNumber(int DeviceID)
		{
			return 16;
		}


		/// <summary>
		/// Byte size of the inclusive register range, found as register count times register bits
		/// over bits per byte.
		/// </summary>
		private int GetByteNumber(int DevID,int Addr_Start,int Addr_End)
		{
			int BitNum = GetBitNumber(DevID);
			int ret = (Addr_End - Addr_Start + 1) * BitNum / Constant.BIT_OF_BYTE;
			// A result that truncates to zero is raised to one byte.
			if (ret == 0) ret = 1;
			return ret;
		}

		/// <summary>
		/// Each listed column must hold a boxed int, or the cast throws InvalidCastException.
		/// </summary>
		private CommunicationTask CreateTask(DataRowView row)
		{
			CommunicationTask item = new CommunicationTask();
			item.PortNo = (int)row["PortID"];
			item.RegNo = (int)row["RegNo"];
			item.Address = (int)row["Address"];
			item.SubAddress = (int)row["SubAddress"];
			item.DataType = (int)row["DataType"];
			item.ConnectID = (int)row["ConnectID"];
			item.UpdateTimeValue = (int)row["UpdateTimeValue"];

			item.Count = (int)row["ArrayLength"];
			item.Count = GetDeviceCount(item.RegNo, item.DataType&Constant.DATA_MASK, item.Count);
			DataType dt = GetDeviceType(item.RegNo);
			if (dt == DataType.Word)
			{
				// Word tasks are set to DATA_WORD with byte address Address * 2 and byte length
				// Count * 2, so address 5 with Count 3 covers bytes 10 to 15.
				item.DataType = Constant.DATA_WORD;
				item.VirtualAddress = item.Address * 2;
				item.LengthOfByte = item.Count * 2;
			}
			else
			{
				throw new ArgumentOutOfRangeException();
			}

			item.Tag = row;
			return item;
		}
		#endregion

		#region Public methods
		public void BuildBestCommunication(ArrayList list,DataTable table)
		{
			CommunicationTask temp=null;
			ArrayList task=new ArrayList();
			ArrayList result=new ArrayList();
			int mem_offset=0,byte_num;

			table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
			// Only the view is sorted and filtered; the loops below read list and table.Rows
			// directly. An empty list throws here on list[0].
			table.DefaultView.RowFilter = "PortID = " + (int)(((DataRowView)list[0])["PortID"]);

			

			foreach(DataRowView row in list)
			{
				task.Add(CreateTask(row));
			}

			// Order comes from CommunicationTask's own comparison, and only the last result task
			// is considered for merging, so tasks that should combine must be adjacent after this
			// sort.
			task.Sort();

			foreach(CommunicationTask item in task)
			{
				// Tasks whose converted count is zero or less, such as byte-typed points, produce
				// no result task.
				if(item.Count > 0)
				{
					if(result.Count > 0)
					{
						temp = (CommunicationTask)result[result.Count - 1];
						if(item.RegNo == temp.RegNo && item.ConnectID == temp.ConnectID && item.UpdateTimeValue == temp.UpdateTimeValue)
						{
							long startAddress;
							long endAddress;
							long dif;

							startAddress = item.VirtualAddress;
							endAddress = temp.VirtualAddress + temp.LengthOfByte;

							// dif is the byte gap from the end of the previous task to the start
							// of this one: zero means they touch, negative means they overlap.
							dif = startAddress - endAddress;

							if(dif <= 0)
							{
								 
								if(startAddress < endAddress)
								{
									// The overlap is trimmed from the front of this task. Say the
									// previous task covers addresses 5 and 6 and this one starts
									// at 6 with Count 3. Then m is 1, which leaves addresses 7 and
									// 8 at byte address 14.
									int m = temp.Address + temp.Count - item.Address;
									item.Count -= m;
									item.Address += m;
									item.VirtualAddress += m * 2;

									if(item.Count <= 0)
									{
										continue;
									}
								}

								// Byte span from the previous task's start to this task's end; the
								// previous task is widened only if this fits MAX_BYTE.
								byte_num = GetByteNumber(temp.RegNo,temp.Address,item.Address + item.Count - 1);
								if(byte_num <= MAX_BYTE)
								{
									temp.Count = item.Address + item.Count - temp.Address;
									temp.LengthOfByte = byte_num;
									// mem_offset moves just past the widened task, so the next new
									// task is placed after it.
									mem_offset = temp.MemoryOffset + byte_num;
									continue;
								}
							}
							else if(dif <= SPACE_ADDRESS)
							{
								byte_num = GetByteNumber(temp.RegNo,temp.Address,item.Address + item.Count - 1);
								if(byte_num <= MAX_BYTE)
								{
									temp.Count = item.Address + item.Count - temp.Address;
									temp.LengthOfByte = byte_num;
									mem_offset = temp.MemoryOffset + byte_num;
									continue;
								}
							}
						}
					}

					do
					{
						CommunicationTask elem = item.Clone();
						elem.MemoryOffset = mem_offset;
						byte_num = GetByteNumber(elem.RegNo,elem.Address,elem.Address + elem.Count - 1);
						if(byte_num > MAX_BYTE)
						{
							// An oversized span keeps Count * MAX_BYTE / byte_num registers
							// (integer division) in this piece. The rest carries over with its
							// addresses advanced, and the loop ends once the remaining span fits.
							item.Count = elem.Count - (elem.Count * MAX_BYTE / byte_num);
							elem.Count = elem.Count * MAX_BYTE / byte_num;
							item.Address = elem.Address + elem.Count;
							mem_offset += MAX_BYTE;
							item.VirtualAddress += MAX_BYTE;
							elem.LengthOfByte = MAX_BYTE;
						}
						else
						{
							mem_offset += byte_num;
							elem.LengthOfByte = byte_num;
						}
						result.Add(elem);
					}
					while(byte_num > MAX_BYTE);
				}
			}

			foreach(CommunicationTask item in result)
			{
				DataRow MyRow = table.NewRow();
				// Index is the row position the task is about to take, and it is what GetTaskIndex
				// lists.
				item.Index = table.Rows.Count;

				MyRow["PortID"] = item.PortNo;
				MyRow["ConnectID"] = item.ConnectID;
				MyRow["RegNo"] = item.RegNo;
				MyRow["Address"] = item.Address;
				MyRow["SubAddress"] = item.SubAddress;
				MyRow["DataType"] = item.DataType;
				MyRow["ArrayLength"] = item.Count;
				MyRow["MemOffset"] = item.MemoryOffset;
				MyRow["Priority"] = 2;
				MyRow["Access"] = 1;
				MyRow["Index"] = item.Index;
				MyRow["VirtualAddress"] = item.VirtualAddress;
				MyRow["LengthOfByte"] = item.LengthOfByte;
				MyRow["UpdateTimeValue"] = item.UpdateTimeValue;
				table.Rows.Add(MyRow);
			}

			foreach(DataRowView row in list)
			{
				// The task is rebuilt from the row, so its range is the original one and not the
				// trimmed or split values held in result.
				CommunicationTask item = CreateTask(row);
				row["MemOffset"] = GetMemOffset(table,row);
				row["TaskIndexList"] = GetTaskIndex(item,result);
			}
		}

		/// <summary>
		/// Returns the space-separated Index of each result task in the same RegNo, ConnectID and
		/// UpdateTimeValue group whose byte range overlaps x's. A point at byte 10 of length 4
		/// matches a task at byte 12 of length 2 because 10 &lt; 14 and 14 &gt; 12. The result is
		/// empty when nothing matches.
		/// </summary>
		private string GetTaskIndex(CommunicationTask x,ArrayList taskList)
		{
			string retStr = "";
			foreach(CommunicationTask item in taskList)
			{
				if(x.RegNo == item.RegNo && x.ConnectID == item.ConnectID && x.UpdateTimeValue == item.UpdateTimeValue && 
					x.VirtualAddress < item.VirtualAddress + item.LengthOfByte && x.VirtualAddress + x.LengthOfByte > item.VirtualAddress)
				{
					retStr += item.Index.ToString() + " ";
				}
			}

			return retStr.Trim();
		}

		/// <summary>
		/// Scans every table row from the last one backwards and picks the first row with matching
		/// ConnectID, UpdateTimeValue and RegNo whose Address is not above the point's. It then
		/// adds the register distance, converted to bytes, to that row's MemOffset. PortID is not
		/// compared, and -1 means no row qualified.
		/// </summary>
		private int GetMemOffset(DataTable table,DataRowView row)
		{
			int addr;
			for(int i=table.Rows.Count - 1;i>=0;i--)
			{
				DataRow candidate = table.Rows[i];
				if((int)row["ConnectID"] == (int)candidate["ConnectID"] && (int)row["UpdateTimeValue"] == (int)candidate["UpdateTimeValue"] &&(int)row["RegNo"] == (int)candidate["RegNo"] && (int)row["Address"] >= (int)candidate["Address"])
				{
					addr = (int)row["Address"] - (int)candidate["Address"];
					return (int)candidate["MemOffset"] + addr * GetBitNumber((int)row["RegNo"]) / Constant.BIT_OF_BYTE;
				}
			}

			return -1;
		}
		#endregion
	}
}
