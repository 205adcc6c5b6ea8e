namespace Vallera.DalmeRio.Device.Mitsubishi
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Packs tag reads for one port into blocks of at most 32 bytes and writes each block back into
    /// the table as a task row.
    /// </summary>
    internal class Communication_Mitsubishi_Q
    {
        private const int MAX_BYTE = 0x20;
        private const int SPACE_ADDRESS = 0x10;

        public Communication_Mitsubishi_Q()
        {
        }

        public void BuildBestCommunication(ArrayList list, DataTable table)
        {
            CommunicationTask task = null;
            ArrayList list2 = new ArrayList();
            ArrayList list3 = new ArrayList();
            int addressOffset = 0;
            int num2 = 0;
            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
            // Assumes every row in list shares the PortID of the first one, and an empty list
            // throws here.
            table.DefaultView.RowFilter = "PortID = " + ((DataRowView) list[0])["PortID"];
            foreach (DataRowView view2 in list)
            {
                list2.Add(this.CreateTask(view2));
            }
            // The merge below only looks at the last block, so tasks have to arrive sorted for
            // neighbours to fold together.
            list2.Sort();
            foreach (CommunicationTask task2 in list2)
            {
                if (task2.Count <= 0)
                {
                    continue;
                }
                // A task can join the previous block only when RegNo, ConnectID and
                // UpdateTimeValue all match and the byte gap is no more than 16.
                if (list3.Count > 0)
                {
                    task = (CommunicationTask) list3[list3.Count - 1];
                    if (((task2.RegNo == task.RegNo) && (task2.ConnectID == task.ConnectID)) && (task2.UpdateTimeValue == task.UpdateTimeValue))
                    {
                        long virtualAddress = task2.VirtualAddress;
                        long num3 = task.VirtualAddress + task.LengthOfByte;
                        long num4 = virtualAddress - num3;
                        if (num4 <= 0L)
                        {
                            // When the ranges overlap, the part already covered is cut from the
                            // front of task2. If that leaves nothing, the task is dropped.
                            if (virtualAddress < num3)
                            {
                                num2 = (task.Address + task.Count) - task2.Address;
                                task2.Count -= num2;
                                task2.Address += num2;
                                task2.VirtualAddress += (num2 * this.GetBitNumber(task2.RegNo)) / 8;
                                if (task2.Count <= 0)
                                {
                                    continue;
                                }
                            }
                            // The block is widened from its own start to the end of task2, and
                            // this only holds while the whole span still fits in 32 bytes.
                            num2 = this.GetByteNumber(task.RegNo, task.Address, (task2.Address + task2.Count) - 1);
                            if (num2 <= 0x20)
                            {
                                task.Count = (task2.Address + task2.Count) - task.Address;
                                task.LengthOfByte = num2;
                                // addressOffset follows the end of the last block, so the next new
                                // block starts right after it in memory.
                                addressOffset = task.MemoryOffset + num2;
                                continue;
                            }
                        }
                        else if (num4 <= 0x10L)
                        {
                            num2 = this.GetByteNumber(task.RegNo, task.Address, (task2.Address + task2.Count) - 1);
                            if (num2 <= 0x20)
                            {
                                task.Count = (task2.Address + task2.Count) - task.Address;
                                task.LengthOfByte = num2;
                                addressOffset = task.MemoryOffset + num2;
                                continue;
                            }
                        }
                    }
                }
                // Splits a task that is too large into 32-byte pieces. Example: 40 word registers
                // are 80 bytes, so the first piece takes 40*32/80 = 16 words and 24 are left for
                // the next pass.
                do
                {
                    CommunicationTask item = task2.Clone();
                    item.MemoryOffset = addressOffset;
                    num2 = this.GetByteNumber(item.RegNo, item.Address, (item.Address + item.Count) - 1);
                    if (num2 > 0x20)
                    {
                        task2.Count = item.Count - ((item.Count * 0x20) / num2);
                        item.Count = (item.Count * 0x20) / num2;
                        task2.Address = item.Address + item.Count;
                        addressOffset += 0x20;
                        task2.VirtualAddress += 0x20L;
                        item.LengthOfByte = 0x20;
                    }
                    else
                    {
                        addressOffset += num2;
                        item.LengthOfByte = num2;
                    }
                    list3.Add(item);
                }
                while (num2 > 0x20);
            }
            foreach (CommunicationTask task4 in list3)
            {
                DataRow newRow = table.NewRow();
                // Index is the row position at the moment of adding, and it is what TaskIndexList
                // refers to later.
                task4.Index = table.Rows.Count;
                newRow["PortID"] = task4.PortNo;
                newRow["ConnectID"] = task4.ConnectID;
                newRow["RegNo"] = task4.RegNo;
                newRow["Address"] = task4.Address;
                newRow["SubAddress"] = task4.SubAddress;
                newRow["DataType"] = task4.DataType;
                newRow["ArrayLength"] = task4.Count;
                newRow["MemOffset"] = task4.MemoryOffset;
                newRow["Priority"] = 2;
                newRow["Access"] = 1;
                newRow["Index"] = task4.Index;
                newRow["VirtualAddress"] = task4.VirtualAddress;
                newRow["LengthOfByte"] = task4.LengthOfByte;
                newRow["UpdateTimeValue"] = task4.UpdateTimeValue;
                table.Rows.Add(newRow);
            }
            // Every source row then gets its offset into the packed memory and the list of blocks
            // it reads from.
            foreach (DataRowView view3 in list)
            {
                CommunicationTask task5 = this.CreateTask(view3);
                view3["MemOffset"] = this.GetMemOffset(table, view3);
                view3["TaskIndexList"] = this.GetTaskIndex(task5, list3);
            }
        }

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
            // Count is turned into device units first, for example 2 words read from a bit device
            // become 32 bits.
            task.Count = this.GetDeviceCount(task.RegNo, task.DataType & 15, task.Count);
            switch (this.GetDeviceType(task.RegNo))
            {
                case DataType.Bit:
                {
                    int num = task.Address + task.Count;
                    // Bit reads are aligned down to a multiple of 16 and padded up to a whole 16
                    // bits. Example: address 21, count 3 becomes address 16, count 16, which is 2
                    // bytes at virtual byte 2.
                    task.Address &= 0xFFF0;
                    task.Count = num - task.Address;
                    if ((task.Count % 0x10) != 0)
                    {
                        task.Count += 0x10 - (task.Count % 0x10);
                    }
                    task.DataType = 1;
                    // VirtualAddress is a byte address, so blocks of different device types can be
                    // compared directly.
                    task.VirtualAddress = task.Address / 8;
                    task.LengthOfByte = task.Count / 8;
                    break;
                }
                case DataType.Word:
                    task.VirtualAddress = task.Address * 2;
                    task.LengthOfByte = task.Count * 2;
                    task.DataType = 3;
                    break;

                case DataType.DWord:
                    task.VirtualAddress = task.Address * 4;
                    task.LengthOfByte = task.Count * 4;
                    task.DataType = 4;
                    break;
            }
            task.Tag = row;
            return task;
        }

        /// <summary>
        /// Devices 1 to 12 and 16 to 21 are bit devices with 1 bit per address. All others are 16
        /// bits per address.
        /// </summary>
        private int GetBitNumber(int DeviceID)
        {
            if (((DeviceID >= 1) && (DeviceID <= 12)) || ((DeviceID >= 0x10) && (DeviceID <= 0x15)))
            {
                return 1;
            }
            return 0x10;
        }

        private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
        {
            int num = this.GetBitNumber(DevID);
            // The result is rounded down to whole bytes with a minimum of 1, so a span of 3 bits
            // counts as 1 byte.
            int num2 = (((Addr_End - Addr_Start) + 1) * num) / 8;
            if (num2 == 0)
            {
                num2 = 1;
            }
            return num2;
        }

        /// <summary>
        /// Gives how many device addresses a value of the given type uses. Any combination not
        /// covered returns 0, and that task is then skipped.
        /// </summary>
        private int GetDeviceCount(int DeviceID, int Type, int Number)
        {
            int num = 0;
            Type &= 15;
            switch (this.GetDeviceType(DeviceID))
            {
                case DataType.Bit:
                    if (Type == 1)
                    {
                        return Number;
                    }
                    if (Type == 2)
                    {
                        return (Number * 8);
                    }
                    if (Type == 3)
                    {
                        return (Number * 0x10);
                    }
                    if ((Type == 4) || (Type == 5))
                    {
                        return (Number * 0x20);
                    }
                    break;

                case DataType.Word:
                    if (Type == 3)
                    {
                        return Number;
                    }
                    if ((Type == 4) || (Type == 5))
                    {
                        return (Number * 2);
                    }
                    if (Type == 1)
                    {
                        num = 1;
                    }
                    break;
            }
            return num;
        }

        private DataType GetDeviceType(int DeviceID)
        {
            if (((DeviceID >= 1) && (DeviceID <= 12)) || ((DeviceID >= 0x10) && (DeviceID <= 0x15)))
            {
                return DataType.Bit;
            }
            return DataType.Word;
        }

        /// <summary>
        /// Searches from the newest row back to find a block row with the same key that starts at
        /// or before this address, and returns -1 if none matches. Example: a word address 5 past
        /// the block start adds 5*16/8 = 10 bytes.
        /// </summary>
        private int GetMemOffset(DataTable table, DataRowView row)
        {
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row2 = table.Rows[i];
                if ((((int) row["ConnectID"] == (int) row2["ConnectID"]) && ((int) row["UpdateTimeValue"] == (int) row2["UpdateTimeValue"])) && (((int) row["RegNo"] == (int) row2["RegNo"]) && ((int) row["Address"] >= (int) row2["Address"])))
                {
                    int num2 = ((int) row["Address"]) - ((int) row2["Address"]);
                    return (((int) row2["MemOffset"]) + ((num2 * this.GetBitNumber((int) row["RegNo"])) / 8));
                }
            }
            return -1;
        }

        /// <summary>
        /// Collects the Index of every block whose byte range overlaps this task, separated by
        /// spaces.
        /// </summary>
        private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
        {
            string str = "";
            foreach (CommunicationTask task in taskList)
            {
                if (((((x.RegNo == task.RegNo) && (x.ConnectID == task.ConnectID)) && ((x.UpdateTimeValue == task.UpdateTimeValue) && (x.VirtualAddress < (task.VirtualAddress + task.LengthOfByte)))) && ((x.VirtualAddress + x.LengthOfByte) > task.VirtualAddress)))
                {
                    str = str + task.Index.ToString() + " ";
                }
            }
            return str.Trim();
        }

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
