/*
 * Groups device-read requests from data rows into as few contiguous byte blocks as possible and
 * records where each request's data lands. CreateTask turns a row into a task measured in the
 * device's own address unit, with a byte address (VirtualAddress) and a byte length.
 * BuildBestCommunication sorts these tasks and merges neighbours that share register, connection
 * and update time while the combined block stays within a byte limit. It splits blocks that are
 * too long, appends one table row per resulting block, and then writes back on each source row its
 * buffer offset and the indices of the blocks covering it. The other helpers supply per-device bit
 * widths, byte counts and unit conversions.
 */
namespace Vallera.DalmeRio.Device.Matsushita
{
    using System;
    using System.Collections;
    using System.Data;

    internal class Communication
    {
        private const int DEVICE_L = 6;
        private const int DEVICE_R = 3;
        private const int DEVICE_X = 1;
        private const int DEVICE_Y = 2;
        private const int DEVICE_C_FLAG = 5;
        private const int DEVICE_DT = 80;
        private const int DEVICE_EV = 82;
        private const int DEVICE_FL = 0x54;
        private const int DEVICE_LD = 0x53;
        private const int DEVICE_SV = 0x51;
        private const int DEVICE_T_FLAG = 4;
        /// <summary>
        /// Largest byte length one block may span for devices other than the T and C flags, which
        /// BuildBestCommunication holds to 4 bytes.
        /// </summary>
        private const int MAX_BYTE = 0x1c;
        /// <summary>
        /// Largest byte gap between one block's end and the next task's start that merging will
        /// bridge; the gap bytes are then read and take up buffer space.
        /// </summary>
        private const int SPACE_ADDRESS = 0x10;

        private CommunicationTask CreateTask(DataRowView row)
        {
            CommunicationTask task = new CommunicationTask {
                PortNo = (int) row["PortID"],
                RegNo = (int) row["RegNo"],
                Address = (int) row["Address"],
                SubAddress = (int) row["SubAddress"],
                DataType = (int) row["DataType"],
                ConnectID = (int) row["ConnectID"],
                UpdateTimeValue = (int) row["UpdateTimeValue"],
                Count = (int) row["ArrayLength"]
            };
            // Count leaves here in device units: bits for bit devices, words for word devices. A
            // type nibble that GetDeviceCount does not handle gives zero, which for word devices
            // and non-flag bit devices yields a task that BuildBestCommunication skips.
            task.Count = this.GetDeviceCount(task.RegNo, task.DataType & 15, task.Count);
            switch (this.GetDeviceType(task.RegNo))
            {
                case DataType.Bit:
                    // Bit devices other than the T and C flags are read as whole 16-bit words; the
                    // flags fall through to the bit-aligned block below.
                    if ((task.RegNo != DEVICE_T_FLAG) && (task.RegNo != DEVICE_C_FLAG))
                    {
                        if ((task.DataType & 15) == 1)
                        {
                            // A single bit is read through its one containing word, so the bit
                            // position is cleared and one word requested.
                            task.SubAddress = 0;
                            task.Count = 1;
                        }
                        else
                        {
                            // Rounds the bit count up to whole words, e.g. 20 bits become 2 words.
                            task.Count = (task.Count + 0x0f) / 0x10;
                        }
                        task.DataType = 3;
                        task.VirtualAddress = task.Address * 2;
                        task.LengthOfByte = task.Count * 2;
                        break;
                    }
                {
                    // Flags are widened to 16-bit boundaries at both ends: Address 0x23 with Count
                    // 5 ends at 0x28 and starts at 0x20, giving Count 8, which is rounded to 16,
                    // so VirtualAddress is 4 and LengthOfByte is 2.
                    int endAddress = task.Address + task.Count;
                    task.Address &= 0xfff0;
                    task.Count = endAddress - task.Address;
                    if ((task.Count % 0x10) != 0)
                    {
                        task.Count += 0x10 - (task.Count % 0x10);
                    }
                    task.DataType = 1;
                    task.VirtualAddress = (int) (task.Address / 8);
                    task.LengthOfByte = task.Count / 8;
                    break;
                }
                case DataType.Word:
                    task.DataType = 3;
                    task.VirtualAddress = task.Address * 2;
                    task.LengthOfByte = task.Count * 2;
                    break;

                default:
                    // Reached when GetDeviceType does not recognise RegNo and returns the zero
                    // enum value.
                    throw new ArgumentOutOfRangeException();
            }
            task.Tag = row;
            return task;
        }

