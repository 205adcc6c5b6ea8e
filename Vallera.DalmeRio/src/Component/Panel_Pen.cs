/*
 * A property panel that edits a Prop_Pen's fore colour, width (1 to 10) and style (None or Solid).
 * Assigning PropPen fills the three editors through ValueUpdate, which hides the pen while filling
 * so the handlers return early and nothing is written back. Each editor handler then writes its
 * one value to the pen and raises DataChanged. A colour pick is first passed through
 * ImageProcess.ColorConvert with the public Component's ColorType, so Component has to be assigned
 * before colours are edited. SizeLock toggles only the width editor, and RedrawAllContent relabels
 * the group and labels from resources chosen by the workbench UI language.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;

#endregion

namespace Vallera.DalmeRio.Component
{
	public class Panel_Pen : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
        private IPropertyService _ps;
		private DevExpress.XtraEditors.GroupControl sF_GroupBox4;
		/// <summary>
		/// Read only by color_FC_OnColorChange, which takes its ColorType to convert the picked
		/// colour.
		/// </summary>
		public BaseComponent Component;
		/// 
		/// Required designer variable.
		/// 
		private Vallera.DalmeRio.UI.ColorButtonEx color_FC;
		private DevExpress.XtraEditors.SpinEdit numericUpDown1;
		private DevExpress.XtraEditors.LabelControl label15;
		private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.ImageComboBoxEdit cb_PenStyle;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null until PropPen is assigned, and every editor handler returns at once while it is
        /// null.
        /// </summary>
        private Vallera.DalmeRio.Property.Prop_Pen _propPen = null;

        /// <summary>
        /// Refreshes the editors only when a different Prop_Pen reference is assigned. Reassigning
        /// the same object does nothing, so call ValueUpdate after changing it elsewhere.
        /// </summary>
        public Vallera.DalmeRio.Property.Prop_Pen PropPen
        {
            get
            {
                return this._propPen;
            }
            set
            {
                if (this._propPen != value)
                {
                    this._propPen = value;
                    ValueUpdate();
                }
            }
        }

        private string _HatchText;

        /// <summary>
        /// Raised after a colour, width or style value is written to the pen, but not when the
        /// style selection is cleared.
        /// </summary>
        public event EventHandler DataChanged;
        private void OnDataChanged(EventArgs arg)
        {
            if (DataChanged != null)
            {
                DataChanged(this, arg);
            }
        }
        public Panel_Pen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_Pen));
            this.sF_GroupBox4 = new DevExpress.XtraEditors.GroupControl();
            this.color_FC = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.cb_PenStyle = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox4)).BeginInit();
            this.sF_GroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PenStyle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sF_GroupBox4
            // 
            this.sF_GroupBox4.Controls.Add(this.color_FC);
            this.sF_GroupBox4.Controls.Add(this.numericUpDown1);
            this.sF_GroupBox4.Controls.Add(this.label15);
            this.sF_GroupBox4.Controls.Add(this.label8);
            this.sF_GroupBox4.Controls.Add(this.label14);
            this.sF_GroupBox4.Controls.Add(this.cb_PenStyle);
            this.sF_GroupBox4.Location = new System.Drawing.Point(0, 0);
            this.sF_GroupBox4.Name = "sF_GroupBox4";
            this.sF_GroupBox4.Size = new System.Drawing.Size(222, 128);
            this.sF_GroupBox4.TabIndex = 14;
            this.sF_GroupBox4.Text = "線段";
            // 
            // color_FC
            // 
            this.color_FC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.color_FC.Location = new System.Drawing.Point(114, 32);
            this.color_FC.Name = "color_FC";
            this.color_FC.SelectColor = System.Drawing.SystemColors.Control;
            this.color_FC.Size = new System.Drawing.Size(105, 24);
            this.color_FC.TabIndex = 11;
            this.color_FC.OnColorChanged += new System.EventHandler(this.color_FC_OnColorChange);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown1.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.numericUpDown1.Location = new System.Drawing.Point(114, 64);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.numericUpDown1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.numericUpDown1.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.numericUpDown1.Properties.AutoHeight = false;
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numericUpDown1.Properties.Mask.EditMask = "d";
            this.numericUpDown1.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Size = new System.Drawing.Size(105, 24);
            this.numericUpDown1.TabIndex = 4;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label15
            // 
            this.label15.Appearance.Options.UseTextOptions = true;
            this.label15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label15.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label15.Location = new System.Drawing.Point(9, 101);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(24, 14);
            this.label15.TabIndex = 3;
            this.label15.Text = "樣式";
            // 
            // label8
            // 
            this.label8.Appearance.Options.UseTextOptions = true;
            this.label8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label8.Location = new System.Drawing.Point(9, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 14);
            this.label8.TabIndex = 2;
            this.label8.Text = "寬度";
            // 
            // label14
            // 
            this.label14.Appearance.Options.UseTextOptions = true;
            this.label14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label14.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label14.Location = new System.Drawing.Point(9, 37);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 14);
            this.label14.TabIndex = 1;
            this.label14.Text = "前景色";
            // 
            // cb_PenStyle
            // 
            this.cb_PenStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_PenStyle.Location = new System.Drawing.Point(114, 96);
            this.cb_PenStyle.Name = "cb_PenStyle";
            this.cb_PenStyle.Properties.AutoHeight = false;
            this.cb_PenStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_PenStyle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Solid", 1, 1)});
            this.cb_PenStyle.Properties.SmallImages = this.imageList1;
            this.cb_PenStyle.Size = new System.Drawing.Size(105, 24);
            this.cb_PenStyle.TabIndex = 15;
            this.cb_PenStyle.SelectedIndexChanged += new System.EventHandler(this.cb_PenStyle_SelectionChangeCommitted);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // Panel_Pen
            // 
            this.Controls.Add(this.sF_GroupBox4);
            this.Name = "Panel_Pen";
            this.Size = new System.Drawing.Size(225, 128);
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox4)).EndInit();
            this.sF_GroupBox4.ResumeLayout(false);
            this.sF_GroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PenStyle.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		/// <summary>
		/// Nulls _propPen while the editors are loaded so their change handlers, fired by the
		/// assignments below, return without writing the same values back. The field is then
		/// restored.
		/// </summary>
		public void ValueUpdate()
		{
			Prop_Pen backupProp = this._propPen;
			this._propPen = null;
            this.ValueUpdate(backupProp);
			this._propPen = backupProp;
		}
		private void ValueUpdate(Prop_Pen source)
		{
			if (source == null)
				return;

            color_FC.SelectColor = source.ForeColor;
            numericUpDown1.Value = source.Width;
            // The style combo holds None at index 0 and Solid at index 1, so the style's integer
            // value is used directly as the index.
            cb_PenStyle.SelectedIndex = (int)source.Style;
		}

        private void color_FC_OnColorChange(object sender, EventArgs e)
        {
            if (this._propPen == null)
                return;
          
            // The converted colour is put back into the button and then stored, so what the panel
            // shows matches what the pen holds.
            color_FC.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(color_FC.SelectColor,Component.ColorType);
            this._propPen.ForeColor = color_FC.SelectColor;

            this.OnDataChanged(EventArgs.Empty);
        }

        private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
        {
            if (this._propPen == null)
                return;
            // The editor's range is 1 to 10 with an integer mask, so the pen's width always stays
            // within 1 to 10 from this panel.
            this._propPen.Width = (int)numericUpDown1.Value;

            this.OnDataChanged(EventArgs.Empty);
        }

        private void cb_PenStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            System.Drawing.Color c = Color.Black;
            string S = "  ";
            switch (e.Index)
            {
                case -1:
                    _HatchText = " Style";
                    break;
                case 0:       //None
                    c = Color.White;
                    _HatchText = S + "None";
                    break;
                case 1:              //Solid
                    c = Color.Black;
                    _HatchText = S + "Solid";
                    break;               
            }
            e.DrawBackground();
            System.Drawing.Rectangle swatch = new System.Drawing.Rectangle(2, (e.Bounds.Top + 1), (e.Bounds.Height ), (e.Bounds.Height - 3));
            System.Drawing.SolidBrush color = new System.Drawing.SolidBrush(c);
            e.Graphics.DrawRectangle(new System.Drawing.Pen(Color.Black), swatch);
            e.Graphics.FillRectangle(color, swatch);
            System.Drawing.Font newfont = new System.Drawing.Font(FontFamily.GenericSerif, 9, FontStyle.Regular);
            e.Graphics.DrawString(_HatchText, newfont, Brushes.Black, new RectangleF(e.Bounds.X + swatch.Width,e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
        }

        private void cb_PenStyle_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (this._propPen == null)
                return;
            // An index of -1 means no item is selected; the pen is left unchanged and no
            // DataChanged is raised.
            if (cb_PenStyle.SelectedIndex != -1)
            {
                // The cast relies on the combo's item order (None, Solid) matching the PenStyle
                // values 0 and 1.
                this._propPen.Style = (Vallera.DalmeRio.Property.PenStyle)cb_PenStyle.SelectedIndex;
                this.OnDataChanged(EventArgs.Empty);
            }
        }
        #region  多國語言
        public void RedrawAllContent()
        {
            _ps = (IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            string language = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage.ToString();
            System.Resources.ResourceManager MyResources = new System.Resources.ResourceManager
                                                            (
                                                                language, base.GetType().Assembly
                                                            );
            sF_GroupBox4.Text = MyResources.GetString("LineSegment");
            label14.Text = MyResources.GetString("ForeColor");
            label8.Text = MyResources.GetString("Width");
            label15.Text = MyResources.GetString("FillStyle");  
        }
        #endregion
        #region  鎖定參數
        /// <summary>
        /// Only the width editor is locked; colour and style stay editable while locked.
        /// </summary>
        public void SizeLock(bool LockKey)
        {
            if (LockKey)
            {
                numericUpDown1.Enabled = false;
            }
            else
            {
                numericUpDown1.Enabled = true;
            }
        }
        #endregion
	}
}
