/*
 * A user control that lists cycle-time records from the project's variable manager in a read-only,
 * multi-select grid backed by a one-table DataSet keyed on each record's Id string. Setting
 * Project clears the table, fetches the manager and fills the rows. New, Edit, Delete, Copy and
 * Past change the manager's records and then patch the matching rows instead of reloading the
 * table. Copy buffers clones that Past clones again, naming each copy with the next free
 * default-name suffix. The double-click handler uses the point stored at mouse-down to decide
 * whether Edit runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Detailed Description: 顯示ICycleTime之元件介面
    /// </summary>
    public partial class CycleGrid : DevExpress.XtraEditors.XtraUserControl,
                                     IRedrawAllContent
    {       
        #region variable
        /// <summary>
        /// Prefix of the resource base name; RedrawAllContent appends the UI language to it to pick
        /// the caption set.
        /// </summary>
        private const string resNameSpace = "Vallera.DalmeRio.Project.Manager.VariableManager.CycleTimeUI.Resource.";


        private IProject fProject;
        private VariableManager fVM;
        /// <summary>
        /// Clones captured by Copy; they stay set after Past, so the same items can be pasted
        /// again, each time with new names and Ids.
        /// </summary>
        private CycleData[] CopyTemp;
        /// <summary>
        /// Prefix for generated names; GetNewName parses the digits that follow it.
        /// </summary>
        private string def_name = "CycleTime_";
        /// <summary>
        /// Last mouse-down position in the grid's client coordinates, read by the double-click
        /// handler because its EventArgs carries no position.
        /// </summary>
        private int MouseHit_x;
        private int MouseHit_y;
        #endregion

        #region UI define
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn Cycle_gC;
        private DevExpress.XtraGrid.Columns.GridColumn Name_gc;
        private DevExpress.XtraGrid.Columns.GridColumn Comm_gc;
        private DevExpress.XtraGrid.Columns.GridColumn Id_gc;
        #endregion

        #region Functions

        public CycleGrid()
        {
            InitializeComponent();
            // Grid_init must run after InitializeComponent because it reads the column objects and
            // names created there.
            Grid_init();            
        }
        #endregion

        public IProject Project
        {
            set
            {
                // The table is cleared on every assignment, including null, so rows from an
                // earlier project never remain; with null, fVM is reset and every command returns
                // early.
                fProject = value;
                ((DataSet)gridControl1.DataSource).Tables["CycleTable"].Rows.Clear();
                if (fProject != null)
                {
                    fVM = (VariableManager)fProject.GetManager("VariableManager");
                    // Captions and fonts are refreshed first, then RefishGScreen fills the
                    // now-empty table with the manager's records.
                    RedrawAllContent();
                    RefishGScreen();
                }
                else
                {
                    fVM = null;
                }
            }
            get
            {
                return fProject;
            }
        }



        /// <summary>
        /// Each grid column's FieldName is set to its Name, and that same Name is the DataTable
        /// column, so every row in this class is indexed by column Name. The Id column is the
        /// primary key that Rows.Find relies on in RefishGScreen and Delete.
        /// </summary>
        private void Grid_init()
        {
            DataSet NewSet = new DataSet("CycleSet");
            DataTable NewTable = NewSet.Tables.Add("CycleTable");

            NewTable.Columns.Add(Cycle_gC.Name, typeof(int));
            Cycle_gC.FieldName = Cycle_gC.Name;
            NewTable.Columns.Add(Name_gc.Name, typeof(string));
            Name_gc.FieldName = Name_gc.Name;
            NewTable.Columns.Add(Comm_gc.Name, typeof(string));
            Comm_gc.FieldName = Comm_gc.Name;
            NewTable.Columns.Add(Id_gc.Name, typeof(string));
            Id_gc.FieldName = Id_gc.Name;
            NewSet.Tables["CycleTable"].PrimaryKey = new DataColumn[] { NewSet.Tables["CycleTable"].Columns[Id_gc.Name] };

            gridControl1.DataSource = NewSet;
            gridControl1.DataMember = "CycleTable";

        }

        /// <summary>
        /// 產生新變數名稱
        /// </summary>
        /// <returns></returns>
        private string GetNewName()
        {
            DataTable FindTable = ((DataSet)gridControl1.DataSource).Tables["CycleTable"];
            int MaxCount = 0;
            int suffixNumber = 1;
            string rowName;
            string namePart;

            // Only names longer than the prefix and starting with it count, and the rest is parsed
            // as a number. Example: rows CycleTime_2, CycleTime_7 and CycleTime_x give a maximum
            // of 7, so the result is CycleTime_8; with no matching rows it is CycleTime_1.
            for (int i = 0; i < FindTable.Rows.Count; i++)
            {
                rowName = (string)FindTable.Rows[i][Name_gc.Name];
                if (rowName.Length > def_name.Length)// 目前數量大於指定長度
                {
                    namePart = rowName.Substring(0, def_name.Length);
                    if (namePart == def_name)
                    {
                        namePart = rowName.Substring(def_name.Length, rowName.Length - def_name.Length);
                        suffixNumber = StringToInt(namePart);
                        if (suffixNumber > MaxCount)
                        {
                            MaxCount = suffixNumber;
                        }
                    }
                }
            }
            MaxCount++;

            return def_name + MaxCount.ToString();
        }

        /// <summary>
        /// Any conversion failure, such as letters or an out-of-range value, yields 0, which never
        /// raises GetNewName's maximum.
        /// </summary>
        private int StringToInt(string str)
        {
            int result;
            try
            {
                result = Convert.ToInt32(str);
            }
            catch
            {
                result = 0;
            }

            return result;

        }

        
        /// <summary>
        /// Adds only records whose Id is not yet a row, so existing rows are never updated or
        /// removed here; records with an empty Guid are skipped. BeginUpdate and EndUpdate hold
        /// back grid repainting while rows are added.
        /// </summary>
        public void RefishGScreen()
        {
            if (fVM == null)
            {
                return;
            }

            gridControl1.BeginUpdate();
            DataSet ds = (DataSet)gridControl1.DataSource;
            foreach (CycleData cd in fVM.fGetAllCycleData().Values)
            {
                if ((cd.Id != Guid.Empty))
                {
                    if (ds.Tables["CycleTable"].Rows.Find(cd.Id.ToString()) == null)//Id is non-exsist, insert new id
                    {
                        DataRow dr = ds.Tables["CycleTable"].NewRow();

                        dr[Cycle_gC.Name] = cd.CycleTime;
                        dr[Name_gc.Name] = cd.Name;
                        dr[Comm_gc.Name] = cd.Commentaries;
                        dr[Id_gc.Name] = cd.Id.ToString();

                        ds.Tables["CycleTable"].Rows.Add(dr);
                    }
                }
            }
            gridControl1.EndUpdate();
        }


        /// <summary>
        /// The Id is assigned only after the dialog returns OK, so a cancelled record never reaches
        /// the manager; RefishGScreen then adds just the new row, since its Id is unknown to the
        /// table.
        /// </summary>
        public void New()
        {
            if (fVM == null)
            {
                return;
            }
            CycleData cd = new CycleData();
            cd.Name = GetNewName();
            CycleEdit c_dlg = new CycleEdit(cd);
            DialogResult dr;

            dr = c_dlg.ShowDialog();


            if (dr == DialogResult.OK)
            {
                cd.Id = Guid.NewGuid();
                fVM.AddCycleData(cd);
                RefishGScreen();
            }
        }

        public void Edit()
        {
            if (fVM == null)
            {
                return;
            }
            int[] Selcted = gridView1.GetSelectedRows();
            // Editing needs exactly one selected row.
            if ((Selcted.Length <= 0) || (Selcted.Length > 1))
            {
                //沒變數可編輯           
                return;
            }


            DataSet ds = (DataSet)gridControl1.DataSource;
            DataRow edit_dr = ((DataRowView)gridView1.GetRow(Selcted[0])).Row;
            // The dialog edits the manager's record fetched by Id; on OK the row's cells are
            // copied back from it and the project is marked unsaved.
            CycleData cd = fVM.GetCycleData(new Guid((string)edit_dr[Id_gc.Name]));
            CycleEdit i_dlg = new CycleEdit(cd);
            DialogResult dr = i_dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                edit_dr[Cycle_gC.Name] = cd.CycleTime;
                edit_dr[Name_gc.Name] = cd.Name;
                edit_dr[Comm_gc.Name] = cd.Commentaries;
                edit_dr[Id_gc.Name] = cd.Id;
                fProject.ProjectSaved = false;
            }

        }

        public void Delete()
        {
            if (fVM == null)
            {
                return;
            }
            int[] Selcted = gridView1.GetSelectedRows();
            if (Selcted.Length <= 0)//沒變數可刪除
            {
                return;
            }

            DataSet ds = (DataSet)gridControl1.DataSource;
            DataRow dr;
            CycleData cd;
            string[] ids = new string[Selcted.Length]; 
            //轉成Guid, 並存放至暫存陣列
            for (int i = 0; i < Selcted.Length; i++)
            {
                dr = ((DataRowView)gridView1.GetRow(Selcted[i])).Row;
                ids[i] = (string)dr[Id_gc.Name];
            }
            //從暫存陣列讀取所有id，再尋找DataTable的DataRow
            for (int i = 0; i < ids.Length; i++)
            {
                dr = ds.Tables["CycleTable"].Rows.Find(ids[i]);
                cd = fVM.GetCycleData(new Guid(ids[i]));                
                // Records flagged DefCycleData stay in both the manager and the grid, so a mixed
                // selection deletes only the others.
                if (!cd.DefCycleData)
                {
                    fVM.DeleteCycleData(cd);
                    ds.Tables["CycleTable"].Rows.Remove(dr);
                }
            }
        }

        public void Copy()
        {
            if (fVM == null)
            {
                return;
            }
            int[] Selcted = gridView1.GetSelectedRows();
            if (Selcted.Length <= 0)//沒變數可編輯
            {
                return;
            }
            // Each Copy replaces the whole buffer with CloneMe results of the selected records.
            CopyTemp = new CycleData[Selcted.Length];
            DataSet ds = (DataSet)gridControl1.DataSource;
            DataRow dr;
            CycleData cd;

            for (int i = 0; i < Selcted.Length; i++)
            {                
                dr = ((DataRowView)gridView1.GetRow(Selcted[i])).Row;
                cd = fVM.GetCycleData(new Guid((string)dr[Id_gc.Name]));
                
                CopyTemp[i] = cd.CloneMe();
            }
        }

        public void Past()
        {
            if (fVM == null)
            {
                return;
            }
            if (CopyTemp == null)
            {
                return;
            }
            if (CopyTemp.Length == 0)
            {
                return;
            }

            CycleData cd = null;
            DataSet ds = (DataSet)gridControl1.DataSource;
            DataRow dr;

            for (int i = 0; i < CopyTemp.Length; i++)
            {
                // Cloning the buffered item again leaves the buffer unchanged for later pastes.
                // GetNewName sees rows added earlier in this loop: with CycleTime_3 the highest
                // name, pasting two items names them CycleTime_4 and CycleTime_5.
                cd = CopyTemp[i].CloneMe();
                cd.Name = GetNewName();
                cd.Id = Guid.NewGuid();
                
                fVM.AddCycleData(cd);
                dr = ds.Tables["CycleTable"].NewRow();

                dr[Cycle_gC.Name] = cd.CycleTime;
                dr[Name_gc.Name] = cd.Name;
                dr[Comm_gc.Name] = cd.Commentaries;
                dr[Id_gc.Name] = cd.Id;
                ds.Tables["CycleTable"].Rows.Add(dr);
            }
        }

        public void RedrawAllContent()
        {
            Vallera.DalmeRio.Service.IPropertyService ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            string nameSpace = resNameSpace + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resManager = new ResourceManager(nameSpace, GetType().Assembly);

            Cycle_gC.Caption = resManager.GetString("CT_GC");
            Name_gc.Caption = resManager.GetString("NAME_GC");
            Comm_gc.Caption = resManager.GetString("COMMENT_GC");

            // The control takes the SystemFontName property as its font family, Tahoma by default,
            // and keeps its current size.
            Font = new System.Drawing.Font((string)ps.GetProperty("SystemFontName", "Tahoma"), Font.Size);

            UpdateAllFont(Controls);
        }

        /// <summary>
        /// Walks the control tree recursively. A child whose font equals the control's font gets
        /// that same font, while others take the new family at their own size, so a 9 pt child
        /// becomes 9 pt in the configured family and loses any style, because the two-argument Font
        /// constructor gives regular style.
        /// </summary>
        private void UpdateAllFont(Control.ControlCollection list)
        {
            foreach (Control c in list)
            {
                if (c.Font.Equals(this.Font))
                {
                    c.Font = this.Font;
                }
                else
                {
                    c.Font = new System.Drawing.Font(Font.Name, c.Font.Size);
                }

                if (c.Controls.Count > 0)
                {
                    UpdateAllFont(c.Controls);
                }
            }
        }

        #region UI Event Handler
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Edit opens only when the row under the stored mouse-down point is the focused row,
            // so double-clicks away from it do nothing.
            GridHitInfo ghi = gridView1.CalcHitInfo(MouseHit_x, MouseHit_y);
            if (ghi.RowHandle == gridView1.FocusedRowHandle)
            {
                Edit();                
            }
        }       

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // The handler is attached to gridControl1, so these are the control's client
            // coordinates, which CalcHitInfo expects.
            MouseHit_x = e.X;
            MouseHit_y = e.Y;
        }
        #endregion

    }
}
