/*
 * Serializes the project's alarm configuration into a binary compile stream through CompileWriter.
 * OutputAlarmMovingTextSetting writes the scrolling alarm banner settings behind a leading 1200.
 * Output writes the alarm parameters, the two record counts, every digital alarm record and then
 * every analog alarm record. Both fetch the AlarmManager from the project and wrap the caller's
 * stream in a new CompileWriter. The order of writes is the format itself, so any reader must
 * consume fields in exactly this sequence. Variable references go through WriteVarID with the
 * dataset, and GetVarType looks up a tag's data type in VarTable so analog constants can be
 * encoded.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// AlarmCompiler 的摘要說明。
    /// </summary>
    internal class AlarmCompiler
    {
        /// <summary>
        /// Private so the class cannot be instantiated; every other member is static.
        /// </summary>
        private AlarmCompiler()
        { }

        
        /// <summary>
        /// The lookup uses the Guid's string form, so VarTable needs that as its primary key. An
        /// unknown tag yields DataTypes.None.
        /// </summary>
        static DataTypes GetVarType(Guid VarTag, DataSet ds)
        {
            DataTable vartbl = ds.Tables["VarTable"];

            DataRow row = vartbl.Rows.Find(VarTag.ToString());

            if (row == null)
            {
                return DataTypes.None;
            }

            // This is an unboxing cast, so the stored DataType value must be boxed as DataTypes or
            // its underlying type, or the cast throws InvalidCastException.
            return (DataTypes)row["DataType"];
        }

        /// <summary>
        /// Writes a length prefix and then exactly list.Length strings. Null entries become empty
        /// strings so the count still matches. A null list throws at list.Length.
        /// </summary>
        static void WriteStringArray(CompileWriter writer, string[] list)
        {
            writer.Write(list.Length);
            foreach (string str in list)
            {
                if (str == null)
                {
                    writer.Write("");
                }
                else
                {
                    writer.Write(str);
                }
            }
        }

        /// <summary>
        /// 輸出捲動字訊息
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="project"></param>
        /// <param name="stream"></param>
        public static void OutputAlarmMovingTextSetting(DataSet dataset, IProject project, Stream stream)
        {
            // GetManager must return an AlarmManager, or this cast throws InvalidCastException.
            AlarmManager mgr = (AlarmManager)project.GetManager("AlarmManager");
            
            CompileWriter writer = new CompileWriter(stream);
            
            // Leading value of the banner section, written before any setting.
            writer.Write(1200);
            //是否啟用
            writer.Write(Convert.ToInt32(mgr.AlarmMovingSignStructure.IsUse));
            //位置
            writer.Write((int)mgr.AlarmMovingSignStructure.Position);
            //快捷鍵
            writer.Write(mgr.AlarmMovingSignStructure.ClickJumpPage);
            //高度
            writer.Write(mgr.AlarmMovingSignStructure.Height);
            //移動距離
            writer.Write(mgr.AlarmMovingSignStructure.MoveDistance);
            //移動距離時間
            writer.Write(mgr.AlarmMovingSignStructure.MoveDistanceTime);
            //移動方向
            writer.Write((int)mgr.AlarmMovingSignStructure.MovingDirection);
            //訊息間隔
            writer.Write(mgr.AlarmMovingSignStructure.MessageDistance);
            //透明
            writer.Write(mgr.AlarmMovingSignStructure.IsTransparent);
            //文字顏色
            writer.Write(mgr.AlarmMovingSignStructure.TextColor);
            //背景顏色
            writer.Write(mgr.AlarmMovingSignStructure.BackColor);
            //使用陰影
            writer.Write(Convert.ToInt32(mgr.AlarmMovingSignStructure.IsUseShadow));
            //陰影色彩
            writer.Write(mgr.AlarmMovingSignStructure.ShadowColor);
            //陰影X偏移
            writer.Write(mgr.AlarmMovingSignStructure.ShadowOffsetX);
            //陰影Y偏移
            writer.Write(mgr.AlarmMovingSignStructure.ShadowOffsetY);

            // The font count goes before the entries so a reader knows how many name, size and
            // style triples follow.
            writer.Write(mgr.AlarmMovingSignStructure.Fonts.Fonts.Length);
            //字型
            foreach (Font fonts in mgr.AlarmMovingSignStructure.Fonts.Fonts)
            {
                writer.Write(fonts.Name);
                writer.Write(fonts.Size);
                writer.WriteFontStyle(fonts.Style);
            }
            //捲動型態
            writer.Write(mgr.AlarmMovingSignStructure.ObjectType);
            //捲動時間
            writer.Write(mgr.AlarmMovingSignStructure.Frequency);
            //文字排列 
            writer.Write(mgr.AlarmMovingSignStructure.TextAlign);

        }
        /// <summary>
        /// 輸出警報數據
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="project"></param>
        /// <param name="stream"></param>
        public static void Output(DataSet dataset, IProject project, Stream stream)
        {

            AlarmManager mgr = (AlarmManager)project.GetManager("AlarmManager");

            CompileWriter writer = new CompileWriter(stream);

            AnalogyAlarmDefine[] analog = mgr.GetAnalogy();
            DigitalAlarmDefine[] digital = mgr.GetDigital();

            // Leading value of the alarm section; ptr is used only for this write.
            int ptr = 1004;
            //標示符號
            writer.Write(ptr);

            writer.Write(mgr.AlarmParameterDefine.ScanCycle);

            // The two constants here are written the same in every output, between the scan cycle
            // and the counts.
            writer.Write(1);

            writer.Write(1000);

            // The digital count comes before the analog count, matching the order of the two loops
            // below.
            writer.Write(digital.Length);
            writer.Write(analog.Length);

            // Flags are written as Int32 values 0 or 1, not as single-byte booleans.
            writer.Write(Convert.ToInt32(mgr.AlarmParameterDefine.DigitalAlarmEnable));
            writer.Write(Convert.ToInt32(mgr.AlarmParameterDefine.AnalogyAlarmEnable));

            // Each digital record holds: tag ID, Detonate, page, grade, record flag, fixed 0 and
            // 1, notify flag, notify tag ID, filter constant, then captions and explanations.
            foreach (DigitalAlarmDefine dn in digital)
            {
                writer.WriteVarID(dn.Tag, dataset);
                writer.Write(dn.Detonate);
                writer.Write(dn.Page);
                writer.Write(dn.Grade);
                writer.Write(Convert.ToInt32(dn.IsRecord));
                // The same fixed 0 and 1 appear in the analog record, so the two layouts must
                // change together.
                writer.Write(0);
                writer.Write(1);
                writer.Write(Convert.ToInt32(dn.UseDetonateNotify));
                writer.WriteVarID(dn.DetonateNotifyTag, dataset);

                writer.Write(dn.FilterConstant);

                WriteStringArray(writer, dn.Caption);

                WriteStringArray(writer, dn.Explain);

            }

            // The analog record uses Reckon, the compare format, the constant and the compare
            // variable ID where the digital record has Detonate. From page onward its fields are
            // the same as in the digital record.
            foreach (AnalogyAlarmDefine an in analog)
            {
                writer.WriteVarID(an.Tag, dataset);
                writer.Write(an.Reckon);
                writer.Write(an.Compare.Format);

                // The constant is encoded using the data type of the alarm's own tag, not that of
                // Compare.Variable. An unknown tag passes DataTypes.None.
                writer.WriteConstant(GetVarType(an.Tag, dataset), an.Compare.Constant);
                writer.WriteVarID(an.Compare.Variable, dataset);
                writer.Write(an.Page);
                writer.Write(an.Grade);
                writer.Write(Convert.ToInt32(an.IsRecord));
                writer.Write(0);
                writer.Write(1);
                writer.Write(Convert.ToInt32(an.UseDetonateNotify));
                writer.WriteVarID(an.DetonateNotifyTag, dataset);

                writer.Write(an.FilterConstant);

                WriteStringArray(writer, an.Caption);
                WriteStringArray(writer, an.Explain);

            }

        }

    }
}
