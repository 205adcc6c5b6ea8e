/*
 * Provides the wizard's two pages: a first page where the source and destination .SFP paths are
 * picked through file dialogs, and a second page that shows a localized success or failure
 * message. The tab headers are hidden, so the host switches pages only through Step, which clamps
 * indexes past the end to the last page. Every text change in either path box, whether from a
 * dialog or from the SrcPatch/DestPatch setters, is forwarded to subscribers of the matching path
 * event with the box's current text. Captions and result messages come from the language resource
 * chosen by ProgramMain.cmd_lng.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;

namespace ProjectConvert.Screen
{
    /// <summary><para>WelCome Display.</para></summary>
    public class WelCome : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
    {
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ButtonEdit src_be;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.ButtonEdit dest_be;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraTab.XtraTabPage Step1;
        private DevExpress.XtraTab.XtraTabPage Step2;
        private DevExpress.XtraTab.XtraTabControl StepControl;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Hold only values assigned through SrcPatch and DestPatch; dialog picks change the boxes
        /// and raise the events but leave these fields as they were.
        /// </summary>
        private string fCmd_Src = "";
        private string fCmd_Dest = "";
        /// <summary>
        /// Localized result messages loaded by RedrawAllContent and shown by SetEndResult.
        /// </summary>
        private string SuccessStr;
        private string FailStr;
        /// <summary>
        /// Backing delegates for the custom path events, null until a handler is added.
        /// </summary>
        private WelComeChangedEventHandler SrcPathEvent = null;
        private WelComeChangedEventHandler DestPathEvent = null;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 建構WelCome.
        /// </summary>
        public WelCome()
        {
            // 設置組件初始化.
            InitializeComponent();

            // With the headers hidden, Step is the only way to change pages.
            StepControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            RedrawAllContent();
        }

        /// <summary>
        /// 清理所有正被使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

        }

        #region 組件設計器所產生的程式碼
        /// <summary>
        /// 設計器支援所必須的方法 - 不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            StepControl = new DevExpress.XtraTab.XtraTabControl();
            Step1 = new DevExpress.XtraTab.XtraTabPage();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            dest_be = new DevExpress.XtraEditors.ButtonEdit();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            src_be = new DevExpress.XtraEditors.ButtonEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            Step2 = new DevExpress.XtraTab.XtraTabPage();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(StepControl)).BeginInit();
            StepControl.SuspendLayout();
            Step1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dest_be.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(src_be.Properties)).BeginInit();
            Step2.SuspendLayout();
            SuspendLayout();
            // 
            // StepControl
            // 
            StepControl.Dock = System.Windows.Forms.DockStyle.Fill;
            StepControl.Location = new System.Drawing.Point(0, 0);
            StepControl.Name = "StepControl";
            StepControl.SelectedTabPage = Step1;
            StepControl.ShowToolTips = DevExpress.Utils.DefaultBoolean.False;
            StepControl.Size = new System.Drawing.Size(425, 325);
            StepControl.TabIndex = 0;
            StepControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            Step1,
            Step2});
            StepControl.Text = "StepControl";
            // 
            // Step1
            // 
            Step1.Controls.Add(groupControl2);
            Step1.Controls.Add(groupControl1);
            Step1.Controls.Add(labelControl3);
            Step1.Name = "Step1";
            Step1.Size = new System.Drawing.Size(416, 294);
            Step1.Text = "Step 1";
            Step1.Paint += new System.Windows.Forms.PaintEventHandler(this.Step1_Paint);
            // 
            // groupControl2
            // 
            groupControl2.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            groupControl2.Controls.Add(dest_be);
            groupControl2.Location = new System.Drawing.Point(5, 165);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(410, 60);
            groupControl2.TabIndex = 7;
            groupControl2.Text = "Destination File Patch";
            // 
            // dest_be
            // 
            dest_be.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            dest_be.Location = new System.Drawing.Point(10, 25);
            dest_be.Name = "dest_be";
            dest_be.Properties.AutoHeight = false;
            dest_be.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dest_be.Properties.ReadOnly = true;
            dest_be.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.dest_be_Properties_ButtonClick);
            dest_be.Size = new System.Drawing.Size(395, 25);
            dest_be.TabIndex = 2;
            dest_be.TextChanged += new System.EventHandler(this.dest_be_EditValueChanged);
            // 
            // groupControl1
            // 
            groupControl1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            groupControl1.Controls.Add(src_be);
            groupControl1.Location = new System.Drawing.Point(5, 100);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(410, 60);
            groupControl1.TabIndex = 6;
            groupControl1.Text = "Source File Patch";
            // 
            // src_be
            // 
            src_be.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            src_be.Location = new System.Drawing.Point(10, 25);
            src_be.Name = "src_be";
            src_be.Properties.AutoHeight = false;
            src_be.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            src_be.Properties.ReadOnly = true;
            src_be.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.src_be_Properties_ButtonClick);
            src_be.Size = new System.Drawing.Size(395, 25);
            src_be.TabIndex = 1;
            src_be.TextChanged += new System.EventHandler(this.src_be_EditValueChanged);
            // 
            // labelControl3
            // 
            labelControl3.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            labelControl3.Location = new System.Drawing.Point(10, 10);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(400, 85);
            labelControl3.TabIndex = 5;
            labelControl3.Text = "歡迎使用專案升級程式 請選取來源檔案及目的檔案 並按下開始鈕後執行轉換";
            // 
            // Step2
            // 
            Step2.Controls.Add(labelControl2);
            Step2.Name = "Step2";
            Step2.Size = new System.Drawing.Size(416, 294);
            Step2.Text = "Step 2";
            // 
            // labelControl2
            // 
            labelControl2.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            labelControl2.Location = new System.Drawing.Point(10, 10);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(400, 280);
            labelControl2.TabIndex = 6;
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = "SFP";
            openFileDialog1.Filter = "*.SFP|*.SFP";
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.DefaultExt = "SFP";
            saveFileDialog1.Filter = "*.SFP|*.SFP";
            // 
            // WelCome
            // 
            Controls.Add(StepControl);
            Name = "WelCome";
            Size = new System.Drawing.Size(425, 325);
            ((System.ComponentModel.ISupportInitialize)(StepControl)).EndInit();
            StepControl.ResumeLayout(false);
            Step1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dest_be.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(src_be.Properties)).EndInit();
            Step2.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        private void src_be_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The box is read-only, so this dialog and the SrcPatch setter are the only ways its
            // path changes; a cancelled dialog leaves it as it is.
            if (openFileDialog1.ShowDialog(Form.ActiveForm) == DialogResult.OK)
            {
                src_be.Text = openFileDialog1.FileName;
            }
        }

        private void dest_be_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (saveFileDialog1.ShowDialog(Form.ActiveForm) == DialogResult.OK)
            {
                dest_be.Text = saveFileDialog1.FileName;
            }
        }

        private void src_be_EditValueChanged(object sender, System.EventArgs e)
        {
            if (SrcPathEvent != null)
            {
                // Passes the box text rather than fCmd_Src, so subscribers also see dialog picks.
                SrcPathEvent(this,src_be.Text);
            }
        }

        private void dest_be_EditValueChanged(object sender, System.EventArgs e)
        {
            if (DestPathEvent != null)
            {
                DestPathEvent(this, dest_be.Text);
            }
        }

        public string SrcPatch // 設定原始路徑
        {
            get { return fCmd_Src; }
            set
            {
                fCmd_Src = value;
                // Assigning the box text raises TextChanged, which fires SrcPathChanged if a
                // handler is subscribed.
                src_be.Text = fCmd_Src;
            }
        }

        public string DestPatch // 設定結束路徑
        {
            get { return fCmd_Dest; }
            set
            {
                fCmd_Dest = value;
                dest_be.Text = fCmd_Dest;
            }
        }

        public int Step
        {
            get { return StepControl.SelectedTabPageIndex; }
            set 
            {
                int Value = value;
                // With two pages, a value of 5 selects index 1 and a value of 1 selects index 1;
                // values below the page count are used as given.
                if (Value < StepControl.TabPages.Count)
                {
                    StepControl.SelectedTabPageIndex = Value;
                }
                else if (StepControl.TabPages.Count > 0)
                {
                    StepControl.SelectedTabPageIndex = StepControl.TabPages.Count - 1;
                }

                // 設定StepControl 的索引	
            }
        }

        public event WelComeChangedEventHandler SrcPathChanged
        {
            add { SrcPathEvent += value; }
            remove { SrcPathEvent -= value; }
        }

        public event WelComeChangedEventHandler DestPathChanged
        {
            add { DestPathEvent += value; }
            remove { DestPathEvent -= value; }
        }

        /// <summary>
        /// Write-only: true shows SuccessStr and false shows FailStr on the second page.
        /// </summary>
        public bool SetEndResult
        {
            set
            {
                if (value) labelControl2.Text = SuccessStr;
                else labelControl2.Text = FailStr;
            }
        }

        public void RedrawAllContent()
        {
            // 設定語言
            string path = string.Format("{0}.{1}", "ProjectConvert.Resource", ProgramMain.cmd_lng);
            ResourceManager rm = new ResourceManager(path, this.GetType().Assembly);

            groupControl1.Text = rm.GetString("SFP");
            groupControl2.Text = rm.GetString("DFP");
            labelControl3.Text = rm.GetString("WelCome");
            SuccessStr = rm.GetString("Success");
            FailStr = rm.GetString("Fail");

            rm.ReleaseAllResources();
        }

        private void Step1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        
        }

    }

    /// <summary>
    /// Carries the new path text from WelCome's path events.
    /// </summary>
    public delegate void WelComeChangedEventHandler(object sender, string text);
}
