/*
 * Holds a field's width, type and text, and persists them as a leading 2000 size value followed by
 * width, type and the text's own serialized form.
 */
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Property
{
    /// <summary>
    /// Prop_Field 的摘要描述。
    /// </summary>
    public class Prop_Field : Vallera.DalmeRio.IPersistentObject
    {
        public int Width = 50;
        public FieldType FieldType = FieldType.ActionDate;
        public Prop_Text Text = new Prop_Text();
        public Prop_Field()
        {
        }
        #region IPersistentStream 成員

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // Reads in the same order that SaveToStream writes; the leading size value is read and
            // ignored.
            reader.ReadInt32();//size
            this.Width = reader.ReadInt32();

            this.FieldType = (FieldType)reader.ReadInt32();
            Text.LoadFromStream(reader, args);
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);//size
            writer.Write(this.Width);

            writer.Write((int)this.FieldType);
            Text.SaveToStream(writer, args);
        }

        #endregion
    }
}
