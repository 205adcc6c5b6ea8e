/*
 * Plans how the item rows of one PLC port are read. Each row becomes a CommunicationTask whose
 * range is measured in bytes. Tasks with the same register, connection and update time have their
 * overlap trimmed and are merged across small gaps, and any block over 32 bytes is split. The
 * blocks are appended to the table as rows with back-to-back memory offsets. Each item row then
 * gets the offset of its data inside those blocks and the indexes of the blocks it touches.
 */
using System;
using System.Collections;
using System.Data;
using Vallera.DalmeRio.Device; 

namespace Vallera.DalmeRio.Device.Omron
{
    class Communication_Omron_CJ
    {
        //DataType
        private const int DEVICE_CIO = 1;//CIO
        private const int DEVICE_A = 2;//A
        private const int DEVICE_H = 3;//H
        private const int DEVICE_T_FLAG = 4;//T Flag
        private const int DEVICE_C_FLAG = 5;//C Flag

        private const int DEVICE_D = 80;//D
        private const int DEVICE_T = 81;//T
        private const int DEVICE_C = 82;//C
        private const int DEVICE_DR = 83;//直接暫存器
        private const int DEVICE_IR = 84;//間接暫存器
        private const int DEVICE_W = 85;//W
        private const int DEVICE_EM = 86;//EM

        private enum DataType
        {  
            Bit=1,
            Byte=2,
            Word=3,
            DWord=4,
            Float=5
        }
        /// <summary>
        /// MAX_BYTE is both the largest block size in bytes and the bit count of a 32-bit value;
        /// SPACE_ADDRESS is both the word width in bits and the largest byte gap that merging may
        /// bridge.
        /// </summary>
        private const int MAX_BYTE = 32;
        private const int SPACE_ADDRESS = 16;

        //取得位元組覆蓋範圍
        private int GetBitNumber(int DeviceID)
        {
            // Bits per address unit: 1 for the T and C flags, 16 for word areas, 32 for IR, and 0
            // for an unknown ID, which GetByteNumber then raises to 1 byte.
            switch (DeviceID)
            {
                case DEVICE_T_FLAG:
                case DEVICE_C_FLAG:
                    return 1;
                case DEVICE_CIO:
                case DEVICE_A:
                case DEVICE_H:
                case DEVICE_D:
                case DEVICE_T:
                case DEVICE_C:
                case DEVICE_DR:
                case DEVICE_W:
                case DEVICE_EM:
                    return SPACE_ADDRESS;
                case DEVICE_IR:
                    return MAX_BYTE;
                default: return 0;
            }
        }

        //取得裝置型態
        private DataType GetDeviceType(int DeviceID)
        {
            switch (DeviceID)
            {
                case DEVICE_T_FLAG:
                case DEVICE_C_FLAG:
                    return DataType.Bit;
                case DEVICE_CIO:
                case DEVICE_A:
                case DEVICE_H:
                case DEVICE_D:
                case DEVICE_T:
                case DEVICE_C:
                case DEVICE_DR:
                case DEVICE_W:
                case DEVICE_EM:
                    return DataType.Word;
                case DEVICE_IR:
                    return DataType.DWord;

                // 0 is no DataType member, so CreateTask throws ArgumentOutOfRangeException for an
                // unknown ID.
                default: return 0;
            }
        }

