/*
 * Holds the layout and colors of a password list view and persists them through IPersistentObject.
 * SaveToStream writes a version marker, then the row height, three column widths and two Prop_Text
 * color sets; LoadFromStream reads them back in the same order.
 */
using System;
using System.Drawing;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
    [Serializable]
    public class Prop_PassWordView : IPersistentObject
    {
        public int RowHeigth = 0;
        public int ColumnNumberWidth = 30;
        public int ColumnPassWordWidth = 90;
        public int ColumnPowerWidth = 80;
        public Prop_Text TextColor = new Prop_Text();
        public Prop_Text SelectColor = new Prop_Text();
        /// <summary>
        /// The defaults give black text on white and an inverted white-on-black selection.
        /// </summary>
        public Prop_PassWordView()
        {
            TextColor.ForeColor = Color.Black;
            TextColor.BackColor = Color.White;
            SelectColor.ForeColor = Color.White;
            SelectColor.BackColor = Color.Black;
        }
        #region IPersistentObject 成員

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The version is read to keep the stream aligned; its value does not change how the
            // rest is read.
            int version = reader.ReadInt32();
            RowHeigth = reader.ReadInt32();

            ColumnNumberWidth = reader.ReadInt32();
            ColumnPassWordWidth = reader.ReadInt32();
            ColumnPowerWidth = reader.ReadInt32();
            TextColor.LoadFromStream(reader, args);
            SelectColor.LoadFromStream(reader, args);
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(this.RowHeigth);
            writer.Write(this.ColumnNumberWidth);
            writer.Write(this.ColumnPassWordWidth);
            writer.Write(this.ColumnPowerWidth);
            TextColor.SaveToStream(writer, args);
            SelectColor.SaveToStream(writer, args);
        }

        #endregion

    }
}
