/*
 * Holds display settings for a view (borders, scrollbars, lines, colors, row count, column data,
 * and fixed columns and rows) and persists them through IPersistentObject. SaveToStream writes a
 * leading 2000, then the flags, the colors and the row count, then each array as a count followed
 * by its items. LoadFromStream reads back that exact sequence, so the two methods have to change
 * together.
 */
using System;
using System.Drawing;


namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 背景view設定屬性頁面
    /// </summary>
    [Serializable()]
    public class Prop_View : IPersistentObject
    {
        public bool IsDrawRectangle;
        public bool IsShowVScrollBar;
        public bool IsShowHScrollBar;
        public int RowCount;
        /// <summary>
        /// These defaults hold only until LoadFromStream replaces them with stored values.
        /// </summary>
        public bool IsDrawVerticalLine = true;
        public bool IsDrawLevelLine = true;
        public Color ObjectBottomColor = Color.White;
        public Color GridLineColor = SystemColors.ControlDark;

        /// <summary>
        /// Starts empty, so a new object saves a column count of 0 and no column data.
        /// </summary>
        public Prop_ColumnData[] ColumnInformation = new Prop_ColumnData[0];

        // 使用者不能修改的欄位
        public int[] SolidColumn = new int[1];
        // 使用者不能修改的列位
        public int[] SolidRow = new int[1];



        public Prop_View()
        {

        }



        #region IPersistentObject 成員

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // Consumes the leading int that SaveToStream writes as 2000, which keeps the reader
            // aligned with the fields that follow.
            int objId = reader.ReadInt32();
            IsDrawRectangle = reader.ReadBoolean();
            IsShowVScrollBar = reader.ReadBoolean();
            IsShowHScrollBar = reader.ReadBoolean();
            IsDrawVerticalLine = reader.ReadBoolean();
            IsDrawLevelLine = reader.ReadBoolean();
            ObjectBottomColor = reader.ReadColor();
            GridLineColor = reader.ReadColor();
            RowCount = reader.ReadInt32();

            int columncount = reader.ReadInt32();
            // Each array is rebuilt to the stored count, replacing its default; a count of 0 gives
            // an empty array.
            ColumnInformation = new Prop_ColumnData[columncount];
            for (int i = 0; i < columncount; i++)
            {
                Prop_ColumnData data = new Prop_ColumnData();
                // Each column reads its own fields from the shared reader, so it must consume
                // exactly what its SaveToStream wrote.
                data.LoadFromStream(reader,args);

                ColumnInformation[i] = data;
            }

            // columncount is reused for the fixed-column and fixed-row counts.
            columncount = reader.ReadInt32();
            SolidColumn = new int[columncount];
            for (int i = 0; i < columncount; i++)
            {
                SolidColumn[i] = reader.ReadInt32();
            }


            columncount = reader.ReadInt32();
            SolidRow = new int[columncount];
            for (int i = 0; i < columncount; i++)
            {
                SolidRow[i] = reader.ReadInt32();
            }

        }

        

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(IsDrawRectangle);
            writer.Write(IsShowVScrollBar);
            writer.Write(IsShowHScrollBar);
            writer.Write(IsDrawVerticalLine);
            writer.Write(IsDrawLevelLine);

            writer.Write(ObjectBottomColor);
            writer.Write(GridLineColor);

            writer.Write(RowCount);
            
            // The count comes before the items so the loader can size the array before reading.
            writer.Write(ColumnInformation.Length);
            foreach (Prop_ColumnData child in ColumnInformation)
            {
                child.SaveToStream(writer,args);
            }


            // The default SolidColumn, new int[1], saves as count 1 followed by 0.
            writer.Write(SolidColumn.Length);
            foreach (int columnid in SolidColumn)
            {
                writer.Write(columnid);
            }


            writer.Write(SolidRow.Length);
            foreach (int rowid in SolidRow)
            {
                writer.Write(rowid);
            }

        }



        #endregion
    }
}
