/*
 * Edits the properties of one multistage switch component in the designer. DataSource binds the
 * component and moves the LanguageChanged subscription to its project, and Dispose removes it.
 * UpdateData copies the component's values into the editors. Each editor handler writes one value
 * back and calls DesignerHost.OnProjectChange. During UpdateData the bound component is set aside,
 * so the handlers fired by filling the editors return at once. RedrawAllContent reloads the
 * captions from a resource set chosen by the workbench UI language.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;
using System.Reflection;
using System.Xml.Serialization;
using System.Resources;
using System.Drawing;
using DalmeRio_UI.SF_AlignComboBox;

namespace Vallera.DalmeRio.Component
{
    public partial class View_MultiStageSwitchGeneral : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
    {
        public View_MultiStageSwitchGeneral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps the nine ContentAlignment values to 0–8, row by row from top to bottom and left to
        /// right within each row; for example, MiddleRight is row 1, column 2, so it gives 3 + 2 =
        /// 5. Any other value gives -1.
        /// </summary>
        private int AlignToIndex(ContentAlignment align)
        {
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    return 0;
                case ContentAlignment.TopCenter:
                    return 1;
                case ContentAlignment.TopRight:
                    return 2;
                case ContentAlignment.MiddleLeft:
                    return 3;
                case ContentAlignment.MiddleCenter:
                    return 4;
                case ContentAlignment.MiddleRight:
                    return 5;
                case ContentAlignment.BottomLeft:
                    return 6;
                case ContentAlignment.BottomCenter:
                    return 7;
                case ContentAlignment.BottomRight:
                    return 8;
                default:                                     
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Fills the editors from the component. The switch type decides the spin editor's maximum
        /// before the state count is shown. The font shown is the entry for the project's current
        /// language index.
        /// </summary>
        private void InternalUpdate(SF_MultistageSwitch source)
        {
            if (source == null)
                return;
            ProjectService projectService =
                (ProjectService)ServiceManager.GetService("ProjectService");
            int i = GetLanguageIndex(source);
            varComboBox1.Project = projectService.CurrentProject;
            varComboBox2.Project = projectService.CurrentProject;
            varComboBox1.ChoiceVarId = source.PropWriteTag.ID;
            varComboBox2.ChoiceVarId = source.PropReadTag.ID;
            switch (source.PropSwitchType)
            {
                case MultistageType.LSB:
                    this.comboBox1.SelectedIndex = 0;
                    numericUpDown1.Properties.MaxValue = 32;
                    // For a bit-index switch the component's own count is clamped so it fits the
                    // 32-bit maximum; a stored 40 becomes 32 before numericUpDown1 receives it.
                    if (source.PropMultistage.StateCount > 32)
                    {
                        source.PropMultistage.StateCount = 32;
                    }
                    break;
                case MultistageType.Value:
                    this.comboBox1.SelectedIndex = 1;
                    numericUpDown1.Properties.MaxValue = Int32.MaxValue;
                    break;
                default:
                    // An unknown type clears the selection and keeps whatever maximum the spin
                    // editor already had.
                    this.comboBox1.SelectedIndex = -1;
                    break;
            }
            numericUpDown1.Value = source.PropMultistage.StateCount;
            checkBox1.Checked = source.PropMultistage.UseCyclle;
            if (source.PropMultistage.StateOrder == StateOrder.Before)
            {
                comboBox2.SelectedIndex = 0;
            }
            else
            {
                comboBox2.SelectedIndex = 1;
            }
            sF_AlignComboBox1.Value = source.PropFonts.Align;
            fontControl1.SelectFont = source.PropFonts.Fonts[i];
        }

        public void RedrawAllContent()
        {
            IPropertyService propertyService =
               (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource set is chosen by appending the UI language to the component's resource
            // base name.
            string rs = "Vallera.DalmeRio.Component.SF_MultistageSwitch.Resource." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager res = new ResourceManager(rs, GetType().Assembly);
            label1.Text = res.GetString("WriterVar");
            label2.Text = res.GetString("ReadVar");
            label3.Text = res.GetString("SwitchType");
            label4.Text = res.GetString("StateCount");
            label5.Text = res.GetString("Direction");

            checkBox1.Text = res.GetString("Cycle");
            // The selected index is saved before both items are replaced and set again afterwards.
            // Setting it raises SelectedIndexChanged, and that handler writes StateOrder back when
            // a component is bound.
            int index = comboBox2.SelectedIndex;

            comboBox2.Properties.Items[0] = res.GetString("Before");
            comboBox2.Properties.Items[1] = res.GetString("Next");
            comboBox2.SelectedIndex = index;

            label6.Text = res.GetString("Font");
            label7.Text = res.GetString("TextAlign");
        }

        #region IAttributePanel 成員

        public BaseComponent Component
        {
            get
            {
                return _Button;
            }
        }

        public IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        /// <summary>
        /// Clears _Button while the editors are filled, so every change handler sees null and
        /// neither writes back nor calls OnProjectChange. The reference is then restored. The LSB
        /// clamp inside InternalUpdate still changes the component directly.
        /// </summary>
        public void UpdateData()
        {
            SF_MultistageSwitch c = _Button;
            _Button = null;
            InternalUpdate(c);
            _Button = c;
        }
        IDesignSurface _ds = null;
        SF_MultistageSwitch _Button = null;
        /// <summary>
        /// Stores the design surface on every call, but returns early for the component already
        /// bound. This call does not fill the editors; UpdateData does that. A component that is
        /// not an SF_MultistageSwitch leaves _Button null, so the handlers ignore edits.
        /// </summary>
        public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            if (_Button == source)
                return;
            _Button = source as SF_MultistageSwitch;
            if (source.DesignerHost != null)
            {
                // The handler is detached from the previous project before it is attached to the
                // new one, so it never runs twice or for a stale project. If the component has no
                // designer host, the old subscription is left in place.
                if (_project != null)
                    _project.LanguageChanged -= _project_LanguageChanged;
                _project = source.DesignerHost.Project;
                if (_project != null)
                    _project.LanguageChanged += _project_LanguageChanged;
            }
        }
        IProject _project = null;
        /// <summary>
        /// The handlers below share one pattern: return if nothing is bound, store the editor value
        /// in the component, then notify the designer host if there is one.
        /// </summary>
        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Button == null)
                return;
            _Button.PropWriteTag.ID = varComboBox1.ChoiceVarId;

            if (_Button.DesignerHost != null)
            {
                _Button.DesignerHost.OnProjectChange();
            }
        }

        private void varComboBox2_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Button == null)
                return;
            _Button.PropReadTag.ID = varComboBox2.ChoiceVarId;
            if (_Button.DesignerHost != null)
            {
                _Button.DesignerHost.OnProjectChange();
            }
        }

        /// <summary>
        /// Index 0 selects bit-index mode with Boolean state format and a limit of 32 states. Index
        /// 1 selects value mode with the full int range. Any other index changes nothing but still
        /// notifies the host.
        /// </summary>
        private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_Button == null)
                return;
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    _Button.PropSwitchType = MultistageType.LSB;
                    _Button.PropState.StateFormat = StateFormats.Boolean;
                    numericUpDown1.Properties.MaxValue = 32;
                    break;
                case 1:
                    _Button.PropSwitchType = MultistageType.Value;
                    _Button.PropState.StateFormat = StateFormats.Value;
                    numericUpDown1.Properties.MaxValue = Int32.MaxValue;
                    break;
            }
            if (_Button.DesignerHost != null)
            {
                _Button.DesignerHost.OnProjectChange();
            }
        }

        private void comboBox2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_Button == null)
                return;
            if (comboBox2.SelectedIndex == 0)
            {
                _Button.PropMultistage.StateOrder = StateOrder.Before;
            }
            else
            {
                _Button.PropMultistage.StateOrder = StateOrder.Next;
            }
            if (_Button.DesignerHost != null)
            {
                _Button.DesignerHost.OnProjectChange();
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (_Button == null)
                return;
            _Button.PropMultistage.UseCyclle = checkBox1.Checked;
            if (_Button.DesignerHost != null)
            {
                _Button.DesignerHost.OnProjectChange();
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (_Button == null)
                return;
            // The spin editor accepts whole numbers ("d" mask) from 2 up to the maximum set for
            // the current switch type, so the conversion to int keeps the value unchanged.
            _Button.PropMultistage.StateCount = Convert.ToInt32(numericUpDown1.Value);
            if (_Button.DesignerHost != null)
            {
                _Button.DesignerHost.OnProjectChange();
            }
        }

        #endregion

        /// <summary>
        /// Replaces only the font for the current language. With LangIndex 1, only Fonts[1]
        /// changes. The design surface passed to DataSource is redrawn before the host is notified.
        /// </summary>
        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (_Button == null)
                return;
            int index = GetLanguageIndex(_Button);
            _Button.PropFonts.Fonts[index] = fontControl1.SelectFont;
            _ds.RedrawContent(true);
            if (_Button.DesignerHost != null)
            {
                _Button.DesignerHost.OnProjectChange();
            }
        }

        /// <summary>
        /// Falls back to index 0 when the component has no designer host or the host has no
        /// project.
        /// </summary>
        private int GetLanguageIndex(BaseComponent component)
        {
            int index = 0;
            if (component.DesignerHost != null
                            && component.DesignerHost.Project != null)
            {
                index = component.DesignerHost.Project.LangIndex;
            }
            return index;
        }

        /// <summary>
        /// A language switch reloads every editor through UpdateData, so the font control shows the
        /// new language's entry.
        /// </summary>
        private void _project_LanguageChanged(object sender, EventArgs e)
        {
            this.UpdateData();
        }
    }
}
