/*
 * Property panel that edits the maximum and minimum of an SF_BarGraph range. Each bound is either
 * a constant typed into a spin editor or a project variable picked from a VarComboBox. DataSource
 * stores the component and design surface, UpdateData copies the component's range into the
 * controls, and the change handlers copy edits back, redraw the design surface and mark the
 * project as unsaved. The handlers share _Component as their target and treat a null value as a
 * signal to leave the component untouched, which UpdateData relies on. RedrawAllContent relabels
 * the controls in the current UI language whenever the panel lays out.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Printing;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
    public partial class View_BarGraphRange : DevExpress.XtraEditors.XtraUserControl, IAttributePanel , UI.IRedrawAllContent 
    {
        /// <summary>
        /// Last increment computed by point; it is overwritten on each call.
        /// </summary>
        private decimal BarIncrement = 0;
        private string str;
        IPropertyService _ps;

        public View_BarGraphRange()
        {
            InitializeComponent();

         
        }


        /// <summary>
        /// 重畫
        /// </summary>
        public void RedrawAllContent()
        {
            _ps = ServiceManager.GetService("PropertyService") as IPropertyService;

            // The resource set is chosen by the workbench UI language, so the labels follow that
            // language whenever this runs.
            string strResourceFileName = "Vallera.DalmeRio.Component.SF_BarGraph.Resource." + ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager m_ResourceManager;
            m_ResourceManager = new System.Resources.ResourceManager(strResourceFileName, this.GetType().Assembly);

            RangeGB.Text = m_ResourceManager.GetString("Set Range");

            MaxLB.Text = m_ResourceManager.GetString("Maximum");
            MinLB.Text = m_ResourceManager.GetString("Minimum");

            // The item texts are replaced in place, so the selected index is saved and reapplied
            // to keep the constant/variable choice shown.
            int i = MaxRangeCB.SelectedIndex;
            MaxRangeCB.Properties.Items[0] = m_ResourceManager.GetString("Constant");
            MaxRangeCB.Properties.Items[1] = m_ResourceManager.GetString("Variable");
            MaxRangeCB.SelectedIndex = i;

            i = MinRangeCB.SelectedIndex;
            MinRangeCB.Properties.Items[0] = m_ResourceManager.GetString("Constant");
            MinRangeCB.Properties.Items[1] = m_ResourceManager.GetString("Variable");
            MinRangeCB.SelectedIndex = i;

        }


        BaseComponent _Component;
        /// <summary>
        /// The component edited by this panel
        /// </summary>
        /// <value>The component edited by this panel.</value>
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }


        Design.IDesignSurface _ds;
        /// <summary>
        /// The design surface associated with this panel
        /// </summary>
        public Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        /// <summary>
        /// Updates the contents of the panel to represent the current component.
        /// </summary>
        public void UpdateData()
        {
            // _Component is cleared while the controls are filled, because setting their values
            // raises the change handlers, and those return early on a null component instead of
            // writing the values straight back; it is restored afterwards.
            BaseComponent BackComponent = _Component;
            _Component = null;
            UpdateData(BackComponent);
            _Component = BackComponent;
        }


        /// <summary>
        /// Index 0 in the type combos means constant and 1 means variable, matching MaxType and
        /// MinType; the visible editor is switched to match each type.
        /// </summary>
        private void UpdateData(BaseComponent source)
        {
            if (source == null)
                return;

            SF_BarGraph BarGraphSetting = source as SF_BarGraph;

            //最大值範圍
            MaxRangeCB.SelectedIndex = (int)BarGraphSetting.NormalnNmberRange.MaxType;

            if (BarGraphSetting.NormalnNmberRange.MaxType == 0)
            {
                MaxRangeNUD.Visible = true;
                MaxRangeVarCB.Visible = false;
            }
            else
            {
                MaxRangeNUD.Visible = false;
                MaxRangeVarCB.Visible = true;
            }

            //最小值範圍
            MinRangeCB.SelectedIndex = (int)BarGraphSetting.NormalnNmberRange.MinType;

            if (BarGraphSetting.NormalnNmberRange.MinType == 0)
            {
                MinRangeNUD.Visible = true;
                MinRangeVarCB.Visible = false;
            }
            else
            {
                MinRangeNUD.Visible = false;
                MinRangeVarCB.Visible = true;
            }




            //最大值範圍
            MaxRangeVarCB.Project = ProjectService.Projects.CurrentProject;
            MaxRangeVarCB.ChoiceVarId = BarGraphSetting.NormalnNmberRange.MaxVarID.ID;
            // The spin editors accept the whole long range, so stored constants up to that size
            // can be shown.
            MaxRangeNUD.Properties.MaxValue = new decimal(long.MaxValue);
            MaxRangeNUD.Properties.MinValue = new decimal(long.MinValue);
            str = BarGraphSetting.NormalnNmberRange.Max_Constant.ToString();
            // The step size follows the number of decimals in the stored constant; for example 2.5
            // gives an increment of 0.1.
            MaxRangeNUD.Properties.Increment = point(count(str));
            MaxRangeNUD.Value = BarGraphSetting.NormalnNmberRange.Max_Constant;


            //最小值範圍
            MinRangeVarCB.Project = ProjectService.Projects.CurrentProject;
            MinRangeVarCB.ChoiceVarId = BarGraphSetting.NormalnNmberRange.MinVarID.ID;
            MinRangeNUD.Properties.MaxValue = new decimal(long.MaxValue);
            MinRangeNUD.Properties.MinValue = new decimal(long.MinValue);
            str = BarGraphSetting.NormalnNmberRange.Min_Constant.ToString();
            MinRangeNUD.Properties.Increment = point(count(str));
            MinRangeNUD.Value = BarGraphSetting.NormalnNmberRange.Min_Constant;

        }


        /// <summary>
        /// Only stores the target and surface; the controls are not filled until UpdateData is
        /// called.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
            }

        }

        /// <summary>
        /// 計算小數點位數
        /// </summary>
        public int count(string s)
        {
            // Scans the string from its end, and each '.' found sets point to its distance from
            // the end, i.e. the count of digits after it. For example "12.345" finds the dot at i
            // = 3 and returns 3; a string without a dot returns 0.
            int point = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[s.Length - 1 - i] == '.')
                {
                    point = i;
                }
            }

            return point;
        }
        /// <summary>
        /// 增加量
        /// </summary>
        public decimal point(int i)
        {
            // Builds "1" with i leading zeros and a dot after the first one. For example i = 3
            // gives "01", "001", "0001" and then "0.001"; i = 0 leaves "1".
            string BarIncrementString = "1";
            for (int j = 0; j < i; j++)
            {
                BarIncrementString = BarIncrementString.Insert(0, "0");
                if (j == i - 1)
                    BarIncrementString = BarIncrementString.Insert(1, ".");
            }
            BarIncrement = Convert.ToDecimal(BarIncrementString);

            return BarIncrement;
        }

        private void MaxRangeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (MaxRangeCB.SelectedIndex)
            {
                case 0:
                    MaxRangeNUD.Visible = true;
                    MaxRangeVarCB.Visible = false;
                    break;
                case 1:
                    MaxRangeNUD.Visible = false;
                    MaxRangeVarCB.Visible = true;
                    break;
            }



            // Editor visibility is switched even during UpdateData, but the component is only
            // written once a target is set.
            if (_Component == null)
                return;
            SF_BarGraph pb = _Component as SF_BarGraph;
            pb.NormalnNmberRange.MaxType = (int)MaxRangeCB.SelectedIndex;
            // When both bounds are constants and the maximum is now below the minimum, the minimum
            // is reset to 0. Setting the spin value raises MinRangeNUD_ValueChanged, which clamps
            // it to the maximum again, so the stored minimum ends at or below the maximum.
            if (pb.NormalnNmberRange.MaxType == 0 && pb.NormalnNmberRange.MinType == 0)
            {
                if (MaxRangeNUD.Value < MinRangeNUD.Value)
                {
                    MinRangeNUD.Value = 0;
                    pb.NormalnNmberRange.Min_Constant = MinRangeNUD.Value;
                }
            }

            // Redraws the bar graph on the design surface, then marks the project as modified so
            // the change is saved.
            _ds.RedrawContent(true);//重畫圖

            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false; //設定打開為修改過的檔案
            }

        }

        private void MinRangeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (MinRangeCB.SelectedIndex)
            {
                case 0:
                    MinRangeNUD.Visible = true;
                    MinRangeVarCB.Visible = false;
                    break;
                case 1:
                    MinRangeNUD.Visible = false;
                    MinRangeVarCB.Visible = true;
                    break;
            }



            if (_Component == null)
                return;
            SF_BarGraph pb = _Component as SF_BarGraph;
            pb.NormalnNmberRange.MinType = (int)MinRangeCB.SelectedIndex;
           
            if (pb.NormalnNmberRange.MaxType == 0 && pb.NormalnNmberRange.MinType == 0)
            {
                if (MaxRangeNUD.Value < MinRangeNUD.Value)
                {
                    MinRangeNUD.Value = 0;
                    pb.NormalnNmberRange.Min_Constant = MinRangeNUD.Value;
                }
            }

            _ds.RedrawContent(true);//重畫圖
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false; //設定打開為修改過的檔案
            }
        }

        private void MaxRangeVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_BarGraph pb = _Component as SF_BarGraph;

            // Both the variable's id and its display name are stored, so the component holds the
            // name as well as the reference.
            pb.NormalnNmberRange.MaxVarID.ID = MaxRangeVarCB.ChoiceVarId;
            pb.NormalnNmberRange.MaxVarID.Name = MaxRangeVarCB.ChoiceVarName;

            _ds.RedrawContent(true);//重畫圖

            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false; //設定打開為修改過的檔案
            }

        }

        private void MinRangeVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_BarGraph pb = _Component as SF_BarGraph;

            pb.NormalnNmberRange.MinVarID.ID = MinRangeVarCB.ChoiceVarId;
            pb.NormalnNmberRange.MinVarID.Name = MinRangeVarCB.ChoiceVarName;

            _ds.RedrawContent(true);//重畫圖

            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false; //設定打開為修改過的檔案
            }

        }

        private void MaxRangeNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_BarGraph pb = _Component as SF_BarGraph;
            // The increment is recomputed from the value just entered, so typing 1.25 makes later
            // spin steps 0.01.
            str = MaxRangeNUD.Value.ToString();
            MaxRangeNUD.Properties.Increment = point(count(str));
            // The maximum is only checked against the minimum when the minimum is a constant; for
            // example max 3 with min 5 is raised to 5. That assignment raises this handler again,
            // which then passes the check.
            if (pb.NormalnNmberRange.MinType == 0)
            {
                if (MaxRangeNUD.Value < MinRangeNUD.Value)
                    MaxRangeNUD.Value = MinRangeNUD.Value;
            }

            pb.NormalnNmberRange.Max_Constant = MaxRangeNUD.Value;

            _ds.RedrawContent(true);//重畫圖

            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false; //設定打開為修改過的檔案
            }

        }

        private void MinRangeNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            SF_BarGraph pb = _Component as SF_BarGraph;
            str = MinRangeNUD.Value.ToString();
            MinRangeNUD.Properties.Increment = point(count(str));
            // Mirrors the maximum handler: a constant minimum above a constant maximum is lowered
            // to the maximum before it is stored.
            if (pb.NormalnNmberRange.MaxType == 0)
            {
                if (MinRangeNUD.Value > MaxRangeNUD.Value)
                {
                    MinRangeNUD.Value = MaxRangeNUD.Value;
                }

            }
            pb.NormalnNmberRange.Min_Constant = MinRangeNUD.Value;

            _ds.RedrawContent(true);//重畫圖
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false; //設定打開為修改過的檔案
            }


        }

        private void View_BarGraphRange_Layout(object sender, LayoutEventArgs e)
        {
            // The labels are reloaded on every layout pass, so the panel picks up the current UI
            // language.
            this.RedrawAllContent();
        }
    }
}
