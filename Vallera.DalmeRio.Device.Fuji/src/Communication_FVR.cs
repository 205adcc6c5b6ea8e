/*
 * Turns a port's list of variable rows into a table of read tasks for FVR inverters, where every
 * register is handled as 16-bit words and no task may carry more than MAX_BYTE bytes.
 * BuildBestCommunication drives it in order. CreateTask normalises each row, and the sorted tasks
 * are then merged into the last emitted task or split into pieces. The results are appended to the
 * task table, and each source row then gets its MemOffset and TaskIndexList written back. A
 * running memOffset gives emitted tasks consecutive byte offsets.
 */
using System;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// FVR系列变频器通讯规则
	/// </summary>
	public class Communication_FVR
	{
		/// <summary>
		/// Numeric codes matching the low four bits of a row's DataType; GetDeviceCount compares
		/// against the same values as literals.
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
		readonly int MAX_BYTE = 2;

		/// <summary>
		/// 地址符合距离
		/// </summary>
		readonly int SPACE_ADDRESS = 0;

		public Communication_FVR()
		{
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
			// Only the low four bits select the type, so a flagged code such as 0x83 counts as 3.
			Type = Type & 0x0f;                   //去掉高位标志

			// The result is in 16-bit words: type 3 gives Number, and types 4 and 5 give twice
			// Number, so a DWord array of 3 becomes 6. Type 1 gives 1 whatever Number is, and any
			// other code, such as 2, leaves 0, so the task is skipped later.
			if (Type == 0x03) Count = Number;
			else if ((Type == 0x04) || (Type == 0x05)) Count = (Number << 1);
			else if (Type == 0x01) Count = 1;

			return Count;
		}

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
			task.UpdateTimeValue = (int)row["UpdateTimeValue"];
			task.Count = (int)row["ArrayLength"];

			// Count becomes a word count; the DataType passed here is still the row's original
			// code.
			task.Count = GetDeviceCount(task.RegNo, task.DataType & 0x0f, task.Count);
			//地址计算
			task.SubAddress = 0;
			// Addresses are word numbers, so byte positions are twice them: word 10 with Count 3
			// gives VirtualAddress 20 and LengthOfByte 6, covering bytes 20 to 25.
			task.VirtualAddress = task.Address * 2;
			task.LengthOfByte = task.Count * 2;
			// After conversion every task is a plain word read, whatever the variable's original
			// type, and Tag keeps the source row.
			task.DataType = 3;

			task.Tag = row;
			return task;
		}

		/// <summary>
		/// 获取寄存器中的位数
		/// </summary>
		/// <param name="DeviceID"></param>
		/// <returns></returns>
		private int GetBitNumber(int DeviceID)
		{
			// Every register here is 16 bits wide, so all byte arithmetic below works in whole
			// words.
			return 16;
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
			// The range is inclusive: addresses 10 to 12 give 3 * 16 / 8 = 6 bytes. A result of 0
			// is raised to 1.
			int Bytes = (Addr_End - Addr_Start + 1) * BitNumber / 8;
			if (Bytes == 0) Bytes = 1;

			return Bytes;
		}

		/// <summary>
		/// 计算变量在内存中的偏移位置
		/// </summary>
		/// <param name="table"></param>
		/// <param name="row"></param>
		/// <returns></returns>
		private int GetMemOffset(DataTable table, DataRowView row)
		{											   
			if (this != null)
			{
				// Rows are scanned from the last one back. The first row with the same connection,
				// update time and register that starts at or before the variable is used; for rows
				// appended in rising address order, that is the nearest start below. Example: a
				// variable at 12 and a task row at 10 with MemOffset 4 give 4 + 2 * 16 / 8 = 8.
				for (int i = table.Rows.Count -1 ; i >= 0; i--)
				{
					DataRow rowx = table.Rows[i];
					if ((int)row["ConnectID"] == (int)rowx["ConnectID"]
						&&(int)row["UpdateTimeValue"] == (int)rowx["UpdateTimeValue"]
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
			// -1 means no task row of this connection, update time and register starts at or below
			// the variable.
			return -1;
		}

		/// <summary>
		/// 获取变量所对应的任务表序号
		/// </summary>
		/// <param name="x"></param>
		/// <param name="taskList"></param>
		/// <returns></returns>
		private string GetTaskIndex(CommunicationTask x, ArrayList taskList)
		{
			string ret = "";
			foreach (CommunicationTask task in taskList)
			{	
				// Half-open byte ranges overlap when each starts before the other ends, so a
				// variable at bytes 20 to 23 matches tasks at 20 to 21 and 22 to 23.
				if (x.RegNo == task.RegNo 
					&& x.ConnectID == task.ConnectID
					&& x.UpdateTimeValue == task.UpdateTimeValue
					&& x.VirtualAddress < (task.VirtualAddress + task.LengthOfByte)
					&& (x.VirtualAddress + x.LengthOfByte) > task.VirtualAddress)
				{
					ret += task.Index + " ";
				}

			}
			// Trim drops the trailing space; with no overlapping task the result is an empty
			// string.
			return ret.Trim();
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

			table.DefaultView.Sort = "PortID, ConnectID, UpdateTimeValue, RegNo, Address, SubAddress";
			// Indexing list[0] needs at least one row; the view is filtered to that row's port.
			table.DefaultView.RowFilter = "PortID = " + (int) ((DataRowView)list[0])["PortID"];

			//将原始的通讯变量表转换成CommunicationTask表
			foreach (DataRowView row in list)
			{
				originTask.Add(CreateTask(row));
			}
			// Merging below compares each task only with the last one emitted, so it relies on
			// this ordering to place tasks of the same register, connection and update time next
			// to each other in rising address order.
			originTask.Sort();

			foreach (CommunicationTask task in originTask)
			{
				// A zero count, for example from an unhandled type code, produces no task.
				if (task.Count <= 0) continue;
				if (optTaskList.Count >0)
				{
					// Merging edits this last task in place inside optTaskList.
					lastTask = (CommunicationTask)optTaskList[optTaskList.Count - 1];
					if (task.RegNo == lastTask.RegNo 
						&& task.ConnectID == lastTask.ConnectID
						&& task.UpdateTimeValue == lastTask.UpdateTimeValue)
					{
						long nextAddress = task.VirtualAddress;
						long endAddress = lastTask.VirtualAddress + lastTask.LengthOfByte;
						// This is the gap in bytes between the end of the last task and the start
						// of this one; a negative value means overlap, and 0 means adjacent.
						long space = nextAddress - endAddress; 
						if (space <= 0)	//下一个起始地址被上一个区段所覆盖
						{
							if (nextAddress < endAddress)	//重复覆盖
							{
								// Overlapping words are cut from the front. A last task at 10 with
								// Count 2 and this task at 11 with Count 3 give offsetAdd 1,
								// leaving this task at 12 with Count 2 and VirtualAddress moved 2
								// bytes. A fully covered task is dropped.
								int offsetAdd = lastTask.Address + lastTask.Count - task.Address;		//计算地址偏移
								task.Count -= offsetAdd;
								task.Address += offsetAdd;
								task.VirtualAddress += offsetAdd * GetBitNumber(task.RegNo) / 8;
								if (task.Count <= 0) continue;
							}
							// A merge needs the span from the last task's start to this task's end
							// to fit MAX_BYTE; otherwise control falls through and this task is
							// emitted on its own.
							int Bytes = this.GetByteNumber(lastTask.RegNo, lastTask.Address, task.Address + task.Count -1);
							if (Bytes <= MAX_BYTE)
							{
								lastTask.Count = task.Address + task.Count - lastTask.Address;
								lastTask.LengthOfByte = Bytes; 
								// The running offset resumes right after the enlarged task's
								// bytes.
								memOffset = lastTask.MemoryOffset + Bytes;
								continue;
							}
						}
						else if (space <= SPACE_ADDRESS)	//中间缺失地址太少，将它们连起来
						{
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
						// Splitting works like this: a 3-word task is 6 bytes, so the first piece
						// takes 3 * 2 / 6 = 1 word. The remainder then starts one word later with
						// 2 words and a VirtualAddress 2 bytes higher. The loop repeats until a
						// piece fits, emitting three one-word tasks at memOffset, +2 and +4.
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
				// Index is read before the add, so it equals the new row's position in table.Rows;
				// GetTaskIndex reports these values.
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
				// The row is converted again because the first-pass tasks were trimmed, merged or
				// split and no longer describe the variable itself.
				CommunicationTask task = CreateTask(row);

				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(task, optTaskList);
			}
		}
	}
}
