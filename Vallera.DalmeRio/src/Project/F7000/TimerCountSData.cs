/*
 * Timer schedule item whose own setting is a period in milliseconds, defaulting to 1000. Saving
 * writes the period before the base class data. Compiling writes a 20-byte record. Both load paths
 * read their matching layout and round the period down to a multiple of 1000, replacing zero with
 * 1000.
 */
namespace Vallera.DalmeRio.Project.F7000
{
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Text;
    using Vallera.DalmeRio.UI;
    using Vallera.DalmeRio;

    public class TimerCountSData : ScheduleDataBase
    {
        private uint fCount;

        private uint fmax = 0xffffffffu;

        /// <summary>
        /// Lower check limit; it equals the default period and the value a zero period is reset to.
        /// </summary>
        private uint fmin = 0x3e8;

        public TimerCountSData() : base(ScheduleDataType.Timer)
        {
            fCount = 0x3e8;
        }

        [Category("☆基本设定"), DisplayName("计时器时间(MS)"), Description("计数器时间为1000毫秒的倍数。")]
        public uint Count
        {
            get
            {
                return fCount;
            }
            set
            {
                // The setter neither rounds nor range-checks; only the two load paths force a
                // multiple of 1000.
                fCount = value;
            }
        }

        [Category("检查限制")]
        public uint MaxLimit
        {
            get
            {
                return fmax;
            }
        }

        [Category("检查限制")]
        public uint MinLimit
        {
            get
            {
                return fmin;
            }
        }

        public override void SaveToStream(Stream s)
        {
            BinaryWriter writer = new BinaryWriter(s, Encoding.Unicode);
            writer.Write(fCount);
            base.SaveToStream(s);
        }

        public override void LoadFromStream(Stream s)
        {
            BinaryReader reader = new BinaryReader(s, Encoding.Unicode);
            fCount = reader.ReadUInt32();
            // Integer division then multiplication rounds down to whole seconds: 2500 becomes
            // 2000, and 999 becomes 0. Because fCount is unsigned, the check below can only catch
            // that zero, and it sets 1000.
            fCount /= 0x3e8;
            fCount *= 0x3e8;
            if (fCount <= 0)
            {
                fCount = 0x3e8;
            }
            base.LoadFromStream(s);
        }

        public override IScheduler CloneMe(IScheduler isch)
        {
            // The passed instance is discarded and a new one is built, so callers must use the
            // returned object.
            isch = new TimerCountSData();
            ((TimerCountSData)isch).Count = Count;
            base.CloneMe(isch);
            return isch;
        }
        public override uint GetTriggerType()
        {
            return TriggerType.TimerCount;
        }
        public override bool DataChecked(IProject project, IOutputPad outputPad)
        {
            return base.DataChecked(project, outputPad);
        }
        public override void DataCompiler(Stream s, DataSet CompileData)
        {
            BinaryWriter writer = new BinaryWriter(s);
            writer.Write(uint.Parse(fCount.ToString()));
            // After the 4-byte period come an Int32 zero (4 bytes) and 12 zero bytes, making 20
            // bytes, the same layout UnCompiler reads and skips.
            writer.Write(0);
            writer.Write(new byte[12]);
        }

        public override void UnCompiler(Stream s, DataSet CompileData)
        {
            BinaryReader reader = new BinaryReader(s);
            fCount = reader.ReadUInt32();//排程时间
            reader.ReadUInt32();
            reader.ReadBytes(12);

            fCount /= 0x3e8;
            fCount *= 0x3e8;
            if (fCount <= 0)
            {
                fCount = 0x3e8;
            }
        }
        public override void SearchTag(IProject project, string tag_id, ArrayList outputList)
        {
            base.SearchTag(project, tag_id, outputList);
        }
    }

}
