/*
 * Persisted key code settings for a button: a type, a start value, an end value, a key value and a
 * character code. SaveToStream writes version 2001 followed by these five integers. LoadFromStream
 * reads them in the same order.
 */
using System;
using Vallera.DalmeRio;
using System.Drawing.Design;

namespace Vallera.DalmeRio.Component
{
	public class Prop_ButtonCode:IPersistentObject
	{		
		
		//弱關聯
		public ButtonTypes Type;
        public int StartValue;
		public int EndValue;
        public int KeyValue;
        public int CharCode;

		public Prop_ButtonCode()
		{
		}

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            int version = reader.ReadInt32();
            Type = (ButtonTypes)reader.ReadInt32();
            StartValue = reader.ReadInt32();
            EndValue = reader.ReadInt32();
            KeyValue = reader.ReadInt32();
            CharCode = reader.ReadInt32();
            // Streams older than 2001 have one more trailing integer, which is read and thrown
            // away to keep the reader aligned. A version 2000 record therefore holds seven
            // integers, while a version 2001 record holds six.
            if (version < 2001)
            {
                int v = reader.ReadInt32();
            }
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2001);
            writer.Write((int)Type);
            writer.Write(StartValue);
            writer.Write(EndValue);
            writer.Write(KeyValue);
            writer.Write(CharCode);
        }
	}
}
