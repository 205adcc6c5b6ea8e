/*
 * Edits a component's size-offset property, which has a check box to enable it and a variable
 * picker for each of width and height. DataSource fetches the PropSizeOffset property when the
 * component changes and loads it into the editors through UpdateData. The change handlers then
 * write each edit straight back into that property. Each check box also enables or disables the
 * group box holding its picker.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.Component
{
    public partial class View_SizeOffset : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        public View_SizeOffset()
        {
            InitializeComponent();
        }

        private BaseComponent _Component;
        private IDesignSurface _ds;
        private Vallera.DalmeRio.Property.Prop_SizeOffset _propSize = null;

        public BaseComponent Component
        {
            get { return _Component; }
        }
        public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            // The property lookup and reload happen only for a new component. Passing the same one
            // again just updates the surface and the enabled state.
            if (_Component != source)
            {
                _Component = source;
                // Clears the property when source is null.
                _propSize = _Component == null ? null : (Vallera.DalmeRio.Property.Prop_SizeOffset)_Component.GetProperty("PropSizeOffset" , typeof(Vallera.DalmeRio.Property.Prop_SizeOffset));
                this.UpdateData();
            }
            // Components inside a group are shown read-only by disabling the whole panel. A null
            // source leaves Enabled as it was.
            if (source != null)
            {
                this.Enabled = true;
                if (source.Parent != null && source.Parent.IsGroup)
                    this.Enabled = false;
            }
        }
        /// <summary>
        /// _propSize is nulled during the load, so the handlers fired by setting the check boxes
        /// and pickers skip writing back. The group boxes still follow their check boxes, because
        /// that step comes before the null check.
        /// </summary>
        public void UpdateData()
        {
            Vallera.DalmeRio.Property.Prop_SizeOffset _temp = _propSize;
            _propSize = null;
            this.Internal_Update(_temp);
            _propSize = _temp;
        }
        public IDesignSurface ds
        {
            get { return _ds; }
        }
        private void Internal_Update(Vallera.DalmeRio.Property.Prop_SizeOffset component)
        {
            // A null property returns without touching the editors, so they keep their previous
            // values.
            if (component == null)return;
            this.chMoveH.Checked = component.H_IsUse;
            this.varComboBox1.Project = Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject;
            this.varComboBox1.ChoiceVarId = component.H_VarTag.ID;
            this.chMoveV.Checked = component.V_IsUse;
            this.varComboBox2.Project = Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject;
            this.varComboBox2.ChoiceVarId = component.V_VarTag.ID;

        }

        private void chMoveH_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling follows the check box whether or not a property is bound, so the width
            // picker can be used only while its box is checked.
            sF_GroupBox1.Enabled = this.chMoveH.Checked;

            if (_propSize == null) return;
            _propSize.H_IsUse = this.chMoveH.Checked;
        }

        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propSize == null) return;
            // Both the id and the display name of the chosen variable are stored in the width tag.
            _propSize.H_VarTag.ID = varComboBox1.ChoiceVarId;
            _propSize.H_VarTag.Name = varComboBox1.ChoiceVarName;
        }

        private void chMoveV_CheckedChanged(object sender, EventArgs e)
        {
            sF_GroupBox2.Enabled = this.chMoveV.Checked;

            if (_propSize == null) return;
            _propSize.V_IsUse = this.chMoveV.Checked;
        }

        private void varComboBox2_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propSize == null) return;
            // Same as the width picker, for the height tag.
            _propSize.V_VarTag.ID = varComboBox2.ChoiceVarId;
            _propSize.V_VarTag.Name = varComboBox2.ChoiceVarName;
        }

        public void RedrawAllContent()
        {
            // Captions come from the resource set for the current UI language. Both check boxes
            // share the key StartUsing, and both labels share the key Variable.
            string uiPath = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(uiPath, this.GetType().Assembly);
            this.chMoveH.Text = resManager.GetString("StartUsing");
            this.sF_GroupBox1.Text = resManager.GetString("HorizontalSize");
            this.chMoveV.Text = resManager.GetString("StartUsing");
            this.sF_GroupBox2.Text = resManager.GetString("VerticalSize");
            this.label11.Text = resManager.GetString("Variable");
            this.label3.Text = resManager.GetString("Variable");
        }

        private void sF_GroupBox2_Paint(object sender, PaintEventArgs e)
        {

        }

    }
}
