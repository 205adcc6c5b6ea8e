/*
 * Holds the row height, column widths, colors, fonts, recipe source and group of a recipe table
 * view, and persists them through IPersistentObject. SaveToStream writes the fields in a fixed
 * order, and LoadFromStream reads them back in the same order. The nested color, font and data
 * source objects write their own parts. Only the font block depends on the version: data stamped
 * 1000 holds a single font, while any other version holds a multi-font.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using Vallera.DalmeRio.Property;


namespace Vallera.DalmeRio.Component
{
    public class Prop_RecipeTableView : IPersistentObject
    {
        /// <summary>
        /// SaveToStream always writes this value, so data this class saves always takes the
        /// multi-font branch when loaded.
        /// </summary>
        private const int fVERSION = 1001;
        public int RowHeight = 20;
        public int ColumnSNWidth = 50;
        public int ColumnTitleWidth = 80;
        public int ColumnValueWidth = 60;
        public Prop_TextColor TextColors = new Prop_TextColor();
        public Prop_TextColor SelectColors = new Prop_TextColor();
        public Prop_MultiFont Fonts;


        public Prop_RecipeDataSource RecipeDataSource;

        public System.Guid GroupID;

        public uint DataFormat;

        public Prop_RecipeTableView()
        {
            this.TextColors.ForeColor = Color.Black;
            this.TextColors.BackColor = Color.White;
            this.SelectColors.ForeColor = Color.Blue;
            this.SelectColors.BackColor = Color.Red;
            this.Fonts = new Prop_MultiFont();
            this.RecipeDataSource = new Prop_RecipeDataSource();
            this.RecipeDataSource.TableType = 1;

            this.GroupID = Guid.Empty;
        }

        #region IPersistentObject 成员

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The version is read but checked only for the font block; all other fields are read
            // the same way for every version.
            Int32 Version = reader.ReadInt32();
            this.RowHeight = reader.ReadInt32();
            this.ColumnSNWidth= reader.ReadInt32();
            this.ColumnTitleWidth= reader.ReadInt32();
            this.ColumnValueWidth = reader.ReadInt32();


            String id = reader.ReadString();
            // GroupID is stored as text, and a string the Guid constructor cannot parse throws
            // FormatException, which stops the load.
            this.GroupID = new Guid(id);


            this.DataFormat= reader.ReadUInt32();
            this.TextColors.LoadFromStream(reader, args);
            this.SelectColors.LoadFromStream(reader, args);
            // Version 1000 data holds one Prop_Font. It is read on its own and converted with
            // FromPropFont into the multi-font.
            if (Version == 1000)
            {
                Prop_Font prop = new Prop_Font();
                prop.LoadFromStream(reader, args);
                this.Fonts.FromPropFont(prop);
            }
            else
            {
                this.Fonts.LoadFromStream(reader, args);
            }

            this.RecipeDataSource.LoadFromStream(reader, args);
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(fVERSION);
            writer.Write(this.RowHeight);
            writer.Write(this.ColumnSNWidth);
            writer.Write(this.ColumnTitleWidth);
            writer.Write(this.ColumnValueWidth);

            // The Guid is written in its default string form, which LoadFromStream parses back
            // with the Guid constructor.
            writer.Write(this.GroupID.ToString());
            writer.Write(this.DataFormat);


            this.TextColors.SaveToStream(writer, args);
            this.SelectColors.SaveToStream(writer, args);
            this.Fonts.SaveToStream(writer, args);

            this.RecipeDataSource.SaveToStream(writer, args);
        }

        #endregion
    }
}
