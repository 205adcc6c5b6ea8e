/*
 * Holds the display and filter settings of the alarm viewer and writes or reads them as a
 * versioned binary record. SaveToStream writes version 2002 and then the fields in a fixed order,
 * and LoadFromStream reads them back in that same order, branching on the version for the font
 * block and the group fields. A change to the fields or their order in one method needs the same
 * change in the other.
 */
using System;
using System.Drawing;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Property
{
    /// <summary>
    /// 警報資料瀏覽器物件內容類別
    /// </summary>
    public class Prop_AlarmViewContent : IPersistentObject
    {
        #region Propertys

        /// <summary>文字顯示的底色畫刷</summary>		
        public Prop_Brush TextBrush = new Prop_Brush();
        /// <summary>選取文字前景顏色</summary>		
        public Color SelectForeColor = Color.Black;
        /// <summary>選取文字背景顏色</summary>	        
        public Color SelectBackColor = Color.White;
        /// <summary>重複報警事件字型</summary>		
        public Prop_MultiFont Fonts = new Prop_MultiFont();
        /// <summary>文字顏色</summary>	        
        public Color[] ForeColor = new Color[3];
        /// <summary>格線顏色</summary>		
        public Color LineColor = Color.White;
        /// <summary>顯示格線類型</summary>		
        public LineStyle LineStyle = LineStyle.Both;
        /// <summary>報警資料顯示過濾器</summary>	        
        public AlarmDataFilter Filter = AlarmDataFilter.All;
        /// <summary>日期顯示格式</summary>
        public int DateFormat = 0;
        /// <summary>時間顯示格式</summary>
        public int TimeFormat = 0;
        /// <summary>群組篩選器</summary>
        public int GroupFilter = 0;
        /// <summary>群組常數</summary>
        public uint GroupConstant = 1;
        /// <summary>群組變數</summary>
        public Guid GroupTag = Guid.Empty;

        #endregion

        #region Constructors
        /// <summary>
        /// 建構子
        /// </summary>
        public Prop_AlarmViewContent()
        {
            // Starts with three white text colours; LoadFromStream replaces the array with one of
            // the stored length.
            for (int i = 0; i < ForeColor.Length; i++)
                ForeColor[i] = Color.White;
        }
        #endregion

        #region IPersistentObject Member

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            int Version = reader.ReadInt32();

            SelectForeColor = reader.ReadColor();
            SelectBackColor = reader.ReadColor();
            LineColor = reader.ReadColor();
            LineStyle = (LineStyle)reader.ReadInt32();
            Filter = (AlarmDataFilter)reader.ReadInt32();

            this.DateFormat = reader.ReadInt32();
            this.TimeFormat = reader.ReadInt32();

            TextBrush.LoadFromStream(reader, args);
            // Records up to version 2000 store one Prop_Font, which is copied into each language
            // slot the project's LanguageManager reports valid, along with its alignment. This
            // path needs args to be a ComponentPersistentArgs carrying a project.
            if (Version <= 2000)
            {
                LanguageManager manager = (LanguageManager)((Component.ComponentPersistentArgs)args).Project.GetManager("LanguageManager");
                Prop_Font pfont = new Prop_Font();
                pfont.LoadFromStream(reader, args);
                for (int iLanguageID = 0; iLanguageID < Fonts.Fonts.Length; iLanguageID++)
                    if (manager.IsVaild(iLanguageID))
                        Fonts.Fonts[iLanguageID] = pfont.Font;
                Fonts.Align = pfont.Align;
            }
            else
                Fonts.LoadFromStream(reader, args);

            int count = reader.ReadInt32();
            ForeColor = new Color[count];
            for (int iLanguage = 0; iLanguage < count; iLanguage++)
                ForeColor[iLanguage] = reader.ReadColor();

            // Records before 2002 lack the group fields, which then keep their defaults:
            // GroupFilter 0, GroupConstant 1 and an empty GroupTag.
            if (Version >= 2002)
            {
                GroupFilter = reader.ReadInt32();
                GroupConstant = reader.ReadUInt32();
                GroupTag = reader.ReadGuid();
            }
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Writing 2002 makes LoadFromStream read the group fields appended at the end.
            writer.Write(2002); //Version for Save

            writer.Write(SelectForeColor);
            writer.Write(SelectBackColor);
            writer.Write(LineColor);

            writer.Write((int)LineStyle);
            writer.Write((int)Filter);

            writer.Write(this.DateFormat);
            writer.Write(this.TimeFormat);

            TextBrush.SaveToStream(writer, args);

            Fonts.SaveToStream(writer, args);
            // The length goes ahead of the colours so LoadFromStream can size the array.
            writer.Write(ForeColor.Length);
            for (int iLanguage = 0; iLanguage < ForeColor.Length; iLanguage++)
                writer.Write(ForeColor[iLanguage]);
            writer.Write(GroupFilter);
            writer.Write(GroupConstant);
            writer.Write(GroupTag);
        }
        #endregion

    }
}
