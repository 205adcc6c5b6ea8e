/*
 * Holds a recipe view's row height, title and value column widths, and normal and selected text
 * colors, and persists them to a stream. The defaults are 0, 100, 100, black on white, and white
 * on black. LoadFromStream must read in exactly the order SaveToStream writes.
 */
namespace Vallera.DalmeRio.Component
{
    #region Using

    using System;

    using Vallera.DalmeRio.Property;
    using System.Drawing;

    #endregion

    [Serializable]
    public class Prop_RecipeView : IPersistentObject
    {
        //列高
        public int RowHeigth = 0;

        //欄寬 Title
        public int ColumnTitleWidth = 100;

        //欄寬 Value
        public int ColumnValueWidth = 100;

        public Prop_Text TextColor = new Prop_Text();

        public Prop_Text SelectColor = new Prop_Text();

        public Prop_RecipeView() : base()
        {
            TextColor.ForeColor = Color.Black;
            TextColor.BackColor = Color.White;

            SelectColor.ForeColor = Color.White;
            SelectColor.BackColor = Color.Black;
        }

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // Skips the leading marker that SaveToStream writes as 2000; its value is not checked.
            reader.ReadInt32();

            this.RowHeigth = reader.ReadInt32();
            
            this.ColumnTitleWidth = reader.ReadInt32();

            this.ColumnValueWidth = reader.ReadInt32();

            // Each color object reads its own block, so text colors must come before selection
            // colors, matching the save order.
            this.TextColor.LoadFromStream(reader, args);

            this.SelectColor.LoadFromStream(reader, args);

        }
        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);

            writer.Write((int)this.RowHeigth);

            writer.Write((int)this.ColumnTitleWidth);

            writer.Write((int)this.ColumnValueWidth);

            this.TextColor.SaveToStream(writer, args);

            this.SelectColor.SaveToStream(writer, args);
        }
    }
}
