/*
 * Runs a two-step wizard that converts one project file into another and reports the outcome to
 * the calling process. The constructor registers the shared services, loads the embedded
 * configuration resources and the localized captions, then seeds the WelCome control with the
 * command-line paths. Path edits in the control flow back into ProgramMain's static fields through
 * the two path events, and the conversion reads those fields rather than the control's own
 * properties. The Start button runs the conversion and moves to the result page. Pressing it again
 * there sends a result message over the mail slot and closes, while Cancel sends its own message
 * at either step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Win32.IPC;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Device;

namespace ProjectConvert
{
    public class FormMain : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
    {
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private Screen.WelCome welCome1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Created once in the constructor and reused by every conversion, including a second run
        /// after going Back.
        /// </summary>
        private F7Project fProject;
        /// <summary>
        /// Outcome of the last conversion, read when the click on the result page reports the
        /// result.
        /// </summary>
        private bool success = false;
        /// <summary>
        /// Localized captions cached by RedrawAllContent so the step handlers can swap the Start
        /// button text without reloading resources.
        /// </summary>
        private string startText;
        private string finishText;

        public FormMain()
        {
            // 設置組件初始化.
            InitializeComponent();
            
            #region 初始化服務程式
            // 生成服務
            // 加入服務
            ComponentService factory = new ComponentService();
            ServiceManager.AddService(ProjectService.Projects, "ProjectService");  
            ServiceManager.AddService(ControllerManager.Controller, "ControllerManager");      
            ServiceManager.AddService(HmiManager.Hmi, "HmiManager");
            ServiceManager.AddService(factory, "ComponentService"); 
            // F7Project's language managers read the UI language (ENG unless set) through these.
            ServiceManager.AddService(new PropertyService(), "PropertyService");
            ServiceManager.AddService(new WorkbenchService(), "WorkbenchService");
            // 初始化服務系統必須在所有元件被建立後
            ServiceManager.InitializeServiceSubsystem();

            // Configuration, controller and HMI definitions are read from streams embedded in this
            // assembly under the ProjectConvert prefix.
            AppConfigService.LoadFromXml(Assembly.GetExecutingAssembly().GetManifestResourceStream("ProjectConvert.AppConfig.xml"));
            ControllerManager.Controller.LoadFromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("ProjectConvert.PLC.xml"));
            HmiManager.Hmi.LoadFromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("ProjectConvert.HMI.xml"));
            //加入Component Service
            factory = (ComponentService)ServiceManager.GetService("ComponentService");
            System.IO.Stream reader = Assembly.GetExecutingAssembly().GetManifestResourceStream("ProjectConvert.ClassRegister.xml");
            factory.LoadFromXml(reader);
            reader.Close();

            #endregion

            //初始化WelCome
            welCome1.SrcPatch = ProgramMain.cmd_src;
            welCome1.DestPatch = ProgramMain.cmd_dest;
            welCome1.Step = 0;            
            // Subscribed after the paths are seeded, so seeding does not echo back into
            // ProgramMain, but later dialog picks do.
            welCome1.SrcPathChanged += new Screen.WelComeChangedEventHandler(this.SrcPathUpdate);
            welCome1.DestPathChanged += new Screen.WelComeChangedEventHandler(this.DestPathUpdate);
            
            fProject = new F7Project();
            // 設置語言
            RedrawAllContent();
        }

        /// <summary>
        /// 清理所有正被使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate built from the same target and method compares equal, so this
                // removes the handlers added in the constructor.
                this.welCome1.SrcPathChanged -= new Screen.WelComeChangedEventHandler(this.SrcPathUpdate);
                this.welCome1.DestPathChanged -= new Screen.WelComeChangedEventHandler(this.DestPathUpdate);
                if (components != null)
                {
                    components.Dispose();
                }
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
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            welCome1 = new Screen.WelCome();
            SuspendLayout();
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            simpleButton1.Location = new System.Drawing.Point(324, 376);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(74, 29);
            simpleButton1.TabIndex = 6;
            simpleButton1.Text = "Start";
            simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            simpleButton2.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            simpleButton2.Location = new System.Drawing.Point(247, 376);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new System.Drawing.Size(73, 29);
            simpleButton2.TabIndex = 7;
            simpleButton2.Text = "<Back";
            simpleButton2.Visible = false;
            simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            simpleButton3.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            simpleButton3.Location = new System.Drawing.Point(400, 376);
            simpleButton3.Name = "simpleButton3";
            simpleButton3.Size = new System.Drawing.Size(74, 29);
            simpleButton3.TabIndex = 8;
            simpleButton3.Text = "Cancel";
            simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // welCome1
            // 
            welCome1.DestPatch = "";
            welCome1.Location = new System.Drawing.Point(3, 4);
            welCome1.Name = "welCome1";
            welCome1.Size = new System.Drawing.Size(473, 368);
            welCome1.SrcPatch = "";
            welCome1.Step = 0;
            welCome1.TabIndex = 0;
            // 
            // FormMain
            // 
            AutoScale = false;
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(478, 411);
            ControlBox = false;
            Controls.Add(welCome1);
            Controls.Add(simpleButton3);
            Controls.Add(simpleButton2);
            Controls.Add(simpleButton1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Project Convert";
            ResumeLayout(false);

        }
        #endregion

        private void SrcPathUpdate(object sender, string text)
        {
            ProgramMain.cmd_src = text;
        }

        private void DestPathUpdate(object sender, string text)
        {
            ProgramMain.cmd_dest = text;
        }


        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            // On the result page the click reports the outcome and closes the form; the rest of
            // the method still runs afterward but leaves Step at 1.
            if (welCome1.Step == 1)
            {
                if (success) SendSuccess();
                else SendFail();
                Close();
            }
            // On the first page, convert and show the result; after Back this runs the conversion
            // again with the current paths.
            if (welCome1.Step == 0)
            { success = ProjectConvert(); welCome1.SetEndResult = success; }
 
            simpleButton2.Visible = true;
            if (welCome1.Step < 1)
            {
                welCome1.Step++;
            }

            if (welCome1.Step == 0) simpleButton1.Text = startText;
            if (welCome1.Step == 1) simpleButton1.Text = finishText;
        }

        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            if (welCome1.Step > 0)
            {
                welCome1.Step--;
            }

            if (welCome1.Step == 0) simpleButton1.Text = startText;

            if (welCome1.Step == 0) simpleButton2.Visible = false;
        }

        private void simpleButton3_Click(object sender, System.EventArgs e)
        {
            SendCancel();
            Close();
        }

        private bool ProjectConvert()
        {
            // Short-circuits: if loading fails the save is never attempted, and either failure
            // yields false.
            if (fProject.LoadFromFile(ProgramMain.cmd_src) && fProject.SaveToFile(ProgramMain.cmd_dest))
            {
                return true;
            }
            return false;
        }

        public void RedrawAllContent()
        {
            // 設定語言
            string path = string.Format("{0}.{1}", "ProjectConvert.Resource", ProgramMain.cmd_lng);
            // The base name is the namespace prefix plus the language code, so ENG gives
            // ProjectConvert.Resource.ENG.
            ResourceManager rm = new ResourceManager(path, this.GetType().Assembly);
            
            Text = rm.GetString("Title");
            startText = rm.GetString("Start");
            finishText = rm.GetString("Finish");
            simpleButton1.Text = startText;
            simpleButton2.Text = rm.GetString("Back");
            simpleButton3.Text = rm.GetString("Cancel");
            
            rm.ReleaseAllResources();
        }

        private void SendSuccess()
        {
            // The success message is 1, a comma and the destination path; failure sends 2 and
            // cancel sends 0.
            ProgramMain.SendMailToSlot(string.Format("1,{0}", ProgramMain.cmd_dest));
        }

        private void SendCancel()
        {
            ProgramMain.SendMailToSlot("0");
        }

        private void SendFail()
        {
            ProgramMain.SendMailToSlot("2");
        }
    }
}
