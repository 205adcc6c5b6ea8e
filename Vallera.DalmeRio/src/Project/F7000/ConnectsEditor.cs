/*
 * Shows and edits the connections of the project's HMI device, with one tab and one grid table for
 * each communication port. Assigning Project gets the connection manager, builds the tabs and
 * tables through initView, sets the localized captions and listens for HmiChanged so the whole
 * view can be rebuilt. The grid is bound to one DataSet, and DataMember picks the table of the
 * selected tab. Each row mirrors one Connection and is keyed by its Guid string, so every action
 * changes both the manager and the row, then marks the project unsaved. The protocol combo box
 * applies a controller choice to the selected port's setting and to every connection on that port.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using DevExpress.Utils;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// ConnectsEditor 的摘要描述。
	/// </summary>
	public class ConnectsEditor : DevExpress.XtraEditors.XtraUserControl,IBaseEditing,IRedrawAllContent
	{
        /// <summary>
        /// Prefix for generated connection names; GetNewName adds a number after it.
        /// </summary>
        private string def_name = "Connect_";
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn  name_gc ;
        private DevExpress.XtraGrid.Columns.GridColumn  guid_gc;
        private DevExpress.XtraGrid.Columns.GridColumn  onconnect_gc;
        private DevExpress.XtraGrid.Columns.GridColumn  protocol_gc;
        private DevExpress.XtraGrid.Columns.GridColumn  seting_gc;
        private DevExpress.XtraGrid.Columns.GridColumn comment_gc;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;

        /// <summary>
        /// Base name of the resource set; RedrawAllContent adds the current UI language to it
        /// before loading captions.
        /// </summary>
        private const string resNameSpace = "Vallera.DalmeRio.Project.Manager.ConnectManager.UI.Resource.";


		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Connection manager taken from the project; it holds the connections, and the grid rows
        /// only mirror them.
        /// </summary>
        private ConnectManager cm;
        private IProject fProject;
        /// <summary>
        /// Clones made by Copy_Action. They are kept between calls, and Past_Action clones them
        /// again, so one copy can be pasted many times.
        /// </summary>
        Connection[] CopyTemp;
        private ProtocolComboBox protocolComboBox1;
        private PortEditBox PortEditBox1;
        /// <summary>
        /// Last mouse-down position in grid coordinates, used by the double-click handler because
        /// DoubleClick gives no coordinates.
        /// </summary>
        int MouseHit_x, MouseHit_y;

        public ConnectsEditor()
		{
			// 此為 Windows.Forms Class Designer 支援所必須的。
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removing the project subscription stops the project's event from keeping a reference
			// to this disposed control.
			if( disposing )
			{
				if (fProject != null)
					fProject.HmiChanged -= new EventHandler(fProject_HmiChanged);
				xtraTabControl1.SelectedPageChanged -= new  DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl1_SelectedPageChanged);
				protocolComboBox1.ValueChanged -= new EventHandler(protocolComboBox1_ValueChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.name_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.guid_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.onconnect_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.protocol_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.seting_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.comment_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.protocolComboBox1 = new Vallera.DalmeRio.UI.ProtocolComboBox();
            this.PortEditBox1 = new Vallera.DalmeRio.UI.PortEditBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(10, 65);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(600, 355);
            this.gridControl1.TabIndex = 13;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDown);
            this.gridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyUp);
            // 
            // gridView1
            // 
            this.gridView1.ActiveFilterEnabled = false;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.name_gc,
            this.guid_gc,
            this.onconnect_gc,
            this.protocol_gc,
            this.seting_gc,
            this.comment_gc});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.PaintStyleName = "Skin";
            // 
            // name_gc
            // 
            this.name_gc.Caption = "Name";
            this.name_gc.FieldName = "name_gc";
            this.name_gc.Name = "name_gc";
            this.name_gc.OptionsColumn.AllowEdit = false;
            this.name_gc.OptionsFilter.AllowAutoFilter = false;
            this.name_gc.OptionsFilter.AllowFilter = false;
            this.name_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.name_gc.Visible = true;
            this.name_gc.VisibleIndex = 0;
            this.name_gc.Width = 115;
            // 
            // guid_gc
            // 
            this.guid_gc.Caption = "Guid";
            this.guid_gc.FieldName = "guid_gc";
            this.guid_gc.Name = "guid_gc";
            this.guid_gc.OptionsColumn.AllowEdit = false;
            this.guid_gc.OptionsFilter.AllowAutoFilter = false;
            this.guid_gc.OptionsFilter.AllowFilter = false;
            this.guid_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.guid_gc.Width = 103;
            // 
            // onconnect_gc
            // 
            this.onconnect_gc.Caption = "Connect Mode";
            this.onconnect_gc.FieldName = "onconnect_gc";
            this.onconnect_gc.Name = "onconnect_gc";
            this.onconnect_gc.OptionsColumn.AllowEdit = false;
            this.onconnect_gc.OptionsFilter.AllowAutoFilter = false;
            this.onconnect_gc.OptionsFilter.AllowFilter = false;
            this.onconnect_gc.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.onconnect_gc.Visible = true;
            this.onconnect_gc.VisibleIndex = 1;
            this.onconnect_gc.Width = 101;
            // 
            // protocol_gc
            // 
            this.protocol_gc.Caption = "Protocol";
            this.protocol_gc.FieldName = "protocol_gc";
            this.protocol_gc.Name = "protocol_gc";
            this.protocol_gc.OptionsColumn.AllowEdit = false;
            this.protocol_gc.OptionsFilter.AllowAutoFilter = false;
            this.protocol_gc.OptionsFilter.AllowFilter = false;
            this.protocol_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.protocol_gc.Width = 118;
            // 
            // seting_gc
            // 
            this.seting_gc.Caption = "Setting";
            this.seting_gc.FieldName = "seting_gc";
            this.seting_gc.Name = "seting_gc";
            this.seting_gc.OptionsColumn.AllowEdit = false;
            this.seting_gc.OptionsFilter.AllowAutoFilter = false;
            this.seting_gc.OptionsFilter.AllowFilter = false;
            this.seting_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.seting_gc.Visible = true;
            this.seting_gc.VisibleIndex = 2;
            this.seting_gc.Width = 118;
            // 
            // comment_gc
            // 
            this.comment_gc.Caption = "Comment";
            this.comment_gc.FieldName = "comment_gc";
            this.comment_gc.Name = "comment_gc";
            this.comment_gc.OptionsColumn.AllowEdit = false;
            this.comment_gc.OptionsFilter.AllowAutoFilter = false;
            this.comment_gc.OptionsFilter.AllowFilter = false;
            this.comment_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.comment_gc.Visible = true;
            this.comment_gc.VisibleIndex = 3;
            this.comment_gc.Width = 127;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Size = new System.Drawing.Size(620, 430);
            this.xtraTabControl1.TabIndex = 16;
            this.xtraTabControl1.Text = "xtraTabControl1";
            // 
            // protocolComboBox1
            // 
            this.protocolComboBox1.EnumEthernetType = false;
            this.protocolComboBox1.EnumSerialPortType = true;
            this.protocolComboBox1.Location = new System.Drawing.Point(10, 35);
            this.protocolComboBox1.Name = "protocolComboBox1";
            this.protocolComboBox1.Size = new System.Drawing.Size(195, 25);
            this.protocolComboBox1.TabIndex = 19;
            this.protocolComboBox1.Value = 0;
            this.protocolComboBox1.VisibleChanged += new System.EventHandler(this.protocolComboBox1_VisibleChanged);
            // 
            // PortEditBox1
            // 
            this.PortEditBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PortEditBox1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PortEditBox1.Appearance.Options.UseFont = true;
            this.PortEditBox1.ButtonName = "Port Seting";
            this.PortEditBox1.ConnectManager = null;
            this.PortEditBox1.Location = new System.Drawing.Point(210, 35);
            this.PortEditBox1.Name = "PortEditBox1";
            this.PortEditBox1.PortName = "";
            this.PortEditBox1.Project = null;
            this.PortEditBox1.Size = new System.Drawing.Size(400, 25);
            this.PortEditBox1.TabIndex = 18;
            // 
            // ConnectsEditor
            // 
            this.Controls.Add(this.PortEditBox1);
            this.Controls.Add(this.protocolComboBox1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ConnectsEditor";
            this.Size = new System.Drawing.Size(620, 430);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// A non-null value sets cm before ConnectsEditorSeting runs, because initView reads cm.
        /// Null only clears the field.
        /// </summary>
        public IProject Project
        {
            set 
            { 
                fProject = value;
                if (fProject != null)
                {
                    cm = (ConnectManager)fProject.GetManager("ConnectManager");
                    ConnectsEditorSeting(fProject);
                    fProject.HmiChanged += new EventHandler(fProject_HmiChanged);
                }
            }
            get { return fProject; }
        }
        /// <summary>
        /// Works from fProject rather than the argument, so Project must be assigned first.
        /// </summary>
        public void ConnectsEditorSeting(IProject project)
        {
            initView();
            RedrawAllContent();
        }

        private void initView()
        {
            // Clearing first lets the same method rebuild the view after HmiChanged.
            this.xtraTabControl1.TabPages.Clear();
            HmiDevice hmi = Vallera.DalmeRio.Device.HmiManager.Hmi.GetHmi(fProject.HmiDevice.ID);

            
            DevExpress.XtraTab.XtraTabPage xp;

            // Each table is named after its port, like its tab. Later code finds a tab's table
            // through SelectedTabPage.Text for this reason.
            DataSet ds = new DataSet("ConnectManager");
            DataTable dt;

            foreach (AbstractPort ap in hmi.CommPort)
            {
                xp = xtraTabControl1.TabPages.Add(ap.Name);
                xp.Tag = ap;
                dt = ds.Tables.Add(ap.Name);
                
                // The FieldName assignments repeat the same value on every port; they bind each
                // grid column to the table column of the same name, and all of them store strings.
                dt.Columns.Add(guid_gc.Name, typeof(string));
                guid_gc.FieldName = guid_gc.Name;

                dt.Columns.Add(name_gc.Name, typeof(string));
                name_gc.FieldName = name_gc.Name;
				
                dt.Columns.Add(onconnect_gc.Name, typeof(string));
                onconnect_gc.FieldName = onconnect_gc.Name;
				
                dt.Columns.Add(protocol_gc.Name, typeof(string));
                protocol_gc.FieldName = protocol_gc.Name;

                dt.Columns.Add(seting_gc.Name, typeof(string));
                seting_gc.FieldName = seting_gc.Name;

                dt.Columns.Add(comment_gc.Name, typeof(string));
                comment_gc.FieldName = comment_gc.Name;

                // The guid column is the primary key so that Delect_Action can find rows with
                // Rows.Find.
                ds.Tables[ap.Name].PrimaryKey = new DataColumn[] { ds.Tables[ap.Name].Columns[guid_gc.Name] };

                LoadConnectData(ap, dt);
            }
            gridControl1.DataSource = ds;
            // Shows the table of the tab the control selects after rebuilding.
            gridControl1.DataMember = xtraTabControl1.SelectedTabPage.Text;
            xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl1_SelectedPageChanged);
            
            // A serial port lists only serial protocols in the combo box; any other port type
            // lists only Ethernet ones.
            if (((AbstractPort)xtraTabControl1.SelectedTabPage.Tag).PortType == PortType.SerialPort)
            {
                protocolComboBox1.EnumEthernetType = false;
                protocolComboBox1.EnumSerialPortType = true;
            }
            else
            {
                protocolComboBox1.EnumEthernetType = true;
                protocolComboBox1.EnumSerialPortType = false;
            }
            protocolComboBox1.Refresh();
            {
                // The port's current controller is shown before ValueChanged is attached, so
                // setting this first value does not rewrite the port's connections.
                CommSetting cs = cm.GetCommSetting(((AbstractPort)xtraTabControl1.SelectedTabPage.Tag).Name, this.Project.HmiDevice.ID);
                protocolComboBox1.Value = cs.PortProperties.PLC_ID;
                protocolComboBox1.ValueChanged += new EventHandler(protocolComboBox1_ValueChanged);
				
                // The port box needs the project, the manager and the port name before RefishEdit
                // reloads it.
                PortEditBox1.Project = fProject;
                PortEditBox1.ConnectManager = cm;
                PortEditBox1.PortName = cs.Name;
                PortEditBox1.RefishEdit();
            }
        }

        /// <summary>
        /// Scans every connection in the manager, across all ports, for names of the form prefix
        /// plus number, and returns one above the largest. Example: Connect_1, Connect_3 and
        /// Connect_x give 1, 3 and 0, so the result is Connect_4. With none, it is Connect_1.
        /// </summary>
        private string GetNewName()
        {
            IDictionaryEnumerator ide = cm.GetConnectTable().GetEnumerator();
            Connection cn;
            int R_Max = 0;
            int Ri = 1;
            while (ide.MoveNext())
            {
                cn = (Connection)ide.Value;
                string ccname = cn.Name;
                // A name equal to the prefix alone is skipped because it must be longer than the
                // prefix.
                if (ccname.Length > def_name.Length)
                {
                    string def_text=ccname.Substring(0, def_name.Length);
                    if (def_text == def_name)
                    {
                        def_text = ccname.Substring(def_name.Length,ccname.Length-def_name.Length);
                        Ri = StringToInt(def_text);
                        if (Ri > R_Max)
                            R_Max = Ri;
                    }
                }
            }
            R_Max+=1;
            return def_name+R_Max.ToString();
        }

        /// <summary>
        /// Non-numeric or overflowing text gives 0, so such names never raise the maximum.
        /// </summary>
        private int StringToInt(string str)
        {
            try
            {
                return Convert.ToInt32(str);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Checks every port table in the grid, with an exact, case-sensitive match on the name
        /// column.
        /// </summary>
        private bool CheckNameUse(string name)
        {
            DataSet ds;
            ds = (DataSet)gridControl1.DataSource;
            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (name == (string)dr[name_gc.Name])
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a connection for the selected port with a new Guid, a generated name, OnConnect
        /// on, and the controller's default device setting. The manager and table get it only when
        /// the dialog returns OK.
        /// </summary>
        public void New_Action()
        {
            Connection c = cm.NewConnection(cm.GetCommSetting(((AbstractPort)xtraTabControl1.SelectedTabPage.Tag).Name, this.Project.HmiDevice.ID));
            c.ConnectID = Guid.NewGuid();
            c.Name = GetNewName();
            c.OnConnect = true;
            // The tab text equals the port name, so this fetches the same setting as the line
            // above.
            c.ComSetting = cm.GetCommSetting(xtraTabControl1.SelectedTabPage.Text, fProject.HmiDevice.ID);
            c.PLC_ID = c.ComSetting.PortProperties.PLC_ID;
            c.DeviceSetting = ControllerManager.Controller[c.PLC_ID].GetDreviceSetting(null);
            ConnectEditorDialog ced = new ConnectEditorDialog(fProject, c);
            ced.PortChanged +=new PortChangedEventHandler(ced_PortChanged);
            if (ced.ShowDialog(this) == DialogResult.OK)
            {
                cm.AddConnection(c);
                DataSet ds = (DataSet)this.gridControl1.DataSource;
                // The row goes into the table named after the connection's port as it stands after
                // the dialog.
                DataRow dr = ds.Tables[c.ComSetting.Prot.Name].NewRow();
                SetRowValue(dr, c);
                ds.Tables[c.ComSetting.Prot.Name].Rows.Add(dr);
            }            
            if (fProject != null)
                fProject.ProjectSaved = false;
        }

        /// <summary>
        /// Edits only the first selected row. The dialog changes the connection in place, and
        /// cm.Update runs after the grid is updated.
        /// </summary>
        public void Edit_Action()
        {
            int[] RowSels = gridView1.GetSelectedRows();
            if (RowSels.Length <= 0) return;

            DataSet ds = (DataSet)this.gridControl1.DataSource;
            DataRow dr = ((DataRowView)this.gridView1.GetRow(RowSels[0])).Row;

            Connection c = cm.GetConnection(new Guid((string)dr[guid_gc.Name]));
            ConnectEditorDialog ced = new ConnectEditorDialog(fProject, c);
            ced.PortChanged += new PortChangedEventHandler(ced_PortChanged);
            if (ced.ShowDialog(this) == DialogResult.OK)
            {
                // If the dialog moved the connection to another port, its row moves to that port's
                // table; otherwise the row is refreshed where it is.
                if (c.ComSetting.Prot.Name != xtraTabControl1.SelectedTabPage.Text)
                {
                    ds.Tables[xtraTabControl1.SelectedTabPage.Text].Rows.Remove(dr);
                    dr = ds.Tables[c.ComSetting.Prot.Name].NewRow();
                    SetRowValue(dr, c);
                    ds.Tables[c.ComSetting.Prot.Name].Rows.Add(dr);
                }
                else
                {
                    SetRowValue(dr, c);
                }
                cm.Update(c.ConnectID);
                if (fProject != null)
                    fProject.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Guids are collected first. Removing rows while reading by row handle would shift the
        /// handles of the rows still selected.
        /// </summary>
        public void Delect_Action()
        {
            int[] RowSels = gridView1.GetSelectedRows();
            if (RowSels.Length <= 0) return;
            DataSet ds = (DataSet)this.gridControl1.DataSource;
            DataRow dr;
            string[] cid = new string[RowSels.Length];
            for (int i = 0; i < RowSels.Length; i++)
            {
                dr = ((DataRowView)this.gridView1.GetRow(RowSels[i])).Row;
                cid[i] = (string)dr[guid_gc.Name];
            }
            for (int i = 0; i < cid.Length; i++)
            {
                // Uses the guid primary key set in initView to find each row in the selected
                // port's table.
                dr = ds.Tables[xtraTabControl1.SelectedTabPage.Text].Rows.Find(cid[i]);
                ds.Tables[xtraTabControl1.SelectedTabPage.Text].Rows.Remove(dr);
                cm.DeleteConnection(new Guid(cid[i]));
            }
            if (fProject != null)
                fProject.ProjectSaved = false;
        }

        /// <summary>
        /// Stores clones, so later edits to the originals do not change what gets pasted.
        /// </summary>
        public void Copy_Action()
        {
            int[] RowSels = gridView1.GetSelectedRows();
            if (RowSels.Length <= 0) return;
            CopyTemp = new Connection[RowSels.Length];
            DataSet ds = (DataSet)this.gridControl1.DataSource;
            DataRow dr;
            for (int i = 0; i < RowSels.Length; i++)
            {
                dr = ((DataRowView)this.gridView1.GetRow(RowSels[i])).Row;
                Connection c = cm.GetConnection(new Guid((string)dr[guid_gc.Name]));
                CopyTemp[i] = c.CloneMe();
            }
        }

        /// <summary>
        /// Pastes into the selected tab's port, whatever port the source used. A copy keeps its
        /// name unless a grid row uses it and always gets a new Guid. Each connection is added to
        /// the manager before the next name is made. Example: pasting Connect_2 twice when
        /// Connect_3 is the highest gives Connect_4, then Connect_5.
        /// </summary>
        public void Past_Action()
        {
            if (CopyTemp == null) return;
            if (CopyTemp.Length == 0) return;
            Connection c;
            DataSet ds = (DataSet)this.gridControl1.DataSource;
            DataRow dr;
            for (int i = 0; i < CopyTemp.Length; i++)
            {
                IDeviceSetting IDsettingTemp = null;
                c = CopyTemp[i].CloneMe();
                if (CheckNameUse(c.Name))
                    c.Name = GetNewName();
                c.ConnectID = Guid.NewGuid();
                c.ComSetting = cm.GetCommSetting(((AbstractPort)xtraTabControl1.SelectedTabPage.Tag).Name, this.Project.HmiDevice.ID);
                c.PLC_ID = c.ComSetting.PortProperties.PLC_ID;
                IDsettingTemp = ControllerManager.Controller[c.PLC_ID].GetDreviceSetting(null);
                // The copied device setting is kept when the port's controller uses the same
                // setting type; otherwise the controller's default replaces it.
                if(IDsettingTemp.GetType() != c.DeviceSetting.GetType())
                    c.DeviceSetting = IDsettingTemp;
                cm.AddConnection(c);
                dr = ds.Tables[c.ComSetting.Prot.Name].NewRow();
                SetRowValue(dr, c);
                ds.Tables[c.ComSetting.Prot.Name].Rows.Add(dr);
            }
            if (fProject != null)
                fProject.ProjectSaved = false;
        }

        /// <summary>
        /// Copy must run first, because deleting removes the connections from the manager before
        /// they could be cloned.
        /// </summary>
        public void Cut_Action()
        {
            Copy_Action();
            Delect_Action();
        }
        #region add tag form

        private void LoadConnectData(AbstractPort p,DataTable dt)
        {
            // Loads only the manager's connections that belong to this port.
            ArrayList al = cm.ConnectTableFilter(p.Name);
            DataRow dr;
            foreach( Connection c in al)
            {
                dr = dt.NewRow();
                SetRowValue(dr, c);
                dt.Rows.Add(dr);
            }
        }

        private void SetRowValue(DataRow Row, Connection cn)
        {
            Row[guid_gc.Name] = cn.ConnectID.ToString();
            Row[name_gc.Name] = cn.Name;
            Row[onconnect_gc.Name] = cn.OnConnectStr;
            // The protocol cell shows the controller name for PLC_ID, and the setting cell shows
            // the device setting's text.
            Row[protocol_gc.Name] = cm.GetPLCName(cn.PLC_ID);
            Row[seting_gc.Name] = cn.DeviceSetting.ToString();
            Row[comment_gc.Name] = cn.Comment;
        }

        private void gridControl1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete, and Ctrl with C, V, X, N or E, go to the matching action.
            if (e.KeyCode == Keys.Delete)
                Delect_Action();
            else if (e.KeyCode == Keys.C && e.Control)
                Copy_Action();
            else if (e.KeyCode == Keys.V && e.Control)
                Past_Action();
            else if (e.KeyCode == Keys.X && e.Control)
                Cut_Action();
            else if (e.KeyCode == Keys.N && e.Control)
                New_Action();
            else if (e.KeyCode == Keys.E && e.Control)
                Edit_Action();
        }
        private void gridControl1_DoubleClick(object sender, System.EventArgs e)
        {
            // Edits only when the double-clicked point hits the focused row, so a double-click
            // that lands outside that row opens no dialog.
            GridHitInfo hi = gridView1.CalcHitInfo(MouseHit_x, MouseHit_y);
            if (hi.RowHandle == gridView1.FocusedRowHandle) 
                 Edit_Action();
        }

        private void gridControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseHit_x = e.X;
            MouseHit_y = e.Y;
        }
        #endregion

		private void ced_PortChanged(object sender)
		{
			// Reloads the port box when the dialog reports a port change, so it shows the new port
			// settings.
			this.PortEditBox1.RefishEdit();
		}

        /// <summary>
        /// These IBaseEditing members report false; editing runs through the *_Action methods
        /// instead.
        /// </summary>
        public bool IsPaste()
        {
            return false;
        }

        public bool Copy()
        {
            return false;
        }

        public bool Cut()
        {
            return false;
        }

        public bool IsCut()
        {
            return false;
        }

        public bool IsCopy()
        {
            return false;
        }

        public bool Delete()
        {
            return false;
        }

        public bool IsDelete()
        {
            return false;
        }

        public bool Paste()
        {
            return false;
        }
        #region multilanguage
        /// <summary>
        /// The guid column keeps its designer caption, since it is not set visible. The font family
        /// comes from the property service, with Tahoma as the default, and keeps the current size.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            string name = ConnectsEditor.resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resources = new ResourceManager(name, this.GetType().Assembly);

            name_gc.Caption = resources.GetString("name_gc");
            onconnect_gc.Caption = resources.GetString("onconnect_gc");
            protocol_gc.Caption = resources.GetString("protocol_gc");
            seting_gc.Caption = resources.GetString("seting_gc");
            comment_gc.Caption = resources.GetString("comment_gc");
			this.PortEditBox1.ButtonName = resources.GetString("PortSetting_BTN");
            this.protocolComboBox1.UpdateUILanguage();
            this.Font = new Font((string)ps.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
            UpdateAllFont(this.Controls);
        }

        //遞迴式尋訪所有子控件並且「統一」更改字型大小
        private void UpdateAllFont(Control.ControlCollection list)
        {
            foreach (Control ctrl in list)
            {
                // A control whose font equals the new font gets the same instance. Any other
                // control keeps its own size but takes the new family: a 12pt Tahoma box becomes
                // 12pt Arial when the system font is Arial.
                if (ctrl.Font.Equals(this.Font))
                    ctrl.Font = this.Font;
                else
                    ctrl.Font = new Font(this.Font.Name, ctrl.Font.Size);
                if (ctrl.Controls.Count > 0)
                {
                    UpdateAllFont(ctrl.Controls);
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebinds the grid and port box to the new tab's port. ValueChanged is detached while the
        /// list is refilled and the port's controller is set, so switching tabs does not rewrite
        /// that port's connections.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            gridControl1.DataMember = e.Page.Text;
            PortEditBox1.PortName = e.Page.Text;
            PortEditBox1.RefishEdit();
            protocolComboBox1.ValueChanged -= new EventHandler(protocolComboBox1_ValueChanged);
            if (((AbstractPort)e.Page.Tag).PortType == PortType.SerialPort)
            {
                protocolComboBox1.EnumEthernetType = false;
                protocolComboBox1.EnumSerialPortType = true;
            }
            else
            {
                protocolComboBox1.EnumEthernetType = true;
                protocolComboBox1.EnumSerialPortType = false;
            }
            protocolComboBox1.Refresh();
            // Reads SelectedTabPage, which here is the page in e.
            protocolComboBox1.Value = cm.GetCommSetting(((AbstractPort)xtraTabControl1.SelectedTabPage.Tag).Name, this.Project.HmiDevice.ID).PortProperties.PLC_ID;
            protocolComboBox1.ValueChanged += new EventHandler(protocolComboBox1_ValueChanged);
        }

        /// <summary>
        /// Writes the chosen controller into the port's setting and loads its serial defaults. Each
        /// connection on the port is then moved to that controller, and GetDreviceSetting converts
        /// its old device setting. Last, the protocol and setting cells of every row are refreshed.
        /// </summary>
        private void protocolComboBox1_ValueChanged(object sender, EventArgs e)
        {
            DataTable dt = ((DataSet)gridControl1.DataSource).Tables[xtraTabControl1.SelectedTabPage.Text];

            CommSetting comSetting = cm.GetCommSetting(((AbstractPort)xtraTabControl1.SelectedTabPage.Tag).Name, this.Project.HmiDevice.ID);
            comSetting.PortProperties.PLC_ID = protocolComboBox1.Value;
            IController cl = ControllerManager.Controller[comSetting.PortProperties.PLC_ID];

            LoadPortSetingFormPLC(comSetting.PortProperties, cl);

            // With no rows there is nothing to convert, though the port setting above has already
            // changed.
            if (dt.Rows.Count <= 0)
                return;

            ArrayList al = cm.ConnectTableFilter(xtraTabControl1.SelectedTabPage.Text);
            foreach (Connection c in al)
            {
                c.PLC_ID = protocolComboBox1.Value;
                c.DeviceSetting = ControllerManager.Controller[c.PLC_ID].GetDreviceSetting(c.DeviceSetting);
            }
            Connection cn;
            Guid guid;
            foreach (DataRow Row in dt.Rows)
            {
                guid = new Guid((string)Row[guid_gc.Name]);
                cn = cm.GetConnection(guid);
                Row[protocol_gc.Name] = cm.GetPLCName(protocolComboBox1.Value);
                Row[seting_gc.Name] = cn.DeviceSetting.ToString();
            }
            if (fProject != null)
                fProject.ProjectSaved = false;
        }

		private void LoadPortSetingFormPLC(IPortProperties ipp, IController icl)
		{
			// Only serial ports take values from the controller. Parity, speed, stop bits and data
			// bits are copied. The interface defaults to the port's first hardware interface and
			// becomes the controller's interface only if that one is in the list.
			if (ipp.Type == PortType.SerialPort)
			{
				SerialPortProperties spp = (SerialPortProperties)ipp;
				spp.Parity = icl.Parity;
				spp.Speed = icl.Speed;
				spp.StopBit = icl.StopBits;
				spp.DataBit = icl.Bytes;
                spp.Interface = spp.Parent.Prot.HardwareInterface[0];
                foreach (string s in spp.Parent.Prot.HardwareInterface)
                    if (s == icl.ComInterface)
                        spp.Interface = icl.ComInterface;
				this.PortEditBox1.RefishEdit();
			}
		}

        private void menuItem7_Click(object sender, EventArgs e)
        {
            New_Action();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            Edit_Action();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Delect_Action();
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            Copy_Action();
        }

        private void menuItem4_Click(object sender, EventArgs e)
        {
            Past_Action();
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            Cut_Action();
        }

        private void protocolComboBox1_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void fProject_HmiChanged(object sender, EventArgs e)
        {
            // Both handlers are detached because initView attaches them again while it rebuilds
            // the view for the new device.
            xtraTabControl1.SelectedPageChanged -= new  DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl1_SelectedPageChanged);
            protocolComboBox1.ValueChanged -= new EventHandler(protocolComboBox1_ValueChanged);
            ConnectsEditorSeting(fProject);
        }
	}
}
