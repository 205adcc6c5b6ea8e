/*
 * Compiles an F7000 project into a set of binary data files, packs them into temporary files and
 * writes them under the application's Output folder. CompilerProject first fills the shared
 * _dataset through four compiler passes. It then has each sub-compiler, or one of this class's own
 * writers, fill one MemoryStream per named file in _OutputFileList, while font files collect in
 * _FontFileList. The summed sizes are checked against the device's user data capacity before
 * anything is written to disk. A second round builds the .ini settings files into HmiSetting.tmp,
 * and the three temporary paths are stored on the project.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using SF = Vallera.DalmeRio;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.Compiler;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Compiler_F7000 的摘要说明。
	/// </summary>
	public class Compiler_F7000  : ICompiler
	{
		/// <summary>
		/// Reset to zero at the start of each CompilerProject call.
		/// </summary>
		private int _times = 0;
		private int _fonts = 0;
		
		/// <summary>
		/// Shared across every sub-compiler in one compile, and disposed at the end of a successful
		/// CompilerProject.
		/// </summary>
		private CompilerDataset _dataset = new CompilerDataset();		

		/// <summary>
		/// Holds one SF_FileItem per output file. It is reused for the .ini settings round and
		/// cleared after each pack, or by ReleaseFileLists on a failed compile.
		/// </summary>
		private ArrayList _OutputFileList = new ArrayList();
		/// <summary>
		/// Filled by FontCompiler.Output. It is packed separately into font.tmp and written to
		/// Output\Font.
		/// </summary>
		private ArrayList _FontFileList = new ArrayList();


		public Compiler_F7000()
		{


		}

		/// <summary>
		/// Writes Setting.dat. The order of the writes is the file layout, so reordering or
		/// inserting a field changes what a reader of this file gets at each offset.
		/// </summary>
		private void CompilerSetting(F7Project project, Stream stream)
		{
			uint version1 = (uint)AppConfigService.Properties["Version1"];
			uint version2 = (uint)AppConfigService.Properties["Version2"];
			uint version3 = (uint)AppConfigService.Properties["Version3"];


			ProjectService projectService = (ProjectService)ServiceManager.GetService("ProjectService");
			
			bool IsLinux = (bool)projectService.CurrentProject.HmiDevice.GetProperty("IsLinux");

			// Fixed at 1400, so both version-gated blocks below always run.
			int SettingVersion = 1400;
			
			BinaryWriter writer = new BinaryWriter(stream);						
			writer.Write(SettingVersion); //設定檔的版本
			// Packs the three version parts into one number, e.g. 2, 5 and 13 give 20000 + 500 +
			// 13 = 20513.
			uint PVersion = (uint)(version1 * 10000) + (version2 * 100) + version3;
			writer.Write(PVersion); //軟體的版本
			writer.Write(project.Settings.InitialScreen);

			writer.Write(project.HmiDevice.ID);
			writer.Write(project.Settings.HmiStation);
			StringProcess.WriteString(writer, project.Title);
			StringProcess.WriteString(writer, project.Settings.ProjectDescribe);
			StringProcess.WriteString(writer, project.Settings.CustomerVersion);
			
			writer.Write(project.Settings.RotationAngle);
			// The build moment is written as six separate Int32 fields, year first and second
			// last.
			writer.Write(DateTime.Now.Year);
			writer.Write(DateTime.Now.Month);
			writer.Write(DateTime.Now.Day);
			writer.Write(DateTime.Now.Hour);
			writer.Write(DateTime.Now.Minute);
			writer.Write(DateTime.Now.Second);
			writer.Write(Convert.ToInt32(project.Settings.UseOpenPassword));
			StringProcess.WriteString(writer, project.Settings.OpenPassword);
			// The control-password flag is only present when the version is at least 1400, and the
			// download fields when it is at least 1300.
			if(SettingVersion >= 1400)
			{
				writer.Write(Convert.ToInt32(project.Settings.UseControlPassword));
			}

			if (SettingVersion >= 1300)
			{
				writer.Write((int)project.Settings.DownloadTarget);
				writer.Write((int)project.Settings.HmiConnectionType);
				StringProcess.WriteString(writer, project.Settings.HmiDownloadIP);
				writer.Write(project.Settings.DownloadProjectFolder);
				writer.Write(project.Settings.DownloadFontFolder);
				writer.Write(project.Settings.DownloadRuntimeFolder);
				writer.Write(project.Settings.DownloadControlPanel);
			}
		}	

		/// <summary>
		/// Buzzer.ini is 7 bytes: an Int32 of 1 or 0 for the buzzer setting, a UInt16 2000 and the
		/// output-mode byte.
		/// </summary>
		public void OutputBuzzer(F7Project project, Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);
			if (project.Settings.Buzzer)
			{
				writer.Write(1);
			}
			else
			{	
				writer.Write(0);
			}

			writer.Write((ushort)2000);
			writer.Write((byte)2); //蜂鸣器输出方式:2 輸出蜂鸣声
		}

		public void OutputBacklight(F7Project project, Stream stream)
		{			
			BinaryWriter writer = new BinaryWriter(stream);
			// The timer value is multiplied by 60 before writing, e.g. 5 becomes 300.
			writer.Write(project.Settings.BackLightTimer * 60);			
		}

		public void OutputControlPassword(F7Project project, Stream stream)
		{		
			BinaryWriter writer = new BinaryWriter(stream);
			// An empty string is written when the control password is off, so the string field is
			// always present.
			string pswd = "";
			if (project.Settings.UseControlPassword)
			{
				pswd = project.Settings.ControlPassword;
			}
			StringProcess.WriteString(writer, pswd);
		}

		/// <summary>
		/// Folder.dat layout: a format version, the root's file count with a name and PageCode per
		/// file, then the root's subfolder count and each subfolder in turn.
		/// </summary>
		public void OutputFolder(F7Project project, Stream stream)
		{
			ScreenCollection screens = project.Screens;
			BinaryWriter writer = new BinaryWriter(stream);
			int CurrentVersion = 1000;
			writer.Write(CurrentVersion);
			writer.Write(project.Folders.Root.Files.Count);
			foreach (FileItem file in project.Folders.Root.Files)
			{				
				StringProcess.WriteString(writer, file.Name);
				// Every file item's Value is cast to BaseScreen, so a non-screen value would throw
				// InvalidCastException here.
				writer.Write(((BaseScreen)file.Value).PageCode);				
			}

			writer.Write(project.Folders.Root.Folders.Count);
			foreach (FolderItem folder in project.Folders.Root.Folders)
			{
				WriterFolder(writer, folder);				
			}			
		}

		/// <summary>
		/// Recursive, depth-first. Each folder writes its name, its files, then its subfolder count
		/// before recursing, so a reader knows how many nested folders follow at each level.
		/// </summary>
		private void WriterFolder(BinaryWriter writer, FolderItem folder)
		{						
			StringProcess.WriteString(writer, folder.Name);
			writer.Write(folder.Files.Count);
			foreach (FileItem file in folder.Files)
			{
				StringProcess.WriteString(writer, file.Name);
				writer.Write(((BaseScreen)file.Value).PageCode);
			}
			
			writer.Write(folder.Folders.Count);
			foreach (FolderItem f1 in folder.Folders)
			{
				WriterFolder(writer, f1);
			}									
		}


		//*****輸出背光控制
		public void OutputBackLightControl(IProject project, DataSet resData, Stream stream)
		{
			BackLightControlManager manager = (BackLightControlManager)project.GetManager(typeof(BackLightControlManager).Name);
			BackLightStructure data = manager.GetData();
			int VERSION = 1000;

			// The variable reference is written through WriteVarID, which is given the compiled
			// dataset as resData.
			CompileWriter writer = new CompileWriter(stream);
			writer.Write(VERSION);
			writer.Write(data.Use);
			writer.WriteVarID(data.Variable, resData);
		}

		/// <summary>
		/// 編譯工程
		/// </summary>
		/// <param name="project"></param>
		public bool CompilerProject(IProject project)
		{			
			long size = 0;
			long fontsize = 0;
			long disk_size = 0;
			SF_FileItem file;

			F7Project cur_project = project as F7Project;
			PropertyService propertyService = (PropertyService) ServiceManager.GetService("PropertyService");

			_times = 0;

			string cur_dir_path = Application.StartupPath;
			
			// These four passes fill _dataset before any Output call below receives it.
			ConnectCompiler.Compiler(_dataset, cur_project);				
			VariableCompiler.Compiler(_dataset, cur_project);
			CommCompiler.Compiler(_dataset, cur_project);
			LanguageCompiler.Compiler(_dataset, cur_project);

			file = new SF_FileItem();
			file.FileName = "CycleTime.dat";
			file.stream = new MemoryStream();
			CycleCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			//**********************
			file = new SF_FileItem();
			file.FileName = "Connection.dat";
			file.stream = new MemoryStream();
			ConnectCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			file = new SF_FileItem();
			file.FileName = "Variable.dat";
			file.stream = new MemoryStream();
			VariableCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			file = new SF_FileItem();
			file.FileName = "CommTask.dat";
			file.stream = new MemoryStream();
			CommCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			file = new SF_FileItem();
			file.FileName = "DataSamplingTable.dat";
			file.stream = new MemoryStream();
			DataSamplingCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			file = new SF_FileItem();
			file.FileName = "Screen.dat";
			file.stream = new MemoryStream();
			ComponentCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);
			
			file = new SF_FileItem();
			file.FileName = "ScreenCommTask.idx";
			file.stream = new MemoryStream();
			ScreenCommCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);


			file = new SF_FileItem();
			file.FileName = "ProjectPicture.dat";
			file.stream = new MemoryStream();
			// Receives the output list itself as well as its own stream.
			PictureCompiler.Output(_dataset, cur_project, file.stream, _OutputFileList);
			_OutputFileList.Add(file);
			
			file = new SF_FileItem();
			file.FileName = "Setting.dat";
			file.stream = new MemoryStream();
			CompilerSetting(cur_project, file.stream);
			_OutputFileList.Add(file);
			
			file = new SF_FileItem();
			file.FileName = "MQSetting.dat";
			file.stream = new MemoryStream();
			MqttCompiler.Output(_dataset, 
				                cur_project, 
				                file.stream);
			_OutputFileList.Add(file);

			//**********************
			file = new SF_FileItem();
			file.FileName = "AlarmConfig.dat";
			file.stream = new MemoryStream();
			AlarmCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);


			//輸出Alarm MovingText
			file = new SF_FileItem();
			file.FileName = "AlarmMT.dat";
			file.stream = new MemoryStream();
			AlarmCompiler.OutputAlarmMovingTextSetting(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);			


			//**********************
			file = new SF_FileItem();
			file.FileName = "FormulaTable.dat";
			file.stream = new MemoryStream();
			// The recipe compiler returns extra file items, which are added to the list right
			// after FormulaTable.dat.
			SF_FileItem[] recipe_files = RecipeCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);
			_OutputFileList.AddRange(recipe_files);


			//**********************
			file = new SF_FileItem();
			file.FileName = "Account.dat";
			file.stream = new MemoryStream();
			PasswordCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);
		

			//**********************
			file = new SF_FileItem();
			file.FileName = "ScreenControl.dat";
			file.stream = new MemoryStream();
			FrameControlCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			//**********************
			file = new SF_FileItem();
			file.FileName = "Folder.dat";
			file.stream = new MemoryStream();
			OutputFolder(cur_project, file.stream);
			_OutputFileList.Add(file);

			//**********************
			file = new SF_FileItem();
			file.FileName = "Schedule.dat";
			file.stream = new MemoryStream();
			ScheduleCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			//**********************
			file = new SF_FileItem();
			file.FileName = "TopComponent.dat";
			file.stream = new MemoryStream();
			GlobalComponentCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			//**********************
			file = new SF_FileItem();
			file.FileName = "SubMacro.dat";
			file.stream = new MemoryStream();
			SubMacroCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			//**********************
			file = new SF_FileItem();
			file.FileName = "SubMacroSrc.dat";
			file.stream = new MemoryStream();
			SubMacroCompiler.OutputSource(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);
			//**********************
			file = new SF_FileItem();
			file.FileName = "MacroSrc.dat";
			file.stream = new MemoryStream();
			MacroCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);

			//**********************
			file = new SF_FileItem();
			file.FileName = "FontData.dat";
			file.stream = new MemoryStream();
			// Appends the font files to _FontFileList and returns their total byte size through
			// fontsize.
			FontCompiler.Output(_dataset, cur_project, file.stream, _FontFileList, ref fontsize);
			_OutputFileList.Add(file);

			file = new SF_FileItem();
			file.FileName = "LangData.dat";
			file.stream = new MemoryStream();
			LanguageCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);
			
			file = new SF_FileItem();
			file.FileName = "BackLiteEnabled.dat";
			file.stream = new MemoryStream();			
			OutputBackLightControl(cur_project, _dataset, file.stream);
			_OutputFileList.Add(file);

			file = new SF_FileItem();
			file.FileName = "AssistKeys.dat";
			file.stream = new MemoryStream();			
			AssistButtonCompiler.Output(_dataset, cur_project, file.stream);
			_OutputFileList.Add(file);
			

			// The capacity check counts only the stream lengths in _OutputFileList. Fonts are
			// measured separately through fontsize.
			foreach (SF_FileItem item in _OutputFileList)
			{
				size += item.stream.Length;
			}

			// Both sizes become whole kilobytes by integer division, e.g. 3,500 bytes becomes 3.
			size = size / 1024;
			fontsize = fontsize / 1024;

			HmiDevice hmiDevice = project.HmiDevice;
			int UserDataSize = (int)hmiDevice.GetProperty("UserDataSize");          //Hmi的使用者容量			

			WorkbenchService workbench = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad pad = (IOutputPad)workbench.PadViewManager.FindViewByID("OutputPad");
			pad.Message("===== Project Data =====");

			#region 容量計算

			// When over capacity, all streams are closed and both lists cleared, so a later call
			// does not start with stale entries.
			if (size > UserDataSize)
			{
				// The percentage uses integer math, e.g. 5000 KB of 4000 KB gives 125.
				string str_total_size = string.Format("User Data Total Capacity:{0}%。", size * 100 / UserDataSize);

				pad.Message(new ErrorMessage(str_total_size));

				ReleaseFileLists();

				OutputDatabase_debug( project);

				return false;
			}
			else
			{
				String str_total_size = string.Format("User Data Total Capacity:{0}%", size * 100 / UserDataSize);
				pad.Message(new GeneralMessage(str_total_size));

				// Fonts must fit in what the project data leaves free, e.g. 4000 − 3000 = 1000 KB.
				// 1200 KB of fonts would fail.
				disk_size = UserDataSize - size;
				if (fontsize > disk_size)
				{
					pad.Message(new ErrorMessage(string.Format("User Font Total Size:{0}kb / {1}kb。", fontsize, disk_size)));					

					ReleaseFileLists();

					OutputDatabase_debug( project);

					return false;
				}
				else
				{
					string str_font_size = string.Format("User Font Total Size:{0}kb / {1}kb。", fontsize, disk_size);
					pad.Message(new GeneralMessage(str_font_size));					
				}
			}
			#endregion

			SF_FilePack pack = new SF_FilePack();

			ResourceManager mgr = ServiceManager.ResourceService.CreateResourceManager("MessageText");
			
			if (!Directory.Exists(cur_dir_path + "\\Output"))			
				Directory.CreateDirectory(cur_dir_path + "\\Output");
			
			if (Directory.Exists(cur_dir_path + "\\Output\\Project"))
			{
				try
				{
					// The folders are emptied before writing because the file writes below use
					// FileMode.CreateNew, which throws if a file already exists.
					DirectoryTool.Delete(cur_dir_path + "\\Output\\Project");
				}
				catch (Exception)
				{
					pad.Message(mgr.GetString("Msg_DeleteDirectoryError") + " " + cur_dir_path + "\\Output\\Project");
					ReleaseFileLists();
					return false;
				}
			
				// Polls every 20 ms until the deleted folder is gone before recreating it. It does
				// not return if the folder never disappears.
				while (Directory.Exists(cur_dir_path + "\\Output\\Project"))
				{
					System.Threading.Thread.Sleep(20);
				}
			}

			Directory.CreateDirectory(cur_dir_path + "\\Output\\Project");

			if (Directory.Exists(cur_dir_path + "\\Output\\Font"))
			{
				try
				{
					DirectoryTool.Delete(cur_dir_path + "\\Output\\Font");
				}
				catch (Exception)
				{
					pad.Message(mgr.GetString("Msg_DeleteDirectoryError") + " " + cur_dir_path + "\\Output\\Font");
					ReleaseFileLists();
					return false;
				}

				while (Directory.Exists(cur_dir_path + "\\Output\\Font"))
				{
					System.Threading.Thread.Sleep(20);
				}
			}

			Directory.CreateDirectory(cur_dir_path + "\\Output\\Font");

			// Each list is packed to its own temporary file before the streams are written to disk
			// and closed in the loops below.
			pack.MakeFilePack(cur_dir_path + "\\Output.tmp", (SF_FileItem[])_OutputFileList.ToArray(typeof(SF_FileItem)));
			pack.MakeFilePack(cur_dir_path + "\\font.tmp", (SF_FileItem[])_FontFileList.ToArray(typeof(SF_FileItem)));

			foreach (SF_FileItem item in _OutputFileList)
			{
				if (item.stream != null)
				{
					FileStream fileStream = new FileStream(cur_dir_path + "\\Output\\Project\\" + item.FileName, FileMode.CreateNew, FileAccess.Write);
					// Rewinds the stream, since it was left at its end after being filled.
					item.stream.Position = 0;
					item.stream.WriteTo(fileStream);
					fileStream.Close();
					item.stream.Close();
				}
			}
			string targetFilePath = cur_dir_path + "\\Output\\Project\\MQTT_Topics.xml";

			MqttCompiler.OutputXmlFile(targetFilePath, project);

			foreach (SF_FileItem item in _FontFileList)
			{
				if (item.stream != null)
				{
					FileStream fileStream = new FileStream(cur_dir_path + "\\Output\\Font\\" + item.FileName, FileMode.CreateNew, FileAccess.Write);
					item.stream.Position = 0;
					item.stream.WriteTo(fileStream);
					fileStream.Close();
					item.stream.Close();
				}

			}
			string targetSipMapPath = cur_dir_path + "\\Output\\Project\\sip_map.xml";
			SipCompiler.OutputXmlFile(targetSipMapPath, project);
			bool IsLinux = (bool)project.HmiDevice.GetProperty("IsLinux");
			if (IsLinux)
			{
				// On Linux devices the font files are also copied into the project folder.
				DirectoryTool.CopyContent(cur_dir_path + "\\Output\\Font", cur_dir_path + "\\Output\\Project", false);
			}

			
			// Both lists are emptied so the same list can carry only the .ini settings files in
			// the next round.
			_OutputFileList.Clear();
			_FontFileList.Clear();

			file = new SF_FileItem();
			file.FileName = "Buzzer.ini";
			file.stream = new MemoryStream();
			OutputBuzzer(cur_project, file.stream);
			_OutputFileList.Add(file);
			
			file = new SF_FileItem();
			file.FileName = "Backlite.ini";
			file.stream = new MemoryStream();
			OutputBacklight(cur_project, file.stream);
			_OutputFileList.Add(file);
		
			file = new SF_FileItem();
			file.FileName = "Password.ini";
			file.stream = new MemoryStream();
			OutputControlPassword(cur_project, file.stream);
			_OutputFileList.Add(file);			
		
			pack.MakeFilePack(cur_dir_path + "\\HmiSetting.tmp", (SF_FileItem[])_OutputFileList.ToArray(typeof(SF_FileItem)));
			foreach (SF_FileItem item in _OutputFileList)
			{
				if (item.stream != null)
				{
					// FileMode.Create replaces any existing file of the same name.
					FileStream fileStream = new FileStream(cur_dir_path + "\\Output\\Project\\" + item.FileName, FileMode.Create, FileAccess.Write);
					item.stream.Position = 0;
					item.stream.WriteTo(fileStream);
					fileStream.Close( );
					item.stream.Close( );
				}
			}
			
			foreach (SF_FileItem item in _OutputFileList)
			{
				item.stream.Close();
			}
			_OutputFileList.Clear();

			F7Project iproject = project as F7Project;
			// Records the three temporary pack paths on the project, for use after this method
			// returns true.
			iproject.CompilerFile = cur_dir_path + "\\Output.tmp";
			iproject.SettingFile = cur_dir_path + "\\HmiSetting.tmp";
			iproject.FontFile = cur_dir_path + "\\font.tmp";

			OutputDatabase_debug( project);

			_dataset.Dispose();
			
			return true;
		}

		/// <summary>
		/// Used on every failure path that ends compilation early: it closes each non-null stream
		/// in both lists and then empties them.
		/// </summary>
		private void ReleaseFileLists()
		{
			foreach (SF_FileItem item in _OutputFileList)
			{
				if (item.stream != null)
					item.stream.Close();
			}
			foreach (SF_FileItem item in _FontFileList)
			{
				if (item.stream != null)
					item.stream.Close();
			}
			_OutputFileList.Clear();
			_FontFileList.Clear();
		}

		public void OutputDatabase_debug(IProject project)
		{
		}
	}
}
