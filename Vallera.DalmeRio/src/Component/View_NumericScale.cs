/*
 * Shows and edits the gain, offset and round-off settings of an SF_Numeric component's numeric
 * scale. The host passes the component in through DataSource, and UpdateData then copies its
 * current values into the three editors. Each editor's changing handler refuses values that cannot
 * be converted, and its changed handler writes the value back to the component and marks the
 * project unsaved. RedrawAllContent reloads the label texts from a resource set chosen by the
 * workbench UI language. While _Component is null every handler returns at once, and UpdateData
 * relies on this to fill the editors without writing back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// Attribute panel for the numeric scale settings.
    /// </summary>
    public class View_NumericScale : DevExpress.XtraEditors.XtraUserControl , IAttributePanel , IRedrawAllContent
    {
        #region Windows Control Initialize

        /// <summary>
        /// Base name of the localized resources; RedrawAllContent appends the UI language to it, so
        /// a language of "en" gives "...SF_Numeric.Resource.en".
        /// </summary>
        private const string	ResourceSpace = "Vallera.DalmeRio.Component.SF_Numeric.Resource.";
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Component being edited; while it is null the editor event handlers ignore every change.
        /// </summary>
        private BaseComponent _Component = null;
        private Vallera.DalmeRio.Design.IDesignSurface _ds = null;
        private DevExpress.XtraEditors.CheckEdit ceRoundOff;
        private DevExpress.XtraEditors.SpinEdit seOffset;
        private DevExpress.XtraEditors.SpinEdit seGain;
        private DevExpress.XtraEditors.LabelControl lbOffset;
        private DevExpress.XtraEditors.LabelControl lbGain;
        private System.Resources.ResourceManager RM;
        public View_NumericScale()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ceRoundOff = new DevExpress.XtraEditors.CheckEdit();
            this.seOffset = new DevExpress.XtraEditors.SpinEdit();
            this.seGain = new DevExpress.XtraEditors.SpinEdit();
            this.lbOffset = new DevExpress.XtraEditors.LabelControl();
            this.lbGain = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ceRoundOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seOffset.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGain.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ceRoundOff
            // 
            this.ceRoundOff.Location = new System.Drawing.Point(88, 72);
            this.ceRoundOff.Name = "ceRoundOff";
            this.ceRoundOff.Properties.Caption = "Round Off";
            this.ceRoundOff.Size = new System.Drawing.Size(104, 19);
            this.ceRoundOff.TabIndex = 12;
            this.ceRoundOff.EditValueChanged += new System.EventHandler(this.ceRoundOff_EditValueChanged);
            // 
            // seOffset
            // 
            this.seOffset.EditValue = new decimal(new int[] {
                                                                0,
                                                                0,
                                                                0,
                                                                0});
            this.seOffset.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.seOffset.Location = new System.Drawing.Point(88, 40);
            this.seOffset.Name = "seOffset";
            this.seOffset.Properties.Appearance.Options.UseTextOptions = true;
            this.seOffset.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seOffset.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seOffset.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seOffset.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seOffset.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seOffset.Properties.AutoHeight = false;
            this.seOffset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                             new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seOffset.Properties.Mask.EditMask = "d";
            this.seOffset.Properties.ValidateOnEnterKey = true;
            this.seOffset.Size = new System.Drawing.Size(112, 24);
            this.seOffset.TabIndex = 11;
            this.seOffset.EditValueChanged += new System.EventHandler(this.seOffset_EditValueChanged);
            this.seOffset.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.seOffset_EditValueChanging);
            // 
            // seGain
            // 
            this.seGain.EditValue = new decimal(new int[] {
                                                              1,
                                                              0,
                                                              0,
                                                              0});
            this.seGain.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.seGain.Location = new System.Drawing.Point(88, 8);
            this.seGain.Name = "seGain";
            this.seGain.Properties.Appearance.Options.UseTextOptions = true;
            this.seGain.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seGain.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seGain.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seGain.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seGain.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seGain.Properties.AutoHeight = false;
            this.seGain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                           new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seGain.Properties.Mask.EditMask = "f6";
            this.seGain.Properties.ValidateOnEnterKey = true;
            this.seGain.Size = new System.Drawing.Size(112, 24);
            this.seGain.TabIndex = 10;
            this.seGain.EditValueChanged += new System.EventHandler(this.seGain_EditValueChanged);
            this.seGain.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.seGain_EditValueChanging);
            // 
            // lbOffset
            // 
            this.lbOffset.Appearance.Options.UseTextOptions = true;
            this.lbOffset.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lbOffset.Location = new System.Drawing.Point(8, 46);
            this.lbOffset.Name = "lbOffset";
            this.lbOffset.Size = new System.Drawing.Size(34, 14);
            this.lbOffset.TabIndex = 9;
            this.lbOffset.Text = "Offset";
            // 
            // lbGain
            // 
            this.lbGain.Appearance.Options.UseTextOptions = true;
            this.lbGain.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lbGain.Location = new System.Drawing.Point(8, 14);
            this.lbGain.Name = "lbGain";
            this.lbGain.Size = new System.Drawing.Size(0, 14);
            this.lbGain.TabIndex = 8;
            this.lbGain.Text = "Gain";
            // 
            // View_NumericScale
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.ceRoundOff);
            this.Controls.Add(this.seOffset);
            this.Controls.Add(this.seGain);
            this.Controls.Add(this.lbOffset);
            this.Controls.Add(this.lbGain);
            this.Name = "View_NumericScale";
            this.Size = new System.Drawing.Size(224, 120);
            ((System.ComponentModel.ISupportInitialize)(this.ceRoundOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seOffset.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGain.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        #region IAttributePanel Members
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }

        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        /// <summary>
        /// _Component is cleared while the editors are filled, so the EditValueChanged events
        /// raised by setting their values return early instead of writing the same values back and
        /// flagging the project unsaved; the reference is restored afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent c = _Component;
            _Component = null;
            UpdateData(c);
            _Component = c;
        }

        public void DataSource(IProject project, BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
        {
            // Only the references are stored here; the editors show the component's values after
            // UpdateData is called.
            _ds = ds;

            if ( _Component != source )
                _Component = source;
        }

        private void UpdateData(BaseComponent source)
        {
            if (source == null)
                return;


            SF_Numeric SFNumeric = source as SF_Numeric;

            // SpinEdit.Value is decimal, so the float gain is converted; the integer offset
            // converts implicitly.
            seGain.Value = Convert.ToDecimal(SFNumeric.PropNumericScale.Gain);
            seOffset.Value = SFNumeric.PropNumericScale.OffsetValue;
            ceRoundOff.Checked = SFNumeric.PropNumericScale.RoundOff;
        }

        public void RedrawAllContent()
        {
            IPropertyService p = (IPropertyService)ServiceManager.GetService("PropertyService"); ;
            string ResourcePath = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;

            // A new ResourceManager is built on every call, so a changed UI language takes effect
            // on the next redraw.
            RM = new System.Resources.ResourceManager(ResourcePath,GetType().Assembly);

            // Language
            this.lbGain.Text = RM.GetString("Gain");
            this.lbOffset.Text = RM.GetString("Offset");
            this.ceRoundOff.Text = RM.GetString("RoundOff");
            // Resource解放
            RM.ReleaseAllResources();
        }

        #endregion

        private void seGain_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (_Component == null)
                return;
            try
            {
                // Throws when the value cannot be converted to a float, so such a value is refused.
                float i = Convert.ToSingle(e.NewValue);
            }
            catch
            {
                // Cancelling keeps the editor's previous value in place of the rejected one.
                e.Cancel = true;
            }
        }

        private void seOffset_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (_Component == null)
                return;
            try
            {
                // Values outside the Int32 range, such as 3000000000, make the conversion throw
                // and are refused.
                int i = Convert.ToInt32(e.NewValue);
            }
            catch
            {
                e.Cancel = true;
            }
        }


        private void seGain_EditValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            SF_Numeric SFNumeric = _Component as SF_Numeric;

            // Gain is stored as a float, so digits beyond its precision are lost even though the
            // editor mask shows six decimals.
            SFNumeric.PropNumericScale.Gain = Convert.ToSingle(seGain.Value);

            // The project is marked unsaved only when the component's designer host has a project.
            if (SFNumeric.DesignerHost.Project != null)
                SFNumeric.DesignerHost.Project.ProjectSaved = false;
        }

        private void seOffset_EditValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            SF_Numeric SFNumeric = _Component as SF_Numeric;

            // Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going to the
            // even value, so 2.5 is stored as 2.
            SFNumeric.PropNumericScale.OffsetValue = Convert.ToInt32(seOffset.Value);

            if (SFNumeric.DesignerHost.Project != null)
                SFNumeric.DesignerHost.Project.ProjectSaved = false;
        }

        private void ceRoundOff_EditValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            SF_Numeric SFNumeric = _Component as SF_Numeric;

            SFNumeric.PropNumericScale.RoundOff = ceRoundOff.Checked;

            if (SFNumeric.DesignerHost.Project != null)
                SFNumeric.DesignerHost.Project.ProjectSaved = false;
        }

    }
}