        //取得資料個數
        private int GetDeviceCount(int DeviceID, int Type, int number)
        {
            int deviceCount = 0;
            // Only the low four bits of the type code choose the conversion.
            Type &= 0xF;
            switch (GetDeviceType(DeviceID))
            {
                // For flag devices the count becomes bits: a Word item of 3 gives 48 flags, and a
                // DWord or Float item of 2 gives 64; a code outside 1 to 5 gives 0.
                case DataType.Bit:
                    if (Type == 1)
                    {
                        deviceCount = number;
                    }
                    else if (Type == 2)
                    {
                        deviceCount = number * 8;
                    }
                    else if (Type == 3)
                    {
                        deviceCount = number * SPACE_ADDRESS;
                    }
                    else if (Type == 4 || Type == 5)
                    {
                        deviceCount = number * MAX_BYTE; 
                    }
                    break;
                case DataType.DWord :
                    if (Type == 1)
                    {
                        deviceCount = 1;
                    }
                    else
                    {
                        deviceCount = number ;
                    }
                    break;
                // Word devices keep the count for codes up to 3 and double it for 32-bit types, so
                // 3 DWords become 6 words; codes above 5 give 0.
                default:
                    if (Type <= 3)
                    {
                        deviceCount = number;
                    }
                    else if (Type == 4 || Type == 5)
                    {
                        deviceCount = number * 2;
                    }
                    break;
            }
            return deviceCount;
        }

        private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
        {
            int bitsPerAddress = GetBitNumber(DevID);
            // Counts addresses inclusively and converts them to bytes, so D100 to D115 is 16 * 16
            // / 8 = 32 bytes; fewer than 8 flags truncate to 0 and are reported as 1 byte.
            int ByteNumber = ((Addr_End - Addr_Start) + 1) * bitsPerAddress / 8;
            if (ByteNumber == 0)
            {
                ByteNumber = 1;
            }
            return ByteNumber;
        }

