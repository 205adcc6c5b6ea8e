/*
 * Provides a dialog for editing macro text. The user can insert braced variable names from a combo
 * box, insert syntax from a companion command dialog, import and export text files, and check the
 * macro by translating it through MacroManager, which lists the resulting messages in outputList.
 * The status bar shows length, row and column: length is updated on text change and on Load, and
 * row and column are also refreshed by a 500 ms timer. RedrawAllContent loads localized captions
 * and the _msg strings on Load. Closing runs the check again and asks for confirmation if it
 * fails.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Vallera.DalmeRio.Service;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace Vallera.DalmeRio.MacroEditor
{
	public class MacroEditorDialog : DevExpress.XtraEditors.XtraForm, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		/// <summary>
		/// Holds the status-bar and message-box strings: index 0 is the close-confirmation caption,
		/// 1 its prompt, and 2 to 4 the Col, Row and Length labels. RedrawAllContent overwrites all
		/// five from resources.
		/// </summary>
		private string[] _msg = { "訊息", "編譯有錯誤發生，是否要關閉?","Col","Row","Length"};
		/// <summary>
		/// Reads and writes the editor's Text directly, so Import replaces the whole buffer and
		/// Export writes it exactly as shown.
		/// </summary>
		public string MacroText
		{
			get
			{
				return this.textEditor1.Text;
			}
			set
			{
				this.textEditor1.Text = value;
			}
		}

		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem miCheck;
		private DevExpress.XtraBars.BarStaticItem barState;
		private TextEditor textEditor1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private DevExpress.XtraEditors.ImageListBoxControl outputList;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private VarComboBox varComboBox1;
		private DevExpress.XtraBars.BarStaticItem barRow;
		private DevExpress.XtraBars.BarStaticItem barCol;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarButtonItem miExport;
		private DevExpress.XtraBars.BarButtonItem miImport;
		private DevExpress.XtraEditors.SimpleButton btnInsert;
		private DevExpress.XtraBars.BarButtonItem miDialog;
		/// <summary>
		/// Is non-null only while the command dialog is open; miDialog_ItemClick uses this to allow
		/// a single instance, and dialog_Closed resets it.
		/// </summary>
		private MacroCommandDialog dialog;
		public MacroEditorDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Vallera.DalmeRio.MacroEditor.MacroEditorDialog));
			this.outputList = new DevExpress.XtraEditors.ImageListBoxControl();
			this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barState = new DevExpress.XtraBars.BarStaticItem();
			this.barRow = new DevExpress.XtraBars.BarStaticItem();
			this.barCol = new DevExpress.XtraBars.BarStaticItem();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.miCheck = new DevExpress.XtraBars.BarButtonItem();
			this.miExport = new DevExpress.XtraBars.BarButtonItem();
			this.miImport = new DevExpress.XtraBars.BarButtonItem();
			this.miDialog = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.textEditor1 = new Vallera.DalmeRio.MacroEditor.TextEditor();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btnInsert = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.outputList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// outputList
			// 
			this.outputList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.outputList.Location = new System.Drawing.Point(0, 386);
			this.outputList.Name = "outputList";
			this.outputList.Size = new System.Drawing.Size(696, 128);
			this.outputList.TabIndex = 1;
			// 
			// splitterControl1
			// 
			this.splitterControl1.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterControl1.Location = new System.Drawing.Point(0, 380);
			this.splitterControl1.Name = "splitterControl1";
			this.splitterControl1.Size = new System.Drawing.Size(696, 6);
			this.splitterControl1.TabIndex = 2;
			this.splitterControl1.TabStop = false;
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																			 this.bar3,
																			 this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				  this.miCheck,
																				  this.miExport,
																				  this.miImport,
																				  this.barState,
																				  this.barRow,
																				  this.barCol,
																				  this.miDialog});
			this.barManager1.MaxItemId = 10;
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar3
			// 
			this.bar3.BarName = "Custom 4";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barState),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barRow),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barCol)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Custom 4";
			// 
			// barState
			// 
			this.barState.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barState.Id = 4;
			this.barState.Name = "barState";
			this.barState.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barState.Width = 32;
			// 
			// barRow
			// 
			this.barRow.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barRow.Id = 7;
			this.barRow.Name = "barRow";
			this.barRow.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barRow.Width = 32;
			// 
			// barCol
			// 
			this.barCol.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barCol.Id = 8;
			this.barCol.Name = "barCol";
			this.barCol.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barCol.Width = 32;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 2";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.miCheck),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.miExport),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.miImport),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.miDialog)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.RotateWhenVertical = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Custom 2";
			// 
			// miCheck
			// 
			this.miCheck.Caption = "Check";
			this.miCheck.Id = 0;
			this.miCheck.Name = "miCheck";
			this.miCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCheck_ItemClick);
			// 
			// miExport
			// 
			this.miExport.Caption = "Export";
			this.miExport.Id = 1;
			this.miExport.Name = "miExport";
			this.miExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// miImport
			// 
			this.miImport.Caption = "Import";
			this.miImport.Id = 2;
			this.miImport.Name = "miImport";
			this.miImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			// 
			// miDialog
			// 
			this.miDialog.Caption = "巨集輸入對話盒";
			this.miDialog.Id = 9;
			this.miDialog.Name = "miDialog";
			this.miDialog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDialog_ItemClick);
			// 
			// textEditor1
			// 
			this.textEditor1.Appearance.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.textEditor1.Appearance.Options.UseFont = true;
			this.textEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditor1.Location = new System.Drawing.Point(0, 58);
			this.textEditor1.Name = "textEditor1";
			this.textEditor1.Size = new System.Drawing.Size(696, 322);
			this.textEditor1.TabIndex = 4;
			this.textEditor1.Click += new System.EventHandler(this.textEditor1_Click);
			this.textEditor1.MacroTextChanged += new System.EventHandler(this.textEditorArea1_MacroTextChanged);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "txt";
			this.saveFileDialog1.Filter = "Text File|*.txt";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "txt";
			this.openFileDialog1.Filter = "Text File|*.txt";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnInsert);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Controls.Add(this.varComboBox1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 24);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(696, 34);
			this.panelControl1.TabIndex = 5;
			// 
			// btnInsert
			// 
			this.btnInsert.Location = new System.Drawing.Point(288, 4);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(62, 26);
			this.btnInsert.TabIndex = 10;
			this.btnInsert.Text = "Insert";
			this.btnInsert.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(5, 9);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(42, 14);
			this.labelControl1.TabIndex = 9;
			this.labelControl1.Text = "Variable";
			// 
			// varComboBox1
			// 
			this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.varComboBox1.fArray = true;
			this.varComboBox1.fBool = true;
			this.varComboBox1.fByte = true;
			this.varComboBox1.fChar = true;
			this.varComboBox1.fDWord = true;
			this.varComboBox1.fFloat = true;
			this.varComboBox1.fInt = true;
			this.varComboBox1.fLong = true;
			this.varComboBox1.fString = false;
			this.varComboBox1.fWord = true;
			this.varComboBox1.Location = new System.Drawing.Point(82, 4);
			this.varComboBox1.Name = "varComboBox1";
			this.varComboBox1.Project = null;
			this.varComboBox1.Size = new System.Drawing.Size(201, 26);
			this.varComboBox1.TabIndex = 8;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// MacroEditorDialog
			// 
			this.ClientSize = new System.Drawing.Size(696, 536);
			this.Controls.Add(this.textEditor1);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.splitterControl1);
			this.Controls.Add(this.outputList);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(336, 364);
			this.Name = "MacroEditorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Macro Editor";
			this.Load += new System.EventHandler(this.MacroEditorDialog_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.MacroEditorDialog_Layout);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MacroEditorDialog_Closing);
			((System.ComponentModel.ISupportInitialize)(this.outputList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Refills the table with one row per project variable. ID is numbered from 1 in
		/// GetVariables order, so three variables get IDs 1, 2 and 3. GID holds the variable's own
		/// ID as a string, and PLCTag is true for non-internal variables. The current project must
		/// supply a VariableManager for the cast to succeed.
		/// </summary>
		private void InitialTagTable( System.Data.DataTable table )
		{
			Vallera.DalmeRio.Project.IProject project = ProjectService.Projects.CurrentProject;
			Vallera.DalmeRio.Project.F7000.VariableManager vm = ( Vallera.DalmeRio.Project.F7000.VariableManager )project.GetManager( "VariableManager" );

			// Clearing first stops rows from an earlier check being added a second time.
			table.Rows.Clear();
			Vallera.DalmeRio.Project.F7000.Variable[] var = vm.GetVariables();
			int id = 1;
			foreach (Vallera.DalmeRio.Project.F7000.Variable vn in var )
			{
				System.Data.DataRow row = table.NewRow();
				row["GID"] = vn.ID.ToString();
				row["ID"] = id++;
				row["Name"] = vn.Name;
				row["ArrayLength"] = vn.Length;
				row["Type"] = vn.Type;
				row["PLCTag"] = !vn.IsInternal; //internal -> not PLC tag
				table.Rows.Add(row);
			}
		}
		/// <summary>
		/// Refreshes the TagInfo table, translates the editor text, then shows every message
		/// collected in aList in the output list. Returns the translator's boolean result, which
		/// Closing uses to decide whether to ask before closing.
		/// </summary>
		bool ExecuteCheckCode()
		{
			ArrayList aList = new ArrayList();
			bool ret = true;


			//Macro instruction check
			InitialTagTable( MacroManager.GetMacroManager.SMDataSet.Tables["TagInfo"] );//parsing database
			MemoryStream ms;
			try
			{
				ms = new MemoryStream();
				ret = MacroManager.GetMacroManager.MacroMacroTranslate(0,textEditor1.Text, aList, ms);
				ms.Close();
			}
			catch ( Exception e )
			{
				MessageBox.Show( Form.ActiveForm,
					e.Message,
					"Exception Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}


			//parser message display
			this.outputList.Items.Clear();
			// The list is cleared first so only messages from this run are shown, one item per
			// message Text.
			foreach (IOutputMessage om in aList )
			{
				ImageListBoxItem ti = new ImageListBoxItem(om.Text );
				outputList.Items.Add(ti);
			}
			return ret;
		}

		/// <summary>
		/// Runs on every macro text change. Row and column are also refreshed by timer1_Tick, but
		/// length is refreshed only here and on Load.
		/// </summary>
		private void textEditorArea1_MacroTextChanged(object sender, EventArgs e)
		{
            // The format puts the label ({1}) before the number ({0}), so 42 characters give
            // "Length: 42" with an English label.
            this.barState.Caption = string.Format("{1}: {0}", this.textEditor1.Text.Length, this._msg[4]);
			this.barRow.Caption = string.Format("{1}: {0}",this.textEditor1.RowCount,this._msg[3]);
			this.barCol.Caption = string.Format("{1}: {0}",this.textEditor1.ColCount,this._msg[2]);
		}

		private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Overwrites the chosen file (append is false) with the whole macro text as UTF-16.
		/// Cancelling the save dialog writes nothing.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if ( this.saveFileDialog1.ShowDialog(Form.ActiveForm) != DialogResult.OK )
				return;
			StreamWriter sw = new StreamWriter( this.saveFileDialog1.FileName, false, System.Text.Encoding.Unicode );

			sw.Write( this.MacroText );
			sw.Flush();
			sw.Close();
		}

		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if ( this.openFileDialog1.ShowDialog(Form.ActiveForm) != DialogResult.OK )
				return;
			// Byte-order-mark detection lets the UTF-16 files written by Export read back
			// correctly.
			StreamReader sr = new StreamReader( this.openFileDialog1.FileName, true );
			this.MacroText = sr.ReadToEnd();
			sr.Close();
		}

		private void miCheck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ExecuteCheckCode();
		}

		/// <summary>
		/// Wraps the selected variable's name in braces, so a variable named Speed becomes {Speed}.
		/// With no selection nothing is inserted, but focus still returns to the editor.
		/// </summary>
		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			Vallera.DalmeRio.Project.F7000.Variable v = varComboBox1.Variable;
			if ( v != null )
				textEditor1.InsertVariable ( "{" + v.Name + "}" );
			textEditor1.Focus();
		}

		/// <summary>
		/// Binds the variable combo to the current project when a project service exists, then
		/// loads localized text.
		/// </summary>
		private void MacroEditorDialog_Load(object sender, System.EventArgs e)
		{
			if(ProjectService.Projects!=null)
			{
				varComboBox1.Project = ProjectService.Projects.CurrentProject;
			}
			// Must run before the captions below are built, because it replaces the labels in
			// _msg.
			RedrawAllContent();
			this.barState.Caption = string.Format("{1}: {0}", this.textEditor1.Text.Length, this._msg[4]);
			this.barRow.Caption = string.Format("{1}: {0}",this.textEditor1.RowCount,this._msg[3]);
			this.barCol.Caption = string.Format("{1}: {0}",this.textEditor1.ColCount,this._msg[2]);
			this.outputList.Items.Clear();
		}

		private void MacroEditorDialog_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		
		}

		private void textEditor1_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Fires every 500 ms, so the row and column captions stay current between text changes.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.barRow.Caption = string.Format("{1}: {0}",this.textEditor1.RowCount,this._msg[3]);
			this.barCol.Caption = string.Format("{1}: {0}",this.textEditor1.ColCount,this._msg[2]);
		}

		#region IRedrawContent 成員

		/// <summary>
		/// Does nothing in design mode. Otherwise pulls every caption and all five _msg strings
		/// from the Macro.MacroEditor resource set, then releases that manager's resources.
		/// </summary>
		public void RedrawAllContent()
		{
			if(this.DesignMode) return;
			ResourceService resourceService = (ResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resourceService.CreateResourceManager("Macro.MacroEditor");
            this.labelControl1.Text = rm.GetString("Variable");
            this.miCheck.Caption = rm.GetString("Check");
			this.miExport.Caption = rm.GetString("Export");
			this.miImport.Caption = rm.GetString("Import");
			this.miDialog.Caption = rm.GetString("Dialog");
			this.btnInsert.Text = rm.GetString("Insert");
            this.Text = rm.GetString("MacroEditor");

			// Msg2 becomes the caption and Msg1 the prompt, matching how Closing uses indices 0
			// and 1.
			this._msg[0] = rm.GetString("Msg2");
			this._msg[1] =rm.GetString("Msg1");
			this._msg[2] = rm.GetString("Col");
			this._msg[3] = rm.GetString("Row");
			this._msg[4] = rm.GetString("Length");
            rm.ReleaseAllResources();
		}

		#endregion

		/// <summary>
		/// Closes the command dialog first, then checks the macro, which also refreshes the output
		/// list. If the check fails, the user is asked, and answering No cancels the close so the
		/// editor stays open.
		/// </summary>
		private void MacroEditorDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( this.dialog != null )
				this.dialog.Close();
			if ( !this.ExecuteCheckCode() )
				if ( MessageBox.Show( Form.ActiveForm,
					_msg[1],
					_msg[0],
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.No )
					e.Cancel = true;
		}

		/// <summary>
		/// Shows the command dialog modelessly. Syntax sent from it goes into the editor through
		/// the same InsertVariable call used for variables.
		/// </summary>
		private void miDialog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if ( this.dialog != null )
				return;
			this.dialog = new MacroCommandDialog();
			this.dialog.InsertMacroSyntax += new MacroChangedEventHandler(dialog_InsertMacroSyntax);
			this.dialog.Closed += new EventHandler(dialog_Closed);
			this.dialog.Show();
		}

		private void dialog_InsertMacroSyntax(object sender, string SyntaxText)
		{
			this.textEditor1.InsertVariable( SyntaxText );
		}

		/// <summary>
		/// Unhooks both handlers and clears the field, so the next miDialog click builds a fresh
		/// dialog.
		/// </summary>
		private void dialog_Closed(object sender, EventArgs e)
		{
			this.dialog.InsertMacroSyntax -= new MacroChangedEventHandler(dialog_InsertMacroSyntax);
			this.dialog.Closed -= new EventHandler(dialog_Closed);
			this.dialog = null;
		}

	}
}
