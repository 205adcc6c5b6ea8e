/*
 * Reads Project\DataSamplingTable.dat and rebuilds the data sampling definitions in
 * DataSamplingManager. It records in SamplingTable which file index maps to each newly assigned
 * Guid. The manager and the table are both cleared first, so loading replaces rather than merges.
 * The version is read but always handed to the 1000-format reader.
 */
using System;
using System.IO;
using System.Data;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;

using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// Summary description for DataSamplingUncompiler.
    /// </summary>
    internal class DataSamplingUncompiler
    {
        private DataSamplingUncompiler()
        {
        }


        /// <summary>
        /// Rounds milliseconds down to whole seconds and enforces a 1-second minimum. For example,
        /// 2500 becomes 2000, and 800 becomes 0 and then 1000.
        /// </summary>
        private static int ReadTimer(CompileReader reader)
        {
            int timer = reader.ReadInt32(); // 舊版本(1000) 以 ms 存放
            timer /= 1000;
            timer *= 1000;

            if (timer <= 0) timer = 1000; // 取樣資料表一律取最小值 1秒
            return timer;
        }


        private static void AddToTempTable(DataTable MapTable, int RowIndex, Guid SamplingTag)
        {
            DataRow row = MapTable.NewRow();
            row["Index"] = RowIndex;
            row["Guid"] = SamplingTag.ToString();
            MapTable.Rows.Add(row);
        }


        /// <summary>
        /// Fields must be read in exactly the order they were written. Each ReadVarID resolves a
        /// stored ID against the DataSet.
        /// </summary>
        private static void Uncompiler_1000v(int version, DataSet ds, Project.IProject project, CompileReader reader)
        {

            // Don't change the following code. Because you may use the version later.

            DataSamplingManager DataSamplingManager = (DataSamplingManager)project.GetManager("DataSamplingManager");

            DataTable MapTable = ds.Tables["SamplingTable"];
            DataSamplingManager.Clear();
            MapTable.Rows.Clear();

            int Count = reader.ReadInt32();
            // This value is read only to keep the stream aligned.
            reader.ReadInt32();	// 這個值表示在最前面的 Group

            for (int i = 0; i < Count; i++)
            {
                SamplingStructure rs = new SamplingStructure();

                int index = reader.ReadInt32();

                rs.Name = reader.ReadString();
                rs.Comment = reader.ReadString();
                rs.ReadTag = reader.ReadVarID(ds);
                rs.Mode = reader.ReadInt32();
                rs.Timer = ReadTimer(reader);	// 因為資料有修改到時間單位
                rs.DetonateTag = reader.ReadVarID(ds);
                rs.DetonateType = reader.ReadInt32();
                rs.RecordCount = reader.ReadInt32();
                rs.RecordMode = reader.ReadInt32();
                rs.UseKeep = reader.ReadBoolean();
                rs.UseOverflowNotifyFlag = reader.ReadBoolean();
                rs.OverflowNotifyTag = reader.ReadVarID(ds);
                rs.UseClearControlFlag = reader.ReadBoolean();
                rs.ClearControlTag = reader.ReadVarID(ds);
                rs.UseClearNotify = reader.ReadBoolean();
                rs.UseStopControlFlag = reader.ReadBoolean();
                rs.StopControlTag = reader.ReadVarID(ds);

                // The manager assigns a new Guid. SamplingTable keeps the file's index beside it
                // so old index references can be mapped to it.
                Guid SamplingTag = DataSamplingManager.Add(rs);

                AddToTempTable(MapTable, index, SamplingTag);
            }

            reader.Close();
        }

        /// <summary>
        /// Returns silently when the file is absent. The path is plain concatenation, so
        /// sourceDataPath must end with a separator.
        /// </summary>
        public static void Uncompiler(DataSet dataset, Project.IProject project, string sourceDataPath)
        {
            if (!File.Exists(sourceDataPath + @"Project\DataSamplingTable.dat")) return;
            Stream stream = new FileStream(sourceDataPath + @"Project\DataSamplingTable.dat", FileMode.Open, FileAccess.Read);

            CompileReader args = new CompileReader(stream);

            int version = args.ReadInt32();

            Uncompiler_1000v(version, dataset, project, args);

            stream.Close();
        }
    }
}