        /// <summary>
        /// The row filter uses only the first row's PortID, and an empty list throws when list[0]
        /// is read; the table's default view sort and filter stay changed afterwards.
        /// </summary>
        public void BuildBestCommunication(ArrayList list, DataTable table)
        {
            int overlap;
            CommunicationTask task = null;
            ArrayList tasks = new ArrayList();
            ArrayList mergedTasks = new ArrayList();
            // Running byte position in the combined buffer where the next new block starts.
            int memoryOffset = 0;
            int bit = 0;
            int maxByte = 0;
            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
            table.DefaultView.RowFilter = "PortID = " + (int) ((DataRowView) list[0])["PortID"];
            foreach (DataRowView view in list)
            {
                tasks.Add(this.CreateTask(view));
            }
            // Relies on CommunicationTask's own ordering so that merge candidates arrive next to
            // each other.
            tasks.Sort();
            foreach (CommunicationTask current in tasks)
            {
                if (current.Count <= 0)
                {
                    continue;
                }
                if (mergedTasks.Count > 0)
                {
                    task = (CommunicationTask) mergedTasks[mergedTasks.Count - 1];
                    // Byte ceiling for the block being extended: 4 for T and C flags, otherwise
                    // MAX_BYTE.
                    if ((task.RegNo == DEVICE_T_FLAG) || (task.RegNo == DEVICE_C_FLAG))
                    {
                        maxByte = 4;
                    }
                    else
                    {
                        maxByte = MAX_BYTE;
                    }
                    if (((current.RegNo == task.RegNo) && (current.ConnectID == task.ConnectID)) && (current.UpdateTimeValue == task.UpdateTimeValue))
                    {
                        long virtualAddress = current.VirtualAddress;
                        long lastEnd = task.VirtualAddress + task.LengthOfByte;
                        // Bytes between the end of the last block and the start of this task; zero
                        // means adjacent, negative means overlapping.
                        long gap = virtualAddress - lastEnd;
                        if (gap <= 0L)
                        {
                            if (virtualAddress < lastEnd)
                            {
                                // Trims the part already covered, in device units; e.g. block
                                // Address 100 Count 10 and task Address 105 Count 10 give overlap
                                // 5, leaving Address 110 Count 5 with VirtualAddress moved 10
                                // bytes. A task wholly inside the block drops out here.
                                overlap = task.Address + task.Count - current.Address;
                                current.Count -= overlap;
                                current.Address += overlap;
                                current.VirtualAddress += (overlap * this.GetBitNumber(current.RegNo)) / 8;
                                if (current.Count <= 0)
                                {
                                    continue;
                                }
                            }
                            // Byte length of the block if stretched to this task's last unit; in
                            // the example above, DT words 100 to 114 give 30 bytes, above 28, so
                            // the task goes on to start a new block.
                            bit = this.GetByteNumber(task.RegNo, task.Address, (current.Address + current.Count) - 1);
                            if (bit <= maxByte)
                            {
                                task.Count = (current.Address + current.Count) - task.Address;
                                task.LengthOfByte = bit;
                                // The next free buffer position is recomputed from the extended
                                // block's start, since the block grew in place.
                                memoryOffset = task.MemoryOffset + bit;
                                continue;
                            }
                        }
                        // A positive gap of up to SPACE_ADDRESS bytes is bridged; e.g. block
                        // Address 100 Count 4 (bytes 200 to 208) and task Address 106 Count 4
                        // (byte 212) give gap 4 and a 20-byte block of Count 10. Overlapping tasks
                        // that did not fit also arrive here and fail the same size check.
                        if (gap <= SPACE_ADDRESS)
                        {
                            bit = this.GetByteNumber(task.RegNo, task.Address, (current.Address + current.Count) - 1);
                            if (bit <= maxByte)
                            {
                                task.Count = (current.Address + current.Count) - task.Address;
                                task.LengthOfByte = bit;
                                memoryOffset = task.MemoryOffset + bit;
                                continue;
                            }
                        }
                    }
                }
                // Emits the task as one or more new blocks, each no longer than maxByte, carrying
                // the remainder in current for the next pass.
                do
                {
                    CommunicationTask item = current.Clone();
                    item.MemoryOffset = memoryOffset;
                    bit = this.GetByteNumber(item.RegNo, item.Address, (item.Address + item.Count) - 1);
                    if ((item.RegNo == DEVICE_T_FLAG) || (item.RegNo == DEVICE_C_FLAG))
                    {
                        maxByte = 4;
                    }
                    else
                    {
                        maxByte = MAX_BYTE;
                    }
                    if (bit > maxByte)
                    {
                        // Splits proportionally: a word task of Count 20 (40 bytes) yields a
                        // 14-word, 28-byte block and leaves Count 6 starting 14 words on, which
                        // the next pass emits as 12 bytes.
                        current.Count = item.Count - ((item.Count * maxByte) / bit);
                        item.Count = (item.Count * maxByte) / bit;
                        current.Address = item.Address + item.Count;
                        memoryOffset += maxByte;
                        current.VirtualAddress += maxByte;
                        item.LengthOfByte = maxByte;
                    }
                    else
                    {
                        memoryOffset += bit;
                        item.LengthOfByte = bit;
                    }
                    mergedTasks.Add(item);
                }
                while (bit > maxByte);
            }
            foreach (CommunicationTask merged in mergedTasks)
            {
                DataRow row = table.NewRow();
                // Index equals the position the new row takes in table.Rows, and GetTaskIndex
                // reports it.
                merged.Index = table.Rows.Count;
                row["PortID"] = merged.PortNo;
                row["ConnectID"] = merged.ConnectID;
                row["RegNo"] = merged.RegNo;
                row["Address"] = merged.Address;
                row["SubAddress"] = merged.SubAddress;
                row["DataType"] = merged.DataType;
                row["ArrayLength"] = merged.Count;
                row["MemOffset"] = merged.MemoryOffset;
                row["Priority"] = 2;
                row["Access"] = 1;
                row["Index"] = merged.Index;
                row["VirtualAddress"] = merged.VirtualAddress;
                row["LengthOfByte"] = merged.LengthOfByte;
                row["UpdateTimeValue"] = merged.UpdateTimeValue;
                table.Rows.Add(row);
            }
            // Tasks are rebuilt from the rows because the merge loop changed Address, Count and
            // VirtualAddress on the originals when trimming and splitting.
            foreach (DataRowView rowView in list)
            {
                CommunicationTask rowTask = this.CreateTask(rowView);
                rowView["MemOffset"] = this.GetMemOffset(table, rowView);
                rowView["TaskIndexList"] = this.GetTaskIndex(rowTask, mergedTasks);
            }
        }

