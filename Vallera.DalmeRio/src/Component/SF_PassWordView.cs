using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;

using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Password table: a list view with the columns No., Password and Power. At design time it
	/// shows sample rows in the text colours, row 3 in the selection colours.
	/// </summary>
	public class SF_PassWordView : SF_ListView, IAttributeXml
	{
		private Prop_PassWordView _propPassWordView;
		private Prop_Keyboard _propKeyboard;

		public SF_PassWordView()
		{
			_propPassWordView = new Prop_PassWordView();
			_propKeyboard = new Prop_Keyboard();
		}

		[Browsable(false)]
		public Prop_PassWordView PropPassWordView
		{
			get { return _propPassWordView; }
			set { _propPassWordView = value; }
		}

		[Browsable(false)]
		public Prop_Keyboard PropKeyboard
		{
			get { return _propKeyboard; }
			set { _propKeyboard = value; }
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			// 2100 marks that the keyboard settings follow the view settings.
			writer.Write(2100);
			this._propPassWordView.SaveToStream(writer, args);
			this._propKeyboard.SaveToStream(writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);
			int version = reader.ReadInt32();
			this._propPassWordView.LoadFromStream(reader, args);
			// Older files keep the default keyboard settings.
			if (version >= 2100)
				this._propKeyboard.LoadFromStream(reader, args);
		}

		/// <summary>
		/// One column with its header in row 0 and rowCount - 1 sample rows; row 3 shows the
		/// selection colours.
		/// </summary>
		private Prop_ColumnData GetColumn(string title, int width, int rowCount, ContentAlignment align, bool isNumber)
		{
			Prop_ColumnData data = new Prop_ColumnData();
			data.Width = width;
			data.GridTextAlign = new ContentAlignment[rowCount];
			data.Name = new string[rowCount];
			data.TextColor = new Prop_Text[rowCount];
			for (int i = 0; i < rowCount; i++)
			{
				Prop_Text text = new Prop_Text();
				if (i == 0)
				{
					data.GridTextAlign[i] = ContentAlignment.MiddleCenter;
					data.Name[i] = title;
					text.ForeColor = this._propPassWordView.TextColor.ForeColor;
					text.BackColor = Color.FromArgb(204, 204, 204);
				}
				else
				{
					data.GridTextAlign[i] = align;
					data.Name[i] = isNumber ? Convert.ToString(i) : "";
					if (i == 3)
					{
						text.ForeColor = this._propPassWordView.SelectColor.ForeColor;
						text.BackColor = this._propPassWordView.SelectColor.BackColor;
					}
					else
					{
						text.ForeColor = this._propPassWordView.TextColor.ForeColor;
						text.BackColor = this._propPassWordView.TextColor.BackColor;
					}
				}
				data.TextColor[i] = text;
			}
			return data;
		}

		public override string GetDefaultName()
		{
			return "PassWordView";
		}

		private int GetLanguageIndex()
		{
			if (this.DesignerHost != null && this.DesignerHost.Project != null)
				return this.DesignerHost.Project.LangIndex;
			return 0;
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
			format.FormatFlags |= StringFormatFlags.NoWrap;
			// Rows are one character of the current language's font high plus 4 pixels.
			SizeF size = g.MeasureString("0", this.PropFonts.Fonts[GetLanguageIndex()], int.MaxValue, format);
			int rowHeight = System.Convert.ToInt32(size.Height) + 4;
			// One row more than fits, so a partly visible last row is filled too.
			int rowCount = this.Height / rowHeight + 1;

			this.PropView.RowCount = rowCount;
			this.PropView.ObjectBottomColor = Color.FromArgb(204, 204, 204);
			this.PropView.IsDrawLevelLine = true;
			this.PropView.IsDrawVerticalLine = true;
			this.PropView.SolidColumn = new int[] { 0 };
			this.PropView.SolidRow = new int[] { 0 };
			this.PropView.ColumnInformation = new Prop_ColumnData[] {
				GetColumn("No.", this._propPassWordView.ColumnNumberWidth, rowCount, ContentAlignment.MiddleRight, true),
				GetColumn("Password", this._propPassWordView.ColumnPassWordWidth, rowCount, ContentAlignment.MiddleLeft, false),
				GetColumn("Power", this._propPassWordView.ColumnPowerWidth, rowCount, ContentAlignment.MiddleRight, false) };

			// The vertical scroll bar is always shown; the horizontal one only when the columns do
			// not fit beside it (3 pixels for the grid lines).
			int width = this._propPassWordView.ColumnNumberWidth + this._propPassWordView.ColumnPassWordWidth + this._propPassWordView.ColumnPowerWidth + 3;
			this.PropView.IsShowHScrollBar = width >= this.Width - ScrollBarWidth;
			this.PropView.IsShowVScrollBar = true;

			base.Paint(e);
			this.PropBorder.Paint(g, this, new Point(0, 0));
		}

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			this._propPassWordView.TextColor.BackColor = ImageProcess.ColorConvert(this._propPassWordView.TextColor.BackColor, this.ColorType);
			this._propPassWordView.TextColor.ForeColor = ImageProcess.ColorConvert(this._propPassWordView.TextColor.ForeColor, this.ColorType);
			this._propPassWordView.SelectColor.BackColor = ImageProcess.ColorConvert(this._propPassWordView.SelectColor.BackColor, this.ColorType);
			this._propPassWordView.SelectColor.ForeColor = ImageProcess.ColorConvert(this._propPassWordView.SelectColor.ForeColor, this.ColorType);
		}

		protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage(newIndex, refIndex, fontName);
			// A new language copies size and style of the reference language's font, else size 12.
			if (refIndex >= 0)
				this.PropFonts.Fonts[newIndex] = new Font(fontName, this.PropFonts.Fonts[refIndex].Size, this.PropFonts.Fonts[refIndex].Style);
			else
				this.PropFonts.Fonts[newIndex] = new Font(fontName, 12);
		}

		public Stream GetXml()
		{
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_PassWordView.PassWordViewXml.xml");
		}
	}
}
