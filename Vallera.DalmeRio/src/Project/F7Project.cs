/*
 * Implements one kind of HMI project: it owns a DataSet with seeded default rows, a set of
 * managers registered under string keys, a function list read from an embedded XML resource, and a
 * design pattern rebuilt whenever the device or rotation changes. SaveToFile and LoadFromFile
 * share one binary layout: a 4-byte ID, the format version, the application version, size-prefixed
 * ProjectSetting and HardwareSetting blocks, size-prefixed manager blocks, then screens and the
 * folder tree. Compiler checks and compiles into the output pad. Simulate compiles, stages files
 * in a temp folder and starts a simulator process, which the next Simulate or CloseProject stops.
 * Search turns a variable name into its ID and passes it to screens and managers.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraEditors;

using System.Diagnostics;
using System.Data;


using System.Xml;
using Microsoft.Win32;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;

#pragma warning disable 1591
namespace Vallera.DalmeRio.Project
{
    public class F7Project : AbstractProject
    {
        /// <summary>
        /// Written right after the file ID. LoadFromFile rejects files that carry a larger value,
        /// and any value at or below 1001.
        /// </summary>
        const int PROJECT_VERSION = 2002;
        /// <summary>
        /// Used here only as the version number of the HardwareSetting block.
        /// </summary>
        const int MAX_SCREEN = 1000;
        /// <summary>
        /// The simulator started by Simulate. The next Simulate and CloseProject each stop it and
        /// set it back to null.
        /// </summary>
        Process _simulateProcess = null;

        /// <summary>
        /// Created and seeded in the constructor, cleared and reseeded on every load, and disposed
        /// and set to null by CloseProject, so GetDataSet returns null after closing.
        /// </summary>
        DataSet _DataSet = null;
        FunctionBuilder _functionBuilder;
        DesignPattern _designPattern;
        ProjectSettingManager _settingManager;

        string _compilerFile = "";
        string _settingFile = "";
        string _fontFile = "";

        /// <summary>
        /// Gives out the live DataSet, not a copy, so callers see rows added by InitialAllDatabase
        /// and by loading.
        /// </summary>
        public override DataSet GetDataSet()
        {
            return _DataSet;
        }

        /// <summary>
        /// Stored in the settings manager, so SaveProjectSetting writes it and LoadProjectSetting
        /// restores it from block version 1100 on.
        /// </summary>
        public override bool UseOpenPassword
        {
            get { return Settings.UseOpenPassword; }
            set { Settings.UseOpenPassword = value; }
        }

        public override string OpenPassword
        {
            get { return Settings.OpenPassword; }
            set { Settings.OpenPassword = value; }
        }

        /// <summary>
        /// Assigned once in the constructor. The Settings-based members of this class depend on
        /// that having run.
        /// </summary>
        public ProjectSettingManager Settings
        {
            get { return _settingManager; }
        }

        /// <summary>
        /// Rotation 0 or 2 keeps the device width, and any other angle swaps in the height. For
        /// example, an 800x480 device at angle 1 gives 480.
        /// </summary>
        public int DefaultScreenWidth
        {
            get 
            {
                if (Settings.RotationAngle == 0 || Settings.RotationAngle == 2)
                {
                    return base.HmiDevice.Width;
                }
                else
                {
                    return base.HmiDevice.Height;
                }
                
            }
        }

        /// <summary>
        /// Mirrors DefaultScreenWidth: at angle 1 or 3 an 800x480 device gives 800.
        /// </summary>
        public int DefaultScreenHeight
        {
            get 
            {
                if (Settings.RotationAngle == 0 || Settings.RotationAngle == 2)
                {
                    return base.HmiDevice.Height;
                }
                else
                {
                    return base.HmiDevice.Width;
                }
            }
        }

        public HmiColorType DefaultScreenColor
        {
            get { return base.HmiDevice.ColorType; }
        }

        public DesignPattern DesignPattern
        {
            get { return _designPattern; }
        }

        public override string CompilerFile
        {
            get { return _compilerFile; }
            set { _compilerFile = value; }
        }

        public string SettingFile
        {
            get { return _settingFile; }
            set { _settingFile = value; }
        }

        public string FontFile
        {
            get { return _fontFile; }
            set { _fontFile = value; }
        }

        public FunctionBuilder FunctionBuilder
        {
            get { return _functionBuilder; }
        }

        //座標轉換以解決舊座標換新座標的問題
        private void PositionTransform(BaseComponent item)
        {
            // Children are handled before this item is shifted, so each child subtracts the item's
            // still-absolute position. For example, a parent at Left 100 with a child at 150
            // leaves the child at 50 and then moves the parent by its own parent's Left.
            if (item.Components != null)
            {
                foreach (BaseComponent c in item.Components)
                {
                    PositionTransform(c);
                }
            }
            // Needs Parent to be set. For top-level components the parent is the screen.
            item.Left -= item.Parent.Left;
            item.Top -= item.Parent.Top;
        }

        private void PositionTransform()
        {
            // Walks every screen's top-level components. LoadFromFile calls this only for files of
            // format version 1005 or lower, after their screens are loaded.
            foreach (BaseComponent c in base.Screens)
            {
                if (c.Components != null)
                {
                    foreach (BaseComponent item in c.Components)
                    {
                        PositionTransform(item);
                    }
                }
            }
        }

        private void ClearAllDatabase()
        {
            // Removes rows but keeps the tables and their schema, so InitialAllDatabase can refill
            // the same tables.
            foreach (DataTable c in _DataSet.Tables)
            {
                c.Rows.Clear();
            }
        }

        private void InitialAllDatabase()
        {
            // Adds the default rows. Each call appends them again, so LoadFromFile runs
            // ClearAllDatabase first to avoid duplicate rows.
            DataSet ds = GetDataSet();
            DataRowCollection rc;
            rc = ds.Tables["LogOutTable"].Rows;
            rc.Add(new object[] { 5, false, 1 });

            rc = ds.Tables["PassWordTable"].Rows;
            // Makes ten rows in all: this first one has 9 in its third column and the loop's nine
            // have 0. Each row gets a new GUID string as its key.
            rc.Add(new object[] { System.Guid.NewGuid().ToString(), "", 9 });
            for (int i = 0; i < 9; i++)
            {
                rc = ds.Tables["PassWordTable"].Rows;
                rc.Add(new object[] { System.Guid.NewGuid().ToString(), "", 0 });
            }

            rc = ds.Tables["FrameControlTable"].Rows;
            // The GUID fields start as the empty GUID in string form.
            rc.Add(new object[] { false, System.Guid.Empty.ToString(), false, System.Guid.Empty.ToString() });
        }

        /// <summary>
        /// Settings is kept in _settingManager before anything else runs. Each manager is
        /// registered under a key that SaveToFile writes into the file and LoadFromFile matches. If
        /// a key is renamed, that manager's blocks in existing files are skipped on load.
        /// </summary>
        public F7Project()
        {
            //dataset
            _DataSet = new Database_1000();
            InitialAllDatabase();

            //InteLisWin程式設定
            _settingManager = new ProjectSettingManager(this);
            AddManager(_settingManager, "ProjectSettingManager");

            AddManager(new LanguageManager(this), "LanguageManager");

            AddManager( new ImageManager(this), "ImageManager");
   
            AddManager(new ConnectManager(this), "ConnectManager");

            AddManager(new VariableManager(this), "VariableManager");
            AddManager(new AlarmManager(this), "AlarmManager");
            AddManager(new RecipeManager(this), "RecipeManager");

            AddManager(new  PassWordManager(this), "PassWordManager");
            
            AddManager(new DataSamplingManager(this), "DataSamplingManager");
            AddManager(new FrameControlManager(this), "FrameControlManager");
            AddManager(new ScheduleManager(this), "ScheduleManager");
            AddManager(new SubMacroManager(this), "SubMacroManager");
            AddManager(new AssistButtonManager(this), "AssistButtonManager");
            AddManager( new BackLightControlManager(this), "BackLightControlManager");

            AddManager( new MqttManager(this), "MqttManager");
            AddManager( new SipMapManager(this), "SipMapManager");


            //建立功能表
            _functionBuilder = new FunctionBuilder();
            // The resource is looked up by its full manifest name, so moving or renaming the XML
            // changes what this call receives.
            _functionBuilder.LoadFromXml(this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.Functions.FunctionList.xml"));

            //挿入語言
            LanguageManager lm = (LanguageManager)GetManager("LanguageManager");
            // Every language added through the language manager is then copied into screens,
            // alarms and recipes by lm_fAddLanguage.
            lm.fAddLanguage += new LangageEventHandler2(lm_fAddLanguage);
        }

        public override BaseScreen CreateScreenInstance(ScreenTypes type)
        {
            IPropertyService _PropertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            ComponentService _ComponentService = (ComponentService)ServiceManager.GetService("ComponentService");
            string ApplicationDirectory = Application.StartupPath;

            // Screens come from the component service under the "F7_Screen" type. Their size
            // follows the same rotation rule as DefaultScreenWidth and DefaultScreenHeight.
            BaseScreen screen = (BaseScreen)_ComponentService.CreateObject("F7_Screen", this);
            screen.ScreenType = type;
            if (Settings.RotationAngle == 0 || Settings.RotationAngle == 2)
            {
                screen.Width = base.HmiDevice.Width;
                screen.Height = base.HmiDevice.Height;
            }
            else
            {
                screen.Width = base.HmiDevice.Height;
                screen.Height = base.HmiDevice.Width;
            }
            
            screen.ColorType = base.HmiDevice.ColorType;
            return screen;
        }

        public override bool CloseProject()
        {
            // Asks the simulator to close its main window, waits up to 5000 ms, then kills it if
            // it is still running.
            if (_simulateProcess != null)
            {
                if (_simulateProcess.HasExited == false)
                {
                    _simulateProcess.CloseMainWindow();
                    if (_simulateProcess.WaitForExit(5000) == false)
                    {
                        _simulateProcess.Kill();
                    }
                }
                _simulateProcess.Dispose();
                _simulateProcess = null;
            }

            foreach (BaseScreen screen in base.Screens)
            {
                // Screen resources are freed before base.CloseProject runs, while the screens are
                // still in the collection.
                screen.FreeResource();
            }
            
            base.CloseProject();
            // After this the instance cannot be reused: the DataSet and function builder are null,
            // and GetDataSet returns null.
            _DataSet.Tables.Clear();
            _DataSet.Clear();
            _DataSet.Dispose();
            _DataSet = null;

            _functionBuilder.Clear();
            _functionBuilder = null;    
            
            GC.Collect();

            return true;
        }

        public override GroupContainer CreateGroupContainer()
        {
            ComponentService componentService = (ComponentService)ServiceManager.GetService("ComponentService");
            return (GroupContainer)componentService.CreateObject("F7_GroupContainer");
        }

        public override Stream GetProjectTree()
        {
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.ProjectView.xml");
        }

        
        
        public override bool SaveToFile(string filename)
        {
            // Writes everything to filename + ".tmp" first. The target is deleted and replaced
            // only after the stream is closed, so an exception during writing leaves an existing
            // file in place.
            byte[] _fileID = new byte[4];
            string fileID = (string)AppConfigService.Properties["ProjectFileID"];
            uint version1 = (uint)AppConfigService.Properties["Version1"];
            uint version2 = (uint)AppConfigService.Properties["Version2"];
            uint version3 = (uint)AppConfigService.Properties["Version3"];


            Stream outstr = new FileStream(filename + ".tmp", FileMode.Create, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(outstr, System.Text.Encoding.Unicode);

            // The first three characters of the configured file ID are cast to bytes, and 0x01 is
            // added as the fourth byte. LoadFromFile compares the same four bytes.
            _fileID[0] = (byte)fileID[0];
            _fileID[1] = (byte)fileID[1];
            _fileID[2] = (byte)fileID[2];
            _fileID[3] = 0x01;
            bw.Write(_fileID);
            bw.Write(PROJECT_VERSION);
            bw.Write(version1);
            bw.Write(version2);
            bw.Write(version3);
            // Packs the version as major*10000 + minor*100 + patch, so 3.12.5 becomes 31205.
            base.SourceVersion = version1 * 10000 + version2 * 100 + version3;

            //ProjectSetting
            SaveProjectSetting(outstr);

            //HardwareSetting
            SaveHardwareSetting(outstr);

            //Manager
            string[] keys = base.GetManagerKey();
            // Each manager block is its key, a 4-byte size slot, then the manager's own data. The
            // slot is first written as 0 and then patched: with the slot at 200 and the data
            // ending at 260, size = 260 - 200 - 4 = 56, which is written at 200 before seeking to
            // 260. The writer and each manager write to the same stream, so positions stay in
            // step.
            bw.Write(keys.Length);
            foreach (string key in keys)
            {
                IManager manager = base.GetManager(key);
                bw.Write(key);

                long n = bw.BaseStream.Position;
                bw.Write(0);
                manager.SaveToStream(outstr);
                int size = (int)(bw.BaseStream.Position - n - 4);
                bw.BaseStream.Position = n;
                bw.Write(size);
                bw.BaseStream.Position += size;
            }
            
            //Screen
            bw.Write("ScreenData");
            // Screens and folders have no size prefix, so they must stay last and be read back in
            // this order.
            base.Screens.SaveToStream(outstr);

            //Tree
            base.Folders.SaveToStream(outstr);

            // The stream must be closed before the rename, or the temporary file is still open.
            outstr.Flush();
            outstr.Close();

            // The old file is removed first so the rename has a free target name.
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            Microsoft.VisualBasic.FileSystem.Rename(filename + ".tmp", filename);
            return true;
        }
        
        /// <summary>
        /// A wrong file ID returns false, and version problems throw exceptions. Sections are read
        /// in exactly the order SaveToFile writes them.
        /// </summary>
        public override bool LoadFromFile(string filename)
        {
            byte[] _fileID;
            uint version1 = (uint)AppConfigService.Properties["Version1"];
            uint version2 = (uint)AppConfigService.Properties["Version2"];
            uint version3 = (uint)AppConfigService.Properties["Version3"];

            Stream outstr = new FileStream(filename, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(outstr, System.Text.Encoding.Unicode);

            _fileID = br.ReadBytes(4);
            string fileID = (string)AppConfigService.Properties["ProjectFileID"];
            // The bytes read are compared with the characters of the configured ID, matching the
            // byte casts in SaveToFile.
            if ((_fileID[0] != fileID[0]) || (_fileID[1] != fileID[1]) || (_fileID[2] != fileID[2]) || (_fileID[3] != 0x01))
            {
                outstr.Close();
                return false;
            }
            int _version = br.ReadInt32();
            // Versions 1002 to 1004 carry no application version triple, and SourceVersion is not
            // set for them.
            if (_version <= 1001)
            {
                throw new System.Exception("專案版本不符!");
            }
            else if (_version > PROJECT_VERSION)
            {
                throw new System.Exception("專案的版本為新版，請使用更新版的軟體開啟!");
            }
            else if (_version >= 1005)
            {
                int major = br.ReadInt32();
                int minor = br.ReadInt32();
                int patch = br.ReadInt32();
                // Patch is left out of the comparison. A file from 3.11.9 opens in application
                // 3.11.2, since both give 31100, and SourceVersion becomes 31109. A file from
                // 3.12.x in application 3.11.x gives 31200 > 31100 and is refused.
                long v_old = major * 10000 + minor * 100;
                long v_new = version1 * 10000 + version2 * 100;
                if (v_old > v_new)
                {
                    string msg = string.Format("the version of project is new one, please use {0}.{1}.{2} version or more advanced one to open.", major, minor, patch);
                    throw new System.Exception(msg);
                }
                else
                {
                    base.SourceVersion = v_old + patch;
                }
            }

            // The default rows are rebuilt before managers load, so blocks the managers read
            // replace or add to a known starting state.
            ClearAllDatabase();
            InitialAllDatabase();

            LoadProjectSetting(outstr);
            // Files at version 1003 and below have no HardwareSetting block, so the previous
            // hardware settings stay.
            if (_version > 1003)
            {
                LoadHardwareSetting(outstr);
            }

            //Manager
            int n = br.ReadInt32();

            // Whether or not a manager exists for the key, or how much it reads, the position is
            // moved to pos + size. Unknown blocks are skipped, and later blocks stay aligned.
            for (int i = 0; i < n; i++)
            {
                
                string key = br.ReadString();
                int size = br.ReadInt32();
                long pos = br.BaseStream.Position;
                IManager manager = base.GetManager(key);
                if (manager != null)
                {
                    manager.LoadFromStream(outstr);
                }

                br.BaseStream.Position = pos + size;
            }

            //Screen
            if (br.ReadString() == "ScreenData")
            {
                // Screens are read only when the "ScreenData" marker matches. Otherwise the stream
                // has already passed the marker.
                base.Screens.LoadFromStream(outstr);
            }

            //Tree
            if (_version <= 1005)
            {
                //先創一個Folder Tree;以防Load出現狀況
                foreach (BaseScreen screen in base.Screens)
                {
                    // Files at version 1005 and below hold no folder tree, so every loaded screen
                    // is put in the root folder. Their component positions are then converted by
                    // PositionTransform.
                    FileItem item = new FileItem();
                    item.Value = screen;
                    base.Folders.Root.Files.Add(item);
                }
                PositionTransform();
            }
            else
            {
                // Newer files follow the screens with the serialized folder tree.
                base.Folders.LoadFromStream(outstr);
            }

            outstr.Close();
            return true;
        }

        public override bool ShowNewProjectWizard(IWin32Window owner)
        {
            Vallera.DalmeRio.Wizard.NewProjectWizard dlg = new Vallera.DalmeRio.Wizard.NewProjectWizard(this);
            // The wizard works on this project directly. Only an OK result is reported as success.
            if (dlg.ShowDialog(owner) != DialogResult.OK)
            {
                return false;
            }
            return true;
        }

        public override void OnInsertScreenEvent(BaseScreen screen)
        {
            base.OnInsertScreenEvent(screen);
        }

        public override bool Compiler()
        {
            // Compilation is blocked while another one is running, and Simulate's own call also
            // goes through this check.
            if (_entryCompilerMode == true)
            {
                return false;
            }
            bool bSucceed = false;
            DataChecked_F7000 checker = new DataChecked_F7000();
            Compiler_F7000 compiler = new Compiler_F7000();

            IOutputPad outputPad;
            WorkbenchService _WorkbenchService = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            outputPad = (IOutputPad)_WorkbenchService.PadViewManager.FindViewByID("OutputPad");
            outputPad.ClearMessage();

            _WorkbenchService.PadViewManager.ShowPadView("OutputPad");
            _entryCompilerMode = true;

            outputPad.Message("Starting...");
            
            // The compiler runs only when the data check passes. A failed check is reported the
            // same way as a failed compile.
            if (checker.DataChecked(this))
            {
                bSucceed = compiler.CompilerProject(this);
            }
            else
            {
                bSucceed = false;
            }

            if (bSucceed == true)
            {
                outputPad.Message("Compilation Successful!");
            }
            else
            {
                outputPad.Message(new ErrorMessage(String.Format("Compilation Failed!")));
            }

            // Clears the busy flag only after both the check and the compile have finished.
            _entryCompilerMode = false;
            GC.Collect();

            return bSucceed;
        }

        public bool Uncompiler(string path)
        {
            bool bSucceed = false;

            Uncompiler_F7000 uncompiler = new Uncompiler_F7000();
          
            // Passes this project and the path straight to the uncompiler, which decides the
            // result.
            bSucceed = uncompiler.UncompilerProject(this, path);

            return bSucceed;
        }

        public override bool Simulate(bool mode)
        {
            // The busy flag is cleared on each return path below, so every outcome frees Simulate
            // for the next call.
            if (_entrySimulateMode == true)
            {
                return false;
            }
            else
            {
                _entrySimulateMode = true;
            }

            // Also false when a compile is already running, so Simulate then gives up without
            // touching the running simulator.
            if (this.Compiler() == false)
            {
                _entrySimulateMode = false;
                return false;
            }

            // Any earlier simulator is stopped the same way CloseProject does it, before its files
            // are replaced.
            if (_simulateProcess != null)
            {
                if (_simulateProcess.HasExited == false)
                {
                    _simulateProcess.CloseMainWindow();
                    if (_simulateProcess.WaitForExit(5000) == false)
                    {
                        _simulateProcess.Kill();
                    }
                }
                _simulateProcess.Dispose();
                _simulateProcess = null;
            }

            PropertyService _PropertyService = (PropertyService)ServiceManager.GetService("PropertyService");
            string ApplicationDirectory = Application.StartupPath;
            string tempPath = System.IO.Path.GetTempPath();
            // GetTempPath ends with a separator, so "runtime" is added directly. The Windows
            // command line is a comma-separated list: folder with trailing backslash, file name,
            // width, height, mode flag. For example, an 800x480 device at angle 1 in mode true
            // gives "...\runtime\,Output.tmp,480,800,1".
            string tempRuntimePath = tempPath + @"runtime";
            string cmdline = tempRuntimePath + @"\,Output.tmp,";
            bool isLinux = (bool)base.HmiDevice.GetProperty("IsLinux");

            try
            {
                // The folder is rebuilt empty on every run so no files from an earlier run remain.
                // Any IO error is shown in a message box and aborts the run.
                if (Directory.Exists(tempRuntimePath) == false)
                {
                    Directory.CreateDirectory(tempRuntimePath);
                }
                else
                {
                    Directory.Delete(tempRuntimePath, true);
                    Directory.CreateDirectory(tempRuntimePath);
                }
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(Form.ActiveForm, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _entrySimulateMode = false;
                return false;
            }

            if (isLinux)
            {
                DirectoryTool.CopyContent(ApplicationDirectory + @"\Output\Project", tempRuntimePath, false);
                ProcessStartInfo linuxInfo = new ProcessStartInfo();
                linuxInfo.Arguments = tempRuntimePath + Path.DirectorySeparatorChar;
                linuxInfo.FileName = ApplicationDirectory + @"\HMI\Simulate_Linux\HmiRT.exe";
                linuxInfo.WorkingDirectory = (ApplicationDirectory + @"\HMI\Simulate_Linux\").Replace('\\', Path.DirectorySeparatorChar);


                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(ApplicationDirectory + @"\HMI\Simulate_Linux\hmi_config.xml");
                XmlNode xnRoot = xmlDoc.DocumentElement;

                XmlNode xn2 = xnRoot.SelectSingleNode("width");
                xn2.InnerText = base.HmiDevice.Width.ToString();
                xn2 = xnRoot.SelectSingleNode("height");
                xn2.InnerText = base.HmiDevice.Height.ToString();

                //保存改变后xml文件；
                xmlDoc.Save(ApplicationDirectory + @"\HMI\Simulate_Linux\hmi_config.xml");


                _simulateProcess = Process.Start(linuxInfo);
                _entrySimulateMode = false;
                return true;
            }


            // The Windows simulator gets copies of Output.tmp and HmiSetting.tmp from the
            // application folder. Existing copies are overwritten.
            File.Copy(ApplicationDirectory + @"\Output.tmp", tempRuntimePath + @"\Output.tmp", true);
            File.Copy(ApplicationDirectory + @"\HmiSetting.tmp", tempRuntimePath + @"\HmiSetting.tmp", true);

            HmiDevice hmi = base.HmiDevice;
            // Width and height are swapped for angles other than 0 and 2, matching the screen size
            // rules.
            if (Settings.RotationAngle == 0 || Settings.RotationAngle == 2)
            {
                cmdline = cmdline + hmi.Width.ToString() + @",";
                cmdline = cmdline + hmi.Height.ToString() + @",";
            }
            else
            {
                cmdline = cmdline + hmi.Height.ToString() + @",";
                cmdline = cmdline + hmi.Width.ToString() + @",";
            }


            // The last field of the command line is 1 when mode is true and 0 otherwise.
            if (mode == true)
            {
                cmdline += "1";
            }
            else
            {
                cmdline += "0";
            }

            ProcessStartInfo info = new ProcessStartInfo();
            info.Arguments = cmdline;
            info.FileName = ApplicationDirectory + @"\HMI\Simulate\HmiExecute.exe";
            info.WorkingDirectory = (ApplicationDirectory + @"\HMI\Simulate\").Replace('\\', Path.DirectorySeparatorChar);

            _simulateProcess = Process.Start(info);
            _entrySimulateMode = false;        
            return true;
        }
        

        protected override void OnHmiChanged()
        {
            // Devices whose Rotation property is false are forced to angle 0, and that angle is
            // also stored in the settings.
            int angle = Settings.RotationAngle;
            _settingManager.HmiModel = HmiDevice.ID;

            if ((bool)base.HmiDevice.GetProperty("Rotation", false) == false)
            {
                angle = 0;
                _settingManager.RotationAngle = angle;
            }
            // The previous design pattern is disposed before a new one is built for the new device
            // and angle.
            if (_designPattern != null)
            {
                _designPattern.Dispose();
            }

            _designPattern = DesignPatternBuilder.CreateDesignPattern(this.HmiDevice);
            _designPattern.Rotation(angle);

            foreach (BaseScreen screen in Screens)
            {       
                int w = screen.Width;
                int h = screen.Height;
                // Full screens take the whole rotated device size. Window screens keep their size
                // and are only clamped: a 900x300 window on an 800x480 device at angle 0 becomes
                // 800x300.
                if (screen.ScreenType != ScreenTypes.Window)
                {
                    if (angle == 0 || angle == 2)
                    {
                        w = base.HmiDevice.Width;
                        h = base.HmiDevice.Height;
                    }
                    else
                    {
                        w = base.HmiDevice.Height;
                        h = base.HmiDevice.Width;
                    }
                }
                else
                {
                    if (angle == 0 || angle == 2)
                    {
                        if (screen.Width > base.HmiDevice.Width)
                        {
                            w = base.HmiDevice.Width;
                        }
                        if (screen.Height > base.HmiDevice.Height)
                        {
                            h = base.HmiDevice.Height;
                        }
                    }
                    else
                    {
                        if (screen.Width > base.HmiDevice.Height)
                        {
                            w = base.HmiDevice.Height;
                        }
                        if (screen.Height > base.HmiDevice.Width)
                        {
                            h = base.HmiDevice.Width;
                        }
                    }
                }
                screen.ColorType = base.HmiDevice.ColorType;
                if (screen.Components != null)
                {
                    foreach (BaseComponent c in screen.Components)
                    {
                        // Vector location and size are recalculated before the screen is
                        // transformed to its new size.
                        c.CalculateVectorLocation();
                        c.CalculateVectorSize();
                    }
                }
                // Resizes from the origin to the computed size. Screens that need no change still
                // go through this call.
                screen.Transform(new Point(0, 0), new Size(w, h));
            }

           AssistButtonManager _assistButtonManager = (AssistButtonManager)this.GetManager("AssistButtonManager");
            // The assist button manager is updated before the base class handles the change.
            _assistButtonManager.OnHmiChanged();

            base.OnHmiChanged();
        }

        private void SaveProjectSetting(Stream s)
        {
            const int ProjectSettingVersion = 1300;
            long fpos;
            
            // Block layout: tag string, 4-byte size, then the fields. The field order must match
            // LoadProjectSetting.
            BinaryWriter bw = new BinaryWriter(s, System.Text.Encoding.Unicode);

            bw.Write("ProjectSetting");
            // fpos is the position of the size slot. After the fields, the writer is at fpos + 4 +
            // size. Seeking back size + 4 returns to the slot, and seeking forward size returns to
            // the end. For example, a 120-byte body with the slot at 40 seeks from 164 back to 40,
            // then on to 164.
            fpos = bw.Seek(0, SeekOrigin.Current);

            bw.Write(0);
            bw.Write(ProjectSettingVersion);
            bw.Write(base.Title);
            bw.Write(Settings.ProjectDescribe);
            bw.Write((string)Settings.CreationDateTime);
            bw.Write((int)Settings.DownloadTarget);
            bw.Write((int)Settings.HmiConnectionType);
            bw.Write(Settings.HmiDownloadIP);
            bw.Write(Settings.DownloadProjectFolder);
            bw.Write(Settings.DownloadFontFolder);
            bw.Write(Settings.DownloadRuntimeFolder);
            bw.Write(Settings.DownloadControlPanel);
            bw.Write(Settings.InitialScreen);
            bw.Write(Settings.CustomerVersion);
            // An int placeholder that LoadProjectSetting reads into dummy and ignores.
            bw.Write(0); //委託單號
            bw.Write(HmiDevice.ID);
            bw.Write(Settings.HmiStation);
            bw.Write(Settings.UseOpenPassword);
            bw.Write(Settings.OpenPassword);
            // The write always uses the version 1300 layout, so every field that
            // LoadProjectSetting reads under a version check is present.
            bw.Write((int)Settings.RotationAngle);

            int size = (int)(bw.Seek(0, SeekOrigin.Current) - fpos - 4);
            bw.Seek((-size - 4), SeekOrigin.Current);
            bw.Write(size);
            bw.Seek(size, SeekOrigin.Current);
        }

        private void LoadProjectSetting(Stream s)
        {
            int version;
            int size;
            long fpos;
            int HmiID;

            BinaryReader br = new BinaryReader(s, System.Text.Encoding.Unicode);
            string strID = br.ReadString();
            if (strID != "ProjectSetting")
            {
                throw new System.Exception("專案設定資料 字串識別碼不符!");
            }
            
            size = br.ReadInt32();
            // fpos is the end of the block. The final seek to it skips any fields a reader does
            // not know.
            fpos = br.BaseStream.Seek(0, SeekOrigin.Current) + size;
            
            version = br.ReadInt32();
            base.Title = br.ReadString();
            Settings.ProjectDescribe = br.ReadString();
            Settings.CreationDateTime = br.ReadString();    
            // Download fields exist only from block version 1300. Older blocks keep the current
            // values of these settings.
            if (version >= 1300)
            {
                Settings.DownloadTarget = (DownloadTarget)br.ReadInt32();
                Settings.HmiConnectionType = (HmiConnectionType)br.ReadInt32();
                Settings.HmiDownloadIP = br.ReadString();
                Settings.DownloadProjectFolder = br.ReadBoolean();
                Settings.DownloadFontFolder = br.ReadBoolean();
                Settings.DownloadRuntimeFolder = br.ReadBoolean();
                Settings.DownloadControlPanel = br.ReadBoolean();
            }

            System.Console.WriteLine(Settings.CreationDateTime);

            Settings.InitialScreen = br.ReadInt32();

            Settings.CustomerVersion = br.ReadString();
            int dummy;
            dummy = br.ReadInt32();
            HmiID = br.ReadInt32();
            Settings.HmiStation = br.ReadInt32();
            // Blocks older than 1200 hold one extra int here, which is read and ignored.
            if (version < 1200)
            {
                dummy = br.ReadInt32();
            }

            // Before 1100 the open password is turned off and cleared. Before 1200 rotation is
            // reset to 0.
            if (version >= 1100)
            {
                Settings.UseOpenPassword = br.ReadBoolean();
                Settings.OpenPassword = br.ReadString();
            }
            else
            {
                Settings.UseOpenPassword = false;
                Settings.OpenPassword = "";
            }
            if (version >= 1200)
            {
                Settings.RotationAngle = br.ReadInt32();
            }
            else
            {
                Settings.RotationAngle = 0;
            }
            // A stored ID of 0 is replaced with a fixed device ID. If the lookup returns null, the
            // first known device is used.
            if (HmiID == 0)
            {
                HmiID = 65286; //不能無作指機型)
            }
            // Setting HmiDevice happens after RotationAngle is read, so any change handlers see
            // the loaded angle.
            base.HmiDevice = Vallera.DalmeRio.Device.HmiManager.Hmi.GetHmi(HmiID);
            if (base.HmiDevice == null)
            {
                base.HmiDevice = Vallera.DalmeRio.Device.HmiManager.Hmi.GetHmi()[0];
            }
            s.Position = fpos;
        }

        private void SaveHardwareSetting(Stream s)
        {
            // Uses the same size-prefixed framing as SaveProjectSetting. The field order must
            // match LoadHardwareSetting.
            const int HardwareSettingVersion = MAX_SCREEN;
            long fpos;
            
            BinaryWriter bw = new BinaryWriter(s, System.Text.Encoding.Unicode);

            bw.Write("HardwareSetting");
            fpos = bw.Seek(0, SeekOrigin.Current);

            bw.Write(0);
            bw.Write(HardwareSettingVersion);
            bw.Write(Settings.Buzzer);
            bw.Write(Settings.BackLightTimer);
            bw.Write(Settings.ControlPassword);
            bw.Write(Settings.UseControlPassword);

            int size = (int)(bw.Seek(0, SeekOrigin.Current) - fpos - 4);
            bw.Seek((-size - 4), SeekOrigin.Current);
            bw.Write(size);
            bw.Seek(size, SeekOrigin.Current);
        }

        private void LoadHardwareSetting(Stream s)
        {
            int version;
            int size;
            long fpos;
            
            // The version is read but does not control which fields are read. The final seek to
            // fpos keeps the stream aligned if a block has more fields.
            BinaryReader br = new BinaryReader(s, System.Text.Encoding.Unicode);
            string strID = br.ReadString();
            if (strID != "HardwareSetting")
            {
                throw new System.Exception("硬體設定資料 字串識別碼不符!");
            }

            size = br.ReadInt32();
            fpos = br.BaseStream.Seek(0, SeekOrigin.Current) + size;

            version = br.ReadInt32();
            Settings.Buzzer = br.ReadBoolean();
            Settings.BackLightTimer = br.ReadInt32();
            Settings.ControlPassword = br.ReadString();
            Settings.UseControlPassword = br.ReadBoolean();
            s.Position = fpos;
        }

        protected override void OnHmiChanging(HmiDevice newHmi)
        {
            // Does nothing when no device is set yet or when the ID does not change.
            if (base.HmiDevice == null)
            {
                return;
            }
            if (newHmi.ID == base.HmiDevice.ID)
            {
                return;
            }
            ConnectManager _connectManager = (ConnectManager)base.GetManager("ConnectManager");

            // Moving from an Ethernet device to one without Ethernet removes every Ethernet
            // connection and the old device's Ethernet comm settings.
            if (((bool)base.HmiDevice.GetProperty("Ethernet")) && !((bool)newHmi.GetProperty("Ethernet")))
            {
                foreach (Connection connection in _connectManager.Items)
                {
                    if (connection.ComSetting.Type == PortType.Ethernet)
                    {
                        _connectManager.DeleteConnection(connection);
                    }
                }
                foreach (AbstractPort port in base.HmiDevice.CommPort)
                {
                    if (port.PortType == PortType.Ethernet)
                    {
                        _connectManager.DeleteCommSetting(port.Name);
                    }
                }
            }

            // Collects the new device's port names. Hashtable.Add throws if two ports share a
            // name.
            Hashtable _oldTable = new Hashtable();
            foreach (AbstractPort port in newHmi.CommPort)
            {
                CommSetting c = new CommSetting(port);
                _oldTable.Add(c.Name, null);
                foreach (Connection connection in _connectManager.Items)
                {
                    // Connections whose comm setting has the port's name are given a new
                    // CommSetting built from the new port. The stored setting is then dropped and
                    // requested again with the new device ID.
                    if (connection.ComSetting.Name == c.Name)
                    {
                        connection.ComSetting = c;
                    }
                }
                _connectManager.DeleteCommSetting(c.Name);
                _connectManager.GetCommSetting(c.Name, newHmi.ID);
            }

            // Finally removes every comm setting whose name is not a port of the new device.
            foreach (CommSetting c in _connectManager.Comms)
            {
                if (!_oldTable.Contains(c.Name))
                {
                    _connectManager.DeleteCommSetting(c.Name);
                }
            }
        }
        
        public void RotationScreen(int rotationAngle)
        {
            // Devices whose Rotation property is false are always rotated to 0, whatever angle was
            // asked for.
            if (((bool)base.HmiDevice.GetProperty("Rotation", false) == false))
            {
                rotationAngle = 0;
            }
            _designPattern = DesignPatternBuilder.CreateDesignPattern(this.HmiDevice);
            _designPattern.Rotation(rotationAngle);

            foreach (BaseScreen screen in Screens)
            {
                // Same size rules as OnHmiChanged, but Width and Height are set directly, with no
                // component recalculation or Transform.
                if (screen.ScreenType != ScreenTypes.Window)
                {
                    if (rotationAngle == 0 || rotationAngle == 2)
                    {
                        screen.Width = base.HmiDevice.Width;
                        screen.Height = base.HmiDevice.Height;
                    }
                    else
                    {
                        screen.Width = base.HmiDevice.Height;
                        screen.Height = base.HmiDevice.Width;
                    }
                }
                else
                {
                    if (rotationAngle == 0 || rotationAngle == 2)
                    {
                        if (screen.Width > base.HmiDevice.Width)
                        {
                            screen.Width = base.HmiDevice.Width;
                        }
                        if (screen.Height > base.HmiDevice.Height)
                        {
                            screen.Height = base.HmiDevice.Height;
                        }
                    }
                    else
                    {
                        if (screen.Width > base.HmiDevice.Height)
                        {
                            screen.Width = base.HmiDevice.Height;
                        }
                        if (screen.Height > base.HmiDevice.Width)
                        {
                            screen.Height = base.HmiDevice.Width;
                        }
                    }
                }
            }
            // The angle is stored before base.OnHmiChanged, which is called directly, so this
            // class's OnHmiChanged steps are not repeated.
            Settings.RotationAngle = rotationAngle;
            base.OnHmiChanged();
        }

        public override void Search(SearchArgument e)
        {
            WorkbenchService _WorkbenchService = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            ISearchPad pad = (ISearchPad)_WorkbenchService.PadViewManager.FindViewByID("SearchPad");
            
            // The pad is cleared and captioned before any early return, so a missing variable
            // leaves an empty, captioned pad.
            pad.Clear();
            pad.SetCaption("'" + e.Value + "'");

            // Component search matches component names only and skips all manager searches.
            if (e.Type == SearchType.Component)
            {
                SearchComponentName(e, pad);
                return;
            }

            VariableManager _variableManager = (VariableManager)GetManager("VariableManager");

            //尋找Variable
            Variable var = _variableManager.GetVariable(e.Value);
            if (var == null)
            {
                return;
            }
            else
            {
                // The search value is replaced with the variable's ID text, so all later matching
                // is by ID, not by name.
                e = new SearchArgument(e.Type, e.Range, var.ID.ToString(), e.Page);
            }
            SearchComponentVar(e, pad);


            // Manager searches run only for project-wide searches. A current-document search looks
            // at one screen's components.
            if (e.Range == SearchRange.Project)
            {
                SearchVariable(e, pad);
                SearchAlarm(e, pad);
                SearchDataSampling(e, pad);
                SearchFrameControl(e, pad);
                SearchRecipe(e, pad);
                SearchSchedule(e, pad);
            }
        }

        private void SearchComponentVar(SearchArgument e, ISearchPad pad)
        {
            ArrayList list = new ArrayList();

            // For the current document, only the components under the screen with page e.Page are
            // searched, not the screen itself. A project-wide search also calls each screen's own
            // Search.
            if (e.Range == SearchRange.CurrentDocument)
            {
                BaseComponent c = base.Screens.GetScreen(e.Page);
                if (c != null && c.Components != null)
                {
                    FindComponentVar(e, c, list);
                }
            }
            else
            {
                foreach (BaseScreen screen in base.Screens)
                {
                    screen.Search(e, list);
                    if (screen.Components != null)
                    {
                        FindComponentVar(e, screen, list);
                    }
                }
            }

            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resService.CreateResourceManager("Search.SearchView");
            foreach (SearchResultItem item in list)
            {
                // Treats every result target as a component inside a screen and uses that screen's
                // page code as the location.
                BaseScreen screen = ((BaseComponent)item.Target).GetScreen();
                int pageCode = screen.PageCode;

                item.Action = new CmdOpenComponent(this, (BaseComponent)item.Target);
                item.Location = "Screen No.: " + pageCode.ToString();
                pad.AddItem(rm.GetString("Screen"), item);
            }
            rm.ReleaseAllResources();
            // Handles pending window messages so the pad can repaint after many items are added.
            Application.DoEvents();
        }

        private void FindComponentVar(SearchArgument e, BaseComponent c, ArrayList list)
        {
            // Depth-first: each component is searched before its children.
            foreach (BaseComponent sub in c.Components)
            {
                sub.Search(e, list);
                if (sub.Components != null)
                {
                    FindComponentVar(e, sub, list);
                }
            }
        }

        private void SearchComponentName(SearchArgument e, ISearchPad pad)
        {
            ArrayList list = new ArrayList();

            if (e.Range == SearchRange.CurrentDocument)
            {
                BaseComponent c = base.Screens.GetScreen(e.Page);
                if (c != null)
                {
                    FindComponentName(e, c, list);
                }
            }
            else
            {
                foreach (BaseScreen screen in base.Screens)
                {
                    FindComponentName(e, screen, list);
                }
            }

            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resService.CreateResourceManager("Search.SearchView");
            foreach (SearchResultItem item in list)
            {
                pad.AddItem(rm.GetString("Screen"), item);
            }
            rm.ReleaseAllResources();
        }

        private void FindComponentName(SearchArgument e, BaseComponent c, ArrayList list)
        {
            // Plain string equality, so the match is exact and case-sensitive. The screen itself
            // is checked as well as its components.
            if (c.Name == e.Value)
            {
                list.Add(new SearchResultItem(c, c.Name, "Screen No.:" + c.GetScreen().PageCode.ToString(), "", new CmdOpenComponent(this, c)));
            }

            // Components without children end the recursion here.
            if (c.Components == null)
            {
                return;
            }

            foreach (BaseComponent sub in c.Components)
            {
                FindComponentName(e, sub, list);
            }
        }

        private void SearchAlarm(SearchArgument e, ISearchPad pad)
        {
            AlarmManager manager = (AlarmManager)GetManager("AlarmManager");
            ArrayList list = new ArrayList();

            // Each manager search helper fills a list through the manager's own Search and files
            // the results under a localized category. Here the category is "Alarm".
            manager.Search(e, list);
            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resService.CreateResourceManager("Search.SearchView");
            foreach (SearchResultItem item in list)
            {
                pad.AddItem(rm.GetString("Alarm"), item);
            }
            rm.ReleaseAllResources();
        }

        private void SearchDataSampling(SearchArgument e, ISearchPad pad)
        {
            DataSamplingManager manager = (DataSamplingManager)GetManager("DataSamplingManager");
            ArrayList list = new ArrayList();

            // Results filed under the "Sampling" category.
            manager.Search(e, list);
            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resService.CreateResourceManager("Search.SearchView");
            foreach (SearchResultItem item in list)
            {
                pad.AddItem(rm.GetString("Sampling"), item);
            }
            rm.ReleaseAllResources();
        }

        private void SearchFrameControl(SearchArgument e, ISearchPad pad)
        {
            FrameControlManager manager = (FrameControlManager)GetManager("FrameControlManager");
            ArrayList list = new ArrayList();

            // Results filed under the "FrameControl" category.
            manager.Search(e, list);
            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resService.CreateResourceManager("Search.SearchView");
            foreach (SearchResultItem item in list)
            {
                pad.AddItem(rm.GetString("FrameControl"), item);
            }
            rm.ReleaseAllResources();
        }

        private void SearchRecipe(SearchArgument e, ISearchPad pad)
        {
            RecipeManager manager = (RecipeManager)GetManager("RecipeManager");
            ArrayList list = new ArrayList();

            // Results filed under the "Recipe" category.
            manager.Search(e, list);
            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resService.CreateResourceManager("Search.SearchView");
            foreach (SearchResultItem item in list)
            {
                pad.AddItem(rm.GetString("Recipe"), item);
            }
            rm.ReleaseAllResources();
        }

        private void SearchSchedule(SearchArgument e, ISearchPad pad)
        {
            ScheduleManager manager = (ScheduleManager)GetManager("ScheduleManager");
            ArrayList list = new ArrayList();

            // Results filed under the "Schedule" category.
            manager.Search(e, list);
            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resService.CreateResourceManager("Search.SearchView");
            foreach (SearchResultItem item in list)
            {
                pad.AddItem(rm.GetString("Schedule"), item);
            }
            rm.ReleaseAllResources();
        }

        private void SearchVariable(SearchArgument e, ISearchPad pad)
        {
            VariableManager manager = (VariableManager)GetManager("VariableManager");
            ArrayList list = new ArrayList();

            // Results filed under the "Variable" category. The search value is already the
            // variable ID.
            manager.Search(e, list);
            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resService.CreateResourceManager("Search.SearchView");
            foreach (SearchResultItem item in list)
            {
                pad.AddItem(rm.GetString("Variable"), item);
            }
            rm.ReleaseAllResources();
        }

        private void lm_fAddLanguage(int index, int ref_index)
        {
            // Reads the new language's item to get its font name. Every screen then builds its new
            // language from ref_index using that font.
            LngItem _Item = ((LanguageManager)GetManager("LanguageManager")).GetLngItem(index);
            foreach (BaseScreen screen in Screens)
            {
                screen.CreateLanguage(index, ref_index, _Item.LngFont.Name);
            }

            AlarmManager alarmManager = (AlarmManager)GetManager("AlarmManager");
            // Alarms and recipes get the same index pair, so their text follows the screens into
            // the new language.
            alarmManager.OnCreateLanguage(index, ref_index);

            RecipeManager recipeManager = (RecipeManager)GetManager("RecipeManager");
            recipeManager.OnCreateLanguage(index, ref_index);
        }
    }
}