        /// <summary>
        /// Bits per address unit: 16 for word-addressed devices, 1 for the T and C flags, 0 for
        /// unknown IDs.
        /// </summary>
        private int GetBitNumber(int DeviceID)
        {
            switch (DeviceID)
            {
                case DEVICE_X:
                case DEVICE_Y:
                case DEVICE_R:
                case DEVICE_L:
                case DEVICE_DT:
                case DEVICE_SV:
                case DEVICE_EV:
                case DEVICE_LD:
                case DEVICE_FL:
                    return 0x10;

                case DEVICE_T_FLAG:
                case DEVICE_C_FLAG:
                    return 1;
            }
            return 0;
        }

        private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
        {
            int bitNumber = this.GetBitNumber(DevID);
            // E.g. DT words 100 to 109 give 10 * 16 / 8 = 20 bytes, while 3 flag bits give 0 and
            // are raised to 1, as is any unknown device.
            int byteCount = (((Addr_End - Addr_Start) + 1) * bitNumber) / 8;
            if (byteCount == 0)
            {
                byteCount = 1;
            }
            return byteCount;
        }

        /// <summary>
        /// Converts an element count of the given type into device units, with case numbers
        /// matching the DataType enum values and DWord and Float both taking two words. Bit devices
        /// return bits (one Word element is 16 bits) and word devices return words.
        /// </summary>
        private int GetDeviceCount(int DeviceID, int Type, int number)
        {
            int count = 0;
            Type &= 15;
            if (this.GetDeviceType(DeviceID) == DataType.Bit)
            {
                switch (Type)
                {
                    case 1:
                        count = number;
                        return count;

                    case 2:
                        count = number * 8;
                        return count;

                    case 3:
                        count = number * 0x10;
                        return count;

                    case 4:
                    case 5:
                        count = number * 0x20;
                        return count;
                }
                return count;
            }
            switch (Type)
            {
                case 3:
                    count = number;
                    break;

                case 4:
                case 5:
                    count = number * 2;
                    break;
            }
            return count;
        }

