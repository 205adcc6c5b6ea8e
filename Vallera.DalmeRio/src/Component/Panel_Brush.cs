using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Property panel for one Prop_Brush: fore colour, back colour and fill style (0 None, 1 Solid,
	/// n from 2 up HatchStyle n - 2). DataChanged is raised after each edit the user makes, never
	/// while values are being loaded.
	/// </summary>
	public class Panel_Brush : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		public BaseComponent Component;
		private DevExpress.XtraEditors.GroupControl groupBrush;
		private Vallera.DalmeRio.UI.ColorButtonEx color_FC;
		private Vallera.DalmeRio.UI.ColorButtonEx color_BC;
		private DevExpress.XtraEditors.ImageComboBoxEdit cb_FillStyle;
		private DevExpress.XtraEditors.LabelControl lbForeColor;
		private DevExpress.XtraEditors.LabelControl lbBackColor;
		private DevExpress.XtraEditors.LabelControl lbFillStyle;
		private Prop_Brush _propBrush = null;

		/// <summary>
		/// Refreshes the editors only when a different instance is assigned.
		/// </summary>
		public Prop_Brush PropBrush
		{
			get { return this._propBrush; }
			set
			{
				if (this._propBrush != value)
				{
					this._propBrush = value;
					ValueUpdate();
				}
			}
		}

		public event EventHandler DataChanged;
		private void OnDataChanged(EventArgs arg)
		{
			if (DataChanged != null)
				DataChanged(this, arg);
		}

		public Panel_Brush()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.groupBrush = new DevExpress.XtraEditors.GroupControl();
			this.color_FC = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.color_BC = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.cb_FillStyle = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.lbForeColor = new DevExpress.XtraEditors.LabelControl();
			this.lbBackColor = new DevExpress.XtraEditors.LabelControl();
			this.lbFillStyle = new DevExpress.XtraEditors.LabelControl();
			this.groupBrush.SuspendLayout();
			this.SuspendLayout();

			this.groupBrush.Controls.Add(this.color_FC);
			this.groupBrush.Controls.Add(this.color_BC);
			this.groupBrush.Controls.Add(this.cb_FillStyle);
			this.groupBrush.Controls.Add(this.lbForeColor);
			this.groupBrush.Controls.Add(this.lbBackColor);
			this.groupBrush.Controls.Add(this.lbFillStyle);
			this.groupBrush.Location = new Point(0, 0);
			this.groupBrush.Name = "groupBrush";
			this.groupBrush.Size = new Size(222, 128);
			this.groupBrush.Text = "填充";

			this.lbForeColor.Location = new Point(9, 37);
			this.lbForeColor.Text = "前景色";
			this.lbBackColor.Location = new Point(9, 69);
			this.lbBackColor.Text = "背景色";
			this.lbFillStyle.Location = new Point(9, 101);
			this.lbFillStyle.Text = "樣式";

			this.color_FC.Location = new Point(114, 32);
			this.color_FC.Name = "color_FC";
			this.color_FC.Size = new Size(105, 24);
			this.color_FC.OnColorChanged += new EventHandler(this.color_FC_OnColorChange);
			this.color_BC.Location = new Point(114, 64);
			this.color_BC.Name = "color_BC";
			this.color_BC.Size = new Size(105, 24);
			this.color_BC.OnColorChanged += new EventHandler(this.color_BC_OnColorChange);

			// Item index is the fill style: None, Solid, then one item per hatch style.
			this.cb_FillStyle.Location = new Point(114, 96);
			this.cb_FillStyle.Name = "cb_FillStyle";
			this.cb_FillStyle.Size = new Size(105, 24);
			this.cb_FillStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cb_FillStyle.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", 0, -1));
			this.cb_FillStyle.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Solid", 1, -1));
			for (int i = (int)HatchStyle.Min; i <= (int)HatchStyle.Max; i++)
				this.cb_FillStyle.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style" + (i + 1), i + 2, -1));
			this.cb_FillStyle.SelectedIndexChanged += new EventHandler(this.cb_FillStyle_SelectedIndexChanged);

			this.Controls.Add(this.groupBrush);
			this.Name = "Panel_Brush";
			this.Size = new Size(225, 128);
			this.groupBrush.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The brush is set to null while the editors are filled, so the change handlers return
		/// early and neither write back nor raise DataChanged.
		/// </summary>
		public void ValueUpdate()
		{
			Prop_Brush backupProp = this._propBrush;
			this._propBrush = null;
			this.ValueUpdate(backupProp);
			this._propBrush = backupProp;
		}

		private void ValueUpdate(Prop_Brush source)
		{
			if (source == null)
				return;
			color_FC.SelectColor = source.ForeColor;
			color_BC.SelectColor = source.BackColor;
			cb_FillStyle.SelectedIndex = source.FillStyle;
		}

		/// <summary>
		/// Component must be set whenever a brush is attached: the colour is converted for its
		/// ColorType, and the converted colour is shown and stored.
		/// </summary>
		private void color_FC_OnColorChange(object sender, EventArgs e)
		{
			if (this._propBrush == null)
				return;
			color_FC.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(color_FC.SelectColor, Component.ColorType);
			this._propBrush.ForeColor = color_FC.SelectColor;
			this.OnDataChanged(EventArgs.Empty);
		}

		private void color_BC_OnColorChange(object sender, EventArgs e)
		{
			if (this._propBrush == null)
				return;
			color_BC.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(color_BC.SelectColor, Component.ColorType);
			this._propBrush.BackColor = color_BC.SelectColor;
			this.OnDataChanged(EventArgs.Empty);
		}

		private void cb_FillStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._propBrush == null)
				return;
			// -1 means nothing is selected and is never stored.
			if (cb_FillStyle.SelectedIndex != -1)
			{
				this._propBrush.FillStyle = cb_FillStyle.SelectedIndex;
				this.OnDataChanged(EventArgs.Empty);
			}
		}

		#region 多國語言
		public void RedrawAllContent()
		{
			string language = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager MyResources = new System.Resources.ResourceManager(language, base.GetType().Assembly);
			groupBrush.Text = MyResources.GetString("Fill");
			lbForeColor.Text = MyResources.GetString("ForeColor");
			lbBackColor.Text = MyResources.GetString("BackColor");
			lbFillStyle.Text = MyResources.GetString("FillStyle");
		}
		#endregion
	}
}
