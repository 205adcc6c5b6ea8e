/*
 * Plans how a port's register rows are read. Each row becomes a CommunicationTask and the tasks
 * are sorted. A task is merged into the previous one when RegNo, ConnectID and UpdateTimeValue
 * match and the span fits MAX_BYTE; larger spans are cut into MAX_BYTE chunks, each given a
 * running memory offset. The resulting tasks are appended to the table as new rows, and each
 * source row then gets its MemOffset and the indexes of the tasks covering it. GetBitNumber and
 * GetDeviceType return fixed values, so every register is handled as a 4-byte DWord.
 */
using System;
using System.Data;
using System.Collections;


namespace Vallera.DalmeRio.Device.TOHO
{
    class Communication
    {
        /// <summary>
        /// Largest number of bytes one task may cover; with 4-byte registers this is exactly one
        /// register.
        /// </summary>
        private const int MAX_BYTE = 4;
        /// <summary>
        /// Multiplied by 4 and compared with the byte gap after the previous task; at 0 no positive
        /// gap passes that test.
        /// </summary>
        private const int SPACE_ADDRESS = 0;

        public Communication()
        {
        }

        /// <summary>
        /// Returns 32 for every DeviceID, which makes each register 4 bytes in the byte and offset
        /// arithmetic below.
        /// </summary>
        private int GetBitNumber(int DeviceID)
        {
            return 32;
        }

        /// <summary>
        /// Returns DWord for every DeviceID, so only the DWord branches in GetDeviceCount and
        /// CreateTask are ever taken.
        /// </summary>
        private DataType GetDeviceType(int DeviceID)
        {
            return DataType.DWord;
        }

        private enum DataType { Bit=1, Byte=2, Word=3, DWord=4, Float=5 }

        /// <summary>
        /// Converts an element count of the given Type into a count of device registers; for the
        /// DWord device the count passes through unchanged, and a Type matching no branch gives 0.
        /// </summary>
        private int GetDeviceCount(int DeviceID, int Type, int Number)
        {
            int Count = 0;
            // Keeps only the low four bits, so flags combined with the type do not stop it
            // matching the values 1 to 5.
            Type &= 15;
            switch (GetDeviceType(DeviceID))
            {
                case DataType.Bit:
                    if (Type == 1) Count = Number;
                    else if (Type == 2) Count = Number * 8;
                    else if (Type == 3) Count = Number * 16;
                    else if (Type == 4 || Type == 5) Count = Number * 32;
                    break;
                case DataType.DWord:
                    Count = Number;
                    break;
                case DataType.Word:
                    if (Type == 3) Count = Number;
                    else if (Type == 4 || Type == 5) Count = Number * 2;
                    else if (Type == 1) Count = 1;
                    break;
            }
            return Count;
        }



        /// <summary>
        /// Bytes spanned by registers Addr_Start..Addr_End inclusive: 10..10 gives 1*32/8 = 4 and
        /// 10..11 gives 8. A result of 0, when end is one below start, is raised to 1.
        /// </summary>
        private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
        {
            int Bit_Number = GetBitNumber(DevID);   
            int ByteNum = ((Addr_End - Addr_Start + 1) * Bit_Number)/8;
            if (ByteNum == 0) ByteNum = 1;
            return ByteNum;
        }

        /// <summary>
        /// Builds an unmerged task from one configuration row; each cast needs the named column to
        /// hold an int. VirtualAddress is a byte address: Address 20 with ArrayLength 3 gives
        /// VirtualAddress 80 and LengthOfByte 12.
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

            task.Count = GetDeviceCount(task.RegNo, task.DataType & 15, task.Count);
            DataType dt = GetDeviceType(task.RegNo);
            if (dt == DataType.DWord)
            {
                task.VirtualAddress = task.Address * 4;
                task.LengthOfByte = task.Count * 4;
                task.DataType = (int)DataTypes.DWord;
            }
            task.Tag = row;

            return task;
        }



