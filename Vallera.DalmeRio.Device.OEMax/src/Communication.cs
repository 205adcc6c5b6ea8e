/*
 * Turns a list of requested PLC points into a small set of block reads. It appends those blocks to
 * the table as task rows, then writes back into each request where its data lands. CreateTask
 * first turns each request into a byte-addressed task. BuildBestCommunication sorts the tasks,
 * merges neighbours that share register, connection and update time when they overlap or lie at
 * most 16 bytes apart, and splits anything over 32 bytes. A running memory offset packs the blocks
 * end to end. Once the task rows are added, GetMemOffset and GetTaskIndex map every request onto
 * them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace Vallera.DalmeRio.Device.OEMax
{
	public class Communication
	{
        /// <summary>
        /// Register numbers as they appear in the RegNo column; GetDeviceType treats 1 to 6 as bit
        /// registers and 80 to 83 as word registers.
        /// </summary>
        private const int REG_R = 1;
        private const int REG_L = 2;
        private const int REG_M = 3;
        private const int REG_K = 4;
        private const int REG_F = 5;
        private const int REG_TC = 6;
        private const int REG_W = 80;
        private const int REG_SV = 81;
        private const int REG_PV = 82;
        private const int REG_SR = 83;

        private const int MaxByte = 16;
        /// <summary>
        /// Largest byte length a single task may cover; longer runs are split into blocks of this
        /// size.
        /// </summary>
        private const int MAX_BYTE = 32;
        /// <summary>
        /// Largest byte gap between two tasks that is still bridged by merging them into one read.
        /// </summary>
        private const int SPACE_ADDRESS = 16;

        /// <summary>
        /// Values compared against the low four bits of a row's DataType column.
        /// </summary>
        private enum DataType { Bit = 1, Byte = 2, Word = 3, DWord = 4, Float = 5 };

        public Communication()
		{
		}

        /// <summary>
        /// 數值的個數
        /// </summary>
        /// <returns>數值的個數, 為0者為錯誤</returns>
        private int GetDeviceCount(int RegNo,int datatype,int Length)
        {
            // Gives the length in the register's own unit: bits for bit registers, words for word
            // registers. For example, Int with length 2 on R gives 32 bits, and DWord or Float
            // with length 3 on W gives 6 words. Any other combination, such as Bit on a word
            // register, stays 0, and BuildBestCommunication then skips that task.
            int NumberOfBit = 0;

            // Only the low four bits select the value size.
            datatype &= 0x0F;

            DataType DT = GetDeviceType(RegNo);
            if (DT == DataType.Bit)
            {
                if (datatype == 1)  //Bit
                {
                    NumberOfBit = Length;
                }
                else if (datatype == 3)  //Int
                {
                    NumberOfBit = Length * 16;
                }
                else if (datatype == 4 || datatype == 5) //Long
                {
                    NumberOfBit = Length * 32;
                }
            }
            else
            {
                if (datatype == 3)  //Int
                {
                    NumberOfBit = Length;
                }
                else if (datatype == 4 || datatype == 5)//Long
                {
                    NumberOfBit = Length * 2;
                }
            }
            return NumberOfBit;
        }
        /// <summary>
        /// Returns 0 for an unknown register, which is not an enum member, so CreateTask ends in
        /// its throwing default case.
        /// </summary>
        private DataType GetDeviceType(int RegNo)
        {
            switch (RegNo)
            {
                case REG_R:
                case REG_L:
                case REG_M:
                case REG_K:
                case REG_F:
				case REG_TC:
                    return DataType.Bit;
                case REG_W:
                case REG_SV:
                case REG_PV:
                case REG_SR:
                    return DataType.Word;
            }
            return 0;
        }
        /// <summary>
        /// 取得Byte的數目
        /// </summary>
        private int GetByteNumber(int RegNo,int StartAddr,int EndAddr)
        {
			int NumberOfBit = GetBitNumber(RegNo);
            // Span of addresses times bits per address, in bytes: W 100 to 103 gives 4 * 16 / 8 =
            // 8. A TC span under 8 bits rounds down to 0 and is raised to 1.
            int lengthOfByte = (EndAddr-StartAddr+1) * NumberOfBit / 8;
            if (lengthOfByte == 0)
                lengthOfByte = 1;
            return lengthOfByte;
        }
        /// <summary>
        /// TC counts one bit per address; every other known register counts a 16-bit word per
        /// address; unknown registers give 0.
        /// </summary>
        private int GetBitNumber(int RegNo)
        {
			switch (RegNo)
			{
				case REG_TC:
					return 1;
				case REG_R:
				case REG_L:
				case REG_M:
				case REG_K:
				case REG_F:
				case REG_W:
				case REG_SV:
				case REG_PV:
				case REG_SR:
					return 16;
			}
			return 0;
        }
        private int GetMemOffset(DataTable table, DataRowView row)
        {
            // Scans from the newest row back to the latest task row of the same register,
            // connection and update time that starts at or below the request, and gives -1 when
            // there is none.
            // Example: a task at 100 with MemOffset 8 and a word request at 103 give 8 + 3 * 16 /
            // 8 = 14.
            for (int i = table.Rows.Count-1; i >= 0 ; i--)
            {
                DataRow x = table.Rows[i];
                if (((int)row["RegNo"] == (int)x["RegNo"]) && ((int)row["ConnectID"] == (int)x["ConnectID"]) && ((int)row["UpdateTimeValue"] == (int)x["UpdateTimeValue"]) && ((int)row["Address"] >= (int)x["Address"]))
                {
                    int d = (int)row["Address"] - (int)x["Address"];    //device的數目
                    return (int)x["MemOffset"] + (d * GetBitNumber((int)row["RegNo"]) / 8);
                }
            }
            return -1;
        }

        /// <summary>
        /// Copies a request row into a task whose Address and Count are in register units, and adds
        /// a byte address (VirtualAddress) and byte length used for merging. Tag keeps the source
        /// row.
        /// </summary>
        private CommunicationTask CreateTask(DataRowView row)
        {
            CommunicationTask x = new CommunicationTask();
            x.PortNo = (int)row["PortID"];
            x.RegNo = (int)row["RegNo"];
            x.Address = (int)row["Address"];            
            x.SubAddress = (int)row["SubAddress"];
            x.DataType = (int)row["DataType"];    
            x.ConnectID = (int)row["ConnectID"];
            x.UpdateTimeValue = (int)row["UpdateTimeValue"];    
            
            x.Count = (int)row["ArrayLength"];  //device的數目

            x.Count = GetDeviceCount(x.RegNo, x.DataType & 0x0f, x.Count);
            switch (GetDeviceType(x.RegNo))
            {
                case DataType.Bit:
                    if (x.RegNo == REG_TC)
                    {
                        // TC is widened to whole 16-bit words. Example: Address 21 with 5 bits
                        // ends at 26, the start drops to 16, Count becomes 10 and is rounded up to
                        // 16, giving byte address 2 and length 2.
                        int endaddr = x.Address + x.Count;
						x.Address &= 0xFFF0;
                        x.Count = endaddr - x.Address;
                        if (x.Count % 16 != 0)
                            x.Count += (16 - x.Count % 16);

						x.DataType = (int)DataType.Bit;
                        x.VirtualAddress = x.Address / 8;
                        x.LengthOfByte = x.Count / 8;
                    }
                    else
                    {
                    	// On R, L, M, K and F each address is a 16-bit word. A single bit reads
                    	// its whole word with SubAddress cleared, while larger types convert their
                    	// bit count back into words.
                    	if ((x.DataType & 0x0f) == (int)DataType.Bit)
						{
							x.SubAddress = 0;
							x.Count = 1;
						}
						else
							x.Count /= 16;       //Bit to Int
						x.DataType = (int)DataType.Word;
						// Word registers and word-backed bit registers use address times 2 as the
						// byte address.
						x.VirtualAddress = x.Address * 2;
						x.LengthOfByte = x.Count * 2;
                    }
                    break;
                case DataType.Word:
                    x.DataType = (int)DataType.Word;
                    x.VirtualAddress = x.Address * 2;
                    x.LengthOfByte = x.Count * 2;
                    break;
                case DataType.Byte:
                default:
                    throw new ArgumentOutOfRangeException();
            }
            x.Tag = row;

            return x;
        }

        /// <summary>
        /// The first request's PortID filters the table's DefaultView, so an empty list fails at
        /// list[0], and the view's sort and filter stay set afterwards. workList is ordered with
        /// the tasks' own comparison before merging, so each task only needs to be checked against
        /// the last task built.
        /// </summary>
        public void BuildBestCommunication(ArrayList list, DataTable table)
        {
            CommunicationTask x = null;
            ArrayList workList = new ArrayList();
            ArrayList taskList = new ArrayList();
            int memOfst = 0;
			int length_byte = 0;

            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
            table.DefaultView.RowFilter = "PortID = " + (int)((DataRowView)list[0])["PortID"];
            
            foreach (DataRowView row in list)
            {
                workList.Add(CreateTask(row));
            }
            workList.Sort();

            foreach (CommunicationTask workTask in workList)
            {
                // Zero counts come from GetDeviceCount combinations it does not size.
                if (workTask.Count <= 0)
                    continue;

                if (taskList.Count > 0)
                {
                    //接續前一個task
                    x = (CommunicationTask)taskList[taskList.Count - 1];

                    if ( (workTask.RegNo == x.RegNo) &&
                        (workTask.ConnectID == x.ConnectID) &&
                        (workTask.UpdateTimeValue == x.UpdateTimeValue) )
                    {
                        // Bytes between the end of the previous task and the start of this one;
                        // zero means adjacent, and a negative value means overlap.
                        long gap = workTask.VirtualAddress - (x.VirtualAddress + x.LengthOfByte);

                        if (gap <= 0)
                        {
                            //是否有重疊區域
                            if (workTask.VirtualAddress < (x.VirtualAddress + x.LengthOfByte))
                            {
                                // Drops the devices already covered. Example: the previous task is
                                // W 100 count 4 (bytes 200 to 207), and this one is W 102 count 4.
                                // pass is 2, leaving Address 104, count 2, byte address 208. With
                                // 12 bytes in total it then merges into W 100 count 6.
                                int pass = x.Address + x.Count - workTask.Address;
                                workTask.Count -= pass;
                                workTask.Address += pass;
                                workTask.VirtualAddress += pass * GetBitNumber(workTask.RegNo) / 8;

                                if (workTask.Count <= 0)    //如果重疊全部包含
                                    continue;
                            }

                            //合併
							if (GetByteNumber(x.RegNo, x.Address, (workTask.Address + workTask.Count - 1)) <= MAX_BYTE)
							{
								x.Count = workTask.Address + workTask.Count - x.Address;
								x.LengthOfByte = GetByteNumber(x.RegNo, x.Address, (x.Address + x.Count - 1));
								// Keeps the running offset at the end of the task that just grew,
								// so the next new task starts after it.
								memOfst = x.MemoryOffset + x.LengthOfByte;

								continue;
							}
                        }
                        else if (gap <= SPACE_ADDRESS)
                        {
                            //沒有overlap, 空隙在範圍內
							if (GetByteNumber(workTask.RegNo, x.Address, (workTask.Address + workTask.Count - 1)) <= MAX_BYTE)
							{
								// The gap bytes are read too. Example: W 100 count 2 (bytes 200 to
								// 203) and W 108 count 2 (byte 216) have a gap of 12. The merged
								// span is 100 to 109, which is 20 bytes, so the result is count
								// 10, length 20.
								x.Count = workTask.Address + workTask.Count - x.Address;
								x.LengthOfByte = GetByteNumber(x.RegNo, x.Address, (x.Address + x.Count - 1));
								memOfst = x.MemoryOffset + x.LengthOfByte;

								continue;
							}
                        }
                    }
                }

				// Splits into blocks of MAX_BYTE while the remainder is too long. Example: W 0
				// count 40 is 80 bytes. The first block takes 40 * 32 / 80 = 16 words and leaves
				// 24 from address 16. The next block takes 16 words and leaves 8 from address 32,
				// which fit in 16 bytes and end the loop.
				do
				{
					x = workTask.Clone();
					x.MemoryOffset = memOfst;

					length_byte = GetByteNumber(x.RegNo, x.Address, x.Address + x.Count-1);
					if(length_byte > MAX_BYTE)
					{
						workTask.Count = x.Count - x.Count * MAX_BYTE / length_byte;
						x.Count = x.Count * MAX_BYTE/length_byte;
						workTask.Address = x.Address + x.Count;
						memOfst += MAX_BYTE;

						// The byte address advances by one full block for the remainder.
						workTask.VirtualAddress += 32;
						x.LengthOfByte = MAX_BYTE;
					}
					else
					{
						memOfst += length_byte;
						x.LengthOfByte = length_byte;
					}

					taskList.Add(x);

				}while(length_byte > MAX_BYTE);
            }
            
            foreach (CommunicationTask task in taskList)
            {
                DataRow row = table.NewRow();
                // The row count before the add is the new row's position, so Index points at that
                // row.
                task.Index = table.Rows.Count; //新增加row為table.Rows.Count+1筆，index即為table.Rows.Count原來的筆數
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

            // Tasks in workList were trimmed during merging, so each request is rebuilt with
            // CreateTask before it is matched. The matching relies on the new task rows sitting at
            // the end of the table, where GetMemOffset begins its scan.
            foreach(DataRowView row in list)
            {
                CommunicationTask rowTask =CreateTask(row);
                row["MemOffset"] = GetMemOffset(table, row);
                row["TaskIndexList"] = GetTaskIndex(rowTask, taskList);
            }
        }
        /// <summary>
        /// Lists, space-separated, every task of the same register, connection and update time
        /// whose byte range overlaps the request's range, for example "3 4" when a request
        /// straddles two split blocks. Gives an empty string when none overlap.
        /// </summary>
        private string GetTaskIndex(CommunicationTask x,ArrayList taskList)
        {
            string index = "";
            foreach (CommunicationTask task in taskList)
            {
                if ((x.RegNo == task.RegNo) &&
                (x.ConnectID == task.ConnectID) &&
                (x.UpdateTimeValue == task.UpdateTimeValue) &&
                (x.VirtualAddress < (task.VirtualAddress + task.LengthOfByte))
                && ((x.VirtualAddress + x.LengthOfByte) > task.VirtualAddress))
                {
                    index += task.Index.ToString() + " ";
                }
            }
            return index.Trim();
        }
	}
}
