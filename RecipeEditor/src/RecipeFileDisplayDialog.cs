/*
 * Runs the main MDI window of a recipe editor. It opens and saves .rp recipe files in
 * DataDisplayForm child windows, and it moves recipes between the PC and an HMI through native
 * PCManagement.dll calls over USB or a port. At startup the constructor reads language definitions
 * from an embedded XML resource and restores the language ID and connection settings from a ".tmf"
 * file beside the executable. Uploads and downloads first copy Variable.dat and FormulaTable.dat
 * from the HMI into temporary files in the executable's folder and parse them. They then copy each
 * record file and delete all temporary files at the end. RedrawAllContent must run before any
 * message lookup, because it creates _message.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraBars;
using Vallera.AnalyseRPFile.Define;
using System.Xml.Serialization;

namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// Implements IRedrawAllContent so that a language change can re-caption this window. The class
	/// also hosts the Main entry point.
	/// </summary>
	public class RecipeFileDisplayDialog : System.Windows.Forms.Form,IRedrawAllContent
	{
		#region 元件初始化
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;

		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		/// <summary>
		/// Save and Save As start disabled. barSubItem1_Popup switches them on each time the File
		/// menu opens.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem OpenFileBT;
		private DevExpress.XtraBars.BarButtonItem SaveFileBT;
		private DevExpress.XtraBars.BarButtonItem AnotherSaveBT;
		private DevExpress.XtraBars.BarButtonItem CloseBT;

		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarSubItem barSubItem3;
		/// <summary>
		/// Enabled only while some MDI child is active, which barSubItem3_Popup checks each time
		/// the Tools menu opens.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem DownLoadBT;
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
        private BarButtonItem UpLoadBT;
        private BarButtonItem ConnectBT;
		#endregion

		#region 宣告變數
		/// <summary>
		/// Manifest resource name of the language definition XML that LoadFromLanguageXml parses.
		/// </summary>
		private const string DefineXmlPath = "Vallera.AnalyseRPFile.Define.LanguageXML.xml";
		/// <summary>
		/// Each of these file names is used both on the PC, prefixed by PCFilePath, and on the HMI,
		/// prefixed by HMIFilePath.
		/// </summary>
		private const string VarFileName = "Variable.dat";
		/// <summary>
		/// PCFilePath + RecipeFileName also serves as the Tag of a child window filled from the
		/// HMI. Save and RedrawAllContent compare against this value to tell such windows apart
		/// from .rp files.
		/// </summary>
		private const string RecipeFileName = "FormulaTable.dat";
		/// <summary>
		/// Relative folder on the HMI side, prepended to every transferred file name.
		/// </summary>
		private const string HMIFilePath = @"NandFlash\Project\";
		/// <summary>
		/// Folder of the running executable, ending in a separator. The constructor sets it, and
		/// every temporary file path is built on it.
		/// </summary>
		private string PCFilePath = null;
		/// <summary>
		/// Code of the current language, stored by RedrawAllContent and passed to the error dialog.
		/// </summary>
		private string _langCode = null;
		/// <summary>
		/// Key into _langs and also the Id given to each language menu item. LoadFromTMFFile
		/// replaces this default when the settings file exists.
		/// </summary>
		private int _langID = 2057;
		private LanguageCollection _langs = null;
		/// <summary>
		/// Null until the constructor's RedrawAllContent call. Every message box in this class
		/// reads its text from here.
		/// </summary>
		private ResourceManager _message = null;
		/// <summary>
		/// At most one error dialog exists at a time. _errordialog_Closed sets this back to null so
		/// the next error creates a new one.
		/// </summary>
		private ErrorMessageDialog _errordialog = null;
        /// <summary>
        /// Connection mode and port. They are loaded from the .tmf file, replaced by the connection
        /// dialog, and written back when the window closes.
        /// </summary>
        private ConnectStructure _connect = new ConnectStructure();
		#endregion

		#region USB drv
		/// <summary>
		/// A return of 0 is treated as failure by CreatUSBCommHandle and CreatPortCommHandle. Every
		/// other call takes the returned handle.
		/// </summary>
		[DllImport("PCManagement.dll",CharSet=CharSet.Unicode)]
		public static extern int CreateCommHandle(ref tagCommStruct pPARAM,string ComPort);
        [DllImport("PCManagement.dll", CharSet = CharSet.Unicode)]
		public static extern void CloseCommHandle(int pTrans);
        [DllImport("PCManagement.dll", CharSet = CharSet.Unicode)]
		public static extern uint Download(int pTrans,string lpLocalName,string lpRemoteName,int Param);
        [DllImport("PCManagement.dll", CharSet = CharSet.Unicode)]
		public static extern uint Upload(int pTrans,string lpLocalName,string lpRemoteName,int Param);
        [DllImport("PCManagement.dll", CharSet = CharSet.Unicode)]
		public static extern void StartTransmit(int pTrans);
        [DllImport("PCManagement.dll", CharSet = CharSet.Unicode)]
		public static extern void EndTransmit(int pTrans);
        [DllImport("PCManagement.dll", CharSet = CharSet.Unicode)]
		public static extern bool ExeFile(int pTrans,string lpFileName);
        [DllImport("PCManagement.dll", CharSet = CharSet.Unicode)]
		public static extern bool CloseFromClassName(int pTrans,string lpClassName);
		#endregion

		#region 初始化

		/// <summary>
		/// The order matters. InitializeComponent must create barSubItem2 before
		/// LoadFromLanguageXml adds menu items to it. The .tmf file may change _langID before
		/// RedrawAllContent uses it, and RedrawAllContent creates _message, which every later
		/// message depends on.
		/// </summary>
		public RecipeFileDisplayDialog()
		{
			//
			// Windows 窗體設計工具支援的必要項
			//
			InitializeComponent();
			PCFilePath = this.GetType().Assembly.Location;
			// Cuts the executable file name off its full path. For example,
			// "C:\Tools\RecipeEditor.exe" with assembly name "RecipeEditor" leaves "C:\Tools\".
			PCFilePath = PCFilePath.Substring(0,PCFilePath.IndexOf(this.GetType().Assembly.GetName().Name + ".exe",0));
            LoadFromLanguageXml();
            LoadFromTMFFile();
			// Sets captions and creates _message for the restored language before the window is
			// shown.
			RedrawAllContent(_langs[_langID].LangCode); //Load Picture
		}

		/// <summary>
		/// clean all resource used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗體設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式編輯器修改此方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecipeFileDisplayDialog));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.OpenFileBT = new DevExpress.XtraBars.BarButtonItem();
            this.SaveFileBT = new DevExpress.XtraBars.BarButtonItem();
            this.AnotherSaveBT = new DevExpress.XtraBars.BarButtonItem();
            this.CloseBT = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.UpLoadBT = new DevExpress.XtraBars.BarButtonItem();
            this.DownLoadBT = new DevExpress.XtraBars.BarButtonItem();
            this.ConnectBT = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.OpenFileBT,
            this.SaveFileBT,
            this.AnotherSaveBT,
            this.CloseBT,
            this.barSubItem2,
            this.barSubItem3,
            this.DownLoadBT,
            this.UpLoadBT,
            this.ConnectBT});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 36;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Custom 3";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "檔案(&F)";
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.OpenFileBT),
            new DevExpress.XtraBars.LinkPersistInfo(this.SaveFileBT),
            new DevExpress.XtraBars.LinkPersistInfo(this.AnotherSaveBT),
            new DevExpress.XtraBars.LinkPersistInfo(this.CloseBT, true)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            // 
            // OpenFileBT
            // 
            this.OpenFileBT.Caption = "開啟新檔(&O)";
            this.OpenFileBT.Id = 3;
            this.OpenFileBT.ImageIndex = 1;
            this.OpenFileBT.Name = "OpenFileBT";
            this.OpenFileBT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenFileBT_ItemClick);
            // 
            // SaveFileBT
            // 
            this.SaveFileBT.Caption = "儲存檔案(&S)";
            this.SaveFileBT.Enabled = false;
            this.SaveFileBT.Id = 4;
            this.SaveFileBT.ImageIndex = 0;
            this.SaveFileBT.Name = "SaveFileBT";
            this.SaveFileBT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveFileBT_ItemClick);
            // 
            // AnotherSaveBT
            // 
            this.AnotherSaveBT.Caption = "另存新檔(&A)";
            this.AnotherSaveBT.Enabled = false;
            this.AnotherSaveBT.Id = 5;
            this.AnotherSaveBT.ImageIndex = 2;
            this.AnotherSaveBT.Name = "AnotherSaveBT";
            this.AnotherSaveBT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AnotherSaveBT_ItemClick);
            // 
            // CloseBT
            // 
            this.CloseBT.Caption = "結束(&X)";
            this.CloseBT.Id = 6;
            this.CloseBT.Name = "CloseBT";
            this.CloseBT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CloseBT_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "工具(&T)";
            this.barSubItem3.Id = 30;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.UpLoadBT),
            new DevExpress.XtraBars.LinkPersistInfo(this.DownLoadBT),
            new DevExpress.XtraBars.LinkPersistInfo(this.ConnectBT)});
            this.barSubItem3.Name = "barSubItem3";
            this.barSubItem3.Popup += new System.EventHandler(this.barSubItem3_Popup);
            // 
            // UpLoadBT
            // 
            this.UpLoadBT.Caption = "從HMI上傳配方";
            this.UpLoadBT.Id = 32;
            this.UpLoadBT.Name = "UpLoadBT";
            this.UpLoadBT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UpLoadBT_ItemClick);
            // 
            // DownLoadBT
            // 
            this.DownLoadBT.Caption = "下載配方至HMI";
            this.DownLoadBT.Id = 31;
            this.DownLoadBT.ImageIndex = 3;
            this.DownLoadBT.Name = "DownLoadBT";
            this.DownLoadBT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DownLoadBT_ItemClick);
            // 
            // ConnectBT
            // 
            this.ConnectBT.Caption = "通訊設定";
            this.ConnectBT.Id = 34;
            this.ConnectBT.Name = "ConnectBT";
            this.ConnectBT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "介面語系(&L)";
            this.barSubItem2.Id = 24;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // RecipeFileDisplayDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(544, 429);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.Name = "RecipeFileDisplayDialog";
            this.Text = "HMI配方編輯視窗";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.RecipeFileDisplayDialog_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region 自動產生函數
		/// <summary>
		/// 應用程式的主要進入點。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new RecipeFileDisplayDialog());
		}

		/// <summary>
		/// Save and Save As are always enabled or disabled together.
		/// </summary>
		private void SaveElementActive(bool flage)
		{
			SaveFileBT.Enabled = flage;
			AnotherSaveBT.Enabled = flage;
		}
		#endregion

		#region 語言設定讀取
		/// <summary>
		/// Streams the embedded XML. Each Define element carries a hex ID attribute and Name and
		/// Code children, and it becomes one LanguageStructure. When its end tag is reached, that
		/// structure is added both to _langs and to the language menu.
		/// </summary>
		private void LoadFromLanguageXml()
		{
			Stream stream = this.GetType().Assembly.GetManifestResourceStream(DefineXmlPath);
			XmlTextReader theReader = new XmlTextReader(stream);
			_langs = new LanguageCollection();
			LanguageStructure language = null;
			while(theReader.Read())
			{
				// Reading stops at the closing Language element, so nothing after it is parsed.
				if (theReader.Name == "Language" && theReader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (theReader.Name == "Define" && theReader.NodeType == XmlNodeType.EndElement)
				{
					// The structure is complete only at the Define end tag, because Name and Code
					// are filled in between.
					_langs.Add(language);
					barSubItem2.AddItem(CreatNewBarButtonItem(new BarButtonItem(),language));
					// Skipping the switch matters here, because the end tag's name is also
					// "Define". Without this, the end tag would start a new LanguageStructure.
					continue;
				}
				switch (theReader.Name)
				{
					case "Define":
						language = new LanguageStructure();
						while (theReader.MoveToNextAttribute())
						{
							if( theReader.Name == "ID")
							{
								// The ID is parsed as base 16, so a value "1A" becomes 26.
								language.ID = Convert.ToInt32(theReader.Value,16);
							}
						}
						break;
					case "Name":
						// ReadString returns the element's text content.
						language.LangName = theReader.ReadString();
						break;
					case "Code":
						language.LangCode = theReader.ReadString();
						break;
				}
			}
			theReader.Close();
			stream.Close();
		}
		#endregion

		#region Bar button 設定
		/// <summary>
		/// The language is stored in Tag so that item_ItemClick and RedrawAllContent can read it
		/// back from the menu item. The item Id equals the language ID. The name is built from the
		/// code, so "en" gives "barButtonItemen".
		/// </summary>
		private BarButtonItem CreatNewBarButtonItem(BarButtonItem item,LanguageStructure language)
		{
			item.Tag = language;
			item.Caption = language.LangName;
			item.Id = language.ID;
			item.Name = "barButtonItem"+language.LangCode;
			item.ItemClick += new ItemClickEventHandler(this.item_ItemClick);
			return item;
		}
		#endregion
		

		#region 建立DataDisplay視窗
		/// <summary>
		/// Tag holds the file path, which CheckFileIsOpen, the save handlers and RedrawAllContent
		/// use as the window's identity. The error and Closing handlers attached here are removed
		/// again in form_Closing.
		/// </summary>
		private void ShowDataDisplayForm(ListCollection list,string FilePath,string FormTitle)
		{
			DataDisplayForm form = new DataDisplayForm(_langs[_langID].LangCode);
			form.Tag = FilePath;
			form.Text = FormTitle;
			form.RecipeListCollection = list;
			form.MdiParent = this;
			form.ErrorMessageActive += new ErrorMessageActive(this.form_ErrorMessageActive);
			form.Closing +=new CancelEventHandler(this.form_Closing);
			form.Show();
		}
		#endregion

		#region TMF
		/// <summary>
		/// The file layout is an int version (read and ignored), an int language ID, an int
		/// connection mode, and then a length-prefixed port string. If the file is missing, the
		/// defaults stay.
		/// </summary>
		private void LoadFromTMFFile()
		{
			string fileFulName = this.GetType().Assembly.CodeBase;
			// CodeBase is a URI, so Uri.LocalPath turns it into a file-system path before the
			// directory is taken.
			fileFulName = Path.GetDirectoryName(new Uri(fileFulName).LocalPath) + Path.DirectorySeparatorChar + ".tmf";
			FileInfo file = new FileInfo(fileFulName);
			if (!file.Exists)
			{
				return;
			}
			BinaryReader reader = new BinaryReader(file.OpenRead());
			reader.ReadInt32(); //version
			_langID = reader.ReadInt32();
            _connect.ConnectMode = (ConnectMode)reader.ReadInt32();
            _connect.Port = reader.ReadString();
			reader.Close();
			file.OpenRead().Close();
		}
		/// <summary>
		/// Writes the same layout that LoadFromTMFFile reads. The leading 1000 is the version
		/// field, which the reader skips.
		/// </summary>
		private void SaveToTMFFile()
		{
			string fileFulName = this.GetType().Assembly.CodeBase;
			fileFulName = Path.GetDirectoryName(new Uri(fileFulName).LocalPath) + Path.DirectorySeparatorChar + ".tmf";
			FileStream fs = new FileStream(fileFulName,FileMode.OpenOrCreate);
			BinaryWriter writer = new BinaryWriter(fs);
			writer.Write(1000);
			writer.Write(_langID);
            writer.Write((int)_connect.ConnectMode);
            // BinaryWriter.Write(string) writes a length prefix, which matches
            // BinaryReader.ReadString on load.
            writer.Write(_connect.Port);
			writer.Close();
			fs.Close();
		}
		#endregion

		#region 確認檔案存在狀態
		/// <summary>
		/// Returns true and shows a warning when any MDI child's Tag equals FileName. ErrorMessage7
		/// is formatted with the file name when IsFileCheck is true, and ErrorMessage10 is used
		/// otherwise.
		/// </summary>
		private bool CheckFileIsOpen(string FileName,bool IsFileCheck)
		{
			foreach (System.Windows.Forms.Form displayform in this.MdiChildren)
			{
				if ((string)displayform.Tag == FileName)
				{
					string message = null;
					if (IsFileCheck)
					{
						message = string.Format(_message.GetString("ErrorMessage7"),FileName);
					}
					else
					{
						message = string.Format(_message.GetString("ErrorMessage10"));
					}
					DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("Warn"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return true;
				}
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Upload returning 0 counts as a failure. The user is asked again and again until it
		/// succeeds or they press Cancel. On Cancel the handle is left open, and the caller must
		/// close it.
		/// </summary>
		private bool CheckUpLoadConnect(int CommHandle,string PCFileFullName,string HMIFileFullName)
		{
			// The last argument is always 0 in every transfer call in this class.
			uint value = Upload(CommHandle,PCFileFullName,HMIFileFullName,0);
			while(value == 0)
			{
				string message = _message.GetString("ErrorMessage8");
				if (DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("HMIMessage"),MessageBoxButtons.OKCancel,MessageBoxIcon.Information) == DialogResult.Cancel)
				{
					return false;
				}
				value = Upload(CommHandle,PCFileFullName,HMIFileFullName,0);
			}
			return true;
		}

		/// <summary>
		/// This follows the same retry rule as CheckUpLoadConnect. Cancel closes the handle
		/// here.
		/// </summary>
		private bool CheckDownLoadConnect(int CommHandle,string PCFileFullName,string HMIFileFullName)
		{
			uint value = Download(CommHandle,PCFileFullName,HMIFileFullName,0);
			while(value == 0)
			{
				string message = _message.GetString("ErrorMessage8");
				if (DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("HMIMessage"),MessageBoxButtons.OKCancel,MessageBoxIcon.Information) == DialogResult.Cancel)
				{
					CloseCommHandle(CommHandle);
					return false;
				}
				value = Download(CommHandle,PCFileFullName,HMIFileFullName,0);
			}
			return true;
		}
		#region 刪除暫存檔(硬碟上暫存檔案)
		/// <summary>
		/// Deletes the two fixed temporary files if they exist. It then deletes the record file of
		/// each list in listArray. A null list removes only the two fixed files.
		/// </summary>
		private void DeleteTMPFile(ListCollection listArray)
		{
			if (File.Exists(PCFilePath + VarFileName))
			{
				File.Delete(PCFilePath + VarFileName);
			}
			if (File.Exists(PCFilePath + RecipeFileName))
			{
				File.Delete(PCFilePath + RecipeFileName);
			}
			if (listArray == null)
			{
				return;
			}
			foreach (ListStructure list in listArray)
			{
				// File.Delete does not throw when the file is absent, so no existence check is
				// made here.
				File.Delete(PCFilePath + list.RecordFileName);
			}
		}

		/// <summary>
		/// Asks for a USB handle by setting CommType 1 and passing no port. On a 0 result it shows
		/// ErrorMessage9 and returns 0, which callers test before going on.
		/// </summary>
		private int CreatUSBCommHandle()
		{
            tagCommStruct structVar = new tagCommStruct();
            structVar.CommType = 1;
			int result = CreateCommHandle(ref structVar,null);
			if (result == 0)
			{
				string message = _message.GetString("ErrorMessage9");
				DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("Worn"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return result;
			}
			return result;
		}

		/// <summary>
		/// Asks for a port handle by setting CommType 2, a BR of 115200 and the given port name. A
		/// 0 result shows ErrorMessage12.
		/// </summary>
		private int CreatPortCommHandle(string port)
		{
            tagCommStruct structVar = new tagCommStruct();
            structVar.BR = 115200;
            structVar.CommType = 2;
			int result = CreateCommHandle(ref structVar,port);
			if (result == 0)
			{
				string message = _message.GetString("ErrorMessage12");
				DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("Worn"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
				CloseCommHandle(result);
				return result;
			}
			return result;
		}
		#endregion

		#region 傳輸開關光
		/// <summary>
		/// Starts the transmit session, then asks the HMI to close the window class "HMI Executer".
		/// If that fails, it closes "Management" instead. The result records whether the executer
		/// was the one closed.
		/// </summary>
		private bool StartUSBTransfer(int CommHandle)
		{
			StartTransmit(CommHandle);
			bool Check = CloseFromClassName(CommHandle,"HMI Executer");
			if (!Check)
			{
				CloseFromClassName(CommHandle,"Management");
			}
			return Check;
		}
		/// <summary>
		/// Restarts HmiExecute.exe if StartUSBTransfer closed the executer, and StartApp.exe
		/// otherwise. It then closes the handle, so the handle must not be used after this call.
		/// </summary>
		private void EndUSBTransfer(int CommHandle,bool IsRunExecute)
		{
			EndTransmit(CommHandle);
			if (IsRunExecute)
			{
				ExeFile(CommHandle,@"\NandFlash\Execute\HmiExecute.exe");
			}
			else
			{
				ExeFile(CommHandle,@"\Windows\StartApp.exe");
			}
			CloseCommHandle(CommHandle);
		}
		#endregion

		#region 取得HMI所有配方
		/// <summary>
		/// Fetches Variable.dat and then FormulaTable.dat, and parses the recipe list against the
		/// variable table. On Cancel it deletes the temporary files and returns null but leaves the
		/// handle open, so callers close it.
		/// </summary>
		private ListCollection GetHMIRecipeList(int CommHandle)
		{
			if(!CheckUpLoadConnect(CommHandle,PCFilePath+VarFileName,HMIFilePath+VarFileName))
			{
				DeleteTMPFile(null);
				return null;
			}

			if(!CheckUpLoadConnect(CommHandle,PCFilePath+RecipeFileName,HMIFilePath+RecipeFileName))
			{
				DeleteTMPFile(null);
				return null;
			}
			FileStream fileVar = new FileStream(PCFilePath+VarFileName,FileMode.Open);
			// Variables must be loaded first, because LoadFromRecipeListFile takes them as input.
			Hashtable variables = DATFileProcess.LoadFromVariableFile(fileVar);
			FileStream fileList = new FileStream(PCFilePath+RecipeFileName,FileMode.Open);
			return DATFileProcess.LoadFromRecipeListFile(fileList,variables);
		}

		//upload work
		private void UseUSBUpLoad()
		{
			// USB upload: open a handle, start the transfer, fetch the list, fetch every record,
			// show the result, then end the transfer and delete the temporary files. Every early
			// exit after the transfer starts goes through EndUSBTransfer.
			int CommHandle = CreatUSBCommHandle();
			if (CommHandle == 0)
			{
				return;
			}
			// Only the USB path closes and later restarts programs on the HMI. UsePortUpLoad skips
			// this step.
			bool IsRunExecute = StartUSBTransfer(CommHandle);
			ListCollection HMIRecipeListCollector = GetHMIRecipeList(CommHandle);
			if (HMIRecipeListCollector == null)
			{
				EndUSBTransfer(CommHandle,IsRunExecute);
				return;
			}
			foreach (ListStructure list in HMIRecipeListCollector)
			{
				if (!CheckUpLoadConnect(CommHandle,PCFilePath+list.RecordFileName,HMIFilePath+list.RecordFileName))
				{
					DeleteTMPFile(HMIRecipeListCollector);
					EndUSBTransfer(CommHandle,IsRunExecute);
					return;
				}
				FileStream fileRecord = new FileStream(PCFilePath+list.RecordFileName,FileMode.Open);
				// Fills each list's Record from its record file and sets RecordVersion through the
				// ref argument.
				list.Record = DATFileProcess.LoadFromRecordFile(fileRecord,list.Element,ref list.RecordVersion);
			}
			// The Tag is the temporary recipe path, which marks the window as HMI data. Save then
			// asks for an .rp path instead of writing to that path.
			ShowDataDisplayForm(HMIRecipeListCollector,PCFilePath + RecipeFileName,_message.GetString("DownLoadRecipe"));
			EndUSBTransfer(CommHandle,IsRunExecute);
			// The temporary files are deleted only after the data is held in memory by the child
			// window.
			DeleteTMPFile(HMIRecipeListCollector);
		}
		/// <summary>
		/// Same flow as UseUSBUpLoad, but it has no transmit start or end and no HMI program
		/// restart. The handle is only closed.
		/// </summary>
		private void UsePortUpLoad(string port)
		{
			int CommHandle = CreatPortCommHandle(port);
			if (CommHandle == 0)
			{
				return;
			}
			ListCollection HMIRecipeListCollector = GetHMIRecipeList(CommHandle);
			if (HMIRecipeListCollector == null)
			{
				CloseCommHandle(CommHandle);
				return;
			}
			foreach (ListStructure list in HMIRecipeListCollector)
			{
				if (!CheckUpLoadConnect(CommHandle,PCFilePath+list.RecordFileName,HMIFilePath+list.RecordFileName))
				{
					DeleteTMPFile(HMIRecipeListCollector);
					CloseCommHandle(CommHandle);
					return;
				}
				FileStream fileRecord = new FileStream(PCFilePath+list.RecordFileName,FileMode.Open);
				list.Record = DATFileProcess.LoadFromRecordFile(fileRecord,list.Element,ref list.RecordVersion);
			}
			ShowDataDisplayForm(HMIRecipeListCollector,PCFilePath + RecipeFileName,_message.GetString("DownLoadRecipe"));
			CloseCommHandle(CommHandle);
			DeleteTMPFile(HMIRecipeListCollector);
		}
		#endregion

		#region 檢查EVENT與STATE 的數量是否與PC端相同
		/// <summary>
		/// Compares structure by position. The counts must match, list names must match in order,
		/// and within each list the element counts and names must match in order. For example, HMI
		/// [A(x,y), B(z)] against form [A(x,y), B(z)] passes, while [B(z), A(x,y)] fails at the
		/// first name.
		/// </summary>
		private bool CheckRecipe(int CommHandle,ListCollection CompareList,ListCollection DownLoadList)
		{
			if (CompareList.Count != DownLoadList.Count)
			{
				return false;
			}
			int i = 0;
			foreach (ListStructure list in CompareList)
			{
				if(list.Name != DownLoadList[i].Name)
				{
					return false;
				}
				if(list.Element.Count != DownLoadList[i].Element.Count)
				{
					return false;
				}
				int y = 0;
				foreach (ElementStructure element in list.Element)
				{
					if(element.ElementName != DownLoadList[i].Element[y].ElementName)
					{
						return false;
					}
					y++;
				}
				i++;
			}
			return true;
		}
		#endregion

		#region download work
		/// <summary>
		/// USB download needs an active DataDisplayForm. It fetches the HMI's current list to learn
		/// its structure and record file names, and it refuses to continue if CheckRecipe fails.
		/// Only after that does it start the USB transfer and send each record.
		/// </summary>
		private void UseUSBDownLoad()
		{
			int CommHandle = CreatUSBCommHandle();
			if (CommHandle == 0)
			{
				return;
			}
			DataDisplayForm form = this.ActiveMdiChild as DataDisplayForm;
			if (form == null)
			{
				CloseCommHandle(CommHandle);
				return;
			}
			form.ChangeFocuse();
			ListCollection HMIRecipeListCollector = GetHMIRecipeList(CommHandle);
			if (HMIRecipeListCollector == null)
			{
				CloseCommHandle(CommHandle);
				return;
			}
			string message = null;
			if (!CheckRecipe(CommHandle,HMIRecipeListCollector,form.RecipeListCollection))
			{
				message = _message.GetString("ErrorMessage11");
				DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("SystemMessage"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				CloseCommHandle(CommHandle);
				return;
			}

			bool IsRunExecute = StartUSBTransfer(CommHandle);
			bool IsDownLoadOK = true;
			// Each local list is matched to the HMI list of the same name, whose record file name
			// is reused. The local data is written to that temporary file and then sent. A failed
			// Download marks the whole run as failed, but the remaining lists are still sent.
			foreach (ListStructure list in form.RecipeListCollection)
			{
				foreach (ListStructure HMIList in HMIRecipeListCollector)
				{
					if (list.Name == HMIList.Name)
					{
						FileStream fileRecord = new FileStream(PCFilePath+HMIList.RecordFileName,FileMode.Create);
						DATFileProcess.SaveToRecordFile(fileRecord,list);
						if (Download(CommHandle,PCFilePath+HMIList.RecordFileName,HMIFilePath+HMIList.RecordFileName,0) == 0)
						{
							IsDownLoadOK = false;
						}
						break;
					}
				}
			}
			if (!IsDownLoadOK)
			{
				DeleteTMPFile(HMIRecipeListCollector);
				EndUSBTransfer(CommHandle,IsRunExecute);
				message = _message.GetString("ErrorMessage8");
				DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("SystemMessage"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			// The unsaved-changes flag is cleared only when every record was sent.
			form.IsDataChangeFlage = false;		
			DeleteTMPFile(HMIRecipeListCollector);
			EndUSBTransfer(CommHandle,IsRunExecute);
			message = _message.GetString("Success");
			DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("SystemMessage"),MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Same flow as UseUSBDownLoad, but it has no transmit start or end and no HMI program
		/// restart. The handle is only closed.
		/// </summary>
		private void UsePortDownLoad(string port)
		{
			int CommHandle = CreatPortCommHandle(port);
			if (CommHandle == 0)
			{
				return;
			}
			DataDisplayForm form = this.ActiveMdiChild as DataDisplayForm;
			if (form == null)
			{
				CloseCommHandle(CommHandle);
				return;
			}
			form.ChangeFocuse();
			ListCollection HMIRecipeListCollector = GetHMIRecipeList(CommHandle);
			if (HMIRecipeListCollector == null)
			{
				CloseCommHandle(CommHandle);
				return;
			}
			string message = null;
			if (!CheckRecipe(CommHandle,HMIRecipeListCollector,form.RecipeListCollection))
			{
				message = _message.GetString("ErrorMessage11");
				DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("SystemMessage"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				CloseCommHandle(CommHandle);
				return;
			}
			bool IsDownLoadOK = true;
			foreach (ListStructure list in form.RecipeListCollection)
			{
				foreach (ListStructure HMIList in HMIRecipeListCollector)
				{
					if (list.Name == HMIList.Name)
					{
						FileStream fileRecord = new FileStream(PCFilePath+HMIList.RecordFileName,FileMode.Create);
						DATFileProcess.SaveToRecordFile(fileRecord,list);
						if (Download(CommHandle,PCFilePath+HMIList.RecordFileName,HMIFilePath+HMIList.RecordFileName,0) == 0)
						{
							IsDownLoadOK = false;
						}
						break;
					}
				}
			}
			if (!IsDownLoadOK)
			{
				DeleteTMPFile(HMIRecipeListCollector);
				CloseCommHandle(CommHandle);
				message = _message.GetString("ErrorMessage8");
				DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("SystemMessage"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			form.IsDataChangeFlage = false;		
			DeleteTMPFile(HMIRecipeListCollector);
			CloseCommHandle(CommHandle);
			message = _message.GetString("Success");
			DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("SystemMessage"),MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		#endregion

		#region 檔案事件函數
		/// <summary>
		/// Settings are saved every time the main window closes.
		/// </summary>
		private void RecipeFileDisplayDialog_Closed(object sender, System.EventArgs e)
		{
			SaveToTMFFile();
		}

		//Open RP file
		private void OpenFileBT_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens an .rp file. A file already shown in a child window is refused, and a null
			// result from LoadFromRPFile shows nothing. The path becomes both the Tag and the
			// title.
			System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
			fileDialog.Filter = _message.GetString("ListRPFile") + "(*.rp)|*.rp";
			if (fileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			if (CheckFileIsOpen(fileDialog.FileName,true))
			{
				return;
			}
			ListCollection list = RPFileProcess.LoadFromRPFile(this,fileDialog.OpenFile());
			if (list == null)
			{
				return;
			}
			ShowDataDisplayForm(list,fileDialog.FileName,fileDialog.FileName);
		}
		
		/// <summary>
		/// A window holding HMI data, marked by the temporary recipe path in its Tag, first asks
		/// for a target file and is retagged to it. Any other window is overwritten at its Tag
		/// path. FileMode.Create truncates an existing file.
		/// </summary>
		private void SaveFileBT_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DataDisplayForm form = this.ActiveMdiChild as DataDisplayForm;
			if (form == null)
			{
				return;
			}
			form.ChangeFocuse();
			if((string)form.Tag == PCFilePath + RecipeFileName)
			{
				System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
				fileDialog.DefaultExt = "rp";
				fileDialog.Filter = _message.GetString("ListRPFile") + "(*.rp)|*.rp";
				if (fileDialog.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
				form.Tag = fileDialog.FileName;
				form.Text = fileDialog.FileName;
			}
			FileStream fileStream = new FileStream((string)form.Tag, FileMode.Create);
			RPFileProcess.SaveToRPFile(fileStream,form.RecipeListCollection);
			form.IsDataChangeFlage = false;
		}
		
		/// <summary>
		/// Always asks for a path. After writing, it retags and retitles the window so that later
		/// Saves go to the new file.
		/// </summary>
		private void AnotherSaveBT_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DataDisplayForm form = this.ActiveMdiChild as DataDisplayForm;
			if (form == null)
			{
				return;
			}
			form.ChangeFocuse();
			System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
			fileDialog.DefaultExt = "rp";
			fileDialog.Filter = _message.GetString("ListRPFile") + "(*.rp)|*.rp";
			if (fileDialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			RPFileProcess.SaveToRPFile(fileDialog.OpenFile(),form.RecipeListCollection);
			form.Tag = fileDialog.FileName;
			form.Text = fileDialog.FileName;
			form.IsDataChangeFlage = false;
		}
	
		//Clost the parent form
		private void CloseBT_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Close();
		}
		#endregion

		#region 錯誤事件函數
		//Warning、Error、Display綁定函數
		private void form_ErrorMessageActive(object sender, ErrorStructure error)
		{
			// The first error creates the dialog. Later errors only update the open dialog's
			// language and content.
			if (_errordialog == null)
			{
				_errordialog = new ErrorMessageDialog(_message,error);
				_errordialog.MdiParent = this;
				_errordialog.RedrawAllContent(_langCode);
				_errordialog.ErrorMessageStructure = error;
				_errordialog.Closed += new EventHandler(_errordialog_Closed);
				_errordialog.Show();
			}
			else
			{
				_errordialog.RedrawAllContent(_langCode);
				_errordialog.ErrorMessageStructure = error;
			}
		}

		/// <summary>
		/// With unsaved changes: Cancel keeps the window open, and No closes it without saving. Yes
		/// asks for a new .rp path and saves there, but cancelling that dialog also keeps the
		/// window open. The window's Tag is not used here. The handlers are detached only when the
		/// window really closes.
		/// </summary>
		private void form_Closing(object sender, CancelEventArgs e)
		{
			DataDisplayForm form = sender as DataDisplayForm;
			if (form.IsDataChangeFlage)
			{
				string message = string.Format(_message.GetString("FileChange"),form.Text);
				DialogResult dialogAnswer = DevExpress.XtraEditors.XtraMessageBox.Show(this,message,_message.GetString("Warn"),MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning);
				if (dialogAnswer == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				else if (dialogAnswer == DialogResult.Yes)
				{
					System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
					fileDialog.DefaultExt = "rp";
					fileDialog.Filter = _message.GetString("ListRPFile") + "(*.rp)|*.rp";
					if (fileDialog.ShowDialog() == DialogResult.Cancel)
					{
						e.Cancel = true;
						form.IsDataChangeFlage = true;
						return;
					}
					form.ChangeFocuse();
					RPFileProcess.SaveToRPFile(fileDialog.OpenFile(),form.RecipeListCollection);
				}
			}
			// Removing a handler through a new delegate works because delegates compare equal by
			// target and method.
			form.ErrorMessageActive -= new ErrorMessageActive(this.form_ErrorMessageActive);
			form.Closing -= new CancelEventHandler(this.form_Closing);
		}
		#endregion

		#region 工具事件函數
		#region download 事件
		private void DownLoadBT_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Any mode other than USB is treated as a port connection using _connect.Port.
			if (_connect.ConnectMode == ConnectMode.USB)
			{
				UseUSBDownLoad();
			}
			else
			{
				UsePortDownLoad(_connect.Port);
			}
		}

		private void UpLoadBT_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (_connect.ConnectMode == ConnectMode.USB)
			{
				UseUSBUpLoad();
			}
			else
			{
				UsePortUpLoad(_connect.Port);
			}
		}
		#endregion
		
		/// <summary>
		/// The dialog edits the current connection settings. Only OK replaces _connect, and Cancel
		/// keeps the old settings.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ConnectionDialog form = new ConnectionDialog();
			form.ConnectStructure = _connect;
			form.RedrawAllContent(_langs[_langID].LangCode);
			if (form.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			_connect = form.ConnectStructure;
		}
		#endregion

		#region 動態影響主選單函數
		//make submenu is enable when has any child form in main form
		private void barSubItem1_Popup(object sender, System.EventArgs e)
		{
			// Any MDI child counts, including the error dialog. The save handlers return early
			// when the active child is not a DataDisplayForm.
			if (this.MdiChildren.Length == 0)
			{
				SaveElementActive(false);
			}
			else
			{
				SaveElementActive(true);
			}
		}
		//make submenu is enable when has any child form in main form
		private void barSubItem3_Popup(object sender, System.EventArgs e)
		{
			// Any active child enables Download. UseUSBDownLoad and UsePortDownLoad return early
			// when it is not a DataDisplayForm.
			if (this.ActiveMdiChild != null)
			{
				DownLoadBT.Enabled = true;
			}
			else
			{
				DownLoadBT.Enabled = false;
			}
		}
		#endregion

		#region 語系選單函數
		//change language
		private void item_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Choosing the language already in use does nothing. Otherwise every DataDisplayForm
			// is redrawn first and then this window, which also redraws the error dialog.
			LanguageStructure language = ((BarButtonItem)e.Item).Tag as LanguageStructure;
			if (language == null || _langID == language.ID)
			{
				return;
			}
			_langID = language.ID;
			foreach (System.Windows.Forms.Form childform in this.MdiChildren)
			{
				DataDisplayForm form = childform as DataDisplayForm;
				if (form != null)
				{
					form.RedrawAllContent(language.LangCode);
				}
			}	
			RedrawAllContent(language.LangCode);
		}
		#endregion
		
		#region 其他事件函數
		//release error message form
		private void _errordialog_Closed(object sender, EventArgs e)
		{
			// Clearing the reference makes form_ErrorMessageActive create a new dialog for the
			// next error.
			_errordialog.Closed -= new EventHandler(this._errordialog_Closed);
			_errordialog = null;
		}
		#endregion
	
		#region 語系切換
		/// <summary>
		/// This rebuilds both resource managers from the language code. For a code X they become
		/// "Vallera.AnalyseRPFile.Resource.X" and "Vallera.AnalyseRPFile.Resource.MessageX".
		/// Message lookups elsewhere depend on this having run.
		/// </summary>
		public void RedrawAllContent(string Language)
		{
			ResourceManager resource = null;
			string sourceFullName = "Vallera.AnalyseRPFile.Resource." + Language;
			resource = new ResourceManager(sourceFullName,this.GetType().Assembly);
			sourceFullName = "Vallera.AnalyseRPFile.Resource.Message" + Language;
			_message = new ResourceManager(sourceFullName,this.GetType().Assembly);
			_langCode = Language;

			// Each caption is looked up under the name of its ResourceEnum member.
			this.Text = resource.GetString(ResourceEnum.MainForm.ToString());
			barSubItem1.Caption = resource.GetString(ResourceEnum.File.ToString());
			OpenFileBT.Caption = resource.GetString(ResourceEnum.OpenFile.ToString());
			SaveFileBT.Caption = resource.GetString(ResourceEnum.SaveFile.ToString());
			AnotherSaveBT.Caption = resource.GetString(ResourceEnum.AnotherSave.ToString());
			CloseBT.Caption = resource.GetString(ResourceEnum.Colse.ToString());
			barSubItem2.Caption = resource.GetString(ResourceEnum.FormLang.ToString());
			barSubItem3.Caption = resource.GetString(ResourceEnum.Tool.ToString());
			DownLoadBT.Caption = resource.GetString(ResourceEnum.DownLoad.ToString());
			UpLoadBT.Caption = resource.GetString(ResourceEnum.UpLoad.ToString());
            ConnectBT.Caption = resource.GetString(ResourceEnum.Connection.ToString());
			foreach (LanguageStructure item in repositoryItemComboBox1.Items)
			{
				item.LangName = resource.GetString(item.LangCode);
			}
			if (_errordialog != null)
			{
				_errordialog.RedrawAllContent(Language);
			}
			// Each language menu item is renamed in the current language, using that language's
			// code as the resource key.
			foreach (BarItem item  in barManager1.Items)
			{
				if (item is BarButtonItem)
				{
					BarButtonItem buttonItem = (BarButtonItem)item;
					LanguageStructure barLanguage = buttonItem.Tag as LanguageStructure;
					if (barLanguage != null)
					{
						barLanguage.LangName = resource.GetString(barLanguage.LangCode);
						buttonItem.Tag = barLanguage;
						buttonItem.Caption = barLanguage.LangName;
					}
				}
			}
			// Only the first child window holding HMI data, found by its temporary recipe path
			// Tag, gets the translated title.
			foreach (System.Windows.Forms.Form childform in this.MdiChildren)
			{
				DataDisplayForm form = childform as DataDisplayForm;
				if (form != null)
				{
					if ((string)form.Tag == PCFilePath + RecipeFileName)
					{
						childform.Text = _message.GetString("DownLoadRecipe");
						break;
					}
				}
			}
			// RPFileProcess receives the same language code for its own texts.
			RPFileProcess.RedrawAllContent(this,_langCode);
		}
		#endregion
	}
}
