/*
 * Runs a wizard that stacks three step frames in panelContent and shows one at a time, chosen by
 * StepCount. The Front and Next buttons step through them. On Complete it copies the project name,
 * description and version into the project passed in, and imports system variables from an
 * embedded CSV picked by UI language when that option is checked. It then adds a first black
 * screen with page code 1 and lists it in the root folder. DialogResult starts as Cancel and
 * becomes OK only when Complete is pressed with a non-null project.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Wizard
{
    public partial class NewProjectWizard : DevExpress.XtraEditors.XtraForm
    {
        private ProjectInfoFrame _prjInfoFrame;
        private ConnectionFrame _connectFrame;
        private ImportSysVarFrame _importSysVarFrame;
        private F7Project _Project;

        public int StepCount
        {
            get { return _StepCount; }
            set
            {
                // Only the upper bound is checked. The lower bound relies on Front being disabled
                // at step 0.
                if (value >= this.panelContent.Controls.Count)
                    return;

                // Control indices follow the order the constructor parents the frames: project
                // info 0, connection 1, system-variable import 2.
                this.panelContent.Controls[_StepCount].Visible = false;
                _StepCount = value;
                this.panelContent.Controls[_StepCount].Visible = true;
                this.labelControl1.Text = "   " + (string)this.panelContent.Controls[_StepCount].Tag;

                if (_StepCount == 0)
                    this.btnFront.Enabled = false;
                else
                    this.btnFront.Enabled = true;

                // With three frames, reaching step 2 disables Next, and going back to step 0
                // disables Front.
                if (_StepCount == this.panelContent.Controls.Count - 1)
                    this.btnNext.Enabled = false;
                else
                    this.btnNext.Enabled = true;
            }
        }

        public NewProjectWizard(F7Project prj)
        {
            InitializeComponent();
            // UpdateUI runs before the frames exist, so its font pass covers only the designer
            // controls. Each later frame refreshes itself through RedrawAllContent.
            UpdateUI();

            _Project = prj;
            // Cancel is the default, so closing through Cancel or the window's close box reports
            // Cancel.
            this.DialogResult = DialogResult.Cancel;
            // Step 0 matches the project-info frame, which is the only frame made visible below.
            _StepCount = 0;

            _prjInfoFrame = new ProjectInfoFrame();
            _prjInfoFrame.Dock = DockStyle.Fill;
            _prjInfoFrame.Parent = this.panelContent;
            _prjInfoFrame.Visible = true;
            this.labelControl1.Text = "   " + (string)_prjInfoFrame.Tag;

            _connectFrame = new ConnectionFrame(_Project);
            _connectFrame.Dock = DockStyle.Fill;
            _connectFrame.Visible = false;
            _connectFrame.Parent = this.panelContent;
            _connectFrame.RedrawAllContent();

            _importSysVarFrame = new ImportSysVarFrame(_Project);
            _importSysVarFrame.Dock = DockStyle.Fill;
            _importSysVarFrame.Visible = false;
            _importSysVarFrame.Parent = this.panelContent;
            _importSysVarFrame.RedrawAllContent();

            this.btnNext.Enabled = true;
        }

        private void btnFront_Click(object sender, System.EventArgs e)
        {
            StepCount -= 1;
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            StepCount += 1;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            PropertyService properSrv = (PropertyService)ServiceManager.GetService("PropertyService");
            // This language comes from the UiLanguage property with ENG as the default, not from
            // the workbench service that UpdateUI reads. With ENG the resource is
            // "...SysVar_ENG.csv".
            string language = (string)properSrv.GetProperty("UiLanguage", "ENG");
            string sysVarResName = string.Format("Vallera.DalmeRio.Project.NewProjectWizard.SysVar_{0}.csv", language);

            // Without a project nothing is written, and the dialog closes as Cancel.
            if (_Project == null)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            this.DialogResult = DialogResult.OK;
            VariableManager varManager = (VariableManager)_Project.GetManager("VariableManager");
            ConnectManager connManager = (ConnectManager)_Project.GetManager("ConnectManager");

            _Project.Title = _prjInfoFrame.ProjectName;
            _Project.Settings.ProjectDescribe = _prjInfoFrame.ProjectDescribe;
            _Project.Settings.CustomerVersion = _prjInfoFrame.ProjectVersion;
            // InitialScreen 1 matches the PageCode given to the screen created below.
            _Project.Settings.InitialScreen = 1;
            _Project.Title = _prjInfoFrame.ProjectName;

            if (_importSysVarFrame.ImportSysVar)
            {
                Stream stream = this.GetType().Assembly.GetManifestResourceStream(sysVarResName);
                VariableUtil.ImportFromCSVFile(stream, _Project, false);
                stream.Close();
            }

            // The new screen goes into Screens and is also wrapped in a FileItem under the root
            // folder, so it appears in both lists.
            BaseScreen screen = _Project.CreateScreenInstance(ScreenTypes.BaseScreen);
            screen.Name = "Screen1";
            screen.PageCode = 1;
            screen.BackColor = Color.Black;
            _Project.Screens.Add(screen);

            FileItem item = new FileItem();
            item.Name = screen.Name;
            item.Value = screen;
            _Project.Folders.Root.Files.Add(item);

            this.Close();
        }

        private void UpdateUI()
        {
            PropertyService properSrv = (PropertyService)ServiceManager.GetService("PropertyService");
            string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
            string resFullNameSpace = "Vallera.DalmeRio.Project.NewProjectWizard." + uiLanguage;
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(resFullNameSpace, this.GetType().Assembly);

            this.Text = res.GetString("FormCaption");
            this.btnFront.Text = res.GetString("Front");
            this.btnNext.Text = res.GetString("Next");
            this.btnOK.Text = res.GetString("Complete");
            this.btnCancel.Text = res.GetString("Cancel");

            this.Font = new Font((string)properSrv.GetProperty("SystemFontName", "Microsoft Sans Serif"), this.Font.Size);
            UpdateAllFont(this.Controls);
        }

        private void UpdateAllFont(Control.ControlCollection list)
        {
            foreach (Control ct in list)
            {
                if (ct.Font.Equals(this.Font))
                    ct.Font = this.Font;
                else
                    ct.Font = new Font(this.Font.Name, ct.Font.Size);

                if (ct.Controls.Count > 0)
                    UpdateAllFont(ct.Controls);
            }
        }
    }
}
