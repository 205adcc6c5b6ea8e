/*
 * Rebuilds an F7 project object from a folder of compiled project files. UncompilerProject drives
 * the whole run. It checks the version stamp in Project\Setting.dat, creates a fresh
 * UncompilerDataset and fills its class table. It then reads the settings and passes the shared
 * dataset and the project to a fixed sequence of section uncompilers. After that it reads the
 * folder, schedule, backlight and buzzer files. Later steps look things up that earlier steps
 * created, such as screens by index and variables by table index, so the call order matters.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project.Uncompiler;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	#region Uncompiler
	/// <summary>
	/// Hmi(f7)工程反編譯器
	/// </summary>
	public class Uncompiler_F7000
	{
		/// <summary>
		/// Working dataset for one run: UncompilerProject creates it, every sub-uncompiler receives
		/// it, and it is disposed at the end, so the methods that use it only work during a run.
		/// </summary>
		private UncompilerDataset _ds;
		/// <summary>
		/// Application version packed as major*10000 + minor*100 + patch; for example 1.2.3 gives
		/// 10203. ValidateVersion compares the file's stamp against it.
		/// </summary>
		private uint _CurrentVersion;
		/// <summary>
		/// Root folder of the current run, kept so that UncompilerSetting can open
		/// Project\Password.ini next to Setting.dat.
		/// </summary>
		private string _sourceDataPath;
		/// <summary>
		/// Emptied at the start of each UncompilerProject call.
		/// </summary>
		readonly Hashtable _PictureTable = new Hashtable();
		readonly ArrayList _ComponentList = new ArrayList();

		public Uncompiler_F7000()
		{
			// Each config value is unboxed straight to uint, so it must be stored as a boxed uint
			// or the cast throws.
			uint ver1 = (uint)(AppConfigService.Properties["Version1"]);
			uint ver2 = (uint)(AppConfigService.Properties["Version2"]);
			uint ver3 = (uint)(AppConfigService.Properties["Version3"]);
			_CurrentVersion = ver1 * 10000 + ver2 * 100 + ver3;
		}

		/// <summary>
		/// 初始化Class Table
		/// </summary>
		/// <param name="table">Class對照表</param>
		private void InitialClassTable(DataTable table)
		{
			// Pairs of numeric component type code and class name; the two codes 21 and 65 both
			// map to F7_Screen.
			object[][] tableValue = new object[][]{
				new object[]{53, "F7_AlarmView"},
				new object[]{22, "F7_BarGraph"},
				new object[]{50, "F7_BitSwitch"},
				new object[]{41, "F7_Calibration"},
				new object[]{24, "F7_Circle"},
				new object[]{48, "F7_CircleDial"},
				new object[]{70, "F7_ConnectButton"},
				new object[]{68, "F7_ConnectView"},
				new object[]{64, "F7_DataSamplingView"},
				new object[]{39, "F7_DisplayDate"},
				new object[]{40, "F7_DisplayTime"},
				new object[]{71, "F7_DropDownList"},
				new object[]{38, "F7_FillPolygon"},
				new object[]{21, "F7_Screen"},
				new object[]{49, "F7_FullCircleDial"},
				new object[]{52, "F7_FunctionButton"},
				new object[]{67, "F7_JogButton"},
				new object[]{34, "F7_Label"},
				new object[]{25, "F7_Line"},
				new object[]{51, "F7_MultistageSwitch"},
				new object[]{19, "F7_Numeric"},
				new object[]{56, "F7_PasswordView"},
				new object[]{33, "F7_Picture"},
				new object[]{37, "F7_Polygon"},
				new object[]{54, "F7_RecipeComboBox"},
				new object[]{55, "F7_RecipeView"},
				new object[]{32, "F7_Rectangle"},
				new object[]{23, "F7_StatePicture"},
				new object[]{18, "F7_StateText"},
				new object[]{66, "F7_TextBox"},
				new object[]{57, "F7_TrendGraph"},
				new object[]{81, "F7_RecipeTableView"},
				new object[]{80, "F7_RecipeTextBox"},
				new object[]{73, "F7_RecipeNumeric"},
				new object[]{65, "F7_Screen"},
				new object[]{82, "F7_NumericArray"},
				new object[]{83, "F7_Table"},
				new object[]{84, "F7_KeyboardLabel"},
				new object[]{85, "F7_KeyboardButton"},
				new object[]{86, "F7_KeyboardStateButton"},
				new object[]{96, "F7_EVideoView"},
				new object[]{97, "F7_BSipButton"},
				new object[]{65535, "F7_ExtendObject"}
													};
			int i;
			DataRow row;
			// Clearing first means the table holds exactly this list afterwards, whatever it held
			// before.
			table.Rows.Clear();
			for (i = 0; i <= tableValue.GetUpperBound(0); i++)
			{
				row = table.NewRow();
				row["ID"] = tableValue[i][0];
				// The class name is stored in the column named Guid.
				row["Guid"] = tableValue[i][1];
				table.Rows.Add(row);
			}
		}

		/// <summary>
		/// 反編譯(反編譯Property)
		/// </summary>
		/// <param name="project">專案(F7Project)</param>
		/// <param name="stream">讀取專案的Stream</param>
		private void UncompilerSetting(F7Project project, Stream stream)
		{
			// Language count, read only when the format value is below 1200.
			int tms = 0;
			int hmiindex;
			BinaryReader reader = new BinaryReader(stream);
			//Size
			int size = reader.ReadInt32();

			//設定專案初始畫面和hmi站號
			reader.ReadUInt32();
			// The unsigned value just skipped is the version stamp that ValidateVersion has
			// already checked.
			project.Settings.InitialScreen = reader.ReadInt32();
			hmiindex = reader.ReadInt32();
			project.Settings.HmiStation = reader.ReadInt32();
			// The HMI device is looked up from the index read two fields earlier.
			project.HmiDevice = HmiManager.Hmi.GetHmi(hmiindex);

			//專案名稱
			project.Title = StringProcess.ReadString(reader);
			project.Settings.ProjectDescribe = StringProcess.ReadString(reader);
			project.Settings.CustomerVersion = StringProcess.ReadString(reader);
			// The leading size value works as a format level, and the thresholds decide which
			// optional fields are present. Trace for size 1250: the language count and its
			// following int are absent, the rotation angle is read, and the open-password fields
			// (>=1100) are read. The download fields (>=1300) are also read, but the
			// control-password fields (>=1400) are not.
			if (size < 1200)
			{
				tms = reader.ReadInt32();
				reader.ReadInt32();
			}
			if (size >= 1200)
			{
				//1.2.0.0版本 旋轉角度
				project.Settings.RotationAngle = reader.ReadInt32();
			}

			// Six fixed 32-bit fields are read and discarded so the following reads line up with
			// the layout.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			reader.ReadInt32();

			reader.ReadInt32();
			if (size < 1200)
			{
				// Older formats carry the language list at this point; the table is rebuilt with
				// one row per code, and LangIndex counts from 0.
				_ds.LangTable.Rows.Clear();
				for (int langIndex = 0; langIndex < tms; langIndex++)
				{
					UncompilerDataset.LangTableRow m_LangTableRow = _ds.LangTable.NewLangTableRow();
					int LangCode = 0;
					m_LangTableRow.LangIndex = langIndex;
					LangCode = reader.ReadInt32();
					// Codes other than 1, 2 and 3 are stored unchanged.
					if (LangCode == 1) LangCode = 0x0809;//英语
					else if (LangCode == 2) LangCode = 0x0404;//繁体中文
					else if (LangCode == 3) LangCode = 0x0804;//簡體中文   
					m_LangTableRow.LangCode = LangCode;
					_ds.LangTable.AddLangTableRow(m_LangTableRow);
				}

			}
			//開機是否啟動密碼
			if (size >= 1100)
			{
				project.Settings.UseOpenPassword = Convert.ToBoolean(reader.ReadInt32());
				project.Settings.OpenPassword = StringProcess.ReadString(reader);
			}
			if (size >= 1400)
			{
				// From format 1400 on, Password.ini is required, because FileMode.Open throws on a
				// missing file and that ends the whole run.
				project.Settings.UseControlPassword = Convert.ToBoolean(reader.ReadInt32());
				// The control password is read from a separate file under the project's
				// sourceDataPath.
				FileStream m_FS = new FileStream(_sourceDataPath + @"Project\Password.ini", FileMode.Open, FileAccess.Read);
				BinaryReader PWReader = new BinaryReader(m_FS);
				project.Settings.ControlPassword = StringProcess.ReadString(PWReader);
				PWReader.Close();
				m_FS.Close();
			}
			// In the stream this block follows the password blocks even though its threshold is
			// lower, so the order of the blocks must stay as it is.
			if (size >= 1300)
			{
				// The ints are cast to the enums without range checks, so unknown values pass
				// through as unnamed enum values.
				project.Settings.DownloadTarget = (DownloadTarget)reader.ReadInt32();
				project.Settings.HmiConnectionType = (HmiConnectionType)reader.ReadInt32();
				project.Settings.HmiDownloadIP = StringProcess.ReadString(reader);
				project.Settings.DownloadProjectFolder = reader.ReadBoolean();
				project.Settings.DownloadFontFolder = reader.ReadBoolean();
				project.Settings.DownloadRuntimeFolder = reader.ReadBoolean();
				project.Settings.DownloadControlPanel = reader.ReadBoolean();
			}
		}

		/// <summary>
		/// 反編譯(Buzzer.ini)
		/// </summary>
		/// <param name="project">專案(F7Project)</param>
		/// <param name="stream">讀取Buzzer的Stream</param>
		private void UncompilerBuzzer(F7Project project, Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);
			project.Settings.Buzzer = Convert.ToBoolean(reader.ReadInt32());
		}

		/// <summary>
		/// 反編譯(Backlite.ini)
		/// </summary>
		/// <param name="project">專案(F7Project)</param>
		/// <param name="stream">讀取BackLite的Stream</param>
		private void UncompilerBackLight(F7Project project, Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);
			// Integer division by 60 truncates; for example 150 becomes 2.
			project.Settings.BackLightTimer = reader.ReadInt32() / 60;
		}

		/// <summary>
		/// 反編譯(Project\BackLiteEnabled.dat)
		/// </summary>
		/// <param name="project"></param>
		/// <param name="stream"></param>
		private void UncompilerBackLightControl(F7Project project, Stream stream)
		{
			// The manager is fetched by its type name and receives one structure built from a use
			// flag and a variable resolved through the dataset; the int read before them is
			// skipped.
			BackLightControlManager Manager = (BackLightControlManager)project.GetManager(typeof(BackLightControlManager).Name);
			CompileReader reader = new CompileReader(stream);
			BackLightStructure BackLight = new BackLightStructure();
			reader.ReadInt32();
			BackLight.Use = reader.ReadBoolean();
			BackLight.Variable = reader.ReadVarID(_ds);
			Manager.Updata(BackLight);
		}

		/// <summary>
		/// 反編譯Folder.dat
		/// </summary>
		/// <param name="project">F7專案</param>
		/// <param name="stream">Folder.dat的輸入串流</param>
		private void UncompilerFolder(IProject project, Stream stream)
		{
			FileItem item;
			BinaryReader m_Reader = new BinaryReader(stream);

			int size = m_Reader.ReadInt32();
			int itemCount = m_Reader.ReadInt32();
			// Screen entries at root level come first, then the count of top-level folders, each
			// of which UncompilerFolderItem reads recursively.
			for (int i = 0; i < itemCount; i++)
			{
				item = new FileItem();
				item.Name = StringProcess.ReadString(m_Reader);
				// Screens are resolved by index, so ScreenUncompiler must already have run.
				item.Value = project.Screens.GetScreen(m_Reader.ReadInt32());
				project.Folders.Root.Files.Add(item);
			}
			itemCount = m_Reader.ReadInt32();
			for (int i = 0; i < itemCount; i++)
			{
				project.Folders.Root.Folders.Add(UncompilerFolderItem(project, m_Reader));
			}
			m_Reader.Close();
		}

		/// <summary>
		/// 反編譯FolderItem
		/// </summary>
		/// <param name="project">專案</param>
		/// <param name="reader">讀取FolderItem的Reader</param>
		/// <returns></returns>
		private FolderItem UncompilerFolderItem(IProject project, BinaryReader reader)
		{
			int itemCount;
			FolderItem folderItem = new FolderItem();
			// Reads one folder in the same layout as the root: its name, its file entries, then
			// its nested folders. Recursion stops at a folder whose folder count is 0, and the
			// shared reader is left just past that folder.
			folderItem.Name = StringProcess.ReadString(reader);
			itemCount = reader.ReadInt32();
			for (int i = 0; i < itemCount; i++)
			{
				FileItem item = new FileItem();
				item.Name = StringProcess.ReadString(reader);
				item.Value = project.Screens.GetScreen(reader.ReadInt32());
				folderItem.Files.Add(item);
			}
			itemCount = reader.ReadInt32();
			for (int i = 0; i < itemCount; i++)
			{
				folderItem.Folders.Add(UncompilerFolderItem(project, reader));
			}
			return folderItem;
		}

		/// <summary>
		/// 反編譯排程
		/// </summary>
		/// <param name="project">第七代工程</param>
		/// <param name="stream">排程檔案流</param>
		public void UncompilerScheduler(IProject project, Stream stream)
		{
			#region 變數宣告
			BinaryReader br = new BinaryReader(stream);

			DataTable varTable = _ds.Tables["VarTable"];
			// Making Index the primary key lets Rows.Find look up a variable row by the index
			// stored in the schedule file.
			varTable.PrimaryKey = new DataColumn[] { varTable.Columns["Index"] };

			ScheduleManager m_SchManager = (ScheduleManager)project.GetManager(typeof(ScheduleManager).Name);

			// A size value of 1000 or less means no schedule data follows, and the method returns
			// before reading anything more.
			uint size = br.ReadUInt32();

			//size
			if (size <= 1000)
				return;

			uint count = br.ReadUInt32();
			#endregion

			for (int i = 0; i < count; i++)
			{
				#region 宣告變數
				string name = StringProcess.ReadString(br);
				string comment = StringProcess.ReadString(br);
				uint type = br.ReadUInt32();
				// The concrete scheduler kind is chosen from the type code read just before it.
				IScheduler m_Scheduler = m_SchManager.CreateScheduler(type);
				m_Scheduler.ScheduleDataGuid = Guid.NewGuid();
				m_Scheduler.Name = name;
				m_Scheduler.Comment = comment;
				uint enabled = br.ReadUInt32();
				m_Scheduler.EnabledOnExtern = System.Convert.ToBoolean(enabled);
				uint index = br.ReadUInt32();
				// When no variable has this index, ExternControlOnTag is left unset.
				DataRow varGuidRow = varTable.Rows.Find(index);
				if (varGuidRow != null)
				{
					string varGuidString = (string)varGuidRow["Guid"];
					m_Scheduler.ExternControlOnTag = new Guid(varGuidString);
				}
				#endregion

				//反編譯各個排程工具	
				m_Scheduler.UnCompiler(stream, _ds);

				// The scheduler and its action read straight from the underlying stream between
				// the reads through br, so each must consume exactly its own bytes for the next
				// field to line up.
				uint actionSize = br.ReadUInt32();
				ISchedulerAction m_SchedulerAction;
				// An empty action of the matching kind is built from the scheduler and the action
				// size before its data is read.
				m_SchedulerAction = ScheduleUtility.CreateEmptySchedulerAction(m_Scheduler, actionSize);
				uint actionType = br.ReadUInt32();
				m_SchedulerAction.ActionUnCompiler(stream, _ds);
				m_Scheduler.SchedulerAction = m_SchedulerAction;
				m_SchManager.AddScheduler(m_Scheduler);
			}
		}

		/// <summary>
		/// 反編譯第七代工程
		/// </summary>
		/// <param name="project">編譯工程</param>
		/// <param name="sourceDataPath">要編譯的工程資料夾名,e.g.：C:\\Resource\\</param>
		/// <returns>是否成功反編譯</returns>
		public bool UncompilerProject(IProject project, string sourceDataPath)
		{
			#region Init
			F7Project m_FMProject = (project as F7Project);
			Stream stream = null;
			_PictureTable.Clear();
			#endregion

			// This is the only check that makes the method return false.
			if (!ValidateVersion(sourceDataPath))
				return false;

			#region 反編譯基本設定
			// A new dataset for each run keeps tables from an earlier project out of this one.
			_ds = new UncompilerDataset();
			InitialClassTable(_ds.Tables["ClassTable"]);
			// Stored before UncompilerSetting runs, because that method opens Password.ini through
			// this path.
			_sourceDataPath = sourceDataPath;
			stream = new FileStream(sourceDataPath + @"Project\Setting.dat", FileMode.Open, FileAccess.Read);
			UncompilerSetting(m_FMProject, stream);
			stream.Close();
			#endregion
			#region 反編譯Picture & Language & Connect & Variable & Cycle & Macro & Screen

			// The section uncompilers run in this fixed order over the same dataset and project.
			PictureUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			LanguageUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			ConnectUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			VariableUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			MqttUnCompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			CycleUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			MacroUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			AlarmUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			AccountUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			RecipeUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			DataSamplingUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			SubMacroUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			FrameControlUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			//注意：反編譯Screen必須放到排程之前，因為排程中需要取得Screen
			ScreenUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			#endregion


			// Without Folder.dat, every screen is listed directly under the root folder and named
			// by its ToString text.
			if (System.IO.File.Exists(sourceDataPath + @"Project\Folder.dat"))
			{
				stream = new FileStream(sourceDataPath + @"Project\Folder.dat", FileMode.Open, FileAccess.Read);
				UncompilerFolder(m_FMProject, stream);
				stream.Close();
			}
			else
			{
				FileItem item;
				foreach (BaseScreen scr in project.Screens)
				{
					item = new FileItem();
					item.Value = scr;
					item.Name = scr.ToString();
					project.Folders.Root.Files.Add(item);
				}
			}

			// A missing Schedule.dat leaves the schedule manager untouched.
			if (System.IO.File.Exists(sourceDataPath + @"Project\Schedule.dat"))
			{
				stream = new FileStream(sourceDataPath + @"Project\Schedule.dat", FileMode.Open, FileAccess.Read);
				UncompilerScheduler(project, stream);
				stream.Close();
			}

			// Backlite.ini and Buzzer.ini are opened without an existence check, so if either is
			// missing the open throws and the run ends.
			stream = new FileStream(sourceDataPath + @"Project\Backlite.ini", FileMode.Open, FileAccess.Read);
			UncompilerBackLight(m_FMProject, stream);
			stream.Close();
			stream = new FileStream(sourceDataPath + @"Project\Buzzer.ini", FileMode.Open, FileAccess.Read);
			UncompilerBuzzer(m_FMProject, stream);
			stream.Close();
			if (System.IO.File.Exists(sourceDataPath + @"Project\BackLiteEnabled.dat"))
			{
				stream = new FileStream(sourceDataPath + @"Project\BackLiteEnabled.dat", FileMode.Open, FileAccess.Read);
				UncompilerBackLightControl(m_FMProject, stream);
				stream.Close();
			}

            AssistButtonUncompiler.Uncompiler(_ds, m_FMProject, sourceDataPath);

			OutputDatabase_debug(m_FMProject);
			// After disposal, methods that use _ds must not be called until the next run creates a
			// new one.
			_ds.Dispose();
			return true;
		}

		public void OutputDatabase_debug(IProject project)
		{
		}

		/// <summary>
		/// 驗證工程版本號 1.2.0.0
		/// </summary>
		/// <param name="sourceDataPath">讀取檔案根目錄</param>
		/// <returns></returns>
		private bool ValidateVersion(string sourceDataPath)
		{
			WorkbenchService m_Workbench = (WorkbenchService)ServiceManager.GetService(typeof(WorkbenchService).Name);
			FileStream m_FS = new FileStream(sourceDataPath + @"Project\Setting.dat", FileMode.Open, FileAccess.Read);
			if (m_FS == null)
			{
				XtraMessageBox.Show(Form.ActiveForm, "Error: File '" + sourceDataPath + @"Project\Setting.dat" + "' not open.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			BinaryReader m_Reader = new BinaryReader(m_FS);
			// Reads the same two leading fields as UncompilerSetting: the size, then the packed
			// version stamp.
			m_Reader.ReadInt32(); //Size
			uint version = m_Reader.ReadUInt32();
			// Rejects a file newer than this application, or one whose stamp is below 10000, which
			// is below 1.0.0. For example, an app at 10203 with a file at 10300 fails.
			if (_CurrentVersion < version || version < 10000)
			{
				// Unpacks the stamp for the message; for example 10300 gives "1.3.0".
				string Ver = Convert.ToString(version / 10000) + "." + Convert.ToString(version % 10000 / 100) + "." + Convert.ToString(version % 100);
				XtraMessageBox.Show(Form.ActiveForm, "Please use " + Ver + " or the renewal edition carries on uploading.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_Reader.Close();
				m_FS.Close();
				return false;
			}
			m_Reader.Close();
			m_FS.Close();
			return true;
		}

		/// <summary>
		/// 取得項目反編譯的介面
		/// </summary>
		/// <param name="id">項目ID</param>
		/// <returns>項目反編譯的介面</returns>
		private IComponentUncompiler GetUncompilerInterface(string id)
		{
			ComponentService m_ComponentService = (ComponentService)ServiceManager.GetService(typeof(ComponentService).Name);
			// The as cast gives null when the created object does not implement
			// IComponentUncompiler.
			return m_ComponentService.CreateUncompiler(id) as IComponentUncompiler;
		}

		/// <summary>
		/// 讀取圖片資料到PictureTable
		/// </summary>
		/// <param name="stream">圖片清單的輸入串流</param>
		/// <param name="sourceDataPath">讀取檔案根目錄</param>
		private void LoadPicture(Stream stream, string sourceDataPath)
		{
			// Each picture entry holds an id, an image type and a file name; the named file is
			// then read whole into the row's Image column.
			DataTable pictureTable = _ds.Tables["PictureTable"];
			BinaryReader reader = new BinaryReader(stream);
			reader.ReadInt32(); //Size
			int itemCount = reader.ReadInt32();
			for (int i = 0; i < itemCount; i++)
			{
				DataRow row = pictureTable.NewRow();
				row["ID"] = reader.ReadInt32();
				row["ImageType"] = reader.ReadInt32();
				row["Filename"] = StringProcess.ReadString(reader);
				// The file name comes from the data, so it goes through GetProjectFilePath, which
				// keeps it inside the Project folder.
				FileStream m_FS = new FileStream(GetProjectFilePath(sourceDataPath, (string)row["Filename"]), FileMode.Open, FileAccess.Read);
				byte[] buffer = new byte[m_FS.Length];
				m_FS.Read(buffer, 0, (int)m_FS.Length);
				m_FS.Close();
				row["Image"] = buffer;
				pictureTable.Rows.Add(row);
			}
		}

		/// <summary>
		/// 取得工程資料夾內檔案的完整路徑
		/// </summary>
		/// <param name="sourceDataPath">讀取檔案根目錄</param>
		/// <param name="fileName">檔案名稱</param>
		/// <returns>檔案完整路徑</returns>
		private static string GetProjectFilePath(string sourceDataPath, string fileName)
		{
			// GetFullPath resolves '..' segments before the prefix test, which ignores case.
			// baseDir ends with a separator, so a sibling folder such as 'ProjectX' does not pass.
			// For example, fileName '..\x.bmp' resolves outside Project and throws.
			string baseDir = Path.GetFullPath(sourceDataPath + @"Project\");
			string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
			if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
				throw new InvalidDataException("Invalid file name '" + fileName + "'.");
			return fullPath;
		}
	}
	#endregion
}
