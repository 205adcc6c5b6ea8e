/*
 * Shows the schedulers of a project's "ScheduleManager" in a DevExpress grid and lets the user
 * add, edit, delete, copy and paste them. The grid is bound to an in-memory DataTable whose
 * primary key is the scheduler Guid as a string, so grid rows and manager entries are matched by
 * that key. The constructor builds the table, loads localized captions and lookup strings, then
 * fills the rows; the action methods change the manager and the table together. Buttons,
 * double-click and the Delete and Ctrl+C/V/X keys all call the same action methods, and the form
 * closes itself when the project raises Closed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// EvenMgrList Ãì¦C
	/// </summary>
	public class ScheduleList : DevExpress.XtraEditors.XtraForm ,IRedrawAllContent ,IScheduleEditor
	{
		#region ÅܼÆ
		/// <summary>
		/// Base resource name; RedrawAllContent appends the workbench UI language to choose the
		/// string table.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Project.GuiEditor.ScheduleView.Resource.";
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private DevExpress.XtraEditors.SimpleButton simpleButton4;
		private DevExpress.XtraEditors.SimpleButton simpleButton5;
		private DevExpress.XtraEditors.SimpleButton simpleButton6;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn GUID_gC;
		private DevExpress.XtraGrid.Columns.GridColumn ENABLED_gC;
		private DevExpress.XtraGrid.Columns.GridColumn TYPE_gC;
		private DevExpress.XtraGrid.Columns.GridColumn ACTIONTYPE_gC;
		/// <summary>
		/// Display text per action type, indexed by the scheduler's ActionType cast to int and
		/// filled by RedrawAllContent.
		/// </summary>
		private string[] _actionStrings = new string[4];
		/// <summary>
		/// Display text per scheduler ObjectType cast to int; RedrawAllContent assigns only indexes
		/// 1 and 2.
		/// </summary>
		private string[] _conditionStrings = new string[3];
		/// <summary>
		/// Prefix that GetNewName numbers to build default names.
		/// </summary>
		private string def_name = "Schedule_";

		private IProject fProject = null;//§ì¨ìProject¥·¼Ó
		private ScheduleManager sm = null;
        private DevExpress.XtraGrid.Columns.GridColumn COMMENT_gC;
		private DevExpress.XtraGrid.Columns.GridColumn NAME_gC;
        /// <summary>
        /// Clones taken by Copy_Action; Paste_Action clones from these again and never clears them,
        /// so later pastes run from the same entries.
        /// </summary>
        private IScheduler[] CopyTemp;//¦C¤í¸Ì°O¿ýCopyªº¹³§Þbuff
		
		/// <summary>
		/// Last mouse-down point in the grid, kept because DoubleClick's EventArgs carry no
		/// coordinates.
		/// </summary>
		private int MouseHit_x=0;//§PÂ_MouseDown®É§_ÂIÄæ¦ì
		private int MouseHit_y=0;

		#endregion

		#region µøµ¡

		/// <summary>
		/// «Ø¥ß¤@­Ó¥»ª«¥ó¨Ò¥Õªº²z·N¦^À³¡C
		/// </summary>
        public ScheduleList(IProject project)
		{
			#region WinFormªì©l¤Æ°Ñ¼ÆƒC
			//
			// Windows Form ³]­p¨ç¶°¤u¨ãÅ¥¤£¸U
			//
			InitializeComponent();

			#endregion
			
			this.fProject = project;
            // The manager is looked up by name and cast, so every later grid action works on this
            // one instance.
            this.sm = (ScheduleManager)this.fProject.GetManager("ScheduleManager");

            // Order matters: the DataSet must exist before RedrawAllContent casts the DataSource,
            // and the lookup strings must be loaded before RefishScreen copies them into new rows.
            this.Grid_init();
            this.RedrawAllContent();
			this.RefishScreen();	
			//
            //¥H¤U±±¨î³QIProject¤G³B²³¥X¨Ó, Event¤Þ¶Ç¨ìevent manager¸Ì°µ°Ê§@.
			//
            this.fProject.Closed += new EventHandler(ip_Closed);


		}
		/// <summary>
		/// Builds the bound table, naming each data column after its grid column's Name and setting
		/// that column's FieldName to the same text, which replaces the designer FieldName values
		/// (for instance "gridColumn1" on the comment column).
		/// </summary>
		private void Grid_init()
		{
			DataSet DataSetEve = new DataSet("ScheduleManager");
			DataTable dt;
			DataColumn[] PK = new DataColumn[1];			
			
			dt = DataSetEve.Tables.Add("ScheduleData");
			
			dt.Columns.Add(this.NAME_gC.Name,typeof(string));
            this.NAME_gC.FieldName = this.NAME_gC.Name;

            dt.Columns.Add(this.GUID_gC.Name, typeof(string));
            this.GUID_gC.FieldName = this.GUID_gC.Name;

			dt.Columns.Add(this.ENABLED_gC.Name, typeof(bool));
            this.ENABLED_gC.FieldName = this.ENABLED_gC.Name;

			dt.Columns.Add(this.TYPE_gC.Name, typeof(string));
            this.TYPE_gC.FieldName = this.TYPE_gC.Name;

			dt.Columns.Add(this.ACTIONTYPE_gC.Name, typeof(string));
            this.ACTIONTYPE_gC.FieldName = this.ACTIONTYPE_gC.Name;

			dt.Columns.Add(this.COMMENT_gC.Name, typeof(string));
            this.COMMENT_gC.FieldName = this.COMMENT_gC.Name;

			// Keying on the Guid string lets RefishScreen and Delete_Action use Rows.Find; adding
			// a second row with the same Guid raises a constraint error.
			PK[0] = DataSetEve.Tables["ScheduleData"].Columns[this.GUID_gC.Name];
			DataSetEve.Tables["ScheduleData"].PrimaryKey = PK;

			this.gridControl1.DataSource = DataSetEve;
			this.gridControl1.DataMember = "ScheduleData";
		}

		/// <summary>
		/// ²M»·©¹¥Í¤¤¥ô¦ó¥ÎªÅ°I¸ê·½¡C
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Detaching from the project's Closed event drops the project's reference to this form
			// through the handler delegate.
			if( disposing )
			{
				//¥H¤U±±¨î³QIProject¤G³B²³¥X¨Ó, Event¤Þ¶Ç¨ìevent manager¸Ì°µ°Ê§@.
				this.fProject.Closed -= new EventHandler(ip_Closed);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// ³]­p¤u¨ãªº¤ä«ù - ¤£¯à¥H½s½X¿ï¾Ü¼Ò¦¡­×§ï³o­Ó¤è¦¡ªº¤º®e
		///¨Ï¥Î¥LÂk¡G
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScheduleList));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.NAME_gC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GUID_gC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ENABLED_gC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TYPE_gC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ACTIONTYPE_gC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.COMMENT_gC = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton6);
            this.panelControl1.Controls.Add(this.simpleButton5);
            this.panelControl1.Controls.Add(this.simpleButton4);
            this.panelControl1.Controls.Add(this.simpleButton3);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(656, 35);
            this.panelControl1.TabIndex = 0;
            this.panelControl1.Text = "panelControl1";
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(328, 7);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(75, 21);
            this.simpleButton6.TabIndex = 5;
            this.simpleButton6.Text = "貼上";
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(248, 7);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(75, 21);
            this.simpleButton5.TabIndex = 4;
            this.simpleButton5.Text = "複製";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(168, 7);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(75, 21);
            this.simpleButton4.TabIndex = 3;
            this.simpleButton4.Text = "刪除";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(88, 7);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(75, 21);
            this.simpleButton3.TabIndex = 2;
            this.simpleButton3.Text = "編輯";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(8, 7);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 21);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "新增";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.gridControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 35);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(656, 400);
            this.panelControl2.TabIndex = 1;
            this.panelControl2.Text = "panelControl2";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(2, 2);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(652, 396);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyUp);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.NAME_gC,
            this.GUID_gC,
            this.ENABLED_gC,
            this.TYPE_gC,
            this.ACTIONTYPE_gC,
            this.COMMENT_gC});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.PaintStyleName = "Skin";
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            // 
            // NAME_gC
            // 
            this.NAME_gC.Caption = "Name";
            this.NAME_gC.FieldName = "NAME_gC";
            this.NAME_gC.Name = "NAME_gC";
            this.NAME_gC.OptionsColumn.AllowFocus = false;
            this.NAME_gC.OptionsColumn.AllowMove = false;
            this.NAME_gC.OptionsColumn.ReadOnly = true;
            this.NAME_gC.OptionsFilter.AllowFilter = false;
            this.NAME_gC.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.NAME_gC.Visible = true;
            this.NAME_gC.VisibleIndex = 0;
            this.NAME_gC.Width = 166;
            // 
            // GUID_gC
            // 
            this.GUID_gC.Caption = "Guid";
            this.GUID_gC.FieldName = "GUID_gC";
            this.GUID_gC.Name = "GUID_gC";
            this.GUID_gC.OptionsColumn.AllowFocus = false;
            this.GUID_gC.OptionsColumn.AllowMove = false;
            this.GUID_gC.OptionsFilter.AllowFilter = false;
            this.GUID_gC.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.GUID_gC.Width = 140;
            // 
            // ENABLED_gC
            // 
            this.ENABLED_gC.Caption = "Enable Control On Extern";
            this.ENABLED_gC.FieldName = "ENABLED_gC";
            this.ENABLED_gC.Name = "ENABLED_gC";
            this.ENABLED_gC.OptionsColumn.AllowFocus = false;
            this.ENABLED_gC.OptionsColumn.AllowMove = false;
            this.ENABLED_gC.OptionsColumn.ReadOnly = true;
            this.ENABLED_gC.OptionsFilter.AllowFilter = false;
            this.ENABLED_gC.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.ENABLED_gC.Width = 157;
            // 
            // TYPE_gC
            // 
            this.TYPE_gC.Caption = "Type";
            this.TYPE_gC.FieldName = "TYPE_gC";
            this.TYPE_gC.Name = "TYPE_gC";
            this.TYPE_gC.OptionsColumn.AllowFocus = false;
            this.TYPE_gC.OptionsColumn.AllowMove = false;
            this.TYPE_gC.OptionsColumn.ReadOnly = true;
            this.TYPE_gC.OptionsFilter.AllowFilter = false;
            this.TYPE_gC.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.TYPE_gC.Visible = true;
            this.TYPE_gC.VisibleIndex = 1;
            this.TYPE_gC.Width = 116;
            // 
            // ACTIONTYPE_gC
            // 
            this.ACTIONTYPE_gC.Caption = "Action";
            this.ACTIONTYPE_gC.FieldName = "ACTIONTYPE_gC";
            this.ACTIONTYPE_gC.Name = "ACTIONTYPE_gC";
            this.ACTIONTYPE_gC.OptionsColumn.AllowFocus = false;
            this.ACTIONTYPE_gC.OptionsColumn.AllowMove = false;
            this.ACTIONTYPE_gC.OptionsColumn.ReadOnly = true;
            this.ACTIONTYPE_gC.OptionsFilter.AllowFilter = false;
            this.ACTIONTYPE_gC.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.ACTIONTYPE_gC.Visible = true;
            this.ACTIONTYPE_gC.VisibleIndex = 2;
            this.ACTIONTYPE_gC.Width = 94;
            // 
            // COMMENT_gC
            // 
            this.COMMENT_gC.Caption = "Comment";
            this.COMMENT_gC.FieldName = "gridColumn1";
            this.COMMENT_gC.Name = "COMMENT_gC";
            this.COMMENT_gC.OptionsColumn.AllowFocus = false;
            this.COMMENT_gC.OptionsColumn.AllowMove = false;
            this.COMMENT_gC.OptionsColumn.ReadOnly = true;
            this.COMMENT_gC.OptionsFilter.AllowFilter = false;
            this.COMMENT_gC.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.COMMENT_gC.Visible = true;
            this.COMMENT_gC.VisibleIndex = 3;
            this.COMMENT_gC.Width = 259;
            // 
            // ScheduleList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(656, 435);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScheduleList";
            this.Text = "Scheduler";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region ¦¨­û¨Æ¥ó¥Î¤èªk

		#region RedrawAllContent
		/// <summary>
		/// Reloads every caption and lookup string for the current UI language, then rewrites the
		/// type and action cells of existing rows by fetching each scheduler through the Guid
		/// stored in its row, and finally applies the "SystemFontName" property (default "Tahoma")
		/// at the current size.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService propertyService =
				(IPropertyService)ServiceManager.GetService("PropertyService");

			string ResourceName = ResourceSpace +ServiceManager.WorkbenchService.UiLanguage;

			ResourceManager resource = new ResourceManager(ResourceName,GetType().Assembly);

			this.Text = resource.GetString("TITLE");


			simpleButton1.Text = resource.GetString("NEW");
			simpleButton3.Text = resource.GetString("EDIT");
			simpleButton4.Text = resource.GetString("DELETE");
			simpleButton5.Text = resource.GetString("COPY");
			simpleButton6.Text = resource.GetString("PASTE");
			
			NAME_gC.Caption			=	resource.GetString("NAME");
			ENABLED_gC.Caption		=	resource.GetString("ENABLED_ON_EXT");
			TYPE_gC.Caption			=	resource.GetString("TYPE");
			ACTIONTYPE_gC.Caption	=	resource.GetString("ACTION");
			COMMENT_gC.Caption		=	resource.GetString("COMMENT");
			_actionStrings[0]		=	resource.GetString("ACTION0");
			_actionStrings[1]		=	resource.GetString("ACTION1");
			_actionStrings[2]		=	resource.GetString("ACTION2");
			_actionStrings[3]		=	resource.GetString("ACTION3");
			_conditionStrings[1]	=	resource.GetString("CONDITION1");
			_conditionStrings[2]	=	resource.GetString("CONDITION0");

			// Only type and action cells are re-translated; name, enabled and comment cells are
			// untouched because they are not resource text.
			DataTable dt = ((DataSet)this.gridControl1.DataSource).Tables["ScheduleData"];
			if(dt!=null && dt.Rows!=null)
			{				
				Guid id;
				IScheduler ev;
			
				foreach(DataRow dr in dt.Rows)
				{
					id = new Guid((string)dr[GUID_gC.Name]);
					ev = this.sm.GetScheduler(id);
					dr[TYPE_gC.Name] = _conditionStrings[(int)ev.ObjectType];
					dr[ACTIONTYPE_gC.Name] = _actionStrings[(int)ev.SchedulerAction.ActionType];
				}
			}
            this.Font = new Font((string)propertyService.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
			UpdateAllFont(this.Controls);
		}


		/// <summary>
		/// ±N®C­ÓControlªº­ì©l¦r«¬¨ú±o¡A§ó·s¦r«¬¦b¨Ï¥ÎªÌ³]©w¦r«¬¥X²{«á¡AÅý¤p«¬¤u¨ã¤£Äý­P¡C
		/// </summary>
		/// <param name="list"></param>
		private void UpdateAllFont(Control.ControlCollection list)
		{
			// Recurses through all child controls; a control whose font already equals the form's
			// gets it as is, others keep their own size and take only the form's font family, so
			// differently sized text keeps its size.
			foreach(Control ctl in list)
			{
				if(ctl.Font.Equals(this.Font))
				{
					ctl.Font = this.Font;
				}
				else
				{
					ctl.Font = new Font(this.Font.Name, ctl.Font.Size);
				}
				if(ctl.Controls.Count > 0)
					UpdateAllFont(ctl.Controls);
			}
		}


		#endregion

		#endregion

		#region ´£¨Ñ¥~³¡ÀH©w±±¨î¹³§Þ°Êµe


		#region GetNewName
		/// <summary>
		/// Returns the prefix plus one more than the highest number found after the prefix.
		/// Example: names "Schedule_3", "Schedule_10", "Schedule_x" and "Other" give 10, 0, 0 and
		/// skipped, so the result is "Schedule_11"; an empty table gives "Schedule_1".
		/// </summary>
		private string GetNewName()
		{

			DataTable dt = ((DataSet)this.gridControl1.DataSource).Tables["ScheduleData"];
			
			int maxno = 0;
			int curno = 1;
			string str_org;
			string str_def;
			for(int i=0;i<dt.Rows.Count;i++)
			{
				str_org = (string)dt.Rows[i][this.NAME_gC.Name];
				// A name equal to the bare prefix has nothing to parse, so the strict length test
				// skips it.
				if(str_org.Length>def_name.Length)
				{
					str_def = str_org.Substring(0,def_name.Length);
					if(str_def == def_name)
					{
						str_def = str_org.Substring(def_name.Length,str_org.Length - def_name.Length);
						curno = this.StringToInt(str_def);
						if(curno > maxno)
						{
							maxno = curno;
						}
					}
				}
			}
				
			maxno++;
			return(def_name + maxno.ToString());

		}
		#endregion
        #region StringToInt
        /// <summary>
        /// ¦r¦ê½T©wÂà¦¨¥i¥Îªº¼Æ¦r
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int StringToInt(string str)
        {
            // Any suffix Convert.ToInt32 rejects, such as text or a value out of Int32 range,
            // counts as 0, and negative numbers stay below the starting maximum of 0, so neither
            // raises the result.
            try
            {
                return(Convert.ToInt32(str));
            }
            catch
            {
                return(0);
            }
        }
        #endregion
		#region New_Action
		/// <summary>
        /// ·sÃþÅÜ¼Æªº­É½æ
		/// ¶È¥Ñ¨ì¨â­Ó¦ì¸m¡G
		/// 1¡B¥t¥~¤@­Ó¥\¯à©s¥Î NewMenuItem, NewBtn click®É¤] WorkbenchService.ActiveContent.NewProject()
		/// 2¡BNew Detail Menu §ì¤£¨ìÄÝ©ó¨S¦³°õ¦æ¯à¤O
		/// </summary>		
		protected void New_Action()
		{
            // The dialog receives a proposed name; once it closes, RefishScreen adds a row for any
            // scheduler the manager now holds that the table lacks.
            ScheduleDialog ept = new ScheduleDialog(this.fProject ,this.GetNewName());
            ept.ShowDialog();
			this.RefishScreen();	
		}
		#endregion

		#region Edit Action
		/// <summary>
		/// ¥Ñ¨â­Ó¦ì¸m°Ê§@¡G
		/// 1¡BEdit Menu§ì¤£¨ìÄÝ©ó¨S¦³°õ¦æ¯à¤O
		/// 2¡BÂùÂI¤@¦C¤¶­±°õ¦æ
		/// </summary>		
		protected void Edit_Action()
		{
			
			int[] MultiRowHandle = this.gridView1.GetSelectedRows();
			// Editing needs exactly one selected row; none or several do nothing.
			if(MultiRowHandle.Length <= 0 || MultiRowHandle.Length > 1) return;

			DataSet ds = (DataSet)this.gridControl1.DataSource;

            // The grid is bound to a DataTable, so each row object is a DataRowView wrapping the
            // underlying DataRow.
            DataRow dr_fc = ((DataRowView)this.gridView1.GetRow(MultiRowHandle[0])).Row;

			IScheduler ev = this.sm.GetScheduler(new Guid((string)dr_fc[this.GUID_gC.Name]));

            ScheduleDialog ed = new ScheduleDialog(ev ,this.fProject);
			ed.ShowDialog();

			// The scheduler is fetched again by the row's Guid after the dialog closes, and all
			// six cells are rewritten from it so the row matches whatever the dialog saved.
			ev = this.sm.GetScheduler(new Guid((string)dr_fc[GUID_gC.Name]));

			dr_fc[this.NAME_gC.Name] = ev.Name;
			dr_fc[this.GUID_gC.Name] = ev.ScheduleDataGuid;
			dr_fc[this.ENABLED_gC.Name] = ev.EnabledOnExtern;
			dr_fc[this.TYPE_gC.Name] = this._conditionStrings[(int)ev.ObjectType];
			dr_fc[this.ACTIONTYPE_gC.Name] = this._actionStrings[(int)ev.SchedulerAction.ActionType];
			dr_fc[this.COMMENT_gC.Name] = ev.Comment;
		}
		#endregion

		#region Delete Action
		/// <summary>
		/// §R°£¤@¦C
		/// </summary>
		protected void Delete_Action()
		{
			// Guids are collected before anything is removed because removing rows shifts the
			// grid's row handles, which would make later handles point at the wrong rows.
			int[] MultiRowHandle = this.gridView1.GetSelectedRows();
			if(MultiRowHandle.Length <= 0) return;

			DataSet ds = (DataSet)this.gridControl1.DataSource;

			DataRow dr_fc;

            IScheduler ev;

            string[] GuidString = new string[MultiRowHandle.Length];

			for(int i=0;i<MultiRowHandle.Length;i++)
			{
				dr_fc = ((DataRowView)this.gridView1.GetRow(MultiRowHandle[i])).Row;
				GuidString[i] = (string)dr_fc[this.GUID_gC.Name];

			}
			
			for(int i=0;i<GuidString.Length;i++)
			{
				// Each row is found by its key string, removed from the table, then the matching
				// scheduler is deleted from the manager.
				dr_fc = ds.Tables["ScheduleData"].Rows.Find(GuidString[i]);
				ds.Tables["ScheduleData"].Rows.Remove(dr_fc);
				ev = this.sm.GetScheduler(new Guid(GuidString[i]));
                this.sm.DeleteScheduler(ev);
			}
		}
		#endregion

		#region Copy_Action
		/// <summary>
        /// Copy ¸ê®Æ¦Ü­Ó¤H¤Ú¼È¦s´ÈÃè¡A¯ë¤£¥i¥[¤J¦Û¤vªºCodeEvent¤¤¡A¦]¬°¥¦¦b¨ÃµLmanageÂ§ÀÉªº°Ê·ÊClassªº¹³§Þ¡C
		/// </summary>
		protected void Copy_Action()
		{
			// Each copy replaces the whole clipboard with a new array sized to the current
			// selection; an empty selection leaves the previous clipboard in place.
			int[] MultiRowHandle = this.gridView1.GetSelectedRows();
			if(MultiRowHandle.Length <= 0) return;
            this.CopyTemp = new IScheduler[MultiRowHandle.Length];

			DataSet ds = (DataSet)this.gridControl1.DataSource;
			DataRow dr;
			for(int i=0;i<MultiRowHandle.Length;i++)
			{

				dr = ((DataRowView)this.gridView1.GetRow(MultiRowHandle[i])).Row;

				IScheduler ev = this.sm.GetScheduler(new Guid((string)dr[GUID_gC.Name]));
				
				// The slot is still null here, so CloneMe receives null.
				this.CopyTemp[i] = ev.CloneMe(this.CopyTemp[i]);

			}

		}
		#endregion

		#region Paste_Action
		/// <summary>
		/// ­×§«¸ê®Æ¨Ü¤@­Ó·sªº¬YÃþ«¬©^¦h¡C
		/// </summary>
		protected void Paste_Action()
		{
            // ev carries over between iterations and is passed into the next CloneMe call.
            IScheduler ev = null;
			if(this.CopyTemp == null) return;
			if(this.CopyTemp.Length <= 0) return;

			DataSet ds = (DataSet)this.gridControl1.DataSource;
			DataRow dr_fc;
			for(int i=0;i<this.CopyTemp.Length;i++)
			{

				ev = this.CopyTemp[i].CloneMe(ev);

				// Each pasted row is added before the next name is computed, so GetNewName sees
				// it. Example: with "Schedule_4" as the highest and two clipboard entries, the
				// pastes become "Schedule_5" and "Schedule_6".
				ev.Name = this.GetNewName();

                // A fresh Guid keeps the paste from colliding with the source row's primary key
                // and from sharing its manager entry.
                ev.ScheduleDataGuid = Guid.NewGuid();

				this.sm.AddScheduler(ev);

				dr_fc =  ds.Tables["ScheduleData"].NewRow();
				dr_fc[this.NAME_gC.Name] = ev.Name;
				dr_fc[this.GUID_gC.Name] = ev.ScheduleDataGuid;
				dr_fc[this.ENABLED_gC.Name] = ev.EnabledOnExtern;
				dr_fc[this.TYPE_gC.Name] = this._conditionStrings[(int)ev.ObjectType];
				dr_fc[this.ACTIONTYPE_gC.Name] = this._actionStrings[(int)ev.SchedulerAction.ActionType];
				dr_fc[this.COMMENT_gC.Name] = ev.Comment;
				ds.Tables["ScheduleData"].Rows.Add(dr_fc);
			}



		}
		#endregion

        #region Refish_Action
        /// <summary>
        /// Adds rows only for schedulers missing from the table; existing rows are neither updated
        /// nor removed. BeginUpdate and EndUpdate wrap the changes so the grid repaints once.
        /// </summary>
        protected void	RefishScreen()
		{

			this.gridControl1.BeginUpdate();

			DataSet ds = (DataSet)this.gridControl1.DataSource;
		
			foreach (DictionaryEntry de in sm.GetSchedulerAllData()) 
			{
                IScheduler ev = (IScheduler)de.Value;

				DataRow	dr;
				if(ds.Tables["ScheduleData"].Rows.Find(ev.ScheduleDataGuid.ToString())==null)
				{
					dr =  ds.Tables["ScheduleData"].NewRow();
					dr[this.NAME_gC.Name] = ev.Name;
					dr[this.GUID_gC.Name] = ev.ScheduleDataGuid;
					dr[this.ENABLED_gC.Name] = ev.EnabledOnExtern; 
					dr[this.TYPE_gC.Name] = this._conditionStrings[(int)ev.ObjectType];
					dr[this.ACTIONTYPE_gC.Name] = this._actionStrings[(int)ev.SchedulerAction.ActionType];
					dr[this.COMMENT_gC.Name] = ev.Comment;
					ds.Tables["ScheduleData"].Rows.Add(dr);
				}
			}

			this.gridControl1.EndUpdate();
		}
		#endregion

		#endregion




		#region Event Handlers
		#region WinForm Event
		#region simpleButton1_Click == New Action
		/// <summary>
		/// ·sÃþÅÜ¼Æ
		/// ¶È¥Ñ¨ì¨â­Ó¦ì¸m¡G
		/// 1¡B¥t¥~¤@­Ó¥\¯à©s¥Î NewMenuItem, NewBtn click®É¤] WorkbenchService.ActiveContent.NewProject()
		/// 2¡BNew Detail Menu §ì¤£¨ìÄÝ©ó¨S¦³°õ¦æ¯à¤O
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			this.New_Action();
		}
		#endregion

		#region simpleButton3_Click == Edit Action
		/// <summary>
		/// ¥Ñ¨â­Ó¦ì¸m°Ê§@¡G
		/// 1¡BEdit Menu§ì¤£¨ìÄÝ©ó¨S¦³°õ¦æ¯à¤O
		/// 2¡BÂùÂI¤@¦C¤¶­±°õ¦æ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void simpleButton3_Click(object sender, System.EventArgs e)
		{
			this.Edit_Action();
		}
		#endregion

		#region simpleButton4_Click == Delete Action
		/// <summary>
		/// §R°£¤@¦C
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void simpleButton4_Click(object sender, System.EventArgs e)
		{
			this.Delete_Action();
		}

        #endregion

        #region ip_Closed
		private void ip_Closed(object sender, System.EventArgs e)
		{
            this.Close();
		}
		#endregion

        #region simpleButton5_Click == Copy Action
        /// <summary>
        /// Copy ¸ê®Æ¦Ü­Ó¤H¤Ú¼È¦s´ÈÃè¡A¯ë¤£¥i¥[¤J¦Û¤vªº¨Æ¥ó¸Ì¡A¦]¬°¥¦¦b¨ÃµLmanageÂ§ÀÉªº°Ê·ÊClassªº¹³§Þ¡C
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton5_Click(object sender, System.EventArgs e)
        {
            this.Copy_Action();


        }
        #endregion

        #region simpleButton6_Click == Paste_Action
        /// <summary>
        /// ­×§«¸ê®Æ¨Ü¤@­Ó·sªº¬YÃþ«¬©^¦h¡C
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton6_Click(object sender, System.EventArgs e)
        {
            this.Paste_Action();
        }
        #endregion

		#region gridView1_DoubleClick (Edit Action)
		/// <summary>
		/// Hit-tests the last mouse-down point and edits only when it lands on the focused row, so
		/// double-clicks on headers or empty space do nothing.
		/// </summary>
		private void gridView1_DoubleClick(object sender, System.EventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo myHitInfo= this.gridView1.CalcHitInfo(this.MouseHit_x,this.MouseHit_y);
			if(myHitInfo.RowHandle == this.gridView1.FocusedRowHandle)
			{
				this.Edit_Action();
			}
		}
		#endregion

		#region gridView1_MouseDown
		private void gridView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.MouseHit_x = e.X;
			this.MouseHit_y = e.Y;
		}
		#endregion

		#region gridControl1_KeyUp (Delete Action)
		private void gridControl1_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				this.Delete_Action();
			}
			else if(e.KeyCode == Keys.C && e.Control )
			{
				this.Copy_Action();
			}
			else if(e.KeyCode == Keys.V && e.Control )
			{
				this.Paste_Action();
			}
			else if(e.KeyCode == Keys.X && e.Control )
			{
				// Cut is a copy followed by a delete of the same selection, so the clipboard keeps
				// clones of the removed schedulers.
				this.Copy_Action();
				this.Delete_Action();
			}
		}
        #endregion

        #region SetFocused
        /// <summary>
        /// ¥Ñ¤¶­±§PÂ_¡G¦pªG¦³¡AŠhTab To¨Ó°Ê§@¡C
        /// </summary>
        /// <param name="id"></param>
        public void SetFocused(Guid id)
        {
            // Clears the selection, then scans row handles 0 to RowCount-1 comparing Guid strings;
            // the first match is focused and selected, and with no match nothing stays selected.
            this.gridView1.ClearSelection();
            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                DataRowView drv = (DataRowView)this.gridView1.GetRow(i);
                DataRow dr_fc = drv.Row;
                if ((string)dr_fc[GUID_gC.Name] == id.ToString())
                {
                    this.gridView1.FocusedRowHandle = i;
                    this.gridView1.SelectRow(i);
                    return;
                }
            }
        }
        #endregion
		#endregion
		#endregion


		#region ProjectService°w­q±À°ó¤u¨ã¦P¨ì¨ç¨ì°õ¦æÀÉ¸Ì­±

		/// <summary>
		/// Gives callers the project this list was opened for.
		/// </summary>
		public IProject Project
		{
			get
			{
				return fProject;
			}
		}
		#endregion

	}
}
