/*
 * Edits the value-label settings of a calibration component: maximum, minimum, figure length,
 * decimal places, text color, reverse and show flags, and font. DataSource stores the component
 * and the design surface, and UpdateData copies the component's PropValue into the editors. Each
 * change handler casts the component to SF_Calibration and writes one setting back. It then asks
 * the design surface to redraw and marks the project unsaved. RedrawAllContent loads the resources
 * for the current UI language and relabels the controls; GetTBText reads the same ResourceManager,
 * so it needs RedrawAllContent to have run first.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
#endregion

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Attribute panel for the value labels of a calibration component.
	/// </summary>
	public class View_CalibValue : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
        /// <summary>
        /// Prefix of the embedded resource base name; RedrawAllContent appends the UI language to
        /// it to pick the per-language strings.
        /// </summary>
        private const string ResourceSpace = 
            "Vallera.DalmeRio.Component.SF_Calibration.Resource.";

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit IsShowCK;
        private DevExpress.XtraEditors.CheckEdit IsReverseCK;
        private ColorButtonEx TextColorBT;
        private DevExpress.XtraEditors.SpinEdit DotNUD;
        private DevExpress.XtraEditors.SpinEdit LengthNUD;
        private DevExpress.XtraEditors.SpinEdit MinNUD;
        private DevExpress.XtraEditors.SpinEdit MaxNUD;
		private Common.FontControl fontControl1;
        private DevExpress.XtraEditors.GroupControl ValueGB;
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		/// <summary>
		/// Component being edited; while it is null every change handler returns at once, and
		/// UpdateData relies on that to load values without writing them back.
		/// </summary>
		private BaseComponent _Component = null;
        /// <summary>
        /// Design surface asked to redraw after each edit; assigned by DataSource.
        /// </summary>
        private IDesignSurface _ds = null;

        /// <summary>
        /// Created by RedrawAllContent and null until then.
        /// </summary>
        private System.Resources.ResourceManager RM;

		public View_CalibValue()
		{
			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        /// <summary>
        /// Sets the spin ranges the handlers depend on: maximum and minimum run from -1000 to 1000,
        /// figure length from 1 to 8, and decimal places from 0 to 7, each with the integer mask
        /// "d".
        /// </summary>
        private void InitializeComponent()
        {
            this.ValueGB = new DevExpress.XtraEditors.GroupControl();
            this.IsShowCK = new DevExpress.XtraEditors.CheckEdit();
            this.IsReverseCK = new DevExpress.XtraEditors.CheckEdit();
            this.TextColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.DotNUD = new DevExpress.XtraEditors.SpinEdit();
            this.LengthNUD = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.MinNUD = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.MaxNUD = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.fontControl1 = new Common.FontControl();
            ((System.ComponentModel.ISupportInitialize)(this.ValueGB)).BeginInit();
            this.ValueGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IsShowCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsReverseCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DotNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LengthNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxNUD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ValueGB
            // 
            this.ValueGB.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.ValueGB.Appearance.Options.UseBackColor = true;
            this.ValueGB.Controls.Add(this.IsShowCK);
            this.ValueGB.Controls.Add(this.IsReverseCK);
            this.ValueGB.Controls.Add(this.TextColorBT);
            this.ValueGB.Controls.Add(this.DotNUD);
            this.ValueGB.Controls.Add(this.LengthNUD);
            this.ValueGB.Controls.Add(this.labelControl6);
            this.ValueGB.Controls.Add(this.labelControl5);
            this.ValueGB.Controls.Add(this.MinNUD);
            this.ValueGB.Controls.Add(this.labelControl4);
            this.ValueGB.Controls.Add(this.labelControl3);
            this.ValueGB.Controls.Add(this.labelControl2);
            this.ValueGB.Controls.Add(this.MaxNUD);
            this.ValueGB.Controls.Add(this.labelControl1);
            this.ValueGB.Controls.Add(this.fontControl1);
            this.ValueGB.Location = new System.Drawing.Point(8, 8);
            this.ValueGB.Name = "ValueGB";
            this.ValueGB.Size = new System.Drawing.Size(376, 160);
            this.ValueGB.TabIndex = 24;
            this.ValueGB.Text = "數值標籤";
            // 
            // IsShowCK
            // 
            this.IsShowCK.Location = new System.Drawing.Point(288, 96);
            this.IsShowCK.Name = "IsShowCK";
            this.IsShowCK.Properties.Caption = "顯示";
            this.IsShowCK.Size = new System.Drawing.Size(64, 19);
            this.IsShowCK.TabIndex = 27;
            this.IsShowCK.CheckedChanged += new System.EventHandler(this.IsShowCK_CheckedChanged);
            // 
            // IsReverseCK
            // 
            this.IsReverseCK.Location = new System.Drawing.Point(200, 96);
            this.IsReverseCK.Name = "IsReverseCK";
            this.IsReverseCK.Properties.Caption = "逆向";
            this.IsReverseCK.Size = new System.Drawing.Size(64, 19);
            this.IsReverseCK.TabIndex = 26;
            this.IsReverseCK.CheckedChanged += new System.EventHandler(this.IsReverseCK_CheckedChanged);
            // 
            // TextColorBT
            // 
            this.TextColorBT.Location = new System.Drawing.Point(80, 96);
            this.TextColorBT.Name = "TextColorBT";
            this.TextColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TextColorBT.Size = new System.Drawing.Size(104, 24);
            this.TextColorBT.TabIndex = 11;
            this.TextColorBT.OnColorChanged += new System.EventHandler(this.TextColorBT_OnColorChange);
            // 
            // DotNUD
            // 
            this.DotNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DotNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DotNUD.Location = new System.Drawing.Point(272, 64);
            this.DotNUD.Name = "DotNUD";
            this.DotNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.DotNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DotNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.DotNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DotNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.DotNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DotNUD.Properties.AutoHeight = false;
            this.DotNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DotNUD.Properties.Mask.EditMask = "d";
            this.DotNUD.Properties.MaxValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.DotNUD.Size = new System.Drawing.Size(88, 24);
            this.DotNUD.TabIndex = 9;
            this.DotNUD.ValueChanged += new System.EventHandler(this.DotNUD_ValueChanged);
            // 
            // LengthNUD
            // 
            this.LengthNUD.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LengthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LengthNUD.Location = new System.Drawing.Point(272, 32);
            this.LengthNUD.Name = "LengthNUD";
            this.LengthNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.LengthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LengthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.LengthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LengthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.LengthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LengthNUD.Properties.AutoHeight = false;
            this.LengthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LengthNUD.Properties.Mask.EditMask = "d";
            this.LengthNUD.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.LengthNUD.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LengthNUD.Size = new System.Drawing.Size(88, 24);
            this.LengthNUD.TabIndex = 8;
            this.LengthNUD.ValueChanged += new System.EventHandler(this.LengthNUD_ValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl6.Location = new System.Drawing.Point(192, 64);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(80, 24);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "小數位數";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl5.Location = new System.Drawing.Point(192, 32);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(80, 24);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "Figure Length";
            // 
            // MinNUD
            // 
            this.MinNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MinNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MinNUD.Location = new System.Drawing.Point(80, 64);
            this.MinNUD.Name = "MinNUD";
            this.MinNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MinNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MinNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MinNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MinNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MinNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MinNUD.Properties.AutoHeight = false;
            this.MinNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MinNUD.Properties.Mask.EditMask = "d";
            this.MinNUD.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.MinNUD.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.MinNUD.Size = new System.Drawing.Size(104, 24);
            this.MinNUD.TabIndex = 5;
            this.MinNUD.ValueChanged += new System.EventHandler(this.MinNUD_ValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl4.Location = new System.Drawing.Point(16, 128);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(64, 24);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "字體設定";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl3.Location = new System.Drawing.Point(16, 96);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 24);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "標籤顏色";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl2.Location = new System.Drawing.Point(16, 64);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(64, 24);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "最小值";
            // 
            // MaxNUD
            // 
            this.MaxNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MaxNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaxNUD.Location = new System.Drawing.Point(80, 32);
            this.MaxNUD.Name = "MaxNUD";
            this.MaxNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MaxNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MaxNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MaxNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MaxNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MaxNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MaxNUD.Properties.AutoHeight = false;
            this.MaxNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MaxNUD.Properties.Mask.EditMask = "d";
            this.MaxNUD.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.MaxNUD.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.MaxNUD.Size = new System.Drawing.Size(104, 24);
            this.MaxNUD.TabIndex = 1;
            this.MaxNUD.ValueChanged += new System.EventHandler(this.MaxNUD_ValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl1.Location = new System.Drawing.Point(16, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(64, 24);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Maximum";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(80, 128);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(280, 22);
            this.fontControl1.TabIndex = 25;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // View_CalibValue
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.ValueGB);
            this.Name = "View_CalibValue";
            this.Size = new System.Drawing.Size(392, 176);
            ((System.ComponentModel.ISupportInitialize)(this.ValueGB)).EndInit();
            this.ValueGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IsShowCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsReverseCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DotNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LengthNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxNUD.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #region Implementation of IAttributePanel

        public BaseComponent Component
        {
            get { return _Component; }
        }
        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get { return _ds; }
        }
        /// <summary>
        /// Update the panel when an operation is done everwhere.
        /// </summary>
        public void UpdateData()
        {
            // Clears _Component while the editors are filled, so the ValueChanged and
            // CheckedChanged events raised by the load return early instead of writing back,
            // redrawing and marking the project unsaved. The field is restored afterwards.
            BaseComponent source = _Component;
            _Component = null;
            UpdateData(source);
            _Component = source;
        }
        /// <summary>
        /// Setup the new source.
        /// </summary>
        /// <param name="source">Source component.</param>
        public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
        {
            _ds = ds;

            // Only the references are stored here; the editors keep their old values until
            // UpdateData is called.
            if(_Component != source)
            {
                _Component = source;
            }
        }
        private void UpdateData(BaseComponent source)
        {
            if(source == null)
            {
                return;
            }
            // The panel expects an SF_Calibration; all PropValue access below goes through this
            // cast.
            SF_Calibration calibration = source as SF_Calibration;


            // Maximum is set before minimum, and the min/max check in the handlers does not run
            // because _Component is null during the load.
            MaxNUD.Value = calibration.PropValue.MaxValue;
            MinNUD.Value = calibration.PropValue.MinValue;
            LengthNUD.Value = calibration.PropValue.FigureLength;
            DotNUD.Value = calibration.PropValue.DotPosition;
            TextColorBT.SelectColor = calibration.PropValue.ValueText.ForeColor;
            IsReverseCK.Checked = calibration.PropValue.IsReverse;
            IsShowCK.Checked = calibration.PropValue.IsShow;
            fontControl1.SelectFont = calibration.PropValue.ValueFont.Font;
        }
        /// <summary>
        /// Builds a localized font description from resource strings. For a bold 12 pt Arial font
        /// it is the "Font" text, " : Arial，", the "Size" text, " : 12，", the "FontStyle" text, " :
        /// ", the "Boldface" text and "。".
        /// </summary>
        private string GetTBText(System.Drawing.Font font)
        {
            string result = RM.GetString("Font") + " : " + font.Name;
            result += "，";
            result += (RM.GetString("Size") + " : " + font.Size.ToString());
            result += "，";

            result += RM.GetString("FontStyle") + " : ";
            // Bold and italic are tested together first, so a font with both gets the combined
            // text rather than only the bold one.
            if (font.Bold && font.Italic)
                result += RM.GetString("Boldface/Italic");
            else if (font.Bold)
                result += RM.GetString("Boldface");
            else if (font.Italic)
                result += RM.GetString("Italic");
            else
                result += RM.GetString("Criterion");
            result += "。";

            return result;
        }


        #endregion

        #region Event

        private void MaxNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_Calibration calibration = _Component as SF_Calibration;
            decimal olddata = calibration.PropValue.MaxValue;
            // A maximum below the current minimum is rejected by putting back the stored maximum.
            // For example, with minimum 10 and stored maximum 100, typing 5 resets the editor to
            // 100. That reset raises this handler again, and the restored value passes the check.
            if (MaxNUD.Value < MinNUD.Value)
            {
                MaxNUD.Value = olddata;
            }
            // The mask and the integer spin range keep the value whole before the conversion.
            calibration.PropValue.MaxValue = Convert.ToInt32(MaxNUD.Value);
            _ds.RedrawContent(true);
            // The project is flagged unsaved only when the designer host has one.
            if(_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void MinNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_Calibration calibration = _Component as SF_Calibration;
            decimal olddata = calibration.PropValue.MinValue;
            // Mirrors the maximum check: a minimum raised above the current maximum is replaced by
            // the stored minimum.
            if (MaxNUD.Value < MinNUD.Value)
            {
                MinNUD.Value = olddata;
            }
            calibration.PropValue.MinValue = Convert.ToInt32(MinNUD.Value);
            _ds.RedrawContent(true);
            if(_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void LengthNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;

            SF_Calibration calibration = _Component as SF_Calibration;
            // Keeps decimal places below figure length by lowering the decimals by one. For
            // example, with length 4 and decimals 3, lowering the length to 3 drops the decimals
            // to 2. That change also raises DotNUD_ValueChanged, which then finds 3 > 2 and stores
            // the decimals.
            if (LengthNUD.Value <= DotNUD.Value)
            {
                DotNUD.Value--;
                calibration.PropValue.DotPosition = Convert.ToInt32(DotNUD.Value);
            }
            calibration.PropValue.FigureLength = Convert.ToInt32(LengthNUD.Value);
            _ds.RedrawContent(true);
            if(_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void DotNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;

            SF_Calibration calibration = _Component as SF_Calibration;
            // The reverse case raises the length by one instead. For example, with length 3 and
            // decimals 2, setting decimals to 3 lifts the length to 4. The length limit of 8 stays
            // one above the decimal limit of 7, so this step always has room.
            if (LengthNUD.Value <= DotNUD.Value)
            {
                LengthNUD.Value++;
                calibration.PropValue.FigureLength = Convert.ToInt32(LengthNUD.Value);
            }
            calibration.PropValue.DotPosition = Convert.ToInt32(DotNUD.Value);
            _ds.RedrawContent(true);
            if(_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void TextColorBT_OnColorChange(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;

            SF_Calibration calibration = _Component as SF_Calibration;

            // The chosen color is converted to the component's color type. It is then written back
            // to the button, so the button shows the color that was actually stored.
            calibration.PropValue.ValueText.ForeColor = ImageProcess.ColorConvert(TextColorBT.SelectColor, calibration.ColorType);
            TextColorBT.SelectColor = calibration.PropValue.ValueText.ForeColor;
            _ds.RedrawContent(true);
            if(_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void IsReverseCK_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;

            SF_Calibration calibration = _Component as SF_Calibration;
            calibration.PropValue.IsReverse = IsReverseCK.Checked;
            _ds.RedrawContent(true);
            if(_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void IsShowCK_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            
            SF_Calibration calibration = _Component as SF_Calibration;
            calibration.PropValue.IsShow = IsShowCK.Checked;
            _ds.RedrawContent(true);
            if(_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        public void RedrawAllContent()
        {
            IPropertyService service = (IPropertyService)ServiceManager.GetService("PropertyService");

            //
            // Use embedded resource.
            //
            string resourceSpace = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            // The resource base name is the prefix plus the current UI language, read from this
            // assembly. It is rebuilt on each call, so a language switch takes effect on the next
            // redraw.
            RM = new System.Resources.ResourceManager(resourceSpace, this.GetType().Assembly);

            this.ValueGB.Text = RM.GetString("Value");
            this.IsReverseCK.Text = RM.GetString("Reverse");
            this.IsShowCK.Text = RM.GetString("Show");
            this.labelControl1.Text = RM.GetString("VLabelItem5");
            this.labelControl2.Text = RM.GetString("VLabelItem4");
            this.labelControl3.Text = RM.GetString("VLabelItem1");
            this.labelControl4.Text = RM.GetString("VLabelItem0");
            this.labelControl5.Text = RM.GetString("VLabelItem3");
            this.labelControl6.Text = RM.GetString("VLabelItem2");
        }
		private void fontControl1_SelectFontChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;

            SF_Calibration calibration = _Component as SF_Calibration;
            // The font from the font editor is stored as the value label's font, then the surface
            // redraws.
            calibration.PropValue.ValueFont.Font = fontControl1.SelectFont;
            _ds.RedrawContent(true);
            if(_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
		#endregion

    }
}
