/*
 * A size editor panel that shows a selected component's width and height in two spin editors and
 * writes user edits back to it. Assigning Component calls ValueUpdate. ValueUpdate first clamps
 * the component's size to fit inside its parent, then loads the editors while _Component is
 * briefly null, so the ValueChanged handlers ignore that load. When the user changes a value, the
 * handlers reject sizes that reach past the parent's right or bottom edge, apply the size through
 * Transform and raise DataChanged. RedrawAllContent relabels the group and labels from language
 * resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 此 Panel 用來顯示與設定 Control 的大小
    /// </summary>
    public class Panel_Size : XtraUserControl, IRedrawAllContent
    {
        /// <summary>
        /// Component Property Service
        /// </summary>
        IPropertyService _ps = null;
        #region =========== private member ==================

        private SF_NumericUpDown num_Height0;
        private SF_NumericUpDown num_Width0;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.GroupBox groupBox10;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private LabelControl label4;
        private SpinEdit num_Width;
        private LabelControl label3;
        private SpinEdit num_Height;
        /// <summary>
        /// The component being edited. Null means nothing is selected, and both value handlers
        /// return at once while it is null.
        /// </summary>
        private BaseComponent _Component;
        private System.ComponentModel.IContainer components;
        #endregion

        #region ========== public member ===================
        /// <summary>
        /// Component Prpoerty
        /// </summary>
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
            set
            {
                // Reassigning the same component does not reload the editors.
                if (_Component != value)
                {
                    _Component = value;
                    ValueUpdate();
                }
            }
        }
        #endregion
        /// <summary>
        /// Property change event handler
        /// </summary>
        public event EventHandler DataChanged;
        /// <summary>
        /// Raised after every width or height edit the handlers process.
        /// </summary>
        void OnDataChanged(EventArgs arg)
        {
            if (DataChanged != null)
                DataChanged(this, arg);
        }

        /// <summary>
        /// 建構 Panel_Size 物件
        /// </summary>
        public Panel_Size()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清除資源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// 此為設計工具支援所必需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.num_Height0 = new Vallera.DalmeRio.UI.SF_NumericUpDown(this.components);
            this.num_Width0 = new Vallera.DalmeRio.UI.SF_NumericUpDown(this.components);
            this.label30 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.num_Height = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.num_Width = new DevExpress.XtraEditors.SpinEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.num_Height0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Width0)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Height.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Width.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // num_Height0
            // 
            this.num_Height0.Location = new System.Drawing.Point(72, 64);
            this.num_Height0.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.num_Height0.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Height0.Name = "num_Height0";
            this.num_Height0.Size = new System.Drawing.Size(96, 21);
            this.num_Height0.TabIndex = 11;
            this.num_Height0.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.num_Height0.ValueChanged += new System.EventHandler(this.num_Height_ValueChanged);
            // 
            // num_Width0
            // 
            this.num_Width0.Location = new System.Drawing.Point(72, 24);
            this.num_Width0.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.num_Width0.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Width0.Name = "num_Width0";
            this.num_Width0.Size = new System.Drawing.Size(96, 21);
            this.num_Width0.TabIndex = 10;
            this.num_Width0.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Width0.ValueChanged += new System.EventHandler(this.num_Width_ValueChanged);
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(16, 64);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(48, 24);
            this.label30.TabIndex = 9;
            this.label30.Text = "高度";
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(16, 24);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(48, 24);
            this.label40.TabIndex = 8;
            this.label40.Text = "寬度";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.num_Height0);
            this.groupBox10.Controls.Add(this.num_Width0);
            this.groupBox10.Controls.Add(this.label30);
            this.groupBox10.Controls.Add(this.label40);
            this.groupBox10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox10.Location = new System.Drawing.Point(0, 256);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(184, 104);
            this.groupBox10.TabIndex = 20;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "groupBox1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.num_Height);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.num_Width);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(184, 104);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.Text = "groupControl1";
            // 
            // num_Height
            // 
            this.num_Height.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Height.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.num_Height.Location = new System.Drawing.Point(72, 72);
            this.num_Height.Name = "num_Height";
            this.num_Height.Properties.Appearance.Options.UseTextOptions = true;
            this.num_Height.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.num_Height.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.num_Height.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.num_Height.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.num_Height.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.num_Height.Properties.AutoHeight = false;
            this.num_Height.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.num_Height.Properties.Mask.EditMask = "d";
            this.num_Height.Properties.MaxValue = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.num_Height.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Height.Size = new System.Drawing.Size(100, 24);
            this.num_Height.TabIndex = 3;
            this.num_Height.ValueChanged += new System.EventHandler(this.num_Height_ValueChanged);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(16, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "高度";
            // 
            // num_Width
            // 
            this.num_Width.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Width.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.num_Width.Location = new System.Drawing.Point(72, 32);
            this.num_Width.Name = "num_Width";
            this.num_Width.Properties.Appearance.Options.UseTextOptions = true;
            this.num_Width.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.num_Width.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.num_Width.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.num_Width.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.num_Width.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.num_Width.Properties.AutoHeight = false;
            this.num_Width.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.num_Width.Properties.Mask.EditMask = "d";
            this.num_Width.Properties.MaxValue = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.num_Width.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Width.Size = new System.Drawing.Size(100, 24);
            this.num_Width.TabIndex = 1;
            this.num_Width.ValueChanged += new System.EventHandler(this.num_Width_ValueChanged);
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(16, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "寬度";
            // 
            // Panel_Size
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox10);
            this.Name = "Panel_Size";
            this.Size = new System.Drawing.Size(184, 104);
            ((System.ComponentModel.ISupportInitialize)(this.num_Height0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Width0)).EndInit();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Height.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Width.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Value Update
        /// </summary>
        public void ValueUpdate()
        {
            BaseComponent source = null;
            source = _Component;
            // Clearing the field makes both ValueChanged handlers return at once when the editors
            // are set below. Loading values therefore neither calls Transform nor raises
            // DataChanged, and the field is restored afterwards.
            _Component = null;
            this.ValueUpdate(source);            
            _Component = source;
        }

        /// <summary>
        /// Update the panel data based on the select componet value.
        /// </summary>
        private void ValueUpdate(BaseComponent source)
        {
            if (source == null)
                return;
            // Group components get disabled size editors, but their values are still loaded.
            if (source.IsGroup)
            {
                num_Height.Enabled = false;
                num_Width.Enabled = false;
            }
            else
            {
                num_Height.Enabled = true;
                num_Width.Enabled = true;
            }

            // The component is shrunk to fit its parent by assigning Width and Height directly,
            // before the editors show the values.
            if (source.Parent.Width - source.Width < 0)
                source.Width = source.Parent.Width;
            if (source.Parent.Height - source.Height < 0)
                source.Height = source.Parent.Height;
            // When the component passes the parent's right edge, its width becomes the parent
            // width minus Left minus 2. For example, parent 100 and Left 30 give a width of 68.
            if (source.Parent.Width - source.Right < 0)
                source.Width = source.Width + (source.Parent.Width - source.Left-source.Width)-2;
            if (source.Parent.Height - source.Bottom < 0)
                source.Height = source.Height + (source.Parent.Height - source.Top - source.Height)-2;
            // Sizes are forced to at least 1, which matches the editors' minimum.
            if (source.Width <= 0)
                source.Width = 1;
            if (source.Height <= 0)
                source.Height = 1;

            num_Height.Value = source.Height;
            num_Width.Value = source.Width;
        }

        /// <summary>
        /// User change the width property
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void num_Width_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            int oldVal = _Component.Width;
            // Rejects a width that would pass the parent's right edge. With parent width 200, Left
            // 150 and a new value of 60, the result is -10, so the editor is reset to the old
            // width.
            if ((_Component.Parent.Width - _Component.Left) - num_Width.Value < 0)
            {
                num_Width.Value = oldVal;
            }
            // The position is kept and only the size changes; after a reset, this applies the old
            // width again.
            _Component.Transform(new Point(_Component.Left, _Component.Top), new Size(Convert.ToInt32(num_Width.Value),
                _Component.Height));
            // DataChanged is raised even when the value was reset.
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// User change the height property
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void num_Height_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            int oldVal = _Component.Height;
            // The same check as for width, against the parent's bottom edge, using Top and the new
            // height.
            if ((_Component.Parent.Height - _Component.Top) - num_Height.Value < 0)
            {
                num_Height.Value = oldVal;
            }
            _Component.Transform(new Point(_Component.Left, _Component.Top), new Size(_Component.Width,
                Convert.ToInt32(num_Height.Value)));
            OnDataChanged(EventArgs.Empty);
        }

        #region  IRedrawAllContent 成員

        public void RedrawAllContent()
        {
            // The property service is fetched and kept in _ps on each redraw.
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource base name follows the UI language. For example, "en" gives
            // "Vallera.DalmeRio.Component.en". If no such resources exist, GetString throws. A
            // missing key returns null.
            string languageKey = "Vallera.DalmeRio.Component." +
                ServiceManager.WorkbenchService.UiLanguage;
            // Resources are looked up in the assembly that defines this panel.
            System.Resources.ResourceManager resg =
                new System.Resources.ResourceManager(languageKey, this.GetType().Assembly);

            // Each caption is replaced on every call, so calling this again after the UI language
            // changes relabels the panel.
            groupBox1.Text = resg.GetString("Size");
            label4.Text = resg.GetString("Width");
            label3.Text = resg.GetString("Height");
        }

        #endregion
    }
}
