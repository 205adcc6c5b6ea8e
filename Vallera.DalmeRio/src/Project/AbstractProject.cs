using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// 專案抽象類別
	/// <remarks>畫面、資料夾樹、管理員、設計主體與專案事件的共同部分；檔案格式、編譯與模擬由子類別實作</remarks>
	/// </summary>
	public abstract class AbstractProject : IProject
	{
		private DesignerHost _designerHost;
		private ScreenCollection _screens;
		private FolderManager _folders;
		private SymbolManager _symbolManager = new SymbolManager();
		/// <summary>Managers by key; _managerKeys keeps the order they were added (the save order).</summary>
		private Hashtable _managers = new Hashtable();
		private ArrayList _managerKeys = new ArrayList();
		private HmiDevice _hmiDevice;
		private string _title = "";
		private string _projectFileName = "";
		private int _langIndex = 0;
		private long _sourceVersion = 0;
		private bool _projectSaved = false;
		protected bool _entryCompilerMode = false;
		protected bool _entrySimulateMode = false;

		public event EventHandler TitleChanged;
		public event EventHandler HmiChanged;
		public event EventHandler Closed;
		public event EventHandler LanguageChanged;
		public event PageCodeChangedEventHandler PageCodeChanged;
		public event InsertScreenEventHandler InsertScreenEvent;
		public event RemoveScreenEventHandler RemoveScreenEvent;
		public event ScreenChangedEventHandler ScreenChanged;
		public event EventHandler FileNameChanged;

		public AbstractProject()
		{
			_designerHost = new DesignerHost(this);
			_screens = new ScreenCollection(this);
			_folders = new FolderManager(this);
		}

		public abstract DataSet GetDataSet();

		public ScreenCollection Screens
		{
			get { return _screens; }
		}

		public FolderManager Folders
		{
			get { return _folders; }
		}

		public SymbolManager SymbolManager
		{
			get { return _symbolManager; }
		}

		/// <summary>The project-level undo history, kept by the designer host.</summary>
		public CommandHistoryList CommandHistory
		{
			get { return _designerHost.History; }
		}

		public DesignerHost DesignerHost
		{
			get { return _designerHost; }
		}

		public string Title
		{
			get { return _title; }
			set
			{
				if (_title == value) return;
				_title = value;
				if (TitleChanged != null) TitleChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Index of the project language shown in the designer.</summary>
		public int LangIndex
		{
			get { return _langIndex; }
			set
			{
				if (_langIndex == value) return;
				_langIndex = value;
				if (LanguageChanged != null) LanguageChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The file the project was loaded from or saved to.</summary>
		public string ProgramFile
		{
			get { return _projectFileName; }
		}

		public abstract string CompilerFile { get; set; }

		public string ProjectFileName
		{
			get { return _projectFileName; }
			set
			{
				if (_projectFileName == value) return;
				_projectFileName = value;
				if (FileNameChanged != null) FileNameChanged(this, EventArgs.Empty);
			}
		}

		public long SourceVersion
		{
			get { return _sourceVersion; }
			set { _sourceVersion = value; }
		}

		public bool ProjectSaved
		{
			get { return _projectSaved; }
			set { _projectSaved = value; }
		}

		public bool EntryCompilerMode
		{
			get { return _entryCompilerMode; }
		}

		public bool EntrySimulateMode
		{
			get { return _entrySimulateMode; }
		}

		/// <summary>The panel model; a new one goes through OnHmiChanging before and OnHmiChanged after it is set.</summary>
		public HmiDevice HmiDevice
		{
			get { return _hmiDevice; }
			set
			{
				OnHmiChanging(value);
				_hmiDevice = value;
				OnHmiChanged();
			}
		}

		public abstract bool UseOpenPassword { get; set; }
		public abstract string OpenPassword { get; set; }

		/// <summary>Registers a project part; its key names it in GetManager and in the project file.</summary>
		protected void AddManager(IManager manager, string key)
		{
			_managers.Add(key, manager);
			_managerKeys.Add(key);
		}

		/// <summary>The manager of the key; null when none.</summary>
		public IManager GetManager(string key)
		{
			return (IManager)_managers[key];
		}

		/// <summary>The manager keys in the order they were added.</summary>
		public string[] GetManagerKey()
		{
			return (string[])_managerKeys.ToArray(typeof(string));
		}

		public abstract bool LoadFromFile(string filename);
		public abstract bool SaveToFile(string filename);
		public abstract Stream GetProjectTree();

		/// <summary>Tells the listeners (editors, pads) the project is closed and releases its screens.</summary>
		public virtual bool CloseProject()
		{
			if (Closed != null) Closed(this, EventArgs.Empty);
			_screens.Dispose();
			return true;
		}

		public abstract BaseScreen CreateScreenInstance(ScreenTypes type);
		public abstract GroupContainer CreateGroupContainer();
		public abstract bool Compiler();
		public abstract bool Simulate(bool mode);
		public abstract void Search(SearchArgument e);

		/// <summary>Runs the new-project wizard; false when it is cancelled.</summary>
		public abstract bool ShowNewProjectWizard(IWin32Window owner);

		/// <summary>Called before HmiDevice changes to newHmi.</summary>
		protected virtual void OnHmiChanging(HmiDevice newHmi)
		{
		}

		protected virtual void OnHmiChanged()
		{
			if (HmiChanged != null) HmiChanged(this, EventArgs.Empty);
		}

		public virtual void OnInsertScreenEvent(BaseScreen screen)
		{
			if (InsertScreenEvent != null) InsertScreenEvent(this, screen);
		}

		public virtual void OnRemoveScreenEvent(BaseScreen screen)
		{
			if (RemoveScreenEvent != null) RemoveScreenEvent(this, screen);
		}

		public virtual void OnScreenChangedEvent(BaseScreen screen)
		{
			if (ScreenChanged != null) ScreenChanged(this, screen);
		}

		public virtual void OnPageCodeChanged(int oldCode, int newCode)
		{
			if (PageCodeChanged != null) PageCodeChanged(this, oldCode, newCode);
		}
	}
}
