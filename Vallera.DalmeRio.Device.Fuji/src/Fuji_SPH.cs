/*
 * Holds two classes. Fuji_SPH is a controller that edits addresses through Fuji_SPH_Dialog and
 * passes table building to Communication. Communication_SPB is the word-based rule used by the SPB
 * driver. It treats every register as 16-bit words, limits a task to MAX_BYTE bytes and bridges
 * gaps of up to SPACE_ADDRESS bytes. Its BuildBestCommunication normalises rows, merges or splits
 * the sorted tasks, appends them to the task table, and writes each variable's memory offset and
 * covering task indexes back to its row.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// This type supports the DalmeRio infrastructure and is not intended to be used directly from your code.
	/// </summary>
	public class Fuji_SPH :AbstractController
	{
		public Fuji_SPH(int id, string company, string modelName, string file)
			: base(id, company, modelName,file)
		{ 
		}

		/// <summary>
		/// 显示地址选择对话框
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			Fuji_SPH_Dialog  FrmAddress = new Fuji_SPH_Dialog(this, type);
			FrmAddress.Address = address;
			DialogResult ret = FrmAddress.ShowDialog(owner);
			// The ref address is replaced only when the dialog returns OK.
			if (ret == DialogResult.OK)
			{
				address = FrmAddress.Address;
			}
			return ret;
		}

		/// <summary>
		/// 生成最佳通讯任务表
		/// </summary>
		/// <param name="list">同一端口号的连接列表</param>
		/// <param name="table">通讯任务表</param>
		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			// The same list and table are passed on unchanged.
			Communication comm = new Communication();
			comm.BuildBestCommunication(list, table);
		}
	}

	/// <summary>
	/// SPB系列通用通讯规则
	/// </summary>
	public class Communication_SPB
	{
		/// <summary>
		/// 每次读写最大字节数
		/// </summary>
		readonly int MAX_BYTE = 128;

		/// <summary>
		/// 地址符合距离
		/// </summary>
		readonly int SPACE_ADDRESS = 2;
		public Communication_SPB()
		{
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
			// Word numbers become byte positions: word 10 with Count 3 gives VirtualAddress 20 and
			// LengthOfByte 6.
			task.VirtualAddress = task.Address * 2;
			task.LengthOfByte = task.Count * 2;
			// After conversion every task is a plain word read, whatever the variable's original
			// type.
			task.DataType = 3;

			task.Tag = row;
			return task;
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
            int Count = 0;
            Type = Type & 0x0f;                   //去掉高位标志

            // Type 3 gives Number and types 4 and 5 give twice Number; type 1 gives 1 whatever
            // Number is, and any other code, such as 2, gives 0, so the task is skipped later.
            if (Type == 0x03) Count = Number;
            else if ((Type == 0x04) || (Type == 0x05)) Count = (Number << 1);
            else if (Type == 0x01) Count = 1;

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
			// The range is inclusive: addresses 4 to 7 give 4 * 16 / 8 = 8 bytes. A result of 0 is
			// raised to 1.
			int Bytes = (Addr_End - Addr_Start + 1) * BitNumber / 8;
			if (Bytes == 0) Bytes = 1;

			return Bytes;
		}

		/// <summary>
		/// 获取寄存器中的位数
		/// </summary>
		/// <param name="DeviceID"></param>
		/// <returns></returns>
		private int GetBitNumber(int DeviceID)
		{
            return 16;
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
				// Scanning from the last row back finds the nearest task start at or below the
				// variable: a variable at 12 and a row at 10 with MemOffset 4 give 4 + 2 * 2 = 8.
				// The result is -1 when nothing matches.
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
				// Half-open byte ranges overlap when each starts before the other ends; the
				// indexes are joined by spaces, or the result is empty when none match.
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
			// Merging compares each task only with the last one emitted, so it relies on this
			// ordering to keep same-register, same-connection tasks adjacent in rising address
			// order.
			originTask.Sort();

			foreach (CommunicationTask task in originTask)
			{
				if (task.Count <= 0) continue;
				if (optTaskList.Count >0)
				{
					lastTask = (CommunicationTask)optTaskList[optTaskList.Count - 1];
					if (task.RegNo == lastTask.RegNo 
						&& task.ConnectID == lastTask.ConnectID
						&& task.UpdateTimeValue == lastTask.UpdateTimeValue)
					{
						long nextAddress = task.VirtualAddress;
						long endAddress = lastTask.VirtualAddress + lastTask.LengthOfByte;
						// This is the gap in bytes between the end of the last task and the start
						// of this one; a negative value means overlap.
						long space = nextAddress - endAddress; 
						if (space <= 0)	//下一个起始地址被上一个区段所覆盖
						{
							if (nextAddress < endAddress)	//重复覆盖
							{
								int offsetAdd = lastTask.Address + lastTask.Count - task.Address;		//计算地址偏移
								task.Count -= offsetAdd;
								task.Address += offsetAdd;
								// VirtualAddress is recomputed from the trimmed word address with
								// the same rule CreateTask uses. A last task at 10 with Count 2
								// and this task at 11 with Count 3 leave this task at 12 with
								// Count 2 and VirtualAddress 24.
								task.VirtualAddress = task.Address * 2;
								if (task.Count <= 0) continue;
							}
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
							// Example: word 0 (bytes 0 to 1) followed by word 2 (byte 4) leaves a
							// 2-byte gap, within SPACE_ADDRESS. The last task grows to 3 words, or
							// 6 bytes, and word 1 is read along with them.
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
						// Example: 100 words are 200 bytes, so the first piece takes 100 * 128 /
						// 200 = 64 words. The remaining 36 words start 64 words later, with
						// VirtualAddress 128 bytes higher, and fit in a second piece.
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
				// The row is converted again because the first-pass tasks were trimmed, merged or
				// split.
				CommunicationTask task = CreateTask(row);

				row["MemOffset"] = GetMemOffset(table, row);
				row["TaskIndexList"] = GetTaskIndex(task, optTaskList);
			}
		}
	}
}
