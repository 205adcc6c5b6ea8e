/*
 * Visibility settings: a use flag, a tag reference, a decimal min/max pair and a visible flag,
 * persisted as a version int followed by the fields in a fixed order.
 */
using System;

namespace Vallera.DalmeRio.Property{
    public class Prop_Visible : IPersistentObject{
        public bool IsUse;
        public Prop_Tag Tag;
        public decimal MinValue;
        public decimal MaxValue;
        public bool Visible;

        public Prop_Visible(){
            // The tag is created with SupportDataTypes.NoFloat.
            this.Tag = new Prop_Tag(SupportDataTypes.NoFloat);
        }
        #region IPersistentObject 成員
        /// <summary>
        /// The read order must match SaveToStream exactly. Only the existing Tag's ID is replaced,
        /// so the Tag object and its data-type setting survive a load.
        /// </summary>
        public void LoadFromStream(PersistentReader reader, PersistentArgs args) {
            int version = reader.ReadInt32();
            this.IsUse = reader.ReadBoolean();
            this.MinValue = reader.ReadDecimal();
            this.MaxValue = reader.ReadDecimal();
            this.Visible = reader.ReadBoolean();
            this.Tag.ID = reader.ReadGuid();
        }
        public void SaveToStream(PersistentWriter writer, PersistentArgs args) {
            writer.Write(2000);        //EXE Version
            writer.Write(this.IsUse);
            writer.Write(this.MinValue);
            writer.Write(this.MaxValue);
            writer.Write(this.Visible);
            writer.Write(this.Tag.ID);
        }
        #endregion
    }
}
