/*
 * Provides a property panel whose single drop-down edits the RemoveType of a FunRemoveAlarmData.
 * Combo index and RemoveType are offset by one, so index 0 maps to type 1. While the combo is
 * being loaded from a function, _propFunction is held at null, so the SelectedIndexChanged handler
 * returns early instead of writing the loading value back. RedrawAllContent relabels the controls
 * from localized resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Component.Buttons
{
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.UI;
    using Vallera.DalmeRio.Property;
    using Vallera.DalmeRio.Project;

    public class RemoveAlarmDataPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
    {
        #region Varable
        private System.ComponentModel.Container components = null;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
        private IPropertyService _ps = null;		// PropertyGrid Service
        private FunRemoveAlarmData _propFunction = null;
        public IProject Project = null;
        #endregion

        #region Property
        /// <summary>
        /// 取得或設定目前由 RemoveAlarm 面板所設定的 FunRemoveAlarm function
        /// </summary>
        public FunRemoveAlarmData PropFunction
        {
            get { return this._propFunction; }
            set
            {
                // Assigning the instance already held does nothing, so the combo is not reloaded.
                if (this._propFunction == value) return;
                // Cleared before loading so the change handler triggered by setting SelectedIndex
                // cannot write to the old or new function.
                this._propFunction = null;

                // A null value leaves the combo showing its previous selection, while the field
                // becomes null.
                this.Intenal_UpdateData(value);
                this._propFunction = value;
            }
        }
        #endregion

        #region Constructor/Destructor
        public RemoveAlarmDataPanel()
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
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(0, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "Remove type";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.Location = new System.Drawing.Point(112, 0);
            this.comboBox1.Name = "comboBox1";
            // 
            // comboBox1.Properties
            // 
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "全部",
            "當日警報"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(160, 24);
            this.comboBox1.TabIndex = 5;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // RemoveAlarmDataPanel
            // 
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Name = "RemoveAlarmDataPanel";
            this.Size = new System.Drawing.Size(280, 32);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void Intenal_UpdateData(FunRemoveAlarmData data)
        {
            if (data == null) return;
            // Maps type to index, for example RemoveType 2 selects index 1.
            comboBox1.SelectedIndex = data.RemoveType - 1;
        }

        /// <summary>
        /// Reloads the combo from the current function with the same suppression, for use after
        /// RemoveType has changed elsewhere.
        /// </summary>
        public void UpdateData()
        {
            FunRemoveAlarmData fun = this._propFunction;
            this._propFunction = null;
            Intenal_UpdateData(fun);
            this._propFunction = fun;
        }

        public void RedrawAllContent()
        {
            this._ps = ServiceManager.GetService("PropertyService") as IPropertyService;
            // Resource base name is built from the workbench UI language; the lookup uses the
            // assembly that holds ChangeScreenPanel.
            string resfile = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(resfile, typeof(ChangeScreenPanel).Assembly);

            label2.Text = rm.GetString("14_RemoveType");
            // The selection is saved before the items are renamed and restored afterwards;
            // restoring fires the change handler, which writes selIndex + 1 back when a function
            // is attached.
            int selIndex = comboBox1.SelectedIndex;
            for (int i = 0; i < this.comboBox1.Properties.Items.Count; i++)
            {
                // Keys run 14_Type_0, 14_Type_1 and so on, one per existing item.
                this.comboBox1.Properties.Items[i] = rm.GetString("14_Type_" + i.ToString());
            }
            comboBox1.SelectedIndex = selIndex;
        }

        private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (this._propFunction == null) return;
            // Index to type, for example index 0 gives RemoveType 1; with no selection the index
            // is -1, giving 0.
            this._propFunction.RemoveType = comboBox1.SelectedIndex + 1;
        }
    }
}
