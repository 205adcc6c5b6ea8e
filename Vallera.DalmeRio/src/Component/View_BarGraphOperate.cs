/*
 * Edits a bar-graph component's settings: the variable it reads, the bar direction, and the
 * brushes for the filled and unfilled regions. DataSource binds the component and design surface
 * and hands the two brush properties to the brush panels. UpdateData then copies the component's
 * values into the editors. Each editor's change handler writes back into the SF_BarGraph, redraws
 * the design surface and marks the project unsaved. RedrawAllContent reloads the captions from a
 * per-language resource set and runs on every layout pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
    public partial class View_BarGraphOperate : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        public View_BarGraphOperate()
        {
            InitializeComponent();
        }

        private Vallera.DalmeRio.Service.IPropertyService _ps;

        public void RedrawAllContent()
        {
            _ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");

            // The resource base name ends in the workbench UI language, so the captions follow the
            // current language. A key missing from that set gives a null caption.
            string uiPath = "Vallera.DalmeRio.Component.SF_BarGraph.Resource." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(uiPath, this.GetType().Assembly);

            this.fillAttribute1.RedrawAllContent();//填满区域属性
            this.notfillAttribute1.RedrawAllContent();//未填满属性

            VarGB.Text = resManager.GetString("Variable");
            ReadLB.Text = resManager.GetString("Read");

            this.fillGB.Text = resManager.GetString("Set Filled Region");
            this.notfillGB.Text = resManager.GetString("Set Unilled Region");
            groupBox1.Text = resManager.GetString("Bar Graph");
            bargraph.Text = resManager.GetString("Direction");
            // The selection is saved before the four items are replaced and restored afterwards,
            // so relabelling keeps the chosen direction. The item order right, up, left, down is
            // the order cast to and from Directions.
            int index = this.bardriec.SelectedIndex;
            this.bardriec.Properties.Items[0] = resManager.GetString("Right");
            this.bardriec.Properties.Items[1] = resManager.GetString("Up");
            this.bardriec.Properties.Items[2] = resManager.GetString("Left");
            this.bardriec.Properties.Items[3] = resManager.GetString("Down");
            bardriec.SelectedIndex = index;
        }

        private BaseComponent _Component;
        public BaseComponent Component
        {
            get { return _Component; }
        }

        private Vallera.DalmeRio.Design.IDesignSurface _ds;
        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get { return _ds; }
        }

        /// <summary>
        /// _Component is cleared while values load, so the handlers raised by setting the variable
        /// and direction editors return early. They then neither write the same values back nor
        /// redraw or mark the project unsaved. The field is restored afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent source = _Component;
            _Component = null;
            this.UpdateData(source);
            _Component = source;
        }

        private void UpdateData(BaseComponent source)
        {
            if (source == null)
                return;
            // The source must be an SF_BarGraph, because every read below goes through this cast.
            SF_BarGraph eventAttribute = source as SF_BarGraph;

            this.fillAttribute1.ValueUpdate();
            this.notfillAttribute1.ValueUpdate();

            this.ReadVarCB.Project = Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject;
            this.ReadVarCB.ChoiceVarId = eventAttribute.PropReadTag.ID;
            // The enum's numeric value is used directly as the item index, so value 2 selects the
            // third item.
            this.bardriec.SelectedIndex = (int)eventAttribute.PropBarGraph.BarGraphDirec;
        }

        /// <summary>
        /// Stores the surface and component and gives the brush panels the properties looked up by
        /// the names PropFillBrush and PropNotFillBrush. It does not fill the editors; UpdateData
        /// does that.
        /// </summary>
        public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            if (_Component != source)
            {
                _Component= source;
            }

            this.fillAttribute1.Component = source;
            this.notfillAttribute1.Component = source;
            this.fillAttribute1.PropBrush = (Vallera.DalmeRio.Property.Prop_Brush)source.GetProperty("PropFillBrush", typeof(Vallera.DalmeRio.Property.Prop_Brush));
            this.notfillAttribute1.PropBrush = (Vallera.DalmeRio.Property.Prop_Brush)source.GetProperty("PropNotFillBrush", typeof(Vallera.DalmeRio.Property.Prop_Brush));
        }

        /// <summary>
        /// Copies both the id and the display name of the chosen variable into the read tag, then
        /// redraws through the surface set by DataSource.
        /// </summary>
        private void ReadVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_BarGraph list = _Component as SF_BarGraph;
            list.PropReadTag.ID = ReadVarCB.ChoiceVarId;
            list.PropReadTag.Name = ReadVarCB.ChoiceVarName;

            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void bardriec_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_BarGraph list = _Component as SF_BarGraph;
            // The item index is cast straight to Directions, matching the cast in UpdateData.
            list.PropBarGraph.BarGraphDirec = (Vallera.DalmeRio.Property.Directions)bardriec.SelectedIndex;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Redraws the surface and flags the project as unsaved whenever the fill brush panel
        /// reports a change.
        /// </summary>
        private void fillAttribute1_DataChanged_1(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void notfillAttribute1_DataChanged_1(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Runs on every layout pass, so the captions and direction items are rebuilt each time the
        /// control is laid out.
        /// </summary>
        private void View_BarGraphOperate_Layout(object sender, LayoutEventArgs e)
        {
            this.RedrawAllContent();
        }
        

    }
}
