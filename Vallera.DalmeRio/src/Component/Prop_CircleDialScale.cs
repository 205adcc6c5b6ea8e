/*
 * Holds the settings of a circular dial scale: tick direction, whether and how numbers are shown,
 * where the maximum and minimum come from (a constant or a variable tag), and text color and font.
 * SaveToStream and LoadFromStream write and read these fields in one fixed order behind a leading
 * Int32, so each field added to one method must be added at the same position in the other.
 */
using System;
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;


namespace Vallera.DalmeRio.Component
{	
	[Serializable]
	public class Prop_CircleDialScale:IPersistentObject
	{
		#region 屬性

		/// <summary>
		/// Only the ID of each tag is persisted; both tags start with the same support-type value.
		/// </summary>
		public Prop_Tag MaxVarID = new Prop_Tag((SupportDataTypes)0xff);
		public Prop_Tag MinVarID = new Prop_Tag((SupportDataTypes)0xff);

        //刻度線方向是否反轉
        public bool IsRevrerse = false;
        //顯示數字
        public bool IsShowFigure = true;
        //數字長度
        public int FigureLength = 3;
        //小數點位置
        public int DotPosition = 0;
        //最大值顯示類型
        public int MaxType = 0;
        //最大值常數
        public decimal Max_Constant = 400;
        //最小值顯示類型
        public int MinType = 0;
        //最小值常數
        public decimal Min_Constant = 0;
        //字體屬性
        public Prop_Font PropFont = new Prop_Font();

        public Color TextColor = Color.White;
		#endregion 屬性

		public Prop_CircleDialScale()
		{
            // Keeps the default font family but sets the size to 8.25 points.
            PropFont.Font = new Font(PropFont.Font.FontFamily, (float)8.25);
		}

        //存讀檔
        #region IPersistentObject 成員

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The leading Int32 matches the 2000 written by SaveToStream; its value is discarded,
            // but the read must stay so the fields after it line up.
            reader.ReadInt32();

            this.IsRevrerse = reader.ReadBoolean();
            this.IsShowFigure = reader.ReadBoolean();
            this.FigureLength = reader.ReadInt32();
            this.DotPosition = reader.ReadInt32();   
            
            this.MaxType = reader.ReadInt32();
            this.Max_Constant = reader.ReadDecimal();
            this.MaxVarID.ID = reader.ReadGuid();

            this.MinType = reader.ReadInt32();
            this.Min_Constant = reader.ReadDecimal();
            this.MinVarID.ID = reader.ReadGuid();
          
            // The font reads its own data last, after the color, in the same order SaveToStream
            // writes it.
            this.TextColor = reader.ReadColor();
            this.PropFont.LoadFromStream(reader, args);
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);

            writer.Write(this.IsRevrerse);
            writer.Write(this.IsShowFigure);
            writer.Write(this.FigureLength);
            writer.Write(this.DotPosition);

            writer.Write(this.MaxType);
            writer.Write(this.Max_Constant);
            writer.Write(this.MaxVarID.ID);

            writer.Write(this.MinType);
            writer.Write(this.Min_Constant);
            writer.Write(this.MinVarID.ID);
      
            writer.Write(this.TextColor);
            this.PropFont.SaveToStream(writer, args);
        }

        #endregion 存讀檔
	}
}
