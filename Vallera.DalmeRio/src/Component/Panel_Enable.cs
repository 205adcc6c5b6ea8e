/*
 * Binds a Prop_Enable object to this panel's controls and writes user edits back into it.
 * Assigning PropEnable runs ValueUpdate, which fills the check box, radio pair, variable combo and
 * both spin edits from the object. The change handlers copy control values back, keep MinValue no
 * greater than MaxValue, and refresh the summary in label2. Picking a variable sets both spin
 * ranges from that variable's type code. RedrawAllContent loads the captions and the summary
 * format for the current UI language.
 */
#region Using directives

using System;
using System.Resources;
using System.Reflection;

using DevExpress.XtraEditors;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

#endregion

namespace Vallera.DalmeRio.Component
{
	public partial class Panel_Enable : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
    {
        private IPropertyService _ps;

        public BaseComponent Component;

        /// <summary>
        /// Both spin edits start with Int64 bounds. Their ranges are narrowed per variable type
        /// only once a Prop_Enable is loaded or a variable is picked.
        /// </summary>
        public Panel_Enable()
        {
            InitializeComponent();
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");

            numMin.Properties.MaxValue = new decimal(Int64.MaxValue);
            numMin.Properties.MinValue = new decimal(Int64.MinValue);
            numMax.Properties.MaxValue = new decimal(Int64.MaxValue);
            numMax.Properties.MinValue = new decimal(Int64.MinValue);
        }

        #region Fields

        private Prop_Enable _propEnable;

        #endregion

        #region Properties