        public void BuildBestCommunication(ArrayList list, DataTable table)
        {
            CommunicationTask lastTask = null, task = null;
            ArrayList outputList = new ArrayList();
            ArrayList inputList = new ArrayList();
            int memOffset = 0;
            int byteNumber = 0;

            // The filter takes the PortID of list[0], so list must hold at least one row or the
            // indexer throws.
            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
            table.DefaultView.RowFilter = "PortID = " + (int)((DataRowView)list[0])["PortID"];


            foreach (DataRowView rowView in list)
            {
                outputList.Add(CreateTask(rowView));
            }
            // Orders the tasks by CommunicationTask's own comparison; the merge step below only
            // compares each task with the last one emitted, so it depends on this order.
            outputList.Sort();

            foreach (CommunicationTask item in outputList)
            {
                if (item.Count <= 0)
                    continue;

                if (inputList.Count > 0)
                {
                    // Only the most recently emitted task is a merge candidate.
                    lastTask = (CommunicationTask)inputList[inputList.Count - 1];
                    //Device must be equal, and update time value also must be same.
                    if (item.RegNo == lastTask.RegNo && item.ConnectID == lastTask.ConnectID && item.UpdateTimeValue == lastTask.UpdateTimeValue)
                    {
                        long currAddr = item.VirtualAddress;
                        long prevAddr = lastTask.VirtualAddress + lastTask.LengthOfByte;
                        // Byte gap between the end of the last task and the start of this one: 0
                        // means touching, negative means overlap.
                        long distance = (currAddr - prevAddr);
                        if (distance <= 0)
                        {
                            //within counts
                            if (currAddr < prevAddr)
                            {
                                // Drops the registers already covered. Example: the last task at
                                // Address 10 with Count 2 ends at byte 48, and an item at Address
                                // 11 with Count 3 starts at byte 44; n = 1, so the item becomes
                                // Address 12, Count 2, at byte 48. An item lying wholly inside the
                                // last task ends with Count 0 or less and is skipped.
                                int n = lastTask.Address + lastTask.Count - item.Address;
                                item.Count -= n;
                                item.Address += n;
                                item.VirtualAddress += n * GetBitNumber(item.RegNo) / 8;
                                if (item.Count <= 0)
                                    continue;
                            }
                            // Size of the merged span from the last task's start to the item's
                            // end. Addresses 10 through 11 give 8 bytes, which is above MAX_BYTE,
                            // so the item goes to L_CREATE_TASK as its own task.
                            byteNumber = GetByteNumber(lastTask.RegNo, lastTask.Address, item.Address + item.Count - 1);
                            if (byteNumber > MAX_BYTE)
                                goto L_CREATE_TASK;

                            //	lastTask.Address is address of from which LastTask.
                            //	item.Address+item.Count-1 is of from EndTask
                            //
                            lastTask.Count = (item.Address + item.Count) - lastTask.Address;
                            lastTask.LengthOfByte = byteNumber;
                            // Puts the next task's memory offset just past the enlarged task.
                            memOffset = lastTask.MemoryOffset + byteNumber;
                            continue;
                        }
                        else if (distance <= (SPACE_ADDRESS * 4))
                        {
                            byteNumber = GetByteNumber(lastTask.RegNo, lastTask.Address, item.Address + item.Count - 1);
                            if (byteNumber <= MAX_BYTE)
                            {
                                lastTask.Count = (item.Address + item.Count) - lastTask.Address;
                                lastTask.LengthOfByte = byteNumber;
                                memOffset = lastTask.MemoryOffset + byteNumber;
                                continue;
                            }
                        }
                    }
                }
            L_CREATE_TASK:
                do
                {
                    // Cloning keeps the emitted task apart from item, which carries any remainder
                    // into the next pass of the loop.
                    task = item.Clone();
                    task.MemoryOffset = memOffset;

                    byteNumber = GetByteNumber(task.RegNo, task.Address, task.Address + task.Count - 1);
                    if (byteNumber > MAX_BYTE)
                    {
                        // item.Count is computed before the next line overwrites task.Count. Since
                        // byteNumber equals Count*4, each chunk is Count*4/byteNumber = 1
                        // register. Example: Address 20 with Count 3 yields chunks at 20, 21 and
                        // 22 with MemoryOffsets m, m+4 and m+8.
                        item.Count = task.Count - task.Count * MAX_BYTE / byteNumber;
                        task.Count = task.Count * MAX_BYTE / byteNumber;
                        item.Address = task.Address + task.Count;
                        memOffset += MAX_BYTE;
                        item.VirtualAddress += MAX_BYTE;
                        task.LengthOfByte = MAX_BYTE;
                    }
                    else
                    {
                        memOffset += byteNumber;
                        task.LengthOfByte = byteNumber;
                    }
                    inputList.Add(task);
                }
                while (byteNumber > MAX_BYTE);
            }

            DataRow row;
            foreach (CommunicationTask item in inputList)
            {
                row = table.NewRow();
                item.Index = table.Rows.Count;		// After added row, index is become after 1.
                row["PortID"] = item.PortNo;
                row["ConnectID"] = item.ConnectID;
                row["RegNo"] = item.RegNo;
                row["Address"] = item.Address;
                row["SubAddress"] = item.SubAddress;
                row["DataType"] = item.DataType;
                row["ArrayLength"] = item.Count;
                row["MemOffset"] = item.MemoryOffset;
                row["Priority"] = 2;
                row["Access"] = 1;
                row["Index"] = item.Index;
                row["VirtualAddress"] = item.VirtualAddress;
                row["LengthOfByte"] = item.LengthOfByte;
                row["UpdateTimeValue"] = item.UpdateTimeValue;
                table.Rows.Add(row);
            }

            CommunicationTask current;
            foreach (DataRowView rowView in list)
            {
                // Rebuilds the untrimmed task for the row so that its full byte range is matched
                // against the emitted tasks; this relies on the Index values assigned in the loop
                // above.
                current = CreateTask(rowView);
                rowView["MemOffset"] = GetMemOffset(table, rowView);
                rowView["TaskIndexList"] = GetTaskIndex(current, inputList);
            }

        }

