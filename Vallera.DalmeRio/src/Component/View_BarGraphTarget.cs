/*
 * Designer panel for editing the target value of an SF_BarGraph. DataSource binds the component,
 * the design surface and the pen sub-panel, and UpdateData fills the controls from PropBarGraph.
 * The change handlers write edits back, redraw the design surface and mark the project unsaved.
 * The target is either a constant in a spin editor or a variable from a variable combo box, chosen
 * by the combo index, and only one of the two editors is visible at a time.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
   public partial class View_BarGraphTarget : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        /// <summary>
        /// Holds the increment most recently computed by point, which is also its return value.
        /// </summary>
        decimal BarIncrement;
        /// <summary>
        /// Text of the latest target constant, from which count takes the number of decimal places.
        /// </summary>
        string str;
  
        private IPropertyService _ps;
        private BaseComponent _Component;       // 目前被操作的元件
        private IDesignSurface _ds;             // 目前被操作的設計平台

        public View_BarGraphTarget()
        {
            InitializeComponent();
        }

        //重繪
        public void RedrawAllContent()
        {
            // for 以委派設定取得 server 端的屬性服務
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");

            // 取得多語系資源檔
            string lang = ServiceManager.WorkbenchService.UiLanguage;
            // The resource base name ends with the UI language, so labels come from the
            // SF_BarGraph resource for that language.
            string res = "Vallera.DalmeRio.Component.SF_BarGraph.Resource." + lang;
            ResourceManager RM = new ResourceManager(res, this.GetType().Assembly);

            // 設定多語系資源
            targetline.RedrawAllContent();
            this.CBtarget.Text = RM.GetString("Enable");
            this.targetGB.Text = RM.GetString("Set Target");
            this.MainLB.Text = RM.GetString("Target");

            // The selected index is saved before the item texts are replaced and restored
            // afterwards, so relabelling keeps the Constant/Variable choice.
            int ind = this.MainRangeCB.SelectedIndex;
            this.MainRangeCB.Properties.Items[0] = RM.GetString("Constant");
            this.MainRangeCB.Properties.Items[1] = RM.GetString("Variable");
            this.MainRangeCB.SelectedIndex = ind;      
        }


        // 取得目前被操作的元件
        public BaseComponent Component
        {
            get { return _Component; }
        }

        // 取得目前被操作的設計平台
        public IDesignSurface ds
        {
            get { return _ds; }
        }

        // 用來重新整理目前畫面 (需求源自Portable door2 的 DoorNumber 元件會和 Portable screen 的互動)
        // 這個實作可能有問題，但元件如果無法自行通知畫面 RedrawProperty 來重新整理時，可以試著用這個方式來做。
        public void UpdateData()
        {
            // While _Component is null, the change handlers raised by filling the controls return
            // early, so loading values neither writes them back nor marks the project unsaved. The
            // component is restored afterwards.
            BaseComponent oldComponent = _Component;
            _Component = null;
            UpdateData(oldComponent);
            _Component = oldComponent;
        }

        private void UpdateData(BaseComponent source)
        {
            if (source == null)
            {
                return;
            }

            // source must be an SF_BarGraph, since the as-cast result is used without a null
            // check.
            SF_BarGraph barGraph = source as SF_BarGraph;


            targetline.ValueUpdate();
            this.targetGB.Enabled = barGraph.PropBarGraph.TargetIsUse;
            this.targetline.Enabled = barGraph.PropBarGraph.TargetIsUse;
            this.CBtarget.Checked = barGraph.PropBarGraph.TargetIsUse;
            // Index 0 shows the constant spin editor and any other index shows the variable combo;
            // MainRangeCB_SelectedIndexChanged holds the same toggle.
            this.MainRangeCB.SelectedIndex = barGraph.PropBarGraph.TargetType;
            if (this.MainRangeCB.SelectedIndex == 0)
            {
                this.MainRangeNUD.Visible = true;
                this.MainRangeVarCB.Visible = false;
            }
            else
            {
                this.MainRangeNUD.Visible = false;
                this.MainRangeVarCB.Visible = true;
            }
            this.MainRangeVarCB.Project = ProjectService.Projects.CurrentProject;
            this.MainRangeVarCB.ChoiceVarId = barGraph.PropBarGraph.Target_ReadVarID.ID;
            // The bounds are widened to the long range before Value is assigned below.
            this.MainRangeNUD.Properties.MaxValue = long.MaxValue;
            this.MainRangeNUD.Properties.MinValue = long.MinValue;
            this.str = barGraph.PropBarGraph.Target_Constant.ToString();
            // The step follows the constant's decimal places: 12.345 gives 3 places and an
            // increment of 0.001, while a whole number gives 1.
            this.MainRangeNUD.Properties.Increment = point(count(str));
            this.MainRangeNUD.Value = barGraph.PropBarGraph.Target_Constant;
        }

        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;

            // The component and the pen panel are rebound only when a different component arrives;
            // _ds is replaced on every call.
            if (_Component != source)
            {
                _Component = source;

                targetline.Component = source;
                targetline.PropPen = (Prop_Pen)source.GetProperty("PropPen", typeof(Prop_Pen));
            }
        }

        /// <summary>
        /// Returns how many characters follow the leftmost '.' in s, or 0 if there is none. i is
        /// the distance from the last character, and a later match overwrites an earlier one; for
        /// "12.345" the dot is found at i = 3, so the result is 3.
        /// </summary>
        public int count(string s)
        {
            int count = 0;
            char[] chars = s.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[chars.Length - i - 1] == '.')
                {
                    count = i;
                }
            }
            return count;
        }

        /// <summary>
        /// Builds 10 to the power of minus i as text: for i = 3 the string grows "01", "001",
        /// "0001", and on the last pass a dot is inserted after the first character, giving
        /// "0.001". For i of 0 or less the loop does not run and the result is 1.
        /// </summary>
        public decimal point(int i)
        {
            string incrementText = "1";
            for (int k = 0; k < i; k++)
            {
                incrementText =incrementText.Insert(0 ,"0");
                if (k == i - 1)
                    incrementText = incrementText.Insert(1, ".");
            }
            BarIncrement = Convert.ToDecimal(incrementText);
            return BarIncrement;
        } 
  
        void CBtarget_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the flag back, then redraws the design surface and marks the owning project
            // unsaved if there is one, as the other handlers do.
            if (_Component == null) return;
            this.targetGB.Enabled = this.CBtarget.Checked;
            this.targetline.Enabled = this.CBtarget.Checked;
            SF_BarGraph barGraph = _Component as SF_BarGraph;
            barGraph.PropBarGraph.TargetIsUse = this.CBtarget.Checked;
            _ds.RedrawContent(true);
            if ( _Component.DesignerHost.Project != null )  
				_Component.DesignerHost.Project.ProjectSaved = false;
        }

        void MainRangeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Visibility is switched before the null check, so the editors follow the combo even
            // while UpdateData is loading values.
            if (this.MainRangeCB.SelectedIndex == 0)
            {
                this.MainRangeNUD.Visible = true;
                this.MainRangeVarCB.Visible = false;
            }
            else
            {
                this.MainRangeNUD.Visible = false;
                this.MainRangeVarCB.Visible = true;
            }
            
            if (_Component == null) return;
            SF_BarGraph barGraph = _Component as SF_BarGraph;
            barGraph.PropBarGraph.TargetType = this.MainRangeCB.SelectedIndex;
            _ds.RedrawContent(true);
            if ( _Component.DesignerHost.Project != null )  
				_Component.DesignerHost.Project.ProjectSaved = false;
        }

        void MainRangeVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_BarGraph barGraph = _Component as SF_BarGraph;
            // Both the variable ID and its name are stored on the target read tag.
            barGraph.PropBarGraph.Target_ReadVarID.ID = this.MainRangeVarCB.ChoiceVarId;
            barGraph.PropBarGraph.Target_ReadVarID.Name = this.MainRangeVarCB.ChoiceVarName;
            _ds.RedrawContent(true);
            if ( _Component.DesignerHost.Project != null )  
				_Component.DesignerHost.Project.ProjectSaved = false;
        }

        void MainRangeNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_BarGraph barGraph = _Component as SF_BarGraph;
            // The increment is recomputed from the new value, so entering more decimals makes the
            // arrows step at the finest decimal place.
            this.str = this.MainRangeNUD.Value.ToString();
            this.MainRangeNUD.Properties.Increment = point(count(str));
            barGraph.PropBarGraph.Target_Constant = this.MainRangeNUD.Value;
            _ds.RedrawContent(true);
            if ( _Component.DesignerHost.Project != null )  
				_Component.DesignerHost.Project.ProjectSaved = false;
        }

        void targetline_DataChanged(object sender, EventArgs e)
        {
            // Only redraws and marks the project unsaved; the pen panel works on the PropPen
            // object taken from the component in DataSource.
            _ds.RedrawContent(true);
            if ( _Component.DesignerHost.Project != null )  
				_Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void View_BarGraphTarget_Layout(object sender, LayoutEventArgs e)
        {
            // Texts are reloaded on every layout pass, so a change of UI language shows up the
            // next time the panel lays out.
            RedrawAllContent();
        }
 

    }
}
