/*
 * A DevExpress property panel that edits the column widths, the text and selection colors and the
 * per-language font of an SF_PassWordView component on a design surface. DataSource binds the
 * component and design surface and subscribes to the project's LanguageChanged event, which
 * Dispose later removes. UpdateData copies the component's values into the editors. While it does
 * so, _Component is held at null so the editors' change handlers return early instead of writing
 * the values back. Each handler writes one value into the component, redraws the design surface
 * and notifies the designer host. RedrawAllContent loads the resource set for the UI language into
 * RM and relabels the groups; GetTBText and SetGroupBoxLB need RM loaded first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
    public class View_PassWordGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        #region Member
        /// <summary>
        /// Prefix of the resource base name; RedrawAllContent appends the workbench UI language to
        /// it.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_PassWordView.Resource.";
        private GroupControl ColumnGB;
        private GroupControl MainGB;
        private LabelControl label1;
        private LabelControl label2;
        private LabelControl label7;
        private SpinEdit TitleNUD;
        private SpinEdit DataNUD;
        private SpinEdit PowerWidthNUD;
        private LabelControl label4;
        private LabelControl label3;
        private GroupControl ChoiceGB;
        private ColorButtonEx TFColorBT;
        private ColorButtonEx TBColorBT;
        private ColorButtonEx SBColorBT;
        private ColorButtonEx SFColorBT;
        private LabelControl label5;
        private LabelControl label6;
        private Common.FontControl fontControl1;
        private LabelControl labelControl1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null until RedrawAllContent runs; GetTBText and SetGroupBoxLB read strings from it.
        /// </summary>
        private ResourceManager RM;
        /// <summary>
        /// The component being edited; it is briefly null during UpdateData, and every handler
        /// checks for that null.
        /// </summary>
        private BaseComponent _Component;
        private IDesignSurface _ds;
        /// <summary>
        /// Kept so Dispose can detach the LanguageChanged handler from the same project it was
        /// attached to.
        /// </summary>
        private IProject _project;
        #endregion

        #region Create,Destory
        public View_PassWordGeneral()
        {
            //
            // Windows Form 設計工具支援所需的方法。
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Done whether or not disposing is true, because the project's event would otherwise
            // keep holding a delegate that references this panel.
            if (_project != null)
            {
                _project.LanguageChanged -= _project_LanguageChanged;
                _project = null;
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 設計工具產生的程式碼
        /// <summary>
        /// 此為 Windows Form 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ColumnGB = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.PowerWidthNUD = new DevExpress.XtraEditors.SpinEdit();
            this.DataNUD = new DevExpress.XtraEditors.SpinEdit();
            this.TitleNUD = new DevExpress.XtraEditors.SpinEdit();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.fontControl1 = new Common.FontControl();
            this.MainGB = new DevExpress.XtraEditors.GroupControl();
            this.TBColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.TFColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.ChoiceGB = new DevExpress.XtraEditors.GroupControl();
            this.SBColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.SFColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnGB)).BeginInit();
            this.ColumnGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PowerWidthNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitleNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainGB)).BeginInit();
            this.MainGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChoiceGB)).BeginInit();
            this.ChoiceGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // ColumnGB
            // 
            this.ColumnGB.Controls.Add(this.labelControl1);
            this.ColumnGB.Controls.Add(this.PowerWidthNUD);
            this.ColumnGB.Controls.Add(this.DataNUD);
            this.ColumnGB.Controls.Add(this.TitleNUD);
            this.ColumnGB.Controls.Add(this.label7);
            this.ColumnGB.Controls.Add(this.label2);
            this.ColumnGB.Controls.Add(this.label1);
            this.ColumnGB.Controls.Add(this.fontControl1);
            this.ColumnGB.Location = new System.Drawing.Point(8, 8);
            this.ColumnGB.Name = "ColumnGB";
            this.ColumnGB.Size = new System.Drawing.Size(224, 184);
            this.ColumnGB.TabIndex = 67;
            this.ColumnGB.Text = "Column Width";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.Location = new System.Drawing.Point(8, 157);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(25, 14);
            this.labelControl1.TabIndex = 63;
            this.labelControl1.Text = "Font";
            // 
            // PowerWidthNUD
            // 
            this.PowerWidthNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.PowerWidthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.PowerWidthNUD.Location = new System.Drawing.Point(104, 112);
            this.PowerWidthNUD.Name = "PowerWidthNUD";
            this.PowerWidthNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.PowerWidthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PowerWidthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.PowerWidthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PowerWidthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.PowerWidthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PowerWidthNUD.Properties.AutoHeight = false;
            this.PowerWidthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PowerWidthNUD.Properties.Mask.EditMask = "d";
            this.PowerWidthNUD.Size = new System.Drawing.Size(112, 24);
            this.PowerWidthNUD.TabIndex = 5;
            this.PowerWidthNUD.ValueChanged += new System.EventHandler(this.PowerWidthNUD_ValueChanged);
            // 
            // DataNUD
            // 
            this.DataNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DataNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DataNUD.Location = new System.Drawing.Point(104, 72);
            this.DataNUD.Name = "DataNUD";
            this.DataNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.DataNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.DataNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.DataNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.DataNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.DataNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.DataNUD.Properties.AutoHeight = false;
            this.DataNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DataNUD.Properties.Mask.EditMask = "d";
            this.DataNUD.Size = new System.Drawing.Size(112, 24);
            this.DataNUD.TabIndex = 4;
            this.DataNUD.ValueChanged += new System.EventHandler(this.DataNUD_ValueChanged);
            // 
            // TitleNUD
            // 
            this.TitleNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TitleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TitleNUD.Location = new System.Drawing.Point(104, 32);
            this.TitleNUD.Name = "TitleNUD";
            this.TitleNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.TitleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TitleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.TitleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TitleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.TitleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TitleNUD.Properties.AutoHeight = false;
            this.TitleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.TitleNUD.Properties.Mask.EditMask = "d";
            this.TitleNUD.Size = new System.Drawing.Size(112, 24);
            this.TitleNUD.TabIndex = 3;
            this.TitleNUD.ValueChanged += new System.EventHandler(this.TitleNUD_ValueChanged);
            // 
            // label7
            // 
            this.label7.Appearance.Options.UseTextOptions = true;
            this.label7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label7.Location = new System.Drawing.Point(8, 117);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 14);
            this.label7.TabIndex = 2;
            this.label7.Text = "Authority Width";
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label2.Location = new System.Drawing.Point(8, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Password Width";
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label1.Location = new System.Drawing.Point(8, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group Index";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(104, 152);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(112, 24);
            this.fontControl1.TabIndex = 62;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // MainGB
            // 
            this.MainGB.Controls.Add(this.TBColorBT);
            this.MainGB.Controls.Add(this.TFColorBT);
            this.MainGB.Controls.Add(this.label3);
            this.MainGB.Controls.Add(this.label4);
            this.MainGB.Location = new System.Drawing.Point(240, 8);
            this.MainGB.Name = "MainGB";
            this.MainGB.Size = new System.Drawing.Size(212, 88);
            this.MainGB.TabIndex = 68;
            this.MainGB.Text = "Text";
            // 
            // TBColorBT
            // 
            this.TBColorBT.Location = new System.Drawing.Point(109, 56);
            this.TBColorBT.Name = "TBColorBT";
            this.TBColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TBColorBT.Size = new System.Drawing.Size(96, 24);
            this.TBColorBT.TabIndex = 17;
            this.TBColorBT.OnColorChanged += new System.EventHandler(this.TBColorBT_OnColorChange);
            // 
            // TFColorBT
            // 
            this.TFColorBT.Location = new System.Drawing.Point(109, 24);
            this.TFColorBT.Name = "TFColorBT";
            this.TFColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TFColorBT.Size = new System.Drawing.Size(96, 24);
            this.TFColorBT.TabIndex = 16;
            this.TFColorBT.OnColorChanged += new System.EventHandler(this.TFColorBT_OnColorChange);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label3.Location = new System.Drawing.Point(8, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "Background Color";
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label4.Location = new System.Drawing.Point(8, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 14);
            this.label4.TabIndex = 1;
            this.label4.Text = "Text Color";
            // 
            // ChoiceGB
            // 
            this.ChoiceGB.Controls.Add(this.SBColorBT);
            this.ChoiceGB.Controls.Add(this.SFColorBT);
            this.ChoiceGB.Controls.Add(this.label5);
            this.ChoiceGB.Controls.Add(this.label6);
            this.ChoiceGB.Location = new System.Drawing.Point(240, 104);
            this.ChoiceGB.Name = "ChoiceGB";
            this.ChoiceGB.Size = new System.Drawing.Size(212, 88);
            this.ChoiceGB.TabIndex = 69;
            this.ChoiceGB.Text = "Choice";
            // 
            // SBColorBT
            // 
            this.SBColorBT.Location = new System.Drawing.Point(109, 56);
            this.SBColorBT.Name = "SBColorBT";
            this.SBColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.SBColorBT.Size = new System.Drawing.Size(96, 24);
            this.SBColorBT.TabIndex = 17;
            this.SBColorBT.OnColorChanged += new System.EventHandler(this.SBColorBT_OnColorChange);
            // 
            // SFColorBT
            // 
            this.SFColorBT.Location = new System.Drawing.Point(109, 24);
            this.SFColorBT.Name = "SFColorBT";
            this.SFColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.SFColorBT.Size = new System.Drawing.Size(96, 24);
            this.SFColorBT.TabIndex = 16;
            this.SFColorBT.OnColorChanged += new System.EventHandler(this.SFColorBT_OnColorChange);
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label5.Location = new System.Drawing.Point(8, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 14);
            this.label5.TabIndex = 2;
            this.label5.Text = "Background Color";
            // 
            // label6
            // 
            this.label6.Appearance.Options.UseTextOptions = true;
            this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label6.Location = new System.Drawing.Point(8, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 14);
            this.label6.TabIndex = 1;
            this.label6.Text = "Text Color";
            // 
            // View_PassWordGeneral
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.ChoiceGB);
            this.Controls.Add(this.MainGB);
            this.Controls.Add(this.ColumnGB);
            this.Name = "View_PassWordGeneral";
            this.Size = new System.Drawing.Size(460, 200);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnGB)).EndInit();
            this.ColumnGB.ResumeLayout(false);
            this.ColumnGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PowerWidthNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitleNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainGB)).EndInit();
            this.MainGB.ResumeLayout(false);
            this.MainGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChoiceGB)).EndInit();
            this.ChoiceGB.ResumeLayout(false);
            this.ChoiceGB.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #region Properties
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }
        public IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Setting Value, SelectColor and SelectFont raises the editors' change events. Clearing
        /// _Component first makes those handlers return at once, so a refresh does not write values
        /// back, redraw or flag a project change. The component is restored afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent c = _Component;
            _Component = null;
            UpdateData(c);
            _Component = c;
        }
        /// <summary>
        /// _ds is replaced on every call, but the component and the event subscription change only
        /// when a different source is passed. This method does not refresh the editors itself.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            // Passing the same component again skips the subscription, so repeated calls do not
            // attach the LanguageChanged handler twice.
            if (_Component != source)
            {
                _Component = source;
                if (source.DesignerHost != null)
                {
                    _project = source.DesignerHost.Project;
                    _project.LanguageChanged += _project_LanguageChanged;
                }
            }
        }
        /// <summary>
        /// Returns the project's LangIndex, or 0 when the component has no designer host.
        /// UpdateData and the font handler both use it, so the font is read from and written to the
        /// same slot of PropFonts.Fonts.
        /// </summary>
        private int GetLanguageIndex(BaseComponent source)
        {
            if (source.DesignerHost != null)
            {
                return source.DesignerHost.Project.LangIndex;
            }
            else
            {
                return 0;
            }
        }
        #region UI Update
        //由上層呼叫視需要是否重新更新
        private void UpdateData(BaseComponent source)
        {
            // Reached when UpdateData runs before DataSource has bound a component.
            if (source == null)
            {
                return;
            }
            SF_PassWordView pv = source as SF_PassWordView;
            int index = this.GetLanguageIndex(source);

            //列寬度
            this.TitleNUD.Properties.MaxValue = Int32.MaxValue;
            this.TitleNUD.Value = (decimal)pv.PropPassWordView.ColumnNumberWidth;
            this.DataNUD.Properties.MaxValue = Int32.MaxValue;
            this.DataNUD.Value = (decimal)pv.PropPassWordView.ColumnPassWordWidth;
            this.PowerWidthNUD.Properties.MaxValue = Int32.MaxValue;
            this.PowerWidthNUD.Value = (decimal)pv.PropPassWordView.ColumnPowerWidth;

            // Text colors go to the Text group buttons and selection colors go to the Choice group
            // buttons.
            this.TFColorBT.SelectColor = pv.PropPassWordView.TextColor.ForeColor;
            this.TBColorBT.SelectColor = pv.PropPassWordView.TextColor.BackColor;

            this.SFColorBT.SelectColor = pv.PropPassWordView.SelectColor.ForeColor;
            this.SBColorBT.SelectColor = pv.PropPassWordView.SelectColor.BackColor;

            // Shows the font for the current language; for example, with LangIndex 2 the editor
            // shows Fonts[2].
            this.fontControl1.SelectFont = pv.PropFonts.Fonts[index];
        }
        #endregion
        /// <summary>
        /// Builds a localized line such as "Font : name，Size : 12，FontStyle : style。" using
        /// full-width punctuation. Bold plus italic is tested first, so a bold italic font gets the
        /// combined string rather than only "Boldface".
        /// </summary>
        private string GetTBText(Font font)
        {
            string description;
            description = RM.GetString("Font") + " : " + font.Name;
            description += "，";
            description += RM.GetString("Size") + " : " + font.Size.ToString();
            description += "，";
            description += RM.GetString("FontStyle") + " : ";
            if (font.Bold && font.Italic)
            {
                description += RM.GetString("Boldface/Italic");
            }
            else if (font.Bold)
            {
                description += RM.GetString("Boldface");
            }
            else if (font.Italic)
            {
                description += RM.GetString("Italic");
            }
            else
            {
                description += RM.GetString("Criterion");
            }
            description += "。";

            return description;

        }
        /// <summary>
        /// Numbers the group's labels in Controls order, skipping non-label controls without
        /// advancing the index. In ColumnGB, labelControl1 gets key ColumnLabel0, label7 gets
        /// ColumnLabel1, label2 gets ColumnLabel2 and label1 gets ColumnLabel3.
        /// </summary>
        private void SetGroupBoxLB(GroupControl OriginGB, string SelectText)
        {
            int Indx = 0;
            string _SelectText;
            foreach (Control c in OriginGB.Controls)
            {
                if (c is LabelControl)
                {
                    _SelectText = SelectText + Convert.ToString(Indx);
                    c.Text = RM.GetString(_SelectText);
                    Indx++;
                }
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// The three width handlers share one pattern: skip when nothing is bound or a refresh is
        /// running, store the rounded integer, redraw, then notify the host if there is one. _ds
        /// must already have been set by DataSource.
        /// </summary>
        private void TitleNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_PassWordView pv = _Component as SF_PassWordView;
            // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the
            // even value; the "d" mask normally keeps the value whole anyway.
            pv.PropPassWordView.ColumnNumberWidth = Convert.ToInt32(this.TitleNUD.Value);

            // Redraws the design surface so the new width appears before the project is flagged as
            // changed.
            _ds.RedrawContent(true);

            // DesignerHost is checked here, as in GetLanguageIndex.
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        private void DataNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_PassWordView pv = _Component as SF_PassWordView;
            pv.PropPassWordView.ColumnPassWordWidth = Convert.ToInt32(this.DataNUD.Value);

            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        private void PowerWidthNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_PassWordView pv = _Component as SF_PassWordView;
            pv.PropPassWordView.ColumnPowerWidth = Convert.ToInt32(this.PowerWidthNUD.Value);

            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        private void FontBT_Click(object sender, EventArgs e)
        {
        }
        private void TFColorBT_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_PassWordView pv = _Component as SF_PassWordView;
            // The picked color is converted for the component's ColorType before it is stored.
            pv.PropPassWordView.TextColor.ForeColor = ImageProcess.ColorConvert(this.TFColorBT.SelectColor, this.Component.ColorType);
            // Writes the stored value back into the button so it shows the color actually kept
            // rather than the raw pick. The other three color handlers repeat this for their own
            // property.
            this.TFColorBT.SelectColor = pv.PropPassWordView.TextColor.ForeColor;

            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        private void TBColorBT_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_PassWordView pv = _Component as SF_PassWordView;
            pv.PropPassWordView.TextColor.BackColor = ImageProcess.ColorConvert(this.TBColorBT.SelectColor, this.Component.ColorType);
            this.TBColorBT.SelectColor = pv.PropPassWordView.TextColor.BackColor;

            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        private void SFColorBT_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_PassWordView pv = _Component as SF_PassWordView;
            pv.PropPassWordView.SelectColor.ForeColor = ImageProcess.ColorConvert(this.SFColorBT.SelectColor, this.Component.ColorType);
            this.SFColorBT.SelectColor = pv.PropPassWordView.SelectColor.ForeColor;

            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        private void SBColorBT_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_PassWordView pv = _Component as SF_PassWordView;
            pv.PropPassWordView.SelectColor.BackColor = ImageProcess.ColorConvert(this.SBColorBT.SelectColor, this.Component.ColorType);
            this.SBColorBT.SelectColor = pv.PropPassWordView.SelectColor.BackColor;

            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        public void RedrawAllContent()
        {
            // 初始化資源
            IPropertyService Ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            // Forms the base name from the prefix plus the UI language, then loads it from this
            // control's assembly.
            String Rsc = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            RM = new ResourceManager(Rsc, this.GetType().Assembly);

            // 設定顯示文字
            this.ColumnGB.Text = RM.GetString("Column");
            this.labelControl1.Text = RM.GetString("Font");

            this.MainGB.Text = RM.GetString("Main");
            this.ChoiceGB.Text = RM.GetString("Choice");

            // SetGroupBoxLB runs after the line above, so ColumnLabel0 replaces the "Font" text
            // just set on labelControl1.
            this.SetGroupBoxLB(this.ColumnGB, "ColumnLabel");
            // MainGB and ChoiceGB use the same key prefix, so label3 and label5 both get
            // TextColor0, and label4 and label6 both get TextColor1.
            this.SetGroupBoxLB(this.MainGB, "TextColor");
            this.SetGroupBoxLB(this.ChoiceGB, "TextColor");
        }
        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
            {
                return;
            }

            SF_PassWordView pv = _Component as SF_PassWordView;
            int index = this.GetLanguageIndex(this._Component);
            // Only the current language's slot is replaced; fonts stored for the other languages
            // are unchanged.
            pv.PropFonts.Fonts[index] = this.fontControl1.SelectFont;

            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        /// <summary>
        /// Refreshes every editor when the project language changes so the font editor shows the
        /// slot for the new LangIndex; the UpdateData guard stops the refresh from writing values
        /// back.
        /// </summary>
        void _project_LanguageChanged(object sender, EventArgs e)
        {
            UpdateData();
        }
        #endregion
    }
}
