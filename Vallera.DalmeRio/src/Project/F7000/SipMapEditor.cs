/*
 * Edits a table that pairs phone numbers with IP addresses and comments, kept by the project's
 * "SipMapManager". The constructor loads localized captions, puts the manager's show page into a
 * combo box and fills the grid with 10,000 default rows. On Load, the grid switches to the
 * manager's table if that table has rows. Cell edits, closing and export pass the grid through
 * SaveToDataTable, and edits and import then bind the grid to GetDataTable. Page choices are
 * listed from the project's dialog screens and written back with SetShowPage, and the form closes
 * itself when the project closes.
 */
namespace Vallera.DalmeRio.Project.F7000
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.UI;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// As an IBaseEditing target, every copy, cut, paste and delete query and action returns false,
    /// so those commands never act on this form.
    /// </summary>
    public class SipMapEditor : XtraForm, IRedrawAllContent, IBaseEditing
    {
        private const string ResourceSpace = "Vallera.DalmeRio.Project.GuiEditor.SipMapView.Resource.";
        private const string COL_Phone = "Phone Number";
        private const string COL_IPAddress = "IP Address";
        private const string COL_Comment = "Comment";
        private GridControl gridControl1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridView gridView1;
        private IProject _project;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        /// <summary>
        /// Show page read at construction, compared against each later selection so that only a
        /// changed page marks the project unsaved.
        /// </summary>
        private int initsp;
        private ComboBoxEdit comboBoxEdit1;
        private Label label1;
        /// <summary>
        /// Used only by the import and export dialogs; RedrawAllContent builds and releases its own
        /// manager.
        /// </summary>
        private ResourceManager rm;
        private SipMapManager _manager;
        /// <summary>
        /// Starts as an empty local table and is later replaced by tables returned from the
        /// manager.
        /// </summary>
        private DataTable _viewTable = new DataTable("SipMap");

        public SipMapEditor()
        {
            this.InitializeComponent();
        }

        public SipMapEditor(IProject project) : this()
        {
            base.Icon = ((Icon) new ComponentResourceManager(typeof(ProjectSetting)).GetObject("$this.Icon"));
            this.gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // Resource base name plus the current UI language string, looked up in this form's
            // assembly.
            this.rm = new ResourceManager("Vallera.DalmeRio.Project.GuiEditor.SipMapView.Resource." + ServiceManager.WorkbenchService.UiLanguage, base.GetType().Assembly);
            this._project = project;
            this._manager = (SipMapManager) this._project.GetManager("SipMapManager");
            this.initsp = this._manager.GetShowPage();
            this.comboBoxEdit1.Properties.Items.Clear();
            // Until the dropdown button is pressed, the list holds only the current show page.
            this.comboBoxEdit1.Properties.Items.Add(this._manager.GetShowPage());
            this.comboBoxEdit1.Text = this.initsp.ToString();
            // 0x270f is 9999 and GridInit's loop is inclusive, so the grid gets 10,000 rows
            // numbered 0000 through 9999.
            this.GridInit(0x270f);
            this.RedrawAllContent();
            this._project.Closed += new EventHandler(this._project_Closed);
        }

        private void _project_Closed(object sender, EventArgs e)
        {
            base.Close();
        }

        public bool Copy()
        {
            return false;
        }

        public bool Cut()
        {
            return false;
        }

        public bool Delete()
        {
            return false;
        }

        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The grid is handed to the manager first and then rebound to the manager's table, so
            // the grid shows what the manager holds. The value returned by SaveToDataTable is
            // replaced on the next line.
            this._viewTable = this._manager.SaveToDataTable(this.gridView1);
            this.gridControl1.DataSource = this._viewTable = this._manager.GetDataTable();
            this._project.ProjectSaved = false;
        }

        private void gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // _project is unset when the form is built with the parameterless constructor.
            if (this._project != null)
            {
                this._project.ProjectSaved = false;
            }
        }

        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
        }

        private void gridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds _viewTable in place with three string columns and counter + 1 rows. Each row's
        /// phone number is its index padded to four digits (7 gives "0007"), and its IP address and
        /// comment are left empty.
        /// </summary>
        private void GridInit(int counter)
        {
            this._viewTable.Clear();
            this._viewTable.Columns.Clear();
            this._viewTable.Columns.Add("Phone Number", typeof(string));
            this._viewTable.Columns.Add("IP Address", typeof(string));
            this._viewTable.Columns.Add("Comment", typeof(string));
            for (int i = 0; i <= counter; i++)
            {
                DataRow row = this._viewTable.NewRow();
                this._viewTable.Rows.Add(row);
                row["Phone Number"] = i.ToString("0000");
            }
            this.gridControl1.DataSource = this._viewTable;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SipMapEditor));
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.simpleButton3 = new SimpleButton();
            this.simpleButton4 = new SimpleButton();
            this.panelControl1 = new PanelControl();
            this.panelControl2 = new PanelControl();
            this.label1 = new Label();
            this.comboBoxEdit1 = new ComboBoxEdit();
            this.panelControl3 = new PanelControl();
            this.gridControl1.BeginInit();
            this.gridView1.BeginInit();
            this.panelControl1.BeginInit();
            this.panelControl2.BeginInit();
            this.panelControl2.SuspendLayout();
            this.comboBoxEdit1.Properties.BeginInit();
            this.panelControl3.BeginInit();
            base.SuspendLayout();
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new Point(0, 0x37);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(0x268, 0x16a);
            this.gridControl1.TabIndex = 0;
            ViewRepositoryCollection viewCollection = this.gridControl1.ViewCollection;
            BaseView[] views = new BaseView[] { this.gridView1 };
            viewCollection.AddRange(views);
            GridColumnCollection columns = this.gridView1.Columns;
            GridColumn[] gridColumnArray2 = new GridColumn[] { this.gridColumn2, this.gridColumn3, this.gridColumn4 };
            columns.AddRange(gridColumnArray2);
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.PaintStyleName = "Skin";
            this.gridView1.CellValueChanged += new CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.CellValueChanging += new CellValueChangedEventHandler(this.gridView1_CellValueChanging);
            this.gridView1.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEditForEditing);
            this.gridView1.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn2.Caption = "Phone Number";
            this.gridColumn2.FieldName = "Phone Number";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 180;
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn3.Caption = "IP Address";
            this.gridColumn3.FieldName = "IP Address";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 180;
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn4.Caption = "Comment";
            this.gridColumn4.FieldName = "Comment";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            this.gridColumn4.Width = 0xb9;
            this.simpleButton3.Location = new Point(0xcc, 12);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new Size(90, 0x18);
            this.simpleButton3.TabIndex = 3;
            this.simpleButton3.Text = "Import";
            this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);
            this.simpleButton4.Location = new Point(300, 12);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new Size(90, 0x18);
            this.simpleButton4.TabIndex = 4;
            this.simpleButton4.Text = "Export";
            this.simpleButton4.Click += new EventHandler(this.simpleButton4_Click);
            this.panelControl1.Location = new Point(0xdd, 0xee);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(8, 8);
            this.panelControl1.TabIndex = 5;
            this.panelControl2.Controls.Add(this.label1);
            this.panelControl2.Controls.Add(this.comboBoxEdit1);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(0x268, 0x37);
            this.panelControl2.TabIndex = 6;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 0x12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x49, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Phone Page";
            this.comboBoxEdit1.Location = new Point(0x5b, 15);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.comboBoxEdit1.Size = new Size(100, 0x15);
            this.comboBoxEdit1.TabIndex = 0;
            this.comboBoxEdit1.ButtonClick += new ButtonPressedEventHandler(this.comboBoxEdit1_ButtonClick);
            this.comboBoxEdit1.SelectedValueChanged += new EventHandler(this.comboBoxEdit1_SelectedValueChanged);
            this.panelControl3.Dock = DockStyle.Fill;
            this.panelControl3.Location = new Point(0, 0x37);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new Size(0x268, 0x16a);
            this.panelControl3.TabIndex = 7;
            base.ClientSize = new Size(0x268, 0x1a1);
            base.Controls.Add(this.gridControl1);
            base.Controls.Add(this.panelControl3);
            base.Controls.Add(this.simpleButton4);
            base.Controls.Add(this.simpleButton3);
            base.Controls.Add(this.panelControl2);
            base.Controls.Add(this.panelControl1);
            base.Icon = ((Icon) resources.GetObject("$this.Icon"));
            base.Name = "SipMapEditor";
            this.Text = "SIP Number Edit";
            base.Load += new EventHandler(this.SipMapEditor_Load);
            base.FormClosing += new FormClosingEventHandler(this.SipMapEditor_FormClosing);
            this.gridControl1.EndInit();
            this.gridView1.EndInit();
            this.panelControl1.EndInit();
            this.panelControl2.EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.comboBoxEdit1.Properties.EndInit();
            this.panelControl3.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Hands the grid to the manager on every close, including when the project's Closed event
        /// closes the form.
        /// </summary>
        private void SipMapEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            this._viewTable = this._manager.SaveToDataTable(this.gridView1);
        }

        private void SipMapEditor_Load(object sender, EventArgs e)
        {
            this.RedrawAllContent();
            // If the manager's table has no rows, the grid gets the 10,000 default rows; otherwise
            // it binds to the manager's table and _viewTable follows it.
            this.gridControl1.DataSource = null;
            if (this._manager.GetDataTable().Rows.Count == 0)
            {
                this.GridInit(0x270f);
            }
            else
            {
                this.gridControl1.DataSource = this._viewTable = this._manager.GetDataTable();
            }
        }

        private void comboBoxEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Offers the PageCode of each Dialog screen. SelectedValueChanged casts the chosen
            // item to int, the same type as the page placed there by the constructor.
            ScreenCollection screens = this._project.Screens;
            this.comboBoxEdit1.Properties.Items.Clear();
            foreach (BaseScreen screen in screens)
            {
                if (ScreenTypes.Dialog == screen.ScreenType)
                {
                    this.comboBoxEdit1.Properties.Items.Add(screen.PageCode);
                }
            }
            this.comboBoxEdit1.ShowPopup();
        }

        private void comboBoxEdit1_SelectedValueChanged(object sender, EventArgs e)
        {
            // The page goes to the manager on every selection. Choosing the original page again
            // only skips setting the flag; it does not clear an unsaved state already set.
            this._manager.SetShowPage((int) this.comboBoxEdit1.SelectedItem);
            if (this.initsp != ((int) this.comboBoxEdit1.SelectedItem))
            {
                this._project.ProjectSaved = false;
            }
        }

        public bool IsCopy()
        {
            return false;
        }

        public bool IsCut()
        {
            return false;
        }

        public bool IsDelete()
        {
            return false;
        }

        public bool IsPaste()
        {
            return false;
        }

        public bool Paste()
        {
            return false;
        }

        public void RedrawAllContent()
        {
            // A fresh manager is built on each call, so a change of UiLanguage shows up on the
            // next redraw; it is released once the captions are set.
            ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Project.GuiEditor.SipMapView.Resource." + ServiceManager.WorkbenchService.UiLanguage, base.GetType().Assembly);
            this.Text = rm.GetString("Title");
            this.simpleButton3.Text = rm.GetString("Import");
            this.simpleButton4.Text = rm.GetString("Export");
            this.gridColumn2.Caption = rm.GetString("PhoneNumber");
            this.gridColumn3.Caption = rm.GetString("IPaddress");
            this.gridColumn4.Caption = rm.GetString("Comment");
            this.label1.Text = rm.GetString("PhonePage");
            rm.ReleaseAllResources();
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            string fileName = "";
            OpenFileDialog dlgFileOpen = new OpenFileDialog();
            dlgFileOpen.Filter = "Text Files (*.txt)|*.txt;|All Files (*.*)|*.*";
            dlgFileOpen.Title = this.rm.GetString("fdOpen_Title");
            // A newly created dialog has no initial directory, so the dialog starts from the
            // project file path.
            if ((dlgFileOpen.InitialDirectory == null) || (dlgFileOpen.InitialDirectory == string.Empty))
            {
                dlgFileOpen.InitialDirectory = this._project.ProjectFileName;
            }
            if (dlgFileOpen.ShowDialog() == DialogResult.OK)
            {
                fileName = dlgFileOpen.FileName;
                try
                {
                    // If the import or the rebinding throws, a localized error is shown and the
                    // grid keeps the source it had before.
                    this._manager.ImportDataTableFromFile(fileName);
                    this.gridControl1.DataSource = this._viewTable = this._manager.GetDataTable();
                }
                catch
                {
                    MessageBox.Show(Form.ActiveForm, this.rm.GetString("Import_Error"), this.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                return;
            }
            // Cancelling returns early, so this runs only after the OK path.
            this.rm.ReleaseAllResources();
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            string fileName = "";
            SaveFileDialog dlgFileSave = new SaveFileDialog();
            // Only the .txt filter is offered, and the title reuses the open dialog's resource
            // key.
            dlgFileSave.Filter = "Text Files (*.txt)|*.txt;";
            dlgFileSave.Title = this.rm.GetString("fdOpen_Title");
            if ((dlgFileSave.InitialDirectory == null) || (dlgFileSave.InitialDirectory == string.Empty))
            {
                dlgFileSave.InitialDirectory = this._project.ProjectFileName;
            }
            if (dlgFileSave.ShowDialog() == DialogResult.OK)
            {
                fileName = dlgFileSave.FileName;
                // The on-screen grid is saved into the manager and rebound before the manager
                // writes the file, so the export includes edits shown in the grid.
                this.gridControl1.DataSource = this._viewTable = this._manager.SaveToDataTable(this.gridView1);
                this._manager.ExportDataTabletoFile(fileName);
            }
            else
            {
                return;
            }
            this.rm.ReleaseAllResources();
        }

        /// <summary>
        /// Returns the project given to the constructor; it is null on a form built with the
        /// parameterless constructor.
        /// </summary>
        public IProject IProject
        {
            get
            {
                return this._project;
            }
        }
    }
}