        /// <summary>
        /// Lists, space-separated, the Index of every task with the same RegNo, ConnectID and
        /// UpdateTimeValue whose byte range overlaps the half-open range [VirtualAddress,
        /// VirtualAddress+LengthOfByte) of x. Example: x at byte 80 with 12 bytes overlaps tasks at
        /// 80, 84 and 88. No match gives an empty string.
        /// </summary>
        private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
        {
            string taskIndex = "";
            foreach (CommunicationTask task in taskList)
            {
                if ((x.RegNo == task.RegNo) && (x.ConnectID == task.ConnectID))
                {
                    if ((x.UpdateTimeValue == task.UpdateTimeValue) && (x.VirtualAddress < task.VirtualAddress + task.LengthOfByte) && (x.VirtualAddress + x.LengthOfByte > task.VirtualAddress))
                    {
                        taskIndex += task.Index.ToString() + " ";
                    }
                }
            }
            return taskIndex.Trim();
        }

        /// <summary>
        /// Scans the table rows from the last one backwards and uses the first row with matching
        /// ConnectID, UpdateTimeValue and RegNo whose Address is not above the row's; PortID is not
        /// compared. The offset grows 4 bytes per register: a match at Address 20 with MemOffset 8,
        /// for row Address 22, gives 8 + 2*32/8 = 16. Returns -1 when nothing matches.
        /// </summary>
        private int GetMemOffset(DataTable table, DataRowView row)
        {
            DataRow dataRow;
            int i;
            for (i = table.Rows.Count - 1; i >= 0; i--)
            {
                dataRow = table.Rows[i];
                if (((int)row["ConnectID"] == ((int)dataRow["ConnectID"])) && ((int)row["UpdateTimeValue"] == (int)dataRow["UpdateTimeValue"]) && ((int)row["RegNo"] == ((int)dataRow["RegNo"])) && ((int)row["Address"] >= (int)dataRow["Address"]))
                {
                    int distance = (int)row["Address"] - (int)dataRow["Address"];
                    return (int)dataRow["MemOffset"] + (distance * GetBitNumber((int)row["RegNo"])) / 8;
                }
            }
            return -1;
        }
    }
}
