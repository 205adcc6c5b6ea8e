/*
 * Holds the settings of a jog button: the write and read tags, a limit given either as a constant
 * or through a tag, two timer values, an increase mode and a step interval. The settings can be
 * stored two ways. .NET serialization exchanges named entries through GetObjectData and the
 * protected constructor. The project's own binary stream is written by SaveToStream and read by
 * LoadFromStream, which must handle the fields in the same fixed order behind a version number.
 */
using System;
using System.Runtime.Serialization;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	[Serializable]
	public class JogButtonProperties : ISerializable, IPersistentObject
	{

		public Prop_Tag PropWriteTag;
		public Prop_Tag PropReadTag;

		public int LimitType;
		public decimal Limit;
		public Prop_Tag LimitTag;

		public int Timer1 = 1000;
		public int Timer2 = 500;
		public IncreaseMode IncreaseMode = IncreaseMode.Fast;

		public decimal Interval;

		/// <summary>
		/// Defaults are LimitType 0, Limit 100 and Interval 1, with Timer1 1000 and Timer2 500 set
		/// by the field initializers; the tags start as new Prop_Tag objects so that the stream
		/// loader can set their IDs.
		/// </summary>
		public JogButtonProperties()
		{
			PropWriteTag = new Prop_Tag();
			PropReadTag = new Prop_Tag();
			LimitTag = new Prop_Tag();
			LimitType = 0;
			Limit = (decimal)100;
			Interval = (decimal) 1;
		}
        /// <summary>
        /// Chains to the default constructor, so any entry absent from the stored data keeps its
        /// default, and entries with other names are skipped.
        /// </summary>
        protected JogButtonProperties(SerializationInfo info, StreamingContext context)
            : this()
        {
            SerializationInfoEnumerator iter = info.GetEnumerator();
            iter.Reset();
            while (iter.MoveNext())
            {
                SerializationEntry entry = iter.Current;
                switch (entry.Name)
                {
                    case "PropWriteTag":
                        this.PropWriteTag = (Prop_Tag)iter.Current.Value;
                        break;
                    case "PropReadTag":
                        this.PropReadTag = (Prop_Tag)iter.Value;
                        break;
                    case "LimitType":
                        this.LimitType = (int)iter.Value;
                        break;
                    case "Limit":
                        this.Limit = (decimal)iter.Value;
                        break;
                    case "LimitTag":
                        this.LimitTag = (Prop_Tag)iter.Value;
                        break;
                    case "Interval":
                        this.Interval = (decimal)iter.Value;
                        break;
                    case "Timer1":
                        this.Timer1= (int)iter.Value;
                        break;
                    case "Timer2":
                        this.Timer2 = (int)iter.Value;
                        break;
                    case "IncreaseMode":
                        this.IncreaseMode = (IncreaseMode)iter.Value;
                        break;
                }
            }
        }

        #region ISerializable 成員

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("PropWriteTag", PropWriteTag);
            info.AddValue("PropReadTag", PropReadTag);
            info.AddValue("LimitType", LimitType);
            info.AddValue("Limit", Limit);
            info.AddValue("LimitTag", LimitTag);
            info.AddValue("Interval", Interval);
            info.AddValue("Timer1", this.Timer1);
            info.AddValue("Timer2", this.Timer2);
            info.AddValue("IncreaseMode", this.IncreaseMode);
         }
        #endregion

        #region IPersistentObject 成員


        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // Streams older than 2001 hold only Limit at this point. For version 2000, for
            // example, LimitType becomes 0, LimitTag is cleared to Guid.Empty, and reading then
            // continues with Interval.
            int ver = reader.ReadInt32();
            PropWriteTag.ID = reader.ReadGuid();
            PropReadTag.ID = reader.ReadGuid();

            if (ver >= 2001)
            {
                LimitType = reader.ReadInt32();
                Limit = reader.ReadDecimal();
                LimitTag.ID = reader.ReadGuid();
            }
            else
            {
                LimitType = 0;
                Limit = reader.ReadDecimal();
                LimitTag.ID = Guid.Empty;
            }

            Interval = reader.ReadDecimal();

            this.Timer1 = reader.ReadInt32();
            this.Timer2 = reader.ReadInt32();
            this.IncreaseMode = (IncreaseMode)reader.ReadInt32();
        }

        /// <summary>
        /// Writes version 2001 every time, so the field order here must match the ver &gt;= 2001
        /// branch of LoadFromStream exactly.
        /// </summary>
        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            //version 2001 增加Limit Tag
            writer.Write(2001);
            writer.Write(PropWriteTag.ID);
            writer.Write(PropReadTag.ID);

            writer.Write(LimitType);
            writer.Write(Limit);
            writer.Write(LimitTag.ID);

            writer.Write(Interval);
            writer.Write(this.Timer1);
            writer.Write(this.Timer2);
            // Stored as its integer value, matching the cast in LoadFromStream.
            writer.Write((int)IncreaseMode);
        }

        #endregion
    }
}
