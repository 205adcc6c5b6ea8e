/*
 * Packs a list of register-access rows into read blocks of at most 32 bytes each and adds those
 * blocks to the table as new rows. BuildBestCommunication turns each row into a CommunicationTask
 * through CreateTask, which uses GetDeviceCount and GetDeviceType to express the range in device
 * addresses and bytes. After sorting, a task that shares register number, connection and update
 * time with the previous block is merged into it when it overlaps or lies within 16 bytes. Any
 * other task starts new blocks, split into 32-byte pieces and packed one after another by memory
 * offset. Finally each source row gets its byte offset in the blocks (GetMemOffset) and the
 * indexes of the blocks it overlaps (GetTaskIndex).
 */
namespace Vallera.DalmeRio.Device.Mitsubishi
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Runtime.CompilerServices;

    internal class Communication_Mitsubishi_Q
    {
        /// <summary>
        /// Largest size in bytes of one block; merging stops and splitting starts above it.
        /// </summary>
        private const int MAX_BYTE = 0x20;
        /// <summary>
        /// Largest gap in bytes between a block's end and the next task's start that is still
        /// bridged by widening the block, so the unrequested bytes in between are read too.
        /// </summary>
        private const int SPACE_ADDRESS = 0x10;

        public Communication_Mitsubishi_Q()
        {
        }

        public void BuildBestCommunication(ArrayList list, DataTable table)
        {
            CommunicationTask lastBlock = null;
            ArrayList sourceTasks = new ArrayList();
            ArrayList blockTasks = new ArrayList();
            int addressOffset = 0;
            int length = 0;
            // An empty list throws at list[0]. The view is limited to rows on the first item's
            // port.
            table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
            table.DefaultView.RowFilter = "PortID = " + ((DataRowView) list[0])["PortID"];
            foreach (DataRowView row in list)
            {
                sourceTasks.Add(this.CreateTask(row));
            }
            // Each task is compared only with the last block, so tasks that can share a block must
            // end up next to each other here. The order comes from CommunicationTask's own
            // comparison.
            sourceTasks.Sort();
            foreach (CommunicationTask sourceTask in sourceTasks)
            {
                // A zero count comes, for example, from GetDeviceCount meeting a type code it does
                // not handle.
                if (sourceTask.Count <= 0)
                {
                    continue;
                }
                if (blockTasks.Count > 0)
                {
                    lastBlock = (CommunicationTask) blockTasks[blockTasks.Count - 1];
                    if (((sourceTask.RegNo == lastBlock.RegNo) && (sourceTask.ConnectID == lastBlock.ConnectID)) && (sourceTask.UpdateTimeValue == lastBlock.UpdateTimeValue))
                    {
                        long virtualAddress = sourceTask.VirtualAddress;
                        long lastBlockEnd = lastBlock.VirtualAddress + lastBlock.LengthOfByte;
                        // Example with Word addresses: a block at Address 100, Count 10 spans
                        // bytes 200–220. A task at Address 105 starts at byte 210, so distance is
                        // −10, overlap is 110−105 = 5, and the task is trimmed to start at 110.
                        long distance = virtualAddress - lastBlockEnd;
                        if (distance <= 0L)
                        {
                            // When the ranges overlap, the part already covered is cut from the
                            // front of sourceTask. If that leaves nothing, the task is dropped.
                            if (virtualAddress < lastBlockEnd)
                            {
                                int overlap = (lastBlock.Address + lastBlock.Count) - sourceTask.Address;
                                sourceTask.Count -= overlap;
                                sourceTask.Address += overlap;
                                sourceTask.VirtualAddress += (overlap * this.GetBitNumber(sourceTask.RegNo)) / 8;
                                if (sourceTask.Count <= 0)
                                {
                                    continue;
                                }
                            }
                            // The block is widened from its own start to the end of sourceTask,
                            // and this only holds while the whole span still fits in 32 bytes.
                            length = this.GetByteNumber(lastBlock.RegNo, lastBlock.Address, (sourceTask.Address + sourceTask.Count) - 1);
                            // Continuing that example: a trimmed task at Address 110, Count 5
                            // gives (114−100+1)·16/8 = 30 bytes. That fits, so the block becomes
                            // Count 15 and LengthOfByte 30.
                            if (length <= MAX_BYTE)
                            {
                                lastBlock.Count = (sourceTask.Address + sourceTask.Count) - lastBlock.Address;
                                lastBlock.LengthOfByte = length;
                                // Moves the packing cursor to the end of the widened block, so the
                                // next new block starts right after it.
                                addressOffset = lastBlock.MemoryOffset + length;
                                continue;
                            }
                        }
                        else if (distance <= SPACE_ADDRESS)
                        {
                            // Example: a Word block at 100, Count 4 ends at byte 208. A task at
                            // 110, Count 2 starts at byte 220, a gap of 12, so the block grows to
                            // Count 12 (24 bytes), gap words included.
                            length = this.GetByteNumber(lastBlock.RegNo, lastBlock.Address, (sourceTask.Address + sourceTask.Count) - 1);
                            if (length <= MAX_BYTE)
                            {
                                lastBlock.Count = (sourceTask.Address + sourceTask.Count) - lastBlock.Address;
                                lastBlock.LengthOfByte = length;
                                addressOffset = lastBlock.MemoryOffset + length;
                                continue;
                            }
                        }
                    }
                }
                // Splits the task into consecutive pieces. Each pass clones what is left of
                // sourceTask, then shrinks sourceTask past the piece it cut off.
                do
                {
                    CommunicationTask piece = sourceTask.Clone();
                    piece.MemoryOffset = addressOffset;
                    length = this.GetByteNumber(piece.RegNo, piece.Address, (piece.Address + piece.Count) - 1);
                    if (length > MAX_BYTE)
                    {
                        // Example: Word, Count 40 gives 80 bytes. The piece takes 40·32/80 = 16
                        // addresses and 24 remain. The next pass takes 16 more and leaves 8, which
                        // fit in 16 bytes and end the loop.
                        sourceTask.Count = piece.Count - ((piece.Count * MAX_BYTE) / length);
                        piece.Count = (piece.Count * MAX_BYTE) / length;
                        sourceTask.Address = piece.Address + piece.Count;
                        addressOffset += MAX_BYTE;
                        sourceTask.VirtualAddress += MAX_BYTE;
                        piece.LengthOfByte = MAX_BYTE;
                    }
                    else
                    {
                        addressOffset += length;
                        piece.LengthOfByte = length;
                    }
                    blockTasks.Add(piece);
                }
                while (length > MAX_BYTE);
            }
            foreach (CommunicationTask block in blockTasks)
            {
                DataRow newRow = table.NewRow();
                // Set before Add, so it equals the row's position in the table. GetTaskIndex later
                // reports these numbers.
                block.Index = table.Rows.Count;
                newRow["PortID"] = block.PortNo;
                newRow["ConnectID"] = block.ConnectID;
                newRow["RegNo"] = block.RegNo;
                newRow["Address"] = block.Address;
                newRow["SubAddress"] = block.SubAddress;
                newRow["DataType"] = block.DataType;
                newRow["ArrayLength"] = block.Count;
                newRow["MemOffset"] = block.MemoryOffset;
                newRow["Priority"] = 2;
                newRow["Access"] = 1;
                newRow["Index"] = block.Index;
                newRow["VirtualAddress"] = block.VirtualAddress;
                newRow["LengthOfByte"] = block.LengthOfByte;
                newRow["UpdateTimeValue"] = block.UpdateTimeValue;
                table.Rows.Add(newRow);
            }
            foreach (DataRowView row in list)
            {
                // Built fresh from the row, because the task made earlier may have been trimmed or
                // split above.
                CommunicationTask rowTask = this.CreateTask(row);
                row["MemOffset"] = this.GetMemOffset(table, row);
                row["TaskIndexList"] = this.GetTaskIndex(rowTask, blockTasks);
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
            // Only the low four bits of DataType give the value type, and Count becomes a number
            // of device addresses.
            task.Count = this.GetDeviceCount(task.RegNo, task.DataType & 15, task.Count);
            switch (this.GetDeviceType(task.RegNo))
            {
                case DataType.Bit:
                {
                    int endAddress = task.Address + task.Count;
                    // Bit ranges are widened to whole 16-bit words. Example: Address 0x13, Count 5
                    // ends at 0x18, so Address becomes 0x10, Count becomes 8 and then 16, giving 2
                    // bytes at byte 2.
                    task.Address &= 0xFFF0;
                    task.Count = endAddress - task.Address;
                    if ((task.Count % 0x10) != 0)
                    {
                        task.Count += 0x10 - (task.Count % 0x10);
                    }
                    task.DataType = 1;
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

        private int GetBitNumber(int DeviceID)
        {
            // Register numbers 1–12 and 16–21 take one bit per address, and every other number
            // takes 16. GetDeviceType uses the same ranges.
            if (((DeviceID >= 1) && (DeviceID <= 12)) || ((DeviceID >= 0x10) && (DeviceID <= 0x15)))
            {
                return 1;
            }
            return 0x10;
        }

        private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
        {
            int bitsPerAddress = this.GetBitNumber(DevID);
            // The address range is inclusive and the result never drops below 1. Example: bits 0–3
            // give 4·1/8 = 0, which is reported as 1 byte.
            int byteCount = (((Addr_End - Addr_Start) + 1) * bitsPerAddress) / 8;
            if (byteCount == 0)
            {
                byteCount = 1;
            }
            return byteCount;
        }

        /// <summary>
        /// Converts Number values of type code Type (1 Bit, 2 Byte, 3 Word, 4 DWord, 5 Float, as in
        /// the enum) into device addresses. Example: 3 DWords on a bit device give 96 addresses. On
        /// a word device, type 1 always gives 1, and type 2 or an unknown code gives 0.
        /// </summary>
        private int GetDeviceCount(int DeviceID, int Type, int Number)
        {
            int count = 0;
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
                        count = 1;
                    }
                    break;
            }
            return count;
        }

        private DataType GetDeviceType(int DeviceID)
        {
            if (((DeviceID >= 1) && (DeviceID <= 12)) || ((DeviceID >= 0x10) && (DeviceID <= 0x15)))
            {
                return DataType.Bit;
            }
            return DataType.Word;
        }

        private int GetMemOffset(DataTable table, DataRowView row)
        {
            // The block rows just added sit at the end, so this backward scan meets them first. It
            // stops at the last matching row whose start is at or below the row's address, and
            // returns −1 when none matches.
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                DataRow blockRow = table.Rows[i];
                if ((((int) row["ConnectID"] == (int) blockRow["ConnectID"]) && ((int) row["UpdateTimeValue"] == (int) blockRow["UpdateTimeValue"])) && (((int) row["RegNo"] == (int) blockRow["RegNo"]) && ((int) row["Address"] >= (int) blockRow["Address"])))
                {
                    int distance = ((int) row["Address"]) - ((int) blockRow["Address"]);
                    // Example: a word row at Address 108 in a block starting at 100 with MemOffset
                    // 4 gives 4 + 8·16/8 = 20.
                    return (((int) blockRow["MemOffset"]) + ((distance * this.GetBitNumber((int) row["RegNo"])) / 8));
                }
            }
            return -1;
        }

        private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
        {
            string str = "";
            foreach (CommunicationTask task in taskList)
            {
                // Two byte ranges overlap when each starts before the other ends. The result holds
                // the matching indexes separated by spaces, or an empty string if none match.
                if (((((x.RegNo == task.RegNo) && (x.ConnectID == task.ConnectID)) && ((x.UpdateTimeValue == task.UpdateTimeValue) && (x.VirtualAddress < (task.VirtualAddress + task.LengthOfByte)))) && ((x.VirtualAddress + x.LengthOfByte) > task.VirtualAddress)))
                {
                    str = str + task.Index.ToString() + " ";
                }
            }
            return str.Trim();
        }

        /// <summary>
        /// These numbers double as the type codes in GetDeviceCount and as the DataType values
        /// written by CreateTask.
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
