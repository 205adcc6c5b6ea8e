/*
 * Writes every schedule held by the ScheduleManager into a binary stream: a fixed header value and
 * the schedule count, then one record per schedule. Each record holds the name, comment, trigger
 * type, external-enable flag, the external tag's VarID, the scheduler's own data, the action type
 * and a length-prefixed block of action data. VarID values come from the dataset's VarTable,
 * looked up by Guid.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

using System.Windows.Forms;

namespace Vallera.DalmeRio.Compiler
{
    class ScheduleCompiler
    {

        private ScheduleCompiler()
        {
        }

        public static void Output(DataSet dataset , IProject project , Stream stream)
        {
            ScheduleManager sm;
            sm = (ScheduleManager)project.GetManager("ScheduleManager"); 

            //Header
            BinaryWriter writer = new BinaryWriter(stream);
            uint value;
            uint value2;

            DataTable VarTable;                                                 // 記錄 Guid 與 ObjID 的對應表 To 該員
            DataRow VarDataRow;                                                 // 位於 VarTable 內用來搜尋的 Find, 該員
            MemoryStream memstream;
            Int32 var_id;
            
            value = 1001;    //0xf7001
            writer.Write(value);
            // The count comes from the same collection that is enumerated below, so it matches the
            // number of records written.
            value = Convert.ToUInt32(sm.GetSchedulerAllData().Count);           // 預約事件項目數
            writer.Write(value);
            

            IDictionaryEnumerator enumerator = sm.GetSchedulerAllData().GetEnumerator();
            IScheduler sch;            

            VarTable = dataset.Tables["VarTable"];
            // Makes Guid the primary key so that Rows.Find can look up rows by it.
            VarTable.PrimaryKey = new DataColumn[1] {VarTable.Columns["Guid"]};
            memstream = new MemoryStream();

            //Transfer
            while(enumerator.MoveNext())
            {
                // 初始化
                memstream.SetLength(0);                
                // The buffer is reused for every schedule. Truncating it first keeps the previous
                // action's bytes out of this schedule's block.
                memstream.Position = 0;
                
                sch = (IScheduler)enumerator.Value;

                // 輸出
                // 預約事件名稱
                // 預約事件註解
                StringProcess.WriteString(writer , sch.Name);                               
                StringProcess.WriteString(writer , sch.Comment);                

                // 觸發類別
                value = sch.GetTriggerType();                                               // 預約時間類型
                writer.Write(value);
                // Convert.ToUInt32 turns the bool into 1 or 0.
                value2 = Convert.ToUInt32(sch.EnabledOnExtern);                             // 定控與外部位元觸發致能
                writer.Write(value2);
                
                VarDataRow = VarTable.Rows.Find(sch.ExternControlOnTag.ToString());              // 查詢 外部觸發位元的 ObjID                
                // Both branches write four bytes: 0 when the tag Guid has no row in VarTable,
                // otherwise the row's VarID, which must hold an int for the unboxing cast.
                if (VarDataRow == null)
                {                    
                    writer.Write((UInt32)(0));  
                }
                else 
                {
                    var_id = (int) VarDataRow["VarID"];
                    writer.Write(var_id);                                                   // 外部觸發位元對應 ObjID
                }                                
                    
                // 個別輸出資料
                sch.DataCompiler(stream , dataset);

                // 個別行動
                value2 = sch.SchedulerAction.GetActionType();                   // 取出動作型式
                // The action type follows the scheduler's DataCompiler output, which goes straight
                // into the same stream with no length prefix.
                writer.Write(value2);                                           // 動作型式
                // Action data goes into the buffer first so that its length can be written ahead
                // of it. For example, a 12-byte action is written as the uint 12 followed by those
                // 12 bytes.
                sch.SchedulerAction.ActionCompiler(memstream , dataset);

                memstream.Position = 0;
                value2 = Convert.ToUInt32(memstream.Length);
                writer.Write(value2);
                memstream.WriteTo(stream);
                
            }            
        }
    }

}