        //取得task設定
        private CommunicationTask CreateTask(DataRowView row)
        {
            CommunicationTask task;
            task = new CommunicationTask();
            task.PortNo = (int)row["PortID"];
            task.RegNo = (int)row["RegNo"];
            task.Address = (int)row["Address"];
            task.SubAddress = (int)row["SubAddress"];
            task.DataType = (int)row["DataType"];
            task.ConnectID = (int)row["ConnectID"];
            task.UpdateTimeValue = (int)row["UpdateTimeValue"];
            task.Count = (int)row["ArrayLength"];

            // From here on, Count is in device units (bits for flags, words for word areas), so
            // all later arithmetic is per address.
            task.Count = this.GetDeviceCount(task.RegNo, (int)task.DataType & 0xF, task.Count);
           
            switch (GetDeviceType(task.RegNo))
            {
                case DataType.Bit://key下來縮減範圍
                    // Flag ranges widen to whole bytes: Address 13 with Count 5 ends at 18, the
                    // start drops to 8, and Count 10 rounds up to 16, giving VirtualAddress 1 and
                    // LengthOfByte 2.
                    if (task.RegNo == DEVICE_T_FLAG || task.RegNo == DEVICE_C_FLAG)
                    {
                        int Tail = task.Address + task.Count;
                        task.Address &= 0xFFF8;
                        task.Count = Tail - task.Address;
                        if (task.Count % 8 != 0)
                        {
                            task.Count += 8 - (task.Count % 8);
                        }
                        task.DataType = (int)DataType.Bit;
                        task.VirtualAddress = task.Address / 8;
                        task.LengthOfByte = task.Count / 8;                      
                    }
                    break;
                // Word and IR tasks drop the sub-address and state position and length in bytes (2
                // or 4 per address), so tasks can be compared by byte range.
                case DataType.Word:
                    task.DataType = (int)DataType.Word;
                    task.SubAddress = 0;
                    task.VirtualAddress = task.Address * 2;
                    task.LengthOfByte = task.Count * 2;
                    break;
                case DataType.DWord:
                    task.DataType = (int)DataType.DWord;
                    task.SubAddress = 0;
                    task.VirtualAddress = task.Address * 4;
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
            CommunicationTask task;
            CommunicationTask Ytask;
            ArrayList TaskList;
            ArrayList MergeList;
            int Offset;
            int NumberOfBytes;
            TaskList = new ArrayList();
            MergeList = new ArrayList();
            Offset = 0;
            NumberOfBytes = 0;
            // Sort and RowFilter shape only DefaultView; the loops below read and append through
            // table.Rows. An empty list throws on list[0].
            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
            table.DefaultView.RowFilter = "PortID = " + ((int)((DataRowView)list[0])["PortID"]);
            foreach (DataRowView drv in list)
            {
                TaskList.Add(CreateTask(drv));
            }

            // The merge below compares each task only with the last block added, so ranges merge
            // only if CommunicationTask's own ordering puts them next to each other.
            TaskList.Sort();

            foreach (CommunicationTask XTask in TaskList)
            {
                if (XTask.Count <= 0)
                {
                    continue;
                }
                if (MergeList.Count > 0)
                {
                    task = (CommunicationTask)MergeList[MergeList.Count - 1];
                    // distance is the byte gap from the last block's end to this task's start; it
                    // is negative on overlap.
                    if (XTask.RegNo == task.RegNo && XTask.ConnectID == task.ConnectID && XTask.UpdateTimeValue == task.UpdateTimeValue)
                    {
                        Int64 taskStart = XTask.VirtualAddress;
                        Int64 lastEnd = task.VirtualAddress + task.LengthOfByte;
                        Int64 distance = taskStart - lastEnd;

                        if (distance <= 0)//切掉重疊
                        {
                            int overlap;
                            // The overlapping front is cut off in device units: block D100 count
                            // 10 with task D105 count 10 gives overlap 5, leaving D110 count 5 at
                            // byte 220. A task wholly inside the block is dropped.
                            if (taskStart < lastEnd)
                            {
                                overlap = (task.Address + task.Count) - XTask.Address;
                                XTask.Count -= overlap;
                                XTask.Address += overlap;
                                XTask.VirtualAddress += overlap * GetBitNumber(XTask.RegNo) / 8;

                                if (XTask.Count <= 0)
                                {
                                    continue;
                                }
                            }
                            // The joined block would run from its own start to the task's end
                            // (D100 to D114 is 30 bytes); above 32 bytes the trimmed task starts
                            // its own block.
                            NumberOfBytes = GetByteNumber(task.RegNo, task.Address,
                                XTask.Address + XTask.Count - 1);
                            if (NumberOfBytes > MAX_BYTE)
                            {
                                goto NewTask;
                            }
                            task.Count = (XTask.Address + XTask.Count) - task.Address;
                            task.LengthOfByte = NumberOfBytes;
                            // Offset stays at the next free byte after the last block, so a new
                            // block is laid out directly behind it.
                            Offset = task.MemoryOffset + NumberOfBytes;
                            continue;
                        }
                        else if (distance <= SPACE_ADDRESS)//可以合併
                        {

                            // A gap of up to 16 bytes is read along with both ranges, provided the
                            // joined block stays within 32 bytes; otherwise control falls through
                            // to a new block.
                            NumberOfBytes = GetByteNumber(task.RegNo, task.Address,
                                XTask.Address + XTask.Count - 1);
                            if (NumberOfBytes <= MAX_BYTE)
                            {                                
                                task.Count = (XTask.Address + XTask.Count) - task.Address;
                                task.LengthOfByte = NumberOfBytes;
                                Offset = task.MemoryOffset + NumberOfBytes;   
                                continue;
                            }
                        }
                    }
                }
            // Each pass puts the remaining task in a block at Offset, keeping only as many units
            // as fit in 32 bytes. D0 count 40 is 80 bytes: blocks get 40*32/80 = 16 words at 0,
            // then 24*32/48 = 16 words at 32, then 8 words at 64.
            NewTask:
                do
                {
                    Ytask = XTask.Clone();

                    Ytask.MemoryOffset = Offset;
                    NumberOfBytes =GetByteNumber(Ytask.RegNo,Ytask.Address,
                        Ytask.Address+Ytask.Count-1);

                    if (NumberOfBytes > MAX_BYTE)
                    {
                        // The remainder must use Ytask.Count before the next line cuts it down.
                        XTask.Count = Ytask.Count
                            - ((Ytask.Count * MAX_BYTE) / NumberOfBytes);
                        Ytask.Count = (Ytask.Count * MAX_BYTE) / NumberOfBytes;
                        XTask.Address = Ytask.Address + Ytask.Count;
                        Offset += MAX_BYTE;
                        XTask.VirtualAddress += MAX_BYTE;
                        Ytask.LengthOfByte = MAX_BYTE;
                    }
                    else
                    {
                        Offset += NumberOfBytes;
                        Ytask.LengthOfByte = NumberOfBytes;
                    }
                    MergeList.Add(Ytask);
                } while (NumberOfBytes > MAX_BYTE);

            }
            //把拆分出來的task寫入db
            foreach (CommunicationTask Xtask in MergeList)
            {
                DataRow row = table.NewRow();
                // Index is the row position the block gets in the table, counting rows already
                // there.
                Xtask.Index = table.Rows.Count;
                row["PortID"] = Xtask.PortNo;
                row["ConnectID"] = Xtask.ConnectID;
                row["RegNo"] = Xtask.RegNo;
                row["Address"] = Xtask.Address;
                row["SubAddress"] = Xtask.SubAddress;
                row["DataType"] = Xtask.DataType;
                row["ArrayLength"] = Xtask.Count;
                row["MemOffset"] = Xtask.MemoryOffset;
                row["Priority"] = 2;
                row["Access"] = 1;
                row["Index"] = Xtask.Index;
                row["VirtualAddress"] = Xtask.VirtualAddress;
                row["LengthOfByte"] = Xtask.LengthOfByte;
                row["UpdateTimeValue"] = Xtask.UpdateTimeValue;
                table.Rows.Add(row);
            }
           
            //回寫valueitem設定
            CommunicationTask XXTask;
            foreach (DataRowView drv in list)
            {
                // The task is rebuilt from the row, so its byte range is the item's own and not
                // the trimmed or split copy used for merging.
                XXTask = CreateTask(drv);
                drv["MemOffset"] = GetMemOffset(table,drv);
                drv["TaskIndexList"] = GetTaskIndex(XXTask, MergeList);
            }
          
         }

        private string GetTaskIndex(CommunicationTask x,ArrayList taskList)
        {
            string result = "";
            foreach (CommunicationTask task in taskList)
            {
                // Collects every block whose half-open byte range overlaps the item's: item bytes
                // 30 to 33 touch blocks 0 to 31 and 32 to 63, giving both indexes; no match gives
                // an empty string.
                if (x.RegNo == task.RegNo && x.ConnectID == task.ConnectID
                    && x.UpdateTimeValue == task.UpdateTimeValue
                    && x.VirtualAddress < task.VirtualAddress + task.LengthOfByte
                    && x.VirtualAddress + x.LengthOfByte > task.VirtualAddress)
                {
                    result += task.Index.ToString() + " ";
                }
            }
            return result.Trim();
        }

        private int GetMemOffset(DataTable table,DataRowView row)
        {
            DataRow readRow;
            int addrOffset;
            // Scans from the last row back for the first row with the same connection, update time
            // and register that starts at or before the item. With blocks D0, D16 and D32 at
            // offsets 0, 32 and 64, item D20 matches D16 and gets 32 + 4*16/8 = 40; no match
            // returns -1.
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                readRow = table.Rows[i];
                if ((int)row["ConnectID"] == (int)readRow["ConnectID"]
                    && (int)row["UpdateTimeValue"] == (int)readRow["UpdateTimeValue"]
                    && (int)row["RegNo"] == (int)readRow["RegNo"]
                    && (int)row["Address"] >= (int)readRow["Address"])
                {
                    addrOffset = (int)row["Address"] - (int)readRow["Address"];
                    return (int)readRow["MemOffset"] + addrOffset * GetBitNumber((int)row["RegNo"]) / 8;
                }
            }
            return -1;
        }
    }
}
