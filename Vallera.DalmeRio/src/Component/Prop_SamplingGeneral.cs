/*
 * Stores the settings shared by all charts: style, trend tag, margins, border, colors, text fonts
 * and the Y limit lines. Loading accepts two font encodings, chosen by the leading version int.
 * Saving always writes version 2001 with the multi-font block, so a file read in the old format is
 * written back in the new one.
 */
using System;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 全部圖表通用的屬性與資料型態定義
	/// </summary>
	[Serializable]
	public class Prop_SamplingGeneral : IPersistentObject
	{
		public ChartStyle ChartStyle;				// 趨勢圖類型
		public System.Guid TrendChartTag = Guid.Empty;
		public int MarginLeft = 5;					// 左方距離
		public int MarginTop = 5;					// 上方距離
		public int MarginRight = 5;					// 右方距離
		public int MarginBottom = 5;				// 下方距離
		public Color InsideBorder = Color.Black;	// 內邊框顏色
		public int InsideBorderThickness = 1;		// 內邊框粗細
		public Color ChartBackColor = Color.White;
		public Color TextColor = Color.Black;
		public Prop_MultiFont	TextFonts = new Prop_MultiFont(); // 文字字型
		public YLimitStructure	YMaxLimit = new YLimitStructure(); // 刻度起始刻度值的色彩$文字
		public YLimitStructure	YMinLimit = new YLimitStructure();	 // 刻度起始刻度值的色彩$文字

		/// <summary>
		/// 建構子
		/// </summary>
		public Prop_SamplingGeneral() : base()
		{
			YMaxLimit.LineColor = Color.Red;
			YMinLimit.LineColor = Color.Yellow;
			// Keeps the name of the first default font but resizes it to 8 and applies it to every
			// slot.
			TextFonts.SetAllFont(new Font(TextFonts.Fonts[0].Name, 8));
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			BinaryReader r = reader;
			int version = r.ReadInt32();
			this.ChartStyle = (ChartStyle)r.ReadInt32();
			this.TrendChartTag = reader.ReadGuid();
			this.MarginLeft = r.ReadInt32();
			this.MarginTop = r.ReadInt32();
			this.MarginRight = r.ReadInt32();
			this.MarginBottom = r.ReadInt32();
			this.InsideBorder = reader.ReadColor();
			this.InsideBorderThickness = r.ReadInt32();
			this.ChartBackColor = reader.ReadColor();
			this.TextColor = reader.ReadColor();
			// Version 2000 and below store a single Prop_Font, which is converted into the
			// multi-font set. Version 2001 stores the full set.
			if (version <= 2000)
			{
				Prop_Font font = new Prop_Font();
				font.LoadFromStream(reader, args);
				this.TextFonts.FromPropFont(font);
			}
			else
			{
				this.TextFonts.LoadFromStream(reader, args);
			}
			this.YMaxLimit.LoadFromStream(reader, args);
			this.YMinLimit.LoadFromStream(reader, args);
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			BinaryWriter w = writer;
			// Writing 2001 here is what makes LoadFromStream take the multi-font branch on the
			// next read.
			w.Write(2001);
			w.Write((int)this.ChartStyle);
			writer.Write(this.TrendChartTag);
			w.Write(this.MarginLeft);
			w.Write(this.MarginTop);
			w.Write(this.MarginRight);
			w.Write(this.MarginBottom);
			writer.Write(this.InsideBorder);
			w.Write(this.InsideBorderThickness);
			writer.Write(this.ChartBackColor);
			writer.Write(this.TextColor);
			this.TextFonts.SaveToStream(writer, args);
			this.YMaxLimit.SaveToStream(writer, args);
			this.YMinLimit.SaveToStream(writer, args);
		}
	}
}
