/*
 * Turns a list of user-requested PLC points into a smaller set of block read tasks and writes
 * those blocks back into the DataTable. BuildBestCommunication converts each request row to a
 * CommunicationTask through CreateTask, which uses GetDeviceCount and GetDeviceType to express the
 * request in device elements and byte addresses. It then sorts the tasks and walks them in order.
 * A task is merged into the last block when both share RegNo, ConnectID and UpdateTimeValue and
 * the combined span stays within MAX_BYTE; otherwise it opens new blocks, split at MAX_BYTE bytes.
 * The blocks are appended as table rows, and each request row then gets its memory offset from
 * GetMemOffset and the indexes of the blocks it overlaps from GetTaskIndex.
 */
using System;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio.Device.Vigor
{
    /// <summary>
    /// 組合優化器。
    /// </summary>
    internal class Communication
    {
        #region 資料型態
        /// <summary>
        /// 資料型態			
        /// </summary>
        private enum DataType
        {
            /// <summary>
            /// The numeric values matter: CreateTask stores them into CommunicationTask.DataType
            /// with an int cast, and they are written to the "DataType" column of each block row.
            /// </summary>
            Bit = 1,
            Byte = 2,
            Word = 3,
            DWord = 4,
            Float = 5
        }
        #endregion

        #region const 限制值		
        /// <summary>
        /// 每次 劃取的最大 Byte 數目
        /// </summary>
        private const int MAX_BYTE = 32;

        /// <summary>
        /// 每次讀取的最大判斷空間
        /// </summary>
        private const int SPACE_ADDRESS = 16;
        #endregion

        public Communication()
        {

        }

        #region 取得各種元件轉換數量
        /// <summary>
        /// Width in bits of one element of the device. RegNo 1 to 7 are bit devices, 128 is a
        /// 32-bit device, and every other RegNo is treated as 16-bit words. GetByteNumber and the
        /// offset math multiply by this width and divide by 8.
        /// </summary>
        private int GetBitNumber(int DeviceID)
        {
            if (DeviceID >= 1 && DeviceID <= 7)		//BIT devices
            {
                return 1;
            }
            else if (DeviceID == 128)				//DWord device
            {
                return 32;
            }
            else									//Word device
            {
                return 16;
            }
        }

        /// <summary>
        /// Uses the same RegNo ranges as GetBitNumber, so the two must be changed together.
        /// </summary>
        private DataType GetDeviceType(int DeviceID)
        {
            if (DeviceID >= 1 && DeviceID <= 7)		//BIT devices
            {
                return DataType.Bit;
            }
            else if (DeviceID == 128)				//DWord device
            {
                return DataType.DWord;
            }
            else									//Word device
            {
                return DataType.Word;
            }
        }

        /// <summary>
        /// Converts a requested Number of items of the given Type into a count of device elements.
        /// Type is masked to its low four bits first, so higher flag bits do not change the result.
        /// Example: a word device with Type 4 and Number 3 gives 6 words, and a bit device with
        /// Type 3 and Number 2 gives 32 bits. A Type not listed for the device type leaves 0, and
        /// BuildBestCommunication skips any task whose Count is 0 or less.
        /// </summary>
        private int GetDeviceCount(int DeviceID, int Type, int Number)
        {
            int iNumber = 0;

            Type &= 0xF;

            switch (GetDeviceType(DeviceID))
            {
                case DataType.Bit:			//BIT
                    if (Type == 1) //Bit
                    {
                        iNumber = Number;
                    }
                    else if (Type == 2) //Byte
                    {
                        iNumber = Number * 8;
                    }
                    else if (Type == 3) //Word
                    {
                        iNumber = Number * 16;
                    }
                    else if (Type == 4) //DWord
                    {
                        iNumber = Number * 32;
                    }
                    else if (Type == 5) //Float
                    {
                        iNumber = Number * 32;
                    }
                    break;
                case DataType.DWord:			//Dword
                    // For the 32-bit device the count is taken as is, one element per requested
                    // item.
                    iNumber = Number;
                    break;
                case DataType.Word:				//Word
                    if (Type == 3) //Word
                    {
                        iNumber = Number;
                    }
                    else if (Type == 4) //DWord
                    {
                        iNumber = Number * 2;
                    }
                    else if (Type == 5) //Float
                    {
                        iNumber = Number * 2;
                    }
                    else if (Type == 1) //Bit
                    {
                        // A bit inside a word device occupies one whole word, whatever Number is.
                        iNumber = 1;
                    }
                    break;
            }

            return iNumber;
        }

        /// <summary>
        /// Bytes spanned by the inclusive range Addr_Start..Addr_End, found as element count times
        /// bit width, divided by 8. Example: on a word device, 10..13 gives 4*16/8 = 8. A bit range
        /// shorter than 8 bits divides to 0 and is raised to 1.
        /// </summary>
        private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
        {
            int iQutoBit = GetBitNumber(DevID);
            int iQutoByte = ((Addr_End - Addr_Start + 1) * iQutoBit) / 8;
            if (iQutoByte == 0)
            {
                iQutoByte = 1;
            }
            return iQutoByte;
        }
        #endregion

        #region 封裝 CommunicationTask
        /// <summary>
        /// Builds a task from one request row. Each listed column must hold a boxed int, because
        /// each one is unboxed with an (int) cast. Count is first converted to device elements,
        /// then the address is turned into a byte address (VirtualAddress) and a byte length
        /// (LengthOfByte) for the device type. The source row is kept in Tag.
        /// </summary>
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
            task.Count = GetDeviceCount(task.RegNo, task.DataType & 0xF, task.Count);

            switch (GetDeviceType(task.RegNo))
            {
                case DataType.Bit:				//BIT
                    // Bit requests are widened to whole bytes: the start is rounded down to a
                    // multiple of 8 and the count is padded to a multiple of 8. Example: Address
                    // 13 with Count 5 gives End 18, then Address 8 and Count 10. The count is
                    // padded to 16, so VirtualAddress is 1 and LengthOfByte is 2.
                    int End = task.Address + task.Count;
                    task.Address = task.Address & 0xFFF8;
                    task.Count = End - task.Address;
                    if ((task.Count % 8) != 0)
                    {
                        task.Count += 8 - (task.Count % 8);
                    }
                    task.DataType = (int)DataType.Bit;
                    task.VirtualAddress = task.Address / 8;
                    task.LengthOfByte = task.Count / 8;
                    break;
                case DataType.Word:				//Word
                    // Each word is 2 bytes, so Address 100 with Count 3 gives VirtualAddress 200
                    // and LengthOfByte 6.
                    task.VirtualAddress = task.Address * 2;
                    task.LengthOfByte = task.Count * 2;
                    task.DataType = (int)DataType.Word;
                    break;
                case DataType.DWord:			//DWord
                    // Each 32-bit element is 4 bytes.
                    task.VirtualAddress = task.Address * 4;
                    task.LengthOfByte = task.Count * 4;
                    task.DataType = (int)DataType.DWord;
                    break;
            }

            task.Tag = row;

            return task;
        }
        #endregion

        #region 產生生出最好的溝通任務
        /// <summary>
        /// 產生生出最好的溝通任務
        /// </summary>
        public void BuildBestCommunication(ArrayList list, DataTable table)
        {
            // MOffset is the running byte offset of the next block in the packed memory image.
            // Length holds the byte size computed most recently.
            CommunicationTask PrevTask = null;
            ArrayList SourceTaskList = new ArrayList();
            ArrayList BestTaskList = new ArrayList();
            int MOffset = 0;
            int Length = 0;

            //依次尋【Port->ConnectID->ReadMode->UpdateTimeoutValue->RegNo->Address->End】序數
            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";

			// Only rows on the port of the first list entry stay in the table's default view, so
			// list must hold at least one row.
			table.DefaultView.RowFilter = "PortID = " + ((System.Int32)((DataRowView)list[0])["PortID"]).ToString();

            //依序建立需要溝通的任務清單,並重新依次序【Port->ConnectID->ReadMode->UpdateTimeoutValue->RegNo->Address->End】排序
            foreach (DataRowView row in list)
            {
                SourceTaskList.Add(CreateTask(row));
            }
            // Sorting uses CommunicationTask's own ordering. The merge below compares each task
            // only with the last block, so ranges that can be joined must arrive next to each
            // other.
            SourceTaskList.Sort();

            //依據溝通原則逐一尋找最佳溝通方式
            foreach (CommunicationTask task in SourceTaskList)
            {
                // A task whose type could not be converted (Count 0) is dropped here and gets no
                // block.
                if (task.Count <= 0)
                {
                    continue;
                }

                // 任務數超過一個的時候												
                if (BestTaskList.Count > 0)
                {
                    bool ReStart = false;
                    // ReStart is not set to true in the body, so the block runs once. The continue
                    // and break statements inside it end the block and move on to the next source
                    // task.
                    do
                    {
                        long CurAddr;
                        long PrevAddr;
                        long Fragmentation;

                        PrevTask = (CommunicationTask)BestTaskList[BestTaskList.Count - 1];

                        CurAddr = task.VirtualAddress;
                        PrevAddr = PrevTask.VirtualAddress + PrevTask.LengthOfByte;
                        // Fragmentation is the byte gap between the end of the last block and the
                        // start of this task. Zero means the two are adjacent, and a negative
                        // value means they overlap.
                        Fragmentation = CurAddr - PrevAddr;

                        //相同 Plc、ConnectID、ReadMode、 UpdateTimeoutValue
                        if ((task.RegNo == PrevTask.RegNo) && (task.ConnectID == PrevTask.ConnectID) &&
                            task.UpdateTimeValue == PrevTask.UpdateTimeValue)
                        {
                            if (Fragmentation <= 0)				//重疊或相連
                            {
                                // On overlap, the part already covered by the previous block is
                                // cut from the front of the task. Example on a word device: the
                                // previous block is Address 0 Count 4 (bytes 0 to 7) and the task
                                // is Address 2 Count 4 (VirtualAddress 4). Then dx is 2, so the
                                // task becomes Address 4 Count 2 with VirtualAddress 8.
                                if (CurAddr < PrevAddr)
                                {
                                    int dx;
                                    dx = PrevTask.Address + PrevTask.Count - task.Address;
                                    task.Count -= dx;
                                    task.Address += dx;
                                    task.VirtualAddress += (dx * GetBitNumber(task.RegNo)) / 8;

                                    // The task lay wholly inside the previous block, so nothing is
                                    // left to read.
                                    if (task.Count <= 0)
                                    {
                                        break;
                                    }
                                }

                                // Size the block would have if extended from the previous start to
                                // the task's last element. The merge happens only when that size
                                // is at most MAX_BYTE.
                                Length = GetByteNumber(PrevTask.RegNo, PrevTask.Address, task.Address + task.Count - 1);

                                if (Length <= MAX_BYTE)
                                {
                                    PrevTask.Count = task.Address + task.Count - PrevTask.Address;

                                    PrevTask.LengthOfByte = Length;
                                    // MOffset follows the end of the grown block, so the next new
                                    // block is placed right after it.
                                    MOffset = PrevTask.MemoryOffset + Length;
                                    continue;
                                }

                                //else	不順跳出 if 判斷新開溝通任務
                            }
                            else	// Fragmentation > 0 有分離
                            {
                                //若分離任務藉由溝通空間 SPACE_ADDRESS 溝通
                                if (Fragmentation <= SPACE_ADDRESS)
                                {
                                    // A gap of up to SPACE_ADDRESS bytes is read along with both
                                    // ranges instead of opening a new block. Example on words: the
                                    // previous block is Address 0 Count 4 (VirtualAddress 0, 8
                                    // bytes) and the task is Address 6 Count 2 (VirtualAddress
                                    // 12). The gap is 4 and the merged span 0..7 is 16 bytes, so
                                    // the previous block becomes Count 8.
                                    Length = GetByteNumber(PrevTask.RegNo, PrevTask.Address, task.Address + task.Count - 1);
                                    if (Length <= MAX_BYTE)
                                    {
                                        PrevTask.Count = task.Address + task.Count - PrevTask.Address;
                                        PrevTask.LengthOfByte = Length;
                                        MOffset = PrevTask.MemoryOffset + Length;
                                        continue;
                                    }
                                    //else	 不順跳出 if 判斷新開溝通任務
                                }
                            }
                        }

                        //新開溝通任務
                        do
                        {
                            // Opens blocks from clones of the task, splitting at MAX_BYTE bytes.
                            // Each chunk keeps Count*MAX_BYTE/Length elements, and the remainder
                            // stays in task for the next pass. Example: 40 words (80 bytes) yields
                            // chunks of 16, 16 and 8 words, with offsets advancing by 32, 32 and
                            // 16.
                            CommunicationTask chunk = task.Clone();
                            chunk.MemoryOffset = MOffset;
                            Length = GetByteNumber(chunk.RegNo, chunk.Address, chunk.Address + chunk.Count - 1);
                            if (Length > MAX_BYTE)
                            {
                                task.Count = chunk.Count - ((chunk.Count * MAX_BYTE) / Length);
                                chunk.Count = (chunk.Count * MAX_BYTE) / Length;
                                task.Address = chunk.Address + chunk.Count;
                                MOffset += MAX_BYTE;
                                // VirtualAddress advances by one full chunk in bytes, so the
                                // remainder's byte address matches its new Address.
                                task.VirtualAddress += MAX_BYTE;
                                chunk.LengthOfByte = MAX_BYTE;
                            }
                            else
                            {
                                MOffset += Length;
                                chunk.LengthOfByte = Length;
                            }
                            BestTaskList.Add(chunk);
                        } while (Length > MAX_BYTE);
                    } while (ReStart);
                }
                else
                {
                    do
                    {
                        // The first task has no previous block to merge with, so it goes straight
                        // to the same splitting loop.
                        CommunicationTask chunk = task.Clone();
                        chunk.MemoryOffset = MOffset;
                        Length = GetByteNumber(chunk.RegNo, chunk.Address, chunk.Address + chunk.Count - 1);
                        if (Length > MAX_BYTE)
                        {
                            task.Count = chunk.Count - ((chunk.Count * MAX_BYTE) / Length);
                            chunk.Count = (chunk.Count * MAX_BYTE) / Length;
                            task.Address = chunk.Address + chunk.Count;
                            MOffset += MAX_BYTE;
                            task.VirtualAddress += MAX_BYTE;
                            chunk.LengthOfByte = MAX_BYTE;
                        }
                        else
                        {
                            MOffset += Length;
                            chunk.LengthOfByte = Length;
                        }
                        BestTaskList.Add(chunk);
                    } while (Length > MAX_BYTE);
                }
            }

            //儲存最佳化的結果
            foreach (CommunicationTask task in BestTaskList)
            {
                DataRow Row;

                Row = table.NewRow();
                // Index is the row count before the add, so it equals the new row's position in
                // table.Rows. GetTaskIndex reports this value.
                task.Index = table.Rows.Count;

                Row["PortID"] = task.PortNo;
                Row["ConnectID"] = task.ConnectID;
                Row["RegNo"] = task.RegNo;
                Row["Address"] = task.Address;
                Row["SubAddress"] = task.SubAddress;
                Row["DataType"] = task.DataType;
                Row["ArrayLength"] = task.Count;
                Row["MemOffset"] = task.MemoryOffset;
                // Priority and Access take the same fixed values in every generated block row.
                Row["Priority"] = 2;
                Row["Access"] = 1;

                Row["Index"] = task.Index;
                Row["VirtualAddress"] = task.VirtualAddress;
                Row["LengthOfByte"] = task.LengthOfByte;
                Row["UpdateTimeValue"] = task.UpdateTimeValue;

                table.Rows.Add(Row);
            }

            //使用者需求點與任務交集
            foreach (DataRowView row in list)
            {
                // The task is rebuilt from the row because the tasks in SourceTaskList were
                // changed in place during merging. Only its RegNo, ConnectID, UpdateTimeValue and
                // byte range are used.
                CommunicationTask task = CreateTask(row);
                row["MemOffset"] = GetMemOffset(table, row);

                row["TaskIndexList"] = GetTaskIndex(task, BestTaskList);
            }
        }

        /// <summary>
        /// Lists, separated by spaces, the Index of every block with the same RegNo, ConnectID and
        /// UpdateTimeValue whose byte range overlaps the task's. Ranges are half-open,
        /// [VirtualAddress, VirtualAddress+LengthOfByte). Example: a task at bytes [4,8) with
        /// blocks [0,8) (Index 3) and [8,16) (Index 4) gives "3". The result is an empty string
        /// when nothing overlaps.
        /// </summary>
        private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
        {
            string resu = "";
            foreach (CommunicationTask y in taskList)
            {
                if (x.RegNo == y.RegNo && x.ConnectID == y.ConnectID &&
                    x.UpdateTimeValue == y.UpdateTimeValue)
                {
                    if (x.VirtualAddress < (y.VirtualAddress + y.LengthOfByte) &&
                        (x.VirtualAddress + x.LengthOfByte) > y.VirtualAddress)
                    {
                        resu += y.Index.ToString() + " ";
                    }
                }
            }
            return resu.Trim();
        }

        /// <summary>
        ///  每一元件點皆有對應的記憶體位置 將記憶體位置掛於  memory_off 欄位
        /// </summary>
        private int GetMemOffset(DataTable table, DataRowView row)
        {
            // Scans from the last row backwards, so the most recently appended block rows are
            // tried first. The first row wins that has equal ConnectID, UpdateTimeValue and RegNo
            // and a start address at or below the point's.
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                DataRow blockRow = table.Rows[i];
                if ((int)row["ConnectID"] == (int)blockRow["ConnectID"] &&
                    (int)row["UpdateTimeValue"] == (int)blockRow["UpdateTimeValue"] &&
                    (int)row["RegNo"] == (int)blockRow["RegNo"] &&
                    (int)row["Address"] >= (int)blockRow["Address"])
                {
                    int x = (int)row["Address"] - (int)blockRow["Address"];
                    // The offset is the block's MemOffset plus the address distance in bytes.
                    // Example: a word block at Address 100 with MemOffset 16 and a point at 103
                    // gives 16 + 3*16/8 = 22. For bits the division drops the bit position, giving
                    // the byte that holds the bit.
                    return (int)blockRow["MemOffset"] + (x * GetBitNumber((int)row["RegNo"])) / 8;
                }
            }
            // -1 marks a point with no matching block.
            return -1;
        }
        #endregion
    }
}
