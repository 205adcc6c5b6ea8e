/*
 * Compiles the project's data sampling definitions into a binary stream: a header with version,
 * sampling count and the constant 2, then one fixed-order record per sampling. Each sampling's
 * byte size and the running total are logged to the output pad, and the total is shown next to the
 * device limit. CalculateSamplingLength gives each sampling's size from its read variable's
 * VarTable row. AddToTempTable records in SamplingTable which Guid each written ID belongs to. The
 * dataset must already contain VarTable and SamplingTable.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	internal class DataSamplingCompiler
	{
		private DataSamplingCompiler()
		{
		}

		/// <summary>
		/// Looks up the variable by Guid in VarTable and returns its size in bytes: ArrayLength
		/// times 1, 2 or 4 depending on the data-type code. For example, type 3 with ArrayLength 10
		/// gives 20. Returns 0 when no row or more than one row matches, or when the type code is
		/// not one of those listed.
		/// </summary>
		private static int CalculateSamplingLength(Guid VarTag, DataSet dataset)
		{
			DataTable VarTable = dataset.Tables["VarTable"];
			DataRow[] drs = VarTable.Select("Guid='" + VarTag.ToString() + "'");
			if (drs.Length != 1)
				return 0;
			switch ((int)drs[0]["DataType"])
			{
				case 2:		// INT
				case 130:	// Bool
					return (int)drs[0]["ArrayLength"];
				case 3:		// WORD
				case 131:
					return (int)drs[0]["ArrayLength"] * 2;
				case 4:		// REAL
				case 132:	// DWORD
				case 133:	// LONG
					return (int)drs[0]["ArrayLength"] * 4;
				default:
					return 0;
			}
		}

		private static void AddToTempTable(DataTable SamplingTable, int RowIndex, Guid SamplingTag)
		{
			// 輸出暫時性 Table
			DataRow dr = SamplingTable.NewRow();
			dr["Index"] = RowIndex;
			dr["Guid"] = SamplingTag.ToString();
			SamplingTable.Rows.Add(dr);
		}

		public static void Output(System.Data.DataSet dataset, IProject project, Stream stream)
		{
			WorkbenchService workbench = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad pad = (IOutputPad)workbench.PadViewManager.FindViewByID("OutputPad");

			DataSamplingManager dsManager = (DataSamplingManager)project.GetManager("DataSamplingManager");

			SamplingStructure[] ss = dsManager.GetSampling();
			DataTable SamplingTable = dataset.Tables["SamplingTable"];

			int Version = 1000;
			int TotalSize = 0;
			string MessageString = null;

			pad.Message("===== Data Sampling =====");

			CompileWriter writer = new CompileWriter(stream);
			writer.Write((int)Version);				// Version
			writer.Write((int)ss.Length);			// 取樣數量
			writer.Write((int)2);					// TmpTable項數
			// IDs start at 1 and follow the order GetSampling returns; the same value is written
			// to the stream and stored in SamplingTable.
			int ss_id = (int)1;		// Function ID
			foreach (SamplingStructure s in ss)
			{
				int ss_size = CalculateSamplingLength(s.ReadTag, dataset);
				TotalSize += ss_size;
				MessageString = string.Format("Sampling Name:{0}   Size:{1} Bytes", s.Name, ss_size);
				pad.Message(MessageString);

				// Field order and types here form the record layout, so inserting, removing or
				// reordering a write shifts every field after it for whatever reads the stream.
				writer.Write((int)ss_id);
				writer.Write(s.Name);				// Name
				writer.Write(s.Comment);			// 註解
				writer.WriteVarID(s.ReadTag, dataset);				// Read Tag
				writer.Write(s.Mode);				// Sampling Mode Enum
				writer.Write(s.Timer);				// Sampling Timer
				writer.WriteVarID(s.DetonateTag, dataset);			// Command Tag
				writer.Write(s.DetonateType);			// Command Type
				writer.Write(s.RecordCount);				// Update Count
				writer.Write(s.RecordMode);				// Update Mode
				writer.Write(Convert.ToInt32(s.UseKeep));			// 用錄離斷電保護機制之旗標
				writer.Write(Convert.ToInt32(s.UseOverflowNotifyFlag));	// 用錄數溢位旗號
				writer.WriteVarID(s.OverflowNotifyTag, dataset);	// 錄數溢位旗號Tag
				writer.Write(Convert.ToInt32(s.UseClearControlFlag));		// 用自動刪減控制資料旗號
				writer.WriteVarID(s.ClearControlTag, dataset);	// 自動刪減控制資料Tag
				writer.Write(Convert.ToInt32(s.UseClearNotify));		// 用錄溢位通知功能
				writer.Write(Convert.ToInt32(s.UseStopControlFlag));	// 用停止錄資料控制旗號
				writer.WriteVarID(s.StopControlTag, dataset);		// 停止錄資料控制旗號Tag

				AddToTempTable(SamplingTable, ss_id, s.Index);

				ss_id++;
			}

			HmiDevice hmi = (HmiDevice)project.HmiDevice;
			// The device property is multiplied by 1024, so a value of 64 gives 65536 bytes;
			// TotalSize is only printed next to it, never compared.
			int MaxSize = (int)hmi.GetProperty("SamplingDataSize") * 1024;
			MessageString = string.Format("Sampling Total Size:{0} Bytes (MAX:{1} Bytes)", TotalSize, MaxSize);
			pad.Message(MessageString);
		}
	}
}
