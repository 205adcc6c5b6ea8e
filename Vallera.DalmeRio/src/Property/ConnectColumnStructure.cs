/*
 * Describes one connect-view column and persists it as a versioned record. SaveToStream writes a
 * constant version, the Guid, the serial number, the data index as an int, the width and then the
 * column name's own record. LoadFromStream reads the same fields back in that identical order.
 */
namespace Vallera.DalmeRio.Property
{
    using System;
    using Vallera.DalmeRio;

    [Serializable]
    public class ConnectColumnStructure : IPersistentObject
    {
        public int SerialNo;
        public System.Guid Index = Guid.Empty;
        public DataIndex DataIndex;
        public Prop_Text ColumnName = new Prop_Text();
        public int ColumnWidth;
        public ConnectColumnStructure()
        {

        }
        public void LoadFromStream(PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
        {
            int version = reader.ReadInt32();
            Index = reader.ReadGuid();
            SerialNo = reader.ReadInt32();
            DataIndex = (Vallera.DalmeRio.Property.DataIndex)reader.ReadInt32();
            ColumnWidth = reader.ReadInt32();
            ColumnName.LoadFromStream(reader, args);
        }

        public void SaveToStream(PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(Index);
            writer.Write(SerialNo);
            // DataIndex travels as its underlying int, so renumbering enum members changes what
            // saved records load as.
            writer.Write((int)DataIndex);
            writer.Write(ColumnWidth);
            ColumnName.SaveToStream(writer, args);
        }

    }

}
