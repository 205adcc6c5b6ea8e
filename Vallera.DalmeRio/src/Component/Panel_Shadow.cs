/*
 * A WinForms control edits a shadow setting held in a Prop_Shadow object: whether it is used, its
 * color, and its X and Y offsets. Assigning PropShadow loads that object's values into the
 * editors. Each editor's change handler writes its value back into the same object and raises
 * DataChanged. RedrawAllContent reloads the captions from a resource set picked by the interface
 * language. The Component field must be set before the color is changed, because the color handler
 * reads its ColorType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class Panel_Shadow : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
        private IPropertyService _ps = null;
        public BaseComponent Component = null;
        private DevExpress.XtraEditors.CheckEdit cb_shadow;
        private DevExpress.XtraEditors.LabelControl label1;
        private Vallera.DalmeRio.UI.ColorButtonEx colorButton3;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
        private DevExpress.XtraEditors.SpinEdit numericUpDown2;
        private DevExpress.XtraEditors.PanelControl panel1;

        private Prop_Shadow _propShadow = null;
        /// <summary>
        /// 陰影內容
        /// </summary>
        public Prop_Shadow PropShadow
        {
            get { return _propShadow; }
            set 
            {
                // Only a different instance reloads the editors. If a caller changes the current
                // object in place, it must call ValueUpdate itself to refresh the controls.
                if (_propShadow != value)
                {
                    _propShadow = value;
                    ValueUpdate();
                }
            }
        }

        /// <summary>
        /// 陰影設定變更時觸發。
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Listeners get this control as sender, and by then the bound object already holds the new
        /// value.
        /// </summary>
        private void OnDataChanged(EventArgs arg)
        {
            if (DataChanged != null)
            {
                DataChanged(this, arg);
            }
        }


        /// <summary>
        /// 建構函式
        /// </summary>
        public Panel_Shadow()
        {
            InitializeComponent();

            // These lines must run after InitializeComponent, which caps both editors at 100.
            // Widening the range to the full int span allows negative offsets and offsets over
            // 100.
            numericUpDown1.Properties.MaxValue = int.MaxValue;
            numericUpDown1.Properties.MinValue = int.MinValue;
            numericUpDown2.Properties.MaxValue = int.MaxValue;
            numericUpDown2.Properties.MinValue = int.MinValue;
        }
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼
        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            cb_shadow = new DevExpress.XtraEditors.CheckEdit();
            panel1 = new DevExpress.XtraEditors.PanelControl();
            numericUpDown2 = new DevExpress.XtraEditors.SpinEdit();
            numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            label5 = new DevExpress.XtraEditors.LabelControl();
            label4 = new DevExpress.XtraEditors.LabelControl();
            colorButton3 = new Vallera.DalmeRio.UI.ColorButtonEx();
            label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(cb_shadow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panel1)).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1.Properties)).BeginInit();
            SuspendLayout();
            //
            // cb_shadow
            //
            cb_shadow.Location = new System.Drawing.Point(0, 0);
            cb_shadow.Name = "cb_shadow";
            cb_shadow.Properties.Caption = "啟用";
            cb_shadow.Size = new System.Drawing.Size(160, 19);
            cb_shadow.TabIndex = 7;
            cb_shadow.CheckedChanged += new System.EventHandler(this.cb_shadow_CheckedChanged);
            //
            // panel1
            //
            panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            panel1.Controls.Add(numericUpDown2);
            panel1.Controls.Add(numericUpDown1);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(colorButton3);
            panel1.Controls.Add(label1);
            panel1.Location = new System.Drawing.Point(0, 24);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(208, 112);
            panel1.TabIndex = 8;
            //
            // numericUpDown2
            //
            numericUpDown2.EditValue = decimal.Zero;
            numericUpDown2.ImeMode = ImeMode.Off;
            numericUpDown2.Location = new System.Drawing.Point(88, 80);
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Properties.Appearance.Options.UseTextOptions = true;
            numericUpDown2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            numericUpDown2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            numericUpDown2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            numericUpDown2.Properties.AppearanceFocused.Options.UseTextOptions = true;
            numericUpDown2.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            numericUpDown2.Properties.AutoHeight = false;
            numericUpDown2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numericUpDown2.Properties.Mask.EditMask = "d";
            numericUpDown2.Properties.MaxValue = 100;
            numericUpDown2.Size = new System.Drawing.Size(104, 24);
            numericUpDown2.TabIndex = 15;
            numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            //
            // numericUpDown1
            //
            numericUpDown1.EditValue = decimal.Zero;
            numericUpDown1.ImeMode = ImeMode.Off;
            numericUpDown1.Location = new System.Drawing.Point(88, 48);
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Properties.Appearance.Options.UseTextOptions = true;
            numericUpDown1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            numericUpDown1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            numericUpDown1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            numericUpDown1.Properties.AppearanceFocused.Options.UseTextOptions = true;
            numericUpDown1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            numericUpDown1.Properties.AutoHeight = false;
            numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numericUpDown1.Properties.Mask.EditMask = "d";
            numericUpDown1.Properties.MaxValue = 100;
            numericUpDown1.Size = new System.Drawing.Size(104, 24);
            numericUpDown1.TabIndex = 14;
            numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            //
            // label5
            //
            label5.Appearance.Options.UseTextOptions = true;
            label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            label5.Location = new System.Drawing.Point(16, 85);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(31, 14);
            label5.TabIndex = 13;
            label5.Text = "X位移";
            //
            // label4
            //
            label4.Appearance.Options.UseTextOptions = true;
            label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            label4.Location = new System.Drawing.Point(16, 53);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(32, 14);
            label4.TabIndex = 12;
            label4.Text = "Y位移";
            //
            // colorButton3
            //
            colorButton3.Location = new System.Drawing.Point(88, 16);
            colorButton3.Name = "colorButton3";
            colorButton3.SelectColor = System.Drawing.SystemColors.Control;
            colorButton3.Size = new System.Drawing.Size(104, 24);
            colorButton3.TabIndex = 11;
            colorButton3.OnColorChanged += new System.EventHandler(this.colorButton3_OnColorChange);
            //
            // label1
            //
            label1.Appearance.Options.UseTextOptions = true;
            label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            label1.Location = new System.Drawing.Point(16, 21);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(48, 14);
            label1.TabIndex = 0;
            label1.Text = "陰影色彩";
            //
            // Panel_Shadow
            //
            Controls.Add(panel1);
            Controls.Add(cb_shadow);
            Name = "Panel_Shadow";
            Size = new System.Drawing.Size(208, 136);
            ((System.ComponentModel.ISupportInitialize)(cb_shadow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panel1)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1.Properties)).EndInit();
            ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 根據實際陰影狀態更新數值
        /// </summary>
        public void ValueUpdate()
        {
            // The field is cleared while the editors are filled so that the change handlers they
            // trigger return early. Without this, loading would write the values back into the
            // object and raise DataChanged. The field is restored afterwards.
            Prop_Shadow shadow = _propShadow;
            _propShadow = null;
            ValueUpdate(shadow);
            _propShadow = shadow;
        }
        /// <summary>
        /// 根據實際陰影狀態更新數值
        /// </summary>
        /// <param name="source">目前設定的陰影內容</param>
        private void ValueUpdate(Prop_Shadow source)
        {
            // With a null source the editors keep whatever they showed before.
            if (source == null)
                return;

            //是否啟用陰影
            cb_shadow.Checked = source.IsUse;
            // The offset and color editors are usable only while the shadow is enabled.
            panel1.Enabled = source.IsUse;

            //陰影顏色
            colorButton3.SelectColor = source.ShadowColor;

            //Y位移
            numericUpDown1.Value = (decimal)source.Offset_Y;

            //X位移
            numericUpDown2.Value = (decimal)source.Offset_X;
        }



        /// <summary>
        /// 重新繪製先前所有設定。
        /// </summary>
        public void RedrawAllContent()
        {
            // The service is looked up by name each time the captions are redrawn.
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");					// 取得屬性服務
            // The resource set is chosen by interface language; for "en" this gives
            // "Vallera.DalmeRio.Component.en", and that set must hold every key read below.
            string resourceName = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
            // A new ResourceManager is built on every call and reads from the assembly that holds
            // this control's type.
            ResourceManager rm = new ResourceManager(resourceName, this.GetType().Assembly);

            //啟用陰影
            cb_shadow.Text = rm.GetString("StartUsing");

            //Y位移
            label4.Text = rm.GetString("Y Offset");

            //X位移
            label5.Text = rm.GetString("X Offset");

            //陰影色彩
            label1.Text = rm.GetString("shadowColor");
        }




        #region 事件
        //啟用陰影
        private void cb_shadow_CheckedChanged(object sender, System.EventArgs e)
        {
            // Also skips while ValueUpdate is loading values, because the field is null then.
            if (_propShadow == null)
                return;

            _propShadow.IsUse = cb_shadow.Checked;
            panel1.Enabled = cb_shadow.Checked;
            OnDataChanged(EventArgs.Empty);
        }
        //陰影顏色
        private void colorButton3_OnColorChange(object sender, EventArgs e)
        {
            if (_propShadow == null)
                return;

            // The picked color is first converted according to the bound component's ColorType and
            // shown in the button. The stored color is always the converted one.
            colorButton3.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(colorButton3.SelectColor, this.Component.ColorType);
            _propShadow.ShadowColor = colorButton3.SelectColor;
            OnDataChanged(EventArgs.Empty);
        }
        //Y位移
        private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
        {
            if (_propShadow == null)
                return;

            // The spin editor is bound to Offset_Y. Convert.ToInt32 rounds a decimal to the
            // nearest integer, with halves going to even, so 2.5 becomes 2 and 3.5 becomes 4.
            _propShadow.Offset_Y = Convert.ToInt32(numericUpDown1.Value);
            OnDataChanged(EventArgs.Empty);
        }
        //X位移
        private void numericUpDown2_ValueChanged(object sender, System.EventArgs e)
        {
            if (_propShadow == null)
                return;

            // The second spin editor feeds Offset_X and uses the same rounding as the Y offset.
            _propShadow.Offset_X = Convert.ToInt32(numericUpDown2.Value);
            OnDataChanged(EventArgs.Empty);
        }
        #endregion
    }
}
