/*
 * Dialog that edits a sub macro's number, comment and macro text for a SubMacroManager, whose only
 * call here is GetSubMacro. The constructor works on the object returned by cloning the manager's
 * sub macro for the given number, or on a new object if none exists. OK checks that a changed
 * number is free, copies the controls into the working object and closes with DialogResult.OK.
 * After that the caller reads ID and SubMacro. The Edit button and a click on the macro text area
 * both open MacroEditorDialog, and the texts are localized on each layout pass.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.MacroEditor;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Dialog for editing a sub macro.
    /// </summary>
    public class SubMacroEditor : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
    {
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private System.Windows.Forms.Label labMacro;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The number in effect: the one given to the constructor until OK succeeds, then the
        /// number entered in the dialog.
        /// </summary>
        public int ID
        {
            get { return _id; }
        }

        public SubMacroObject SubMacro
        {
            get { return _subMacro; }
        }

        #region Variables

        int _id;
        DevExpress.XtraEditors.SpinEdit seID;
        DevExpress.XtraEditors.TextEdit teComment;
        SubMacroObject _subMacro;
        SubMacroManager _manager;

        #endregion

        #region internationalization

        /// <summary>
        /// Index 0 is the duplicate-number message body and index 1 its caption, as passed to
        /// XtraMessageBox.Show.
        /// </summary>
        string[] _messageText = new string[] { "子巨集的號碼已存在!", "錯誤" };

        #endregion

        public SubMacroEditor(SubMacroManager manager, int id)
        {
            InitializeComponent();

            _manager = manager;
            _id = id;
            // An unknown number gives a fresh SubMacroObject. Otherwise edits go to the object
            // Clone returns, not to the one the manager holds.
            if (_manager.GetSubMacro(_id) == null)
                _subMacro = new SubMacroObject();
            else
                _subMacro = (SubMacroObject)manager.GetSubMacro(_id).Clone();
            UpdateData();
        }

        #region window event handlers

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.seID = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.teComment = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.labMacro = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.seID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teComment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(8, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(88, 24);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "ID";
            // 
            // seID
            // 
            this.seID.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seID.Location = new System.Drawing.Point(100, 8);
            this.seID.Name = "seID";
            this.seID.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seID.Properties.Appearance.Options.UseFont = true;
            this.seID.Properties.Appearance.Options.UseTextOptions = true;
            this.seID.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seID.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 12F);
            this.seID.Properties.AppearanceDisabled.Options.UseFont = true;
            this.seID.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seID.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seID.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 12F);
            this.seID.Properties.AppearanceFocused.Options.UseFont = true;
            this.seID.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seID.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seID.Properties.AutoHeight = false;
            this.seID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seID.Properties.IsFloatValue = false;
            this.seID.Properties.Mask.EditMask = "d";
            this.seID.Properties.MaxValue = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.seID.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seID.Size = new System.Drawing.Size(124, 24);
            this.seID.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl2.Location = new System.Drawing.Point(8, 44);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(88, 24);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Comment";
            // 
            // teComment
            // 
            this.teComment.Location = new System.Drawing.Point(100, 44);
            this.teComment.Name = "teComment";
            this.teComment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teComment.Properties.Appearance.Options.UseFont = true;
            this.teComment.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teComment.Properties.AppearanceDisabled.Options.UseFont = true;
            this.teComment.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teComment.Properties.AppearanceFocused.Options.UseFont = true;
            this.teComment.Properties.AutoHeight = false;
            this.teComment.Size = new System.Drawing.Size(276, 24);
            this.teComment.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl3.Location = new System.Drawing.Point(8, 80);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(88, 24);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Macro";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(308, 76);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(68, 28);
            this.simpleButton1.TabIndex = 6;
            this.simpleButton1.Text = "Edit";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(308, 296);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(68, 28);
            this.simpleButton2.TabIndex = 7;
            this.simpleButton2.Text = "Cancel";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(232, 296);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(68, 28);
            this.simpleButton3.TabIndex = 8;
            this.simpleButton3.Text = "OK";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // labMacro
            // 
            this.labMacro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labMacro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labMacro.Location = new System.Drawing.Point(8, 112);
            this.labMacro.Name = "labMacro";
            this.labMacro.Size = new System.Drawing.Size(368, 180);
            this.labMacro.TabIndex = 9;
            this.labMacro.Click += new System.EventHandler(this.labMacro_Click);
            // 
            // SubMacroEditor
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(382, 331);
            this.Controls.Add(this.labMacro);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.teComment);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.seID);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubMacroEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SubMacroEditor";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SubMacroEditor_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.seID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teComment.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void UpdateData()
        {
            if (_subMacro == null)
                return;

            seID.Value = _id;
            teComment.Text = _subMacro.Comment;
            labMacro.Text = _subMacro.MacroCode;
        }

        /// <summary>
        /// The duplicate check runs only when the number changed, so keeping the sub macro's own
        /// number passes. For example, editing 5 and entering 7 while 7 exists shows the message
        /// and refocuses the number. The dialog then stays open with nothing written.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            if (_id != seID.Value)
            {
                if (_manager.GetSubMacro(Convert.ToInt32(seID.Value)) != null)
                {
                    //子巨集號碼已存在
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        Form.ActiveForm,
                        _messageText[0],
                        _messageText[1],
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                    seID.Focus();
                    return;
                }
            }
            // Fields are copied only after validation passes, so a rejected OK leaves _id and the
            // comment untouched.
            _id = Convert.ToInt32(seID.Value);
            _subMacro.Comment = teComment.Text;
            _subMacro.MacroCode = labMacro.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Whatever MacroText holds when the inner dialog closes is stored in the working object
        /// and shown in the label. The inner dialog's DialogResult is not consulted.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            MacroEditorDialog frm = new MacroEditorDialog();
            frm.MacroText = _subMacro.MacroCode;
            frm.ShowDialog(Form.ActiveForm);
            _subMacro.MacroCode = frm.MacroText;
            labMacro.Text = frm.MacroText;
            // Disposed here: under Mono a finalized owned form can fault on its finalized owner.
            frm.Dispose();
        }

        #region IRedrawAllContent 成員

        /// <summary>
        /// Loads the dialog texts from a resource set named after the current UI language, while OK
        /// and Cancel come from CommonString. The resources are released once read.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService sysConfig = (IPropertyService)ServiceManager.GetService("PropertyService");
            string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
            string strRes = "Vallera.DalmeRio.Project.GuiEditor.SubMacroView.Resource." + uiLanguage;
            ResourceManager resource = new ResourceManager(strRes, this.GetType().Assembly);

            this.Text = resource.GetString("SubMacroEditor");
            labelControl1.Text = resource.GetString("ID");
            labelControl2.Text = resource.GetString("Comment");
            simpleButton1.Text = resource.GetString("Edit");
            simpleButton3.Text = CommonString.GetString("OK");
            simpleButton2.Text = CommonString.GetString("Cancel");
            resource.ReleaseAllResources();
        }
        #endregion

        /// <summary>
        /// Runs on every layout pass, so the texts are reloaded from resources each time the form
        /// lays out.
        /// </summary>
        private void SubMacroEditor_Layout(object sender, LayoutEventArgs e)
        {
            RedrawAllContent();
        }

        /// <summary>
        /// Clicking the macro text area acts exactly like the Edit button.
        /// </summary>
        private void labMacro_Click(object sender, EventArgs e)
        {
            simpleButton1_Click(sender, e);
        }
    }
}
