/*
 * Holds Gain, OffsetValue, RoundOff and IsUse and moves them either as named .NET serialization
 * entries or as a positional binary record. Unlike the named path, the binary path puts IsUse
 * first: the stream is the header, then IsUse, Gain, OffsetValue and RoundOff. LoadFromStream must
 * read them in that same order.
 */
using System;
using System.Runtime.Serialization;

namespace Vallera.DalmeRio.Component
{
    [Serializable]
    public class Prop_NumericScale:IPersistentObject,ISerializable
	{
        /// <summary>
        /// These initializers also run ahead of the deserialization constructor, so an entry
        /// missing from the stream leaves, for example, Gain at 1.0f and OffsetValue at 0.
        /// </summary>
        public float Gain=1.0f;
        public Int32 OffsetValue=0;
		public bool RoundOff=false;
		public bool IsUse=false;
		
        public Prop_NumericScale()
		{
        }
	

        // Deserialization constructor.
        protected Prop_NumericScale(SerializationInfo info, StreamingContext context)
		{

            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "Gain":
                        // Gain must be stored as a float, because a boxed double under the same
                        // name would fail this unboxing cast.
                        this.Gain = (float)enumerator.Current.Value;
                        break;
                    case "OffsetValue":
                        this.OffsetValue = (Int32)enumerator.Value;
                        break;
                    case "RoundOff":
                        this.RoundOff = (bool)enumerator.Value;
                        break;
                    case "IsUse":  
                        this.IsUse = (bool)enumerator.Value;
                        break;
                }

            }
		
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Gain", this.Gain);
            info.AddValue("OffsetValue", this.OffsetValue);
            info.AddValue("RoundOff", this.RoundOff);
            info.AddValue("IsUse", this.IsUse);

        }


        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            Int32 iSize = reader.ReadInt32();
            IsUse = reader.ReadBoolean();
            // ReadSingle pairs with Write(Gain) on the float field. Reading another width here
            // would shift where OffsetValue and RoundOff are read from.
            Gain = reader.ReadSingle();
            OffsetValue = reader.ReadInt32();
            RoundOff = reader.ReadBoolean();
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);//當前 大小
            writer.Write(IsUse);
            writer.Write(Gain);
            writer.Write(OffsetValue);
            writer.Write(RoundOff);
        }
    }
}