        private DataType GetDeviceType(int DeviceID)
        {
            switch (DeviceID)
            {
                case DEVICE_X:
                case DEVICE_Y:
                case DEVICE_R:
                case DEVICE_T_FLAG:
                case DEVICE_C_FLAG:
                case DEVICE_L:
                    return DataType.Bit;

                case DEVICE_DT:
                case DEVICE_SV:
                case DEVICE_EV:
                case DEVICE_LD:
                case DEVICE_FL:
                    return DataType.Word;
            }
            // Unknown IDs get 0, which is neither Bit nor Word.
            return default(DataType);
        }

        /// <summary>
        /// Scans from the last row down, so the rows appended by BuildBestCommunication are checked
        /// before earlier rows. It takes the first row with matching connection, update time and
        /// register that starts at or below this row's address; e.g. block Address 100 MemOffset 40
        /// and DT row Address 105 give 40 + 5 * 16 / 8 = 50. -1 means no row matched.
        /// </summary>
        private int GetMemOffset(DataTable table, DataRowView row)
        {
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                DataRow taskRow = table.Rows[i];
                if (((((int) row["ConnectID"]) == ((int) taskRow["ConnectID"])) && (((int) row["UpdateTimeValue"]) == ((int) taskRow["UpdateTimeValue"]))) && ((((int) row["RegNo"]) == ((int) taskRow["RegNo"])) && (((int) row["Address"]) >= ((int) taskRow["Address"]))))
                {
                    int distance = ((int) row["Address"]) - ((int) taskRow["Address"]);
                    return (((int) taskRow["MemOffset"]) + ((distance * this.GetBitNumber((int) row["RegNo"])) / 8));
                }
            }
            return -1;
        }

        /// <summary>
        /// Lists, space separated, the Index of every block with the same register, connection and
        /// update time whose byte range intersects x's; e.g. x at bytes 210 to 214 meets a block at
        /// 200 to 220. Returns an empty string when none match.
        /// </summary>
        private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
        {
            string result = "";
            foreach (CommunicationTask task in taskList)
            {
                if (((x.RegNo == task.RegNo) && (x.ConnectID == task.ConnectID)) && ((x.UpdateTimeValue == task.UpdateTimeValue) && ((x.VirtualAddress < (task.VirtualAddress + task.LengthOfByte)) && ((x.VirtualAddress + x.LengthOfByte) > task.VirtualAddress))))
                {
                    result = result + task.Index.ToString() + " ";
                }
            }
            return result.Trim();
        }

        /// <summary>
        /// Values are the low four bits of a row's DataType as GetDeviceCount reads them;
        /// CreateTask rewrites a task's DataType to Bit or Word.
        /// </summary>
        private enum DataType
        {
            Bit = 1,
            Byte = 2,
            DWord = 4,
            Float = 5,
            Word = 3
        }
    }
}
