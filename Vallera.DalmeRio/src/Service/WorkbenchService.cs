using System;
using System.IO;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// 工作平台服務
	/// <remarks>主視窗、文件視窗、窗格與介面語系的管理</remarks>
	/// </summary>
	public class WorkbenchService : AbstractService, IWorkbenchService
	{
		private IMainWindow _mainWindow = null;
		private PadViewManager _padViewManager = null;

		/// <summary>Raised when the active document window changes.</summary>
		public event EventHandler ActiveDocumentChanged;
		/// <summary>Raised after the UI language or the system font changed.</summary>
		public event EventHandler LanguageChanged;

		public WorkbenchService()
		{
		}

		/// <summary>Takes the main window; its dock manager holds the pads.</summary>
		public void Attach(IMainWindow mainWindow)
		{
			_mainWindow = mainWindow;
			_padViewManager = new PadViewManager(mainWindow.DockManager);
			mainWindow.FormHandle.MdiChildActivate += new EventHandler(FormHandle_MdiChildActivate);
		}

		private void FormHandle_MdiChildActivate(object sender, EventArgs e)
		{
			if (ActiveDocumentChanged != null) ActiveDocumentChanged(this, EventArgs.Empty);
		}

		public IMainWindow MainWindow
		{
			get { return _mainWindow; }
		}

		public PadViewManager PadViewManager
		{
			get { return _padViewManager; }
		}

		/// <summary>The UI language id, setting "UiLanguage" (ENG when unset).</summary>
		public string UiLanguage
		{
			get { return (string)ServiceManager.PropertyService.GetProperty("UiLanguage", "ENG"); }
		}

		/// <summary>The active document window, null when none is open.</summary>
		public object ActiveDocument
		{
			get
			{
				if (_mainWindow == null) return null;
				return _mainWindow.FormHandle.ActiveMdiChild;
			}
		}

		/// <summary>The open document windows.</summary>
		public Form[] Forms
		{
			get
			{
				if (_mainWindow == null) return new Form[0];
				return _mainWindow.FormHandle.MdiChildren;
			}
		}

		/// <summary>Shows a document window, or brings it to the front when it is already open.</summary>
		public void ShowDocument(Form form)
		{
			if (form.MdiParent == _mainWindow.FormHandle && form.Visible)
			{
				form.Activate();
				return;
			}
			_mainWindow.ShowChildWindow(form);
		}

		/// <summary>Relabels the main window, the pads and the documents in the current UI language.</summary>
		public void RedrawAllContent()
		{
			if (_mainWindow is IRedrawAllContent)
				((IRedrawAllContent)_mainWindow).RedrawAllContent();
			if (_padViewManager != null)
				_padViewManager.RedrawAllContent(UiLanguage);
			foreach (Form form in Forms)
			{
				if (form is IRedrawAllContent)
					((IRedrawAllContent)form).RedrawAllContent();
			}
			OnLanguageChanged();
		}

		public void OnLanguageChanged()
		{
			if (LanguageChanged != null) LanguageChanged(this, EventArgs.Empty);
		}

		/// <summary>Restores the pad layout written by SaveLayout; a missing file keeps the designer layout.</summary>
		public void LoadLayout(string filename)
		{
			if (!File.Exists(filename)) return;
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
			try
			{
				_padViewManager.LoadPaneViewID(fs);
				_mainWindow.DockManager.RestoreLayoutFromStream(fs);
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>Writes the pad-to-panel table followed by the dock layout.</summary>
		public void SaveLayout(string filename)
		{
			FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
			try
			{
				_padViewManager.SavePanelViewID(fs);
				_mainWindow.DockManager.SaveLayoutToStream(fs);
			}
			finally
			{
				fs.Close();
			}
		}
	}
}
