/*
 * Edits the settings of a numeric-array component at design time. DataSource stores the component
 * and the design surface. UpdateData copies the component's PropNumericArray values into the
 * editors. Each editor's change handler writes its value back to PropNumericArray, and marks the
 * project unsaved when a project is attached. Handlers whose change affects drawing also ask the
 * design surface to redraw. RedrawAllContent reloads every caption and list text from a resource
 * set chosen by the UI language. DataSource must run before UpdateData or any edit, because the
 * handlers use both the stored component and the stored surface.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 數值數組元件屬性設置界面
    /// </summary>
    public partial class View_NumericArrayGeneral : XtraUserControl,IAttributePanel,IRedrawAllContent
    {
        /// <summary>
        /// 構造函數
        /// </summary>
        public View_NumericArrayGeneral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The component being edited. Every handler returns early while it is null, which
        /// UpdateData relies on while it fills the editors.
        /// </summary>
        private BaseComponent _Component = null;
        /// <summary>
        /// 當前部件
        /// </summary>
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }
        /// <summary>
        /// Design surface passed in through DataSource. The handlers that change size, count or
        /// color call RedrawContent on it, so it must not be null once edits begin.
        /// </summary>
        IDesignSurface _ds=null;

        /// <summary>
        /// 設置數據源
        /// </summary>
        /// <param name="project"></param>
        /// <param name="source"></param>
        /// <param name="ds"></param>
        public void DataSource(IProject project,BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
        {
            _ds = ds;
            if(_Component != source)_Component = source;
        }

        /// <summary>
        /// 更新界面數據方法
        /// </summary>
        public void UpdateData()
        {
            // Clears the component while the editors are filled, so the change events raised by
            // setting editor values stop at their null checks. Without this they would write the
            // values straight back and mark the project unsaved. The component is restored
            // afterwards.
            BaseComponent oldSource = _Component;
            _Component = null;
            UpdateData(oldSource);
            _Component = oldSource;
        }

        /// <summary>
        /// 取得設計接口對象屬性
        /// </summary>
        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }


        private void UpdateData(BaseComponent source)
        {
            // A null source leaves the editors unchanged.
            if (source == null) return;           
            
            // The source must be an SF_NumericArray, because every following line reads
            // PropNumericArray from it.
            SF_NumericArray OP = source as SF_NumericArray;           

            VarCB.Project = ProjectService.Projects.CurrentProject;
            VarCB.ChoiceVarId = OP.PropNumericArray.PropTag.ID;
            ColumnSE.Value = OP.PropNumericArray.ColumnCount;

            RowSE.Value = OP.PropNumericArray.RowCount;
            LineColorCB.SelectColor = OP.PropNumericArray.LineColor;
            // The DisplayType enum's integer value is used directly as the index into the five
            // FormatTypeCB items, so the order of the enum and the order of the items must match.
            FormatTypeCB.SelectedIndex = (int)OP.PropNumericArray.DisplayType;
            numLength.Value = OP.PropNumericArray.NumericLength;
            DotPosition.Value = OP.PropNumericArray.DotSite;
            FillzeroCK.Checked = OP.PropNumericArray.FillZero;
            checkEdit1.Checked = OP.PropNumericArray.IsReadOnly;
            // DataShowMode is stored as the plain index of the image combo item, 0 or 1.
            imageComboBoxEdit1.SelectedIndex = OP.PropNumericArray.DataShowMode;
        }

        /// <summary>
        /// 按照語言模式給下拉框賦值
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="edit"></param>
        /// <param name="SelectText"></param>
        private void SetComboBoxValue(System.Resources.ResourceManager manager, ComboBoxEdit edit, string SelectText)
        {
            // Replaces each item text with the resource string whose key is the prefix plus the
            // item index, e.g. "DisplayType0" to "DisplayType4". The earlier selected index is
            // then put back so the chosen entry is kept.
            int nSel = edit.SelectedIndex;
            for (int i = 0; i < edit.Properties.Items.Count; i++)
            {
                string cmbString = SelectText + i.ToString();
                edit.Properties.Items[i] = manager.GetString(cmbString);
            }     
            edit.SelectedIndex = nSel;
        }

        private void VarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            OP.PropNumericArray.PropTag.ID = VarCB.ChoiceVarId;
            OP.PropNumericArray.PropTag.Name = VarCB.ChoiceVarName;
            // Marks the project as having unsaved changes. This only happens when the designer
            // host has a project.
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void FormatTypeCB_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            // The selected index is cast back to NumericDisplayType, which is the reverse of the
            // mapping in UpdateData.
            OP.PropNumericArray.DisplayType = (NumericDisplayType)FormatTypeCB.SelectedIndex;
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void numLength_EditValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            OP.PropNumericArray.NumericLength = Convert.ToInt32(numLength.Value);

            // Keeps the decimal position below the figure length. For example, setting the length
            // to 3 while the position is 5 pulls the position down to 2. That assignment raises
            // DotPosition_EditValueChanged, whose check 2 >= 3 fails, so the two handlers do not
            // loop.
            if (numLength.Value <= DotPosition.Value)
            {
                DotPosition.Value = Convert.ToInt32(numLength.Value) - 1;
                OP.PropNumericArray.DotSite = Convert.ToInt32(DotPosition.Value);
            }

            _ds.RedrawContent(true); 
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void DotPosition_EditValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            OP.PropNumericArray.DotSite = Convert.ToInt32(DotPosition.Value);

            // Raises the length by one when the position reaches it. For example, with length 4
            // and position set to 4, the length becomes 5. The nested numLength handler then finds
            // 5 <= 4 false and leaves the position as it is.
            if (DotPosition.Value >= numLength.Value)
            {
                numLength.Value = Convert.ToInt32(numLength.Value) + 1;
                OP.PropNumericArray.NumericLength = Convert.ToInt32(numLength.Value);
            }             

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }



        private void FillzeroCK_CheckedChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            OP.PropNumericArray.FillZero = FillzeroCK.Checked;
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void checkEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            OP.PropNumericArray.IsReadOnly = checkEdit1.Checked;
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void imageComboBoxEdit1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            OP.PropNumericArray.DataShowMode = imageComboBoxEdit1.SelectedIndex;
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void ColumnSE_EditValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            // The spin editor limits the count to 1..10. Changing the count also sets
            // IsEqualColumnSize, so the redraw lays out equal column widths.
            OP.PropNumericArray.ColumnCount = Convert.ToInt32(ColumnSE.Value);
            OP.PropNumericArray.IsEqualColumnSize = true;
            _ds.RedrawContent(true); 
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void RowSE_EditValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            // Same as the column handler, but for rows. IsEqualRowSize is set so the redraw uses
            // equal row heights.
            OP.PropNumericArray.RowCount = Convert.ToInt32(RowSE.Value);        
            OP.PropNumericArray.IsEqualRowSize = true;
            _ds.RedrawContent(true); 
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void LineColorCB_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;
            OP.PropNumericArray.LineColor = LineColorCB.SelectColor;
            _ds.RedrawContent(true); 
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void RefreashWidthBT_Click(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;          
            // Resets the column widths to equal without changing the column count, then redraws.
            OP.PropNumericArray.IsEqualColumnSize = true;
            _ds.RedrawContent(true); 
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void RefreashHeightBT_Click(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_NumericArray OP = _Component as SF_NumericArray;          
            // Resets the row heights to equal without changing the row count, then redraws.
            OP.PropNumericArray.IsEqualRowSize = true;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        
        //-------------------多語言處理區-Start-----------------

        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_NumericArray.Resource." ;
        #region IRedrawAllContent 成員

        /// <summary>
        /// 定義該界面的重繪方法，用於語言切換時重繪
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService properymanager = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource base name is the namespace prefix followed by the current UI language.
            // It is resolved from this control's own assembly.
            string resInfo = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(resInfo,
                this.GetType().Assembly);
            TypeChoiceGB.Text = manager.GetString("OperationMode");
            VarLB.Text = manager.GetString("Format1");
            ShowTypeLB.Text = manager.GetString("DisplayType");
            LengthLB.Text = manager.GetString("Length");
            DotSitLB.Text = manager.GetString("DotSit");
            FillzeroCK.Text = manager.GetString("FillZero");
            checkEdit1.Text = manager.GetString("ReadOnly");
            labelControl1.Text = manager.GetString("DataShowMode");;
            ColumnGB.Text = manager.GetString("Column");
            ColumnLB.Text = manager.GetString("ColumnCount");
            RowLB.Text = manager.GetString("RowCount");
            LineColorLB.Text = manager.GetString("LineColor");
            RefreashWidthBT.Text = manager.GetString("RefreashWidth");
            RefreashHeightBT.Text = manager.GetString("RefreashHeight");
            // The "DisplayType" key alone is the label caption. The list entries use the indexed
            // keys "DisplayType0" onward.
            SetComboBoxValue(manager, FormatTypeCB, "DisplayType");           
            // Image combo items keep their images and values. Only their Description is replaced,
            // using the keys "DataShowMode0" and "DataShowMode1".
            for (int i = 0; i < imageComboBoxEdit1.Properties.Items.Count; i++)
            {
                string cmbString = "DataShowMode" + i.ToString();
                DevExpress.XtraEditors.Controls.ImageComboBoxItem item = imageComboBoxEdit1.Properties.Items.GetItem(i);
                item.Description = manager.GetString(cmbString);
            }
        }

        #endregion
        //-------------------多語言處理區-End------------------
    }
}
