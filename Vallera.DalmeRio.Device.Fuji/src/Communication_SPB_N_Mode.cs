/*
 * Builds the read-task table for a port in SPB N mode. Register numbers 1 to 8 are bit devices
 * addressed per bit, and all other registers are 16-bit word devices. CreateTask normalises each
 * row and widens bit tasks to whole 16-bit words. The sorted tasks are merged across small gaps or
 * split at MAX_BYTE and appended to the task table. Each source row then gets its memory offset
 * and covering task indexes written back.
 */
using System;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// SPB_N模式通讯规则
	/// </summary>
	public class Communication_SPB_N_Mode
	{
		/// <summary>
		/// GetDeviceType returns members of this enum and GetDeviceCount switches on them; the
		/// values match the low four bits of a row's DataType.
		/// </summary>
		enum DataType 
		{
			Bit = 0x01,
			Byte = 0x02,
			Word = 0x03,
			DWord = 0x04,
			Float = 0x05
		};
		
		/// <summary>
		/// 每次读写最大字节数
		/// </summary>
		readonly int MAX_BYTE = 32;

		/// <summary>
		/// 地址符合距离
		/// </summary>
		readonly int SPACE_ADDRESS = 4;
		public Communication_SPB_N_Mode()
		{
		
		}

		#region 获取数据相关信息
		/// <summary>
		/// 获取寄存器中的位数
		/// </summary>
		/// <param name="DeviceID"></param>
		/// <returns></returns>
		private int GetBitNumber(int DeviceID)
		{
			// Register numbers 1 to 8 hold one bit per address; every other register holds 16.
			if (DeviceID >= 0x01 && DeviceID <= 0x08)
			{
				return 1;
			}

            return 16;
		}

		/// <summary>
		/// 获取寄存器的数据类型
		/// </summary>
		/// <param name="DeviceID"></param>
		/// <returns></returns>
		private DataType GetDeviceType(int DeviceID)
		{
			// This uses the same 1 to 8 split as GetBitNumber, so the two must change together.
			if (DeviceID >= 0x01 && DeviceID <= 0x08)
			{
				return DataType.Bit;
			}

			return DataType.Word;
		}

		/// <summary>
		/// 转换成相应设备寄存器中的Device Count，如字转换成其个数，DWord转换成其两倍
		/// </summary>
		/// <param name="DeviceID">寄存器编号</param>
		/// <param name="Type">数据类型</param>
		/// <param name="Number">个数</param>
		/// <returns></returns>
		private int GetDeviceCount(int DeviceID, int Type, int Number)
		{
			int Count=0;
			Type = Type & 0x0f;
			// For bit registers the count is in bits, so a word array of 4 needs 64 bits. For word
			// registers it is in words, so a DWord array of 3 needs 6, type 1 gives 1, and a byte
			// type gives 0.
			switch(GetDeviceType(DeviceID))
			{
				case DataType.Bit:				//位寄存器
					if (Type == 0x01)	Count = Number;
					else if (Type == 0x02) Count = Number * 8;
					else if (Type == 0x03) Count = Number * 16;
					else if (Type == 0x04 || Type == 0x05) Count = Number * 32;
					break;
				case DataType.DWord:			//DWord寄存器
					Count = Number;
					break;
				case DataType.Word:				//Word寄存器
					if (Type == 0x03) Count = Number;
					else if (Type == 0x04 || Type == 0x05) Count = Number * 2;
					else if (Type == 0x01) Count = 1;
					break;
			}

			return Count;
		}

		/// <summary>
		/// 计算同一寄存器中地址之间所占的字节数
		/// </summary>
		/// <param name="DevID"></param>
		/// <param name="Addr_Start"></param>
		/// <param name="Addr_End"></param>
		/// <returns></returns>
		private int GetByteNumber(int DevID, int Addr_Start, int Addr_End)
		{
			int BitNumber = GetBitNumber(DevID);
			int Bytes = (Addr_End - Addr_Start + 1) * BitNumber / 8;
			if (Bytes == 0) Bytes = 1;

			return Bytes;
		}
		#endregion

		#region 建立通讯表
		/// <summary>
		/// 将一行通讯数据转换成规格化，并带有排序功能的CommunicationTask对象
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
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

			task.Count = this.GetDeviceCount(task.RegNo, task.DataType & 0x0f, task.Count);
			switch(GetDeviceType(task.RegNo))
			{
				case DataType.Bit:		//位
					int addressEnd = task.Address + task.Count;
					// Bit tasks are widened to whole 16-bit words. A start of 0x13 with 5 bits
					// ends at 0x18; the start drops to 0x10, the count becomes 8 and is rounded up
					// to 16. That gives VirtualAddress 2 and LengthOfByte 2. The mask also clears
					// everything above bit 15.
					task.Address &= 0xfff0;
					task.Count = addressEnd - task.Address;
					if (task.Count % 16 != 0) task.Count += 16 - task.Count % 16;
					task.DataType = 1;
					task.VirtualAddress = task.Address / 8;
					task.LengthOfByte = task.Count / 8;
					break;
				case DataType.Word:		//字
					// Word addresses become byte positions at twice the address, so all
					// VirtualAddress values are in bytes whatever the register kind.
					task.VirtualAddress = task.Address*2;
					task.LengthOfByte = task.Count * 2;
					task.DataType = 3;
					break;
				case DataType.DWord:	//双字
					task.VirtualAddress = task.Address*4;
					task.LengthOfByte = task.Count * 4;
					task.DataType = 4;
					break;
			}

			task.Tag = row;

			return task;
		}

		/// <summary>
		/// 重新计算通讯关系表
		/// </summary>
		/// <param name="list"></param>
		/// <param name="table"></param>
		public void BuildBestCommunication(ArrayList list, DataTable table)
		{
			CommunicationTask lastTask = null;
			ArrayList originTask = new ArrayList();
			ArrayList optTaskList = new ArrayList();
			int memOffset = 0, bytes = 0;

			table.DefaultView.Sort = "PortID, ConnectID, RegNo, Address, SubAddress";
			// Indexing list[0] needs at least one row; the view is filtered to that row's port.
			table.DefaultView.RowFilter = "PortID = " + (int)((DataRowView)list[0])["PortID"];

			//将原始的通讯变量表转换成CommunicationTask表
			foreach (DataRowView row in list)
			{
				originTask.Add(this.CreateTask(row));
			}
			// Merging compares each task only with the last one emitted, so it relies on this
			// ordering to keep same-register, same-connection tasks adjacent in rising address
			// order.
			originTask.Sort();

			foreach (CommunicationTask task in originTask)
			{
				if (task.Count <= 0) continue;
				if (optTaskList.Count > 0)
				{
					lastTask = (CommunicationTask)optTaskList[optTaskList.Count - 1];
					if (task.RegNo == lastTask.RegNo 
						&& task.ConnectID == lastTask.ConnectID
						&& task.UpdateTimeValue == lastTask.UpdateTimeValue)
					{
						long nextAddress = task.VirtualAddress;
						long endAddress = lastTask.VirtualAddress + lastTask.LengthOfByte;
						long space = nextAddress - endAddress; 
						if (space <= 0)						//下一个起始地址被上一个区段所覆盖
						{
							if (nextAddress < endAddress)	//重复覆盖
							{
								// In bit registers offsetAdd is in bits and the byte shift divides
								// by 8, so 16 overlapping bits move VirtualAddress by 2.
								int offsetAdd = lastTask.Address + lastTask.Count - task.Address;	//计算地址偏移
								task.Count -= offsetAdd;
								task.Address += offsetAdd;
								task.VirtualAddress += offsetAdd * GetBitNumber(task.RegNo) / 8;
								if (task.Count <= 0)  continue;
							}
							// Overlapping or adjacent tasks merge as long as the whole span from
							// the last task's start still fits MAX_BYTE.
							int Bytes = this.GetByteNumber(lastTask.RegNo, lastTask.Address, task.Address + task.Count -1);
							if (Bytes <= MAX_BYTE)
							{
								lastTask.Count = task.Address + task.Count - lastTask.Address;
								lastTask.LengthOfByte = Bytes; 
								memOffset = lastTask.MemoryOffset + Bytes;
								continue;
							}
						}
						else if (space <= SPACE_ADDRESS)	//中间缺失地址太少，将它们连起来
						{
							// Example: words 0 to 1 (bytes 0 to 3) followed by word 3 (byte 6)
							// leave a 2-byte gap, within SPACE_ADDRESS. The last task grows to 4
							// words, or 8 bytes, and the skipped word 2 is read along with them.
							int Bytes = this.GetByteNumber(lastTask.RegNo, lastTask.Address, task.Address + task.Count -1);
							if (Bytes <= MAX_BYTE)
							{
								lastTask.Count = task.Address + task.Count - lastTask.Address;
								lastTask.LengthOfByte = Bytes; 
								memOffset = lastTask.MemoryOffset + Bytes;
								continue;
							}
						}
					}
				}

				//每次读写不能超过MAX_BYTE
				do 
				{
					CommunicationTask newTask = task.Clone();
					//设置内存偏移
					newTask.MemoryOffset = memOffset;

					bytes = GetByteNumber(newTask.RegNo, newTask.Address, newTask.Address + newTask.Count-1);
					if (bytes > MAX_BYTE)
					{
						// Example: a 512-bit task is 64 bytes, so the first piece takes 512 * 32 /
						// 64 = 256 bits. The remainder starts 256 bits later with VirtualAddress
						// 32 bytes higher and fits in one more piece.
						task.Count = newTask.Count - newTask.Count * MAX_BYTE / bytes;
						newTask.Count = newTask.Count * MAX_BYTE / bytes;
						task.Address = newTask.Address + newTask.Count;
						memOffset += MAX_BYTE;
						task.VirtualAddress += MAX_BYTE;
						newTask.LengthOfByte = MAX_BYTE;
					}
					else
					{
						memOffset += bytes;
						newTask.LengthOfByte = bytes;
					}
					optTaskList.Add(newTask);
				} while (bytes > MAX_BYTE);
			}

			//将优化后的任务添加到通讯任务表中
			foreach (CommunicationTask task in optTaskList)
			{
				DataRow newRow = table.NewRow();
				// Index is read before the add, so it equals the new row's position in table.Rows.
				task.Index = table.Rows.Count;

				newRow["PortID"] = task.PortNo;
				newRow["ConnectID"] = task.ConnectID;
				newRow["RegNo"] = task.RegNo;
				newRow["Address"] = task.Address;
				newRow["SubAddress"] = task.SubAddress;
				newRow["DataType"] = task.DataType;
				newRow["ArrayLength"] = task.Count;
				newRow["MemOffset"] = task.MemoryOffset;
				newRow["Priority"] = 2;
				newRow["Access"] = 1;
				newRow["Index"] = task.Index;
				newRow["VirtualAddress"] = task.VirtualAddress;
				newRow["LengthOfByte"] = task.LengthOfByte;
				newRow["UpdateTimeValue"] = task.UpdateTimeValue;

				table.Rows.Add(newRow);
			}

			//计算变量内存偏移值，以及它所对应的任务表序号
			foreach (DataRowView row in list)
			{
				// The row is converted again because the first-pass tasks were changed by
				// trimming, merging and splitting.
				CommunicationTask task = CreateTask(row);
				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(task, optTaskList);
			}
		}

		/// <summary>
		/// CreateTask recomputes the variable's byte range, so bit variables match through their
		/// widened whole words. Overlapping tasks are listed by Index, separated by spaces, and the
		/// string is empty when none overlap.
		/// </summary>
		private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
		{
			string ret = "";
			foreach (CommunicationTask task in taskList)
			{			
				if (x.RegNo == task.RegNo 
					&& x.ConnectID == task.ConnectID
					&& x.UpdateTimeValue == task.UpdateTimeValue
					&& x.VirtualAddress < (task.VirtualAddress + task.LengthOfByte)
					&& (x.VirtualAddress + x.LengthOfByte) > task.VirtualAddress)
				{
					ret += task.Index + " ";
				}

			}
			return ret.Trim();
		}

		/// <summary>
		/// Rows are scanned from the end, and the nearest earlier start of the same connection,
		/// update time and register is used; the result is -1 when there is none. For bit registers
		/// the address difference counts bits and divides down to whole bytes: bit 0x13 against a
		/// row at 0x10 with MemOffset 4 gives 4 + 3 * 1 / 8 = 4.
		/// </summary>
		private int GetMemOffset(DataTable table, DataRowView row)
		{
			if (this != null)
			{
				for (int i = table.Rows.Count -1 ; i >= 0; i--)
				{
					DataRow rowx = table.Rows[i];
					if ((int)row["ConnectID"] == (int)rowx["ConnectID"]
						&& (int)row["UpdateTimeValue"] == (int)rowx["UpdateTimeValue"]
						&& (int)row["RegNo"] == (int)rowx["RegNo"]
						&& (int)row["Address"] >= (int)rowx["Address"])
					{
						int offsetAdd = (int)row["Address"] - (int)rowx["Address"];
						int memOffset = (int)rowx["MemOffset"] 
							+ offsetAdd * GetBitNumber((int)row["RegNo"])/8;
						return memOffset;
					}	
				}
			}
			return -1;
		}
		#endregion
	}
}
