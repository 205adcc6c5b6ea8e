/*
 * Holds the numeric alarm settings and persists them in the project stream: an enable flag, an
 * alarm range, and text settings for the maximum and minimum display. SaveToStream writes a
 * version value and the flag, then hands off to each nested object. LoadFromStream reads them back
 * in exactly that order, so the two methods must change together.
 */
namespace Vallera.DalmeRio.Component
{
	using System;
	using System.Drawing.Design;
    using Vallera.DalmeRio.Design;
    using Vallera.DalmeRio.Property;
    using Vallera.DalmeRio;
	
	[Serializable]
	public class Prop_NumericAlarm : IPersistentObject
	{
        //===============================================
        // Fields
        public bool IsUse = false;
        /// <summary>
        /// Each nested object is created with its field, so loading can write into it without any
        /// null check here.
        /// </summary>
        public Prop_NumericRange NimericAlarmRange = new Prop_NumericRange();
        public Prop_Text MaxDiaplayColor = new Prop_Text();
        public Prop_Text MinDisplayColor = new Prop_Text();

        //===============================================
        // Constructors
        public Prop_NumericAlarm(){ }

        #region IPersistentObject Members

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The version value is read only to advance the stream.
            int ver = reader.ReadInt32();
            IsUse = reader.ReadBoolean();
            NimericAlarmRange.LoadFromStream(reader, args);
            MaxDiaplayColor.LoadFromStream(reader, args);
            MinDisplayColor.LoadFromStream(reader, args);
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(IsUse);
            NimericAlarmRange.SaveToStream(writer, args);
            MaxDiaplayColor.SaveToStream(writer, args);
            MinDisplayColor.SaveToStream(writer, args);
        }

        #endregion
    }
}
