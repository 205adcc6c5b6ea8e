/*
 * Plans how the device's addresses on one port are read, by merging them into as few read blocks
 * as possible. BuildBestCommunication turns each source row into a CommunicationTask through
 * CreateTask, which converts counts into address units and gives each task a byte address
 * (VirtualAddress) and a byte length. The sorted tasks are merged into the previous block when
 * they share RegNo, ConnectID and UpdateTimeValue and lie close enough; otherwise they are split
 * into blocks of at most maxbyte bytes. Each block is then added as a row to the table. Last,
 * every source row gets its memory offset and the indexes of the blocks that cover it.
 */
using System;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio.Device.LG
{
    internal class Communication
    {
        #region Private Constant
        /// <summary>
        /// Largest byte length of one block for every RegNo except 5 and 6, which are limited to 2
        /// bytes.
        /// </summary>
        private const int MAX_BYTE = 32; // Max Bytes of a command .
        /// <summary>
        /// Bits per address unit for most register numbers; it is also the largest byte gap that
        /// BuildBestCommunication still bridges when it merges two tasks.
        /// </summary>
        private const int SPACE_ADDRESS = 16; // max : D65535,R65535
        #endregion

        #region Constructor

        public Communication()
        {
        }

        #endregion

        /// <summary>
        /// Codes compared against the low four bits of a row's DataType.
        /// </summary>
        private enum DataType
        {
            Bit = 1,
            Byte = 2,
            Word = 3,
            DWord = 4,
            Float = 5,
        }

        #region Bit Number & Data Type
        /// <summary>
        /// RegNo 5 and 6 count single bits per address; every other register counts 16 bits per
        /// address.
        /// </summary>
        private int GetBitNumber(int DeviceID)
        {
            if (DeviceID == 5 || DeviceID == 6)
                return 1;
            else
                return SPACE_ADDRESS;
        }

        /// <summary>
        /// RegNo 1 through 7 are bit-addressed; every other number is treated as word-addressed.
        /// </summary>
        private DataType GetDeviceType(int DeviceID)
        {
            if (DeviceID >= 1 && DeviceID <= 7)
                return DataType.Bit;
            else
                return DataType.Word;
        }

        /// <summary>
        /// For bit devices the result is in bits: 3 elements of type 2 give 24, of type 3 give 48,
        /// of type 4 or 5 give 96. For word devices type 3 keeps the count and types 4 or 5 double
        /// it, while any other type gives 0, which BuildBestCommunication then skips.
        /// </summary>
        private int GetDeviceCount(int DeviceID, int Type, int number)
        {
            int value = 0;
            // Only the low four bits carry the element type, so higher flag bits are masked off.
            Type = Type & 0xF;
            DataType dt = GetDeviceType(DeviceID);

            if (dt == DataType.Bit)
            {
                if (Type == 1)
                    value = number;
                else if (Type == 2)
                    value = number * 8;
                else if (Type == 3)
                    value = number * SPACE_ADDRESS;
                else if (Type == 4 || Type == 5)
                    value = number * 32;
            }
            else
            {
                if (Type == 3)
                    value = number;
                else if (Type == 4 || Type == 5)
                    value = number * 2;
            }
            return value;
        }

        /// <summary>
        /// Byte span of the inclusive address range. For RegNo 5 from 3 to 10 it is 8 bits, or 1
        /// byte; for another RegNo from 10 to 12 it is 3×16/8 = 6. A span under one byte becomes 1,
        /// but a larger partial byte is truncated.
        /// </summary>
        private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
        {
            int bitNum = GetBitNumber(DevID);
            int result = ((Addr_End - Addr_Start + 1) * bitNum) / 8;

            if (result == 0)
                result = 1;

            return result;

        }
        #endregion

        #region Create Task
        /// <summary>
        /// The casts unbox each column as int, so a DBNull or non-int value throws.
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
            task.UpdateTimeValue = (int)row["UpdateTimeValue"];
            task.Count = (int)row["ArrayLength"];

            // From here Count is in address units (bits or words), not elements.
            task.Count = GetDeviceCount(task.RegNo, task.DataType & 0xF, task.Count);

            switch (GetDeviceType(task.RegNo))
            {
                case DataType.Bit:
                    // RegNo 5 and 6 are widened to whole bytes. For example, Address 13 with Count
                    // 5 gives end 18, Address 8 and Count 10, which is rounded up to 16; so
                    // VirtualAddress is 1 and LengthOfByte is 2.
                    if (task.RegNo == 5 || task.RegNo == 6)
                    {
                        int endAddress = task.Address + task.Count;
                        // Clears the low three bits, which also drops any bits above bit 15.
                        task.Address = task.Address & 0xFFF8;
                        task.Count = endAddress - task.Address;
                        if (task.Count % 8 != 0)
                            task.Count += 8 - (task.Count % 8);

                        task.DataType = (int)DataType.Bit;
                        task.VirtualAddress = task.Address / 8;
                        task.LengthOfByte = task.Count / 8;
                    }
                    else
                    {
                        // The other bit registers are read as words: a single bit reads the one
                        // word holding it, with its sub-address cleared. Otherwise the bit count
                        // is rounded up to words, so 40 bits become 3 words.
                        if ((task.DataType & 0xF) == (int)DataType.Bit)
                        {
                            task.SubAddress = 0;
                            task.Count = 1;
                        }
                        else
                        {
                            task.Count = (task.Count + SPACE_ADDRESS - 1) / SPACE_ADDRESS;
                        }
                        task.DataType = (int)DataType.Word;
                        // A word address times two is its byte address, and a word count times two
                        // is its byte length.
                        task.VirtualAddress = task.Address << 1;
                        task.LengthOfByte = task.Count << 1;
                    }
                    break;

                case DataType.Word:
                    task.DataType = (int)DataType.Word;
                    task.VirtualAddress = task.Address << 1;
                    task.LengthOfByte = task.Count << 1;
                    break;

                // GetDeviceType returns only Bit or Word, so this branch is not reached with the
                // current mapping.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            task.Tag = row;

            return task;
        }
        #endregion

        #region Build Best Communication Task
        /// <summary>
        /// list must not be empty, because list[0] is read, and its rows are expected to share one
        /// PortID. The sort and row filter set on table.DefaultView stay in place after the call.
        /// </summary>
        public void BuildBestCommunication(ArrayList list, DataTable table)
        {
            CommunicationTask dst = null;
            ArrayList tempList = new ArrayList();
            ArrayList taskList = new ArrayList();
            int taskMemoryOffset = 0;
            int byteNum = 0; // Bytes that merged task needed.
            int maxbyte = MAX_BYTE;

            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
            table.DefaultView.RowFilter = "PortID = " + (int)((DataRowView)list[0])["PortID"];

            foreach (DataRowView row in list)
            {
                tempList.Add(CreateTask(row));
            }
            // Uses CommunicationTask's own comparison. Merging below only looks at the last block,
            // so tasks combine only when this order places them next to each other.
            tempList.Sort();

            foreach (CommunicationTask src in tempList)
            {
                // Tasks whose count came out as zero, such as a byte type on a word register,
                // produce no block.
                if (src.Count <= 0)
                    continue;

                if (src.RegNo == 5 || src.RegNo == 6)
                    maxbyte = 2;
                else
                    maxbyte = MAX_BYTE;

                if (taskList.Count > 0)
                {
                    dst = (CommunicationTask)taskList[taskList.Count - 1]; // 單一Thread，使用Last Task.

                    if (src.RegNo == dst.RegNo && src.ConnectID == dst.ConnectID && src.UpdateTimeValue == dst.UpdateTimeValue)
                    {
                        long srcStart = src.VirtualAddress;
                        long dstEnd = dst.VirtualAddress + dst.LengthOfByte;
                        // Byte gap between the end of the last block and the start of this task;
                        // zero or less means they touch or overlap.
                        long different = srcStart - dstEnd;

                        if (different <= 0)
                        {
                            // The overlapping part is cut off first. If dst starts at 100 with
                            // Count 4 and src starts at 102 with Count 5, then tempNum is 2 and
                            // src becomes Address 104 with Count 3. Its VirtualAddress is
                            // recomputed from the new address.
                            if (srcStart < dstEnd)
                            {
                                int tempNum = dst.Address + dst.Count - src.Address;
                                src.Count -= tempNum;
                                src.Address += tempNum;
                                src.VirtualAddress = (src.Address * GetBitNumber(src.RegNo)) / 8;

                                if (src.Count <= 0)
                                    continue;
                            }

                            // dst is stretched to src's end only if the whole span stays within
                            // maxbyte; otherwise control falls through and a new block is created.
                            byteNum = GetByteNumber(dst.RegNo, dst.Address, (src.Address + src.Count - 1));
                            if (byteNum <= maxbyte)
                            {
                                dst.Count = (src.Address + src.Count) - dst.Address;
                                dst.LengthOfByte = byteNum;
                                // The next free memory offset follows the grown block.
                                taskMemoryOffset = dst.MemoryOffset + byteNum;
                                continue;
                            }
                        }
                        else if (different <= SPACE_ADDRESS)
                        {
                            byteNum = GetByteNumber(dst.RegNo, dst.Address, (src.Address + src.Count - 1));
                            if (byteNum <= maxbyte)
                            {
                                dst.Count = (src.Address + src.Count) - dst.Address;
                                dst.LengthOfByte = byteNum;
                                taskMemoryOffset = dst.MemoryOffset + byteNum;
                                continue;
                            }
                        }
                    }
                }

                CommunicationTask cloneOne;
                // Emits pieces of src until the remainder fits. For a word task of Count 40 (80
                // bytes, above 32), the first piece is 40×32/80 = 16 words and 24 words are left.
                // The next piece is 48 bytes, so it too is cut to 16 words, leaving 8. That last
                // piece is 16 bytes, giving three blocks at consecutive offsets of 32, 32 and 16
                // bytes.
                do
                {
                    cloneOne = src.Clone();
                    cloneOne.MemoryOffset = taskMemoryOffset;

                    byteNum = GetByteNumber(cloneOne.RegNo, cloneOne.Address, cloneOne.Address + cloneOne.Count - 1);

                    if (byteNum > maxbyte)
                    {
                        src.Count = cloneOne.Count - (cloneOne.Count * maxbyte) / byteNum;
                        cloneOne.Count = (cloneOne.Count * maxbyte) / byteNum;
                        src.Address = cloneOne.Address + cloneOne.Count;
                        taskMemoryOffset = taskMemoryOffset + maxbyte;
                        // The remainder's byte address moves forward by exactly the bytes the
                        // piece took.
                        src.VirtualAddress = src.VirtualAddress + maxbyte;
                        cloneOne.LengthOfByte = maxbyte;
                    }
                    else
                    {
                        taskMemoryOffset = taskMemoryOffset + byteNum;
                        cloneOne.LengthOfByte = byteNum;
                    }
                    taskList.Add(cloneOne);
                } while (byteNum > maxbyte);
            }// end foreach( CommunicationTask src in tempList )


            // Each block's Index is its row position in the table as it is added, so indexes
            // follow any rows already there. Priority and Access are fixed at 2 and 1.
            foreach (CommunicationTask x in taskList)
            {
                DataRow tempRow = table.NewRow();

                x.Index = table.Rows.Count;
                tempRow["PortID"] = x.PortNo;
                tempRow["ConnectID"] = x.ConnectID;
                tempRow["RegNo"] = x.RegNo;
                tempRow["Address"] = x.Address;
                tempRow["SubAddress"] = x.SubAddress;
                tempRow["DataType"] = x.DataType;
                tempRow["ArrayLength"] = x.Count;
                tempRow["MemOffset"] = x.MemoryOffset;
                tempRow["Priority"] = 2;
                tempRow["Access"] = 1;
                tempRow["Index"] = x.Index;
                tempRow["VirtualAddress"] = x.VirtualAddress;
                tempRow["LengthOfByte"] = x.LengthOfByte;
                tempRow["UpdateTimeValue"] = x.UpdateTimeValue;

                table.Rows.Add(tempRow);
            }

            foreach (DataRowView x in list)
            {
                // The task is rebuilt from the row because the tempList tasks were trimmed or
                // split, and the full original range is needed to find its covering blocks.
                CommunicationTask task = CreateTask(x);
                x["MemOffset"] = GetMemOffset(table, x);
                x["TaskIndexList"] = GetTaskIndex(task, taskList);
            }

        }
        #endregion

        #region Get Task Index & Mem Offset & Task Access Mode
        /// <summary>
        /// Returns the space-separated indexes of blocks in the same group whose byte range
        /// [VirtualAddress, VirtualAddress+LengthOfByte) overlaps the task's range, or an empty
        /// string if none do.
        /// </summary>
        private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
        {
            string result = "";
            foreach (CommunicationTask task in taskList)
            {
                if (x.RegNo != task.RegNo)
                    continue;

                if (x.ConnectID != task.ConnectID)
                    continue;

                if (x.UpdateTimeValue != task.UpdateTimeValue)
                    continue;

                if (x.VirtualAddress >= (task.VirtualAddress + task.LengthOfByte))
                    continue;

                if ((x.VirtualAddress + x.LengthOfByte) <= task.VirtualAddress)
                    continue;

                result += task.Index.ToString() + " ";
            }
            return result.Trim();
        }


        /// <summary>
        /// Scans from the last row back and takes the first row with the same ConnectID,
        /// UpdateTimeValue and RegNo whose Address is not above this row's Address; PortID is not
        /// compared. For a block at 100 with MemOffset 32, word row 104 gives 32+4×16/8 = 40.
        /// Returns -1 when no row matches.
        /// </summary>
        private int GetMemOffset(DataTable table, DataRowView row)
        {
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                DataRow rowTemp = table.Rows[i];

                if ((int)row["ConnectID"] != (int)rowTemp["ConnectID"])
                    continue;

                if ((int)row["UpdateTimeValue"] != (int)rowTemp["UpdateTimeValue"])
                    continue;

                if ((int)row["RegNo"] != (int)rowTemp["RegNo"])
                    continue;

                if ((int)row["Address"] < (int)rowTemp["Address"])
                    continue;

                int offset = (int)row["Address"] - (int)rowTemp["Address"];
                return (int)rowTemp["MemOffset"] + ((offset * GetBitNumber((int)row["RegNo"])) / 8);
            }
            return (-1);
        }
        #endregion
    }
}