        public Prop_Enable PropEnable
        {
            get
            {
                return _propEnable;
            }
            set
            {
                // Only a different reference triggers a reload. Assigning the same object again
                // does not refresh the controls; call ValueUpdate() for that.
                if (PropEnable != value)
                {
                    _propEnable = value;
                    ValueUpdate();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Format for label2, empty until RedrawAllContent loads "Enable_Comment". Its arguments
        /// are {0} MinValue, {1} the literal "Value", {2} MaxValue and {3} the caption of the radio
        /// button that matches Enabled.
        /// </summary>
        private string comment = "";

        public void UpdateComment(Prop_Enable source)
		{
			if (source == null)	return;
		    label2.Text = source.Enabled
		                      ? string.Format(comment, source.MinValue, "Value", source.MaxValue, RadioButton_Enable.Text)
		                      : string.Format(comment, source.MinValue, "Value", source.MaxValue, RadioButton_Disable.Text);
		}

        /// <summary>
        /// Clears _propEnable while the controls are being filled, so each change handler raised by
        /// those assignments returns at its null check. Otherwise, writing numMin first would clamp
        /// the new minimum against the old MaxValue and write it back.
        /// </summary>
        public void ValueUpdate()
		{
			Prop_Enable tempRef_source = _propEnable;
			_propEnable = null;
			ValueUpdate(tempRef_source);
			_propEnable = tempRef_source;
		}

        /// <summary>
        /// Returns 0 when there is no project, the id is Guid.Empty, or no variable matches. Code 0
        /// reaches the default branch of InitialSpinEdit, which disables the spin edits.
        /// </summary>
        private int GetVariableType(IProject project, Guid id)
        {
            if ((project == null) || (id == System.Guid.Empty))
                return 0;

            VariableManager mgr = (VariableManager)project.GetManager("VariableManager");
            Variable var = mgr.GetVariable(id);

            if (var == null)
                return 0;
            return var.Type;
        }

        /// <summary>
        /// Codes with the 0x80 bit set are the signed counterparts of the plain codes. For example,
        /// 3 gives 0..65535 and 0x83 gives -32768..32767. The editor is re-enabled first, so the
        /// default branch is the only one that leaves it disabled.
        /// </summary>
        private void InitialSpinEdit(SpinEdit spin, int type)
        {
            spin.Enabled = true;

            switch (type)
            {
                case 1: //bool
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(1);
                    break;
                case 2: //byte
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(0xFF);
                    break;
                case 0x82: //char
                    spin.Properties.MinValue = new decimal(-0x80);
                    spin.Properties.MaxValue = new decimal(0x7F);
                    break;
                case 3: //word
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(0xFFFF);
                    break;
                case 0x83: //int
                    spin.Properties.MinValue = new decimal(-0x8000);
                    spin.Properties.MaxValue = new decimal(0x7FFF);
                    break;
                case 4: //dword
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(UInt32.MaxValue);
                    break;
                case 0x84: //long
                    spin.Properties.MinValue = new decimal(Int32.MinValue);
                    spin.Properties.MaxValue = new decimal(Int32.MaxValue);
                    break;
                case 0x85: //float
                    spin.Properties.MinValue = decimal.MinValue;
                    spin.Properties.MaxValue = decimal.MaxValue;
                    break;
                default:
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(0);
                    spin.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// The ranges for the variable's type are applied before MinValue and MaxValue are written
        /// into the spin edits.
        /// </summary>
        private void ValueUpdate(Prop_Enable source)
		{
			if (source == null)	return;
            RadioButton_Enable.Checked = source.Enabled;
            RadioButton_Disable.Checked = !source.Enabled;
            chb_Enable.Checked = source.IsUse;
            panel1.Enabled = chb_Enable.Checked;
            varComboBox1.Project = ProjectService.Projects.CurrentProject;
            varComboBox1.ChoiceVarId = source.VarTag.ID;

            int type = GetVariableType(varComboBox1.Project, source.VarTag.ID);
            InitialSpinEdit(numMin, type);
            InitialSpinEdit(numMax, type);

            numMin.Value = source.MinValue;//MIN

            numMax.Value = source.MaxValue;//MAX
		}
       
        /// <summary>
        /// Reads RadioButton_Enable rather than its own sender. Both buttons share RadioGroupIndex
        /// 0, so Enabled ends up equal to the enable button's state.
        /// </summary>
        void RadioButton_Disable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_propEnable == null)
            {
                return;
            }
            _propEnable.Enabled = RadioButton_Enable.Checked;
        }

        void chb_Enable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_propEnable == null)
            {
                return;
            }

            chb_Enable.Checked = chb_Enable.Checked;
            panel1.Enabled = chb_Enable.Checked;
            _propEnable.IsUse = chb_Enable.Checked;
        }

        /// <summary>
        /// Stores the new minimum, then pulls it down to MaxValue if it is larger. For example,
        /// with max 20 an entry of 25 sets both numMin and MinValue to 20. Setting numMin.Value
        /// raises this handler again, and on that pass 20 ≤ 20, so it only refreshes the comment.
        /// </summary>
        private void numMin_ValueChanged(object sender, EventArgs e)
        {

			if (_propEnable == null) return;
            
            // The spin value is stored as it is, so large integer values keep every digit.
            _propEnable.MinValue = numMin.Value;
                  
            if (_propEnable.MinValue > _propEnable.MaxValue) {
                numMin.Value = _propEnable.MaxValue;
                _propEnable.MinValue = numMin.Value;

            }
            UpdateComment(_propEnable);           
        }

        /// <summary>
        /// Mirror of numMin_ValueChanged: a maximum below MinValue is raised to MinValue, and the
        /// re-raised event passes the check.
        /// </summary>
        private void numMax_ValueChanged(object sender, EventArgs e)
        {
			if (_propEnable == null)	return;
            
			_propEnable.MaxValue = numMax.Value;
                        
			if (_propEnable.MaxValue < _propEnable.MinValue) {
				numMax.Value = _propEnable.MinValue;
				_propEnable.MaxValue = numMax.Value;
			}

			UpdateComment(_propEnable);
        }

        /// <summary>
        /// A selection change fires both radio handlers, and this one also refreshes label2 with
        /// the new state caption.
        /// </summary>
        void radTrue_CheckedChanged(object sender, System.EventArgs e)
        {
			if (_propEnable == null)	return;
			

			if (RadioButton_Enable.Checked) {
				_propEnable.Enabled = true;
			} else {
				_propEnable.Enabled = false;
			}
            UpdateComment(_propEnable);
        }




        #endregion

        #region IRedrawAllContent Members

        /// <summary>
        /// Builds the resource base name from the UI language. ResourceManager.GetString returns
        /// null for a missing key, which leaves that caption empty. Ends with UpdateComment so
        /// label2 uses the new format at once; it does nothing when no property is bound.
        /// </summary>
        public void RedrawAllContent()
        {
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            string resourceName = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager ResourceManager = new ResourceManager(resourceName, this.GetType().Assembly);

            gbEnableState.Text = ResourceManager.GetString("ComponentState");
            RadioButton_Enable.Text = ResourceManager.GetString("Enable");
            RadioButton_Disable.Text = ResourceManager.GetString("StopUsing");
            chb_Enable.Text = ResourceManager.GetString("StartUsing");
            label1.Text = ResourceManager.GetString("Variable");            
            label19.Text = ResourceManager.GetString("StartValue");
            label20.Text = ResourceManager.GetString("EndValue");
            comment = ResourceManager.GetString("Enable_Comment");
            UpdateComment(_propEnable);
           
        }

        /// <summary>
        /// Looks up a single string under "Component." plus the UI language. This is a different
        /// base name from the one RedrawAllContent builds.
        /// </summary>
        private string GetString(string name)
        {
            string resourceName = "Component." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager ResourceManager = new ResourceManager(resourceName, this.GetType().Assembly);
            return ResourceManager.GetString(name);
        }
        #endregion

        /// <summary>
        /// Copies the chosen id and name into VarTag and re-ranges both spin edits for the new
        /// variable's type. MinValue and MaxValue themselves are not rewritten here.
        /// </summary>
        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propEnable == null) return;
            _propEnable.VarTag.ID = varComboBox1.ChoiceVarId;
            _propEnable.VarTag.Name = varComboBox1.ChoiceVarName;

            int type = GetVariableType(varComboBox1.Project, _propEnable.VarTag.ID);
            InitialSpinEdit(numMin, type);
            InitialSpinEdit(numMax, type);
        }

    }
}
