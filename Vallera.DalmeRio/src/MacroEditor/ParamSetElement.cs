/*
 * Edits one macro parameter held in a ParamStructure, letting the user give it either as a
 * constant number or as a project variable. Assigning ParamStructure loads the structure into
 * three child controls: a mode combo, a spin edit and a variable picker. The spin edit and the
 * picker sit at the same spot, so only the one matching the chosen mode is shown. Each later edit
 * is written straight back into that same ParamStructure object and announced through DataChanged,
 * which passes the object along. RedrawAllContent localizes the mode names used by the next load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.MacroEditor
{
    public class ParamSetElement : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
    {
        DevExpress.XtraEditors.ComboBoxEdit ParamCB;
        VarComboBox ParamVarCB;
        DevExpress.XtraEditors.SpinEdit ParamNUD;

        private System.ComponentModel.Container components = null;

        public ParamSetElement()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ParamCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ParamVarCB = new Vallera.DalmeRio.VarComboBox();
            this.ParamNUD = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamNUD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ParamCB
            // 
            this.ParamCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ParamCB.Location = new System.Drawing.Point(0, 0);
            this.ParamCB.Name = "ParamCB";
            this.ParamCB.Properties.AutoHeight = false;
            this.ParamCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ParamCB.Properties.Items.AddRange(new object[] {
            "Constant",
            "Variable"});
            this.ParamCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ParamCB.Size = new System.Drawing.Size(80, 24);
            this.ParamCB.TabIndex = 27;
            this.ParamCB.SelectedValueChanged += new System.EventHandler(this.ParamCB_SelectedValueChanged);
            // 
            // ParamVarCB
            // 
            this.ParamVarCB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ParamVarCB.fArray = false;
            this.ParamVarCB.fBool = false;
            this.ParamVarCB.fByte = false;
            this.ParamVarCB.fChar = false;
            this.ParamVarCB.fDWord = false;
            this.ParamVarCB.fFloat = false;
            this.ParamVarCB.fInt = false;
            this.ParamVarCB.fLong = false;
            this.ParamVarCB.fString = false;
            this.ParamVarCB.fWord = false;
            this.ParamVarCB.Location = new System.Drawing.Point(88, 0);
            this.ParamVarCB.Name = "ParamVarCB";
            this.ParamVarCB.Project = null;
            this.ParamVarCB.Size = new System.Drawing.Size(128, 24);
            this.ParamVarCB.TabIndex = 26;
            this.ParamVarCB.ChoiceChanged += new System.EventHandler(this.ParamVarCB_ChoiceChanged);
            // 
            // ParamNUD
            // 
            this.ParamNUD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ParamNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ParamNUD.Location = new System.Drawing.Point(88, 0);
            this.ParamNUD.Name = "ParamNUD";
            this.ParamNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.ParamNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ParamNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.ParamNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ParamNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.ParamNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ParamNUD.Properties.AutoHeight = false;
            this.ParamNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ParamNUD.Properties.Mask.EditMask = "d";
            this.ParamNUD.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ParamNUD.Size = new System.Drawing.Size(128, 24);
            this.ParamNUD.TabIndex = 25;
            this.ParamNUD.ValueChanged += new System.EventHandler(this.ParamNUD_ValueChanged);
            // 
            // ParamSetElement
            // 
            this.Controls.Add(this.ParamCB);
            this.Controls.Add(this.ParamVarCB);
            this.Controls.Add(this.ParamNUD);
            this.Name = "ParamSetElement";
            this.Size = new System.Drawing.Size(216, 24);
            ((System.ComponentModel.ISupportInitialize)(this.ParamCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamNUD.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Backing delegate for DataChanged. The accessors below are synchronized, so handlers
        /// added and removed from different threads do not lose each other's changes.
        /// </summary>
        DataChangedEventHandler dataChanged;
        public event DataChangedEventHandler DataChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                dataChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                dataChanged -= value;
            }
        }

        /// <summary>
        /// Write-only: the value is handed to the variable picker and not kept here.
        /// </summary>
        public IProject Project
        {
            set
            {
                ParamVarCB.Project = value;
            }
        }

        /// <summary>
        /// Mode names. Index 0 is the constant mode and index 1 the variable mode, matching the
        /// combo positions the handlers test. RedrawAllContent overwrites them with localized text.
        /// </summary>
        string[] Formats = new string[] { "Constant", "Variable" };
        ParamStructure _param;

        public ParamStructure ParamStructure
        {
            set
            {
                // _param is assigned before SetElementState runs. Change events raised while the
                // controls are loaded are then handled against the new structure and write into
                // it, instead of being dropped by the handlers' null checks.
                _param = value;
                SetElementState(value);
            }
        }

        /// <summary>
        /// Rebuilds the controls from a structure. A null structure leaves an empty combo, the spin
        /// edit hidden at 0 and the variable picker shown with no choice.
        /// </summary>
        private void SetElementState(ParamStructure structure)
        {
            ClearVarType();
            // Selection is cleared before the items, so the combo handler sees index -1 and
            // returns early instead of acting on the old items.
            ParamCB.SelectedIndex = -1;
            ParamCB.Properties.Items.Clear();
            if (structure == null)
            {
                ParamNUD.Value = 0;
                ParamNUD.Visible = false;
                ParamVarCB.ChoiceVarId = Guid.Empty;
                ParamVarCB.Visible = true;
                return;
            }
            switch (structure.SupportFormat)
            {
                case ParamFormat.Integer:
                    // With a single item, index 0 is the only choice. The combo handler decides
                    // the mode from SupportFormat, not from the index.
                    ParamCB.Properties.Items.Add(Formats[0]);
                    ParamCB.SelectedIndex = 0;
                    break;
                case ParamFormat.Variable:
                    ParamCB.Properties.Items.Add(Formats[1]);
                    ParamCB.SelectedIndex = 0;
                    break;
                // Complex offers both modes. A DataType whose value is 0 selects the constant
                // entry at index 0; any other value selects the variable entry at index 1.
                case ParamFormat.Complex:
                    ParamCB.Properties.Items.Add(Formats[0]);
                    ParamCB.Properties.Items.Add(Formats[1]);
                    if ((int)structure.DataType == 0)
                        ParamCB.SelectedIndex = 0;
                    else
                        ParamCB.SelectedIndex = 1;
                    break;
            }
            // The range is applied before the value, so the spin edit receives the constant under
            // this parameter's limits rather than the designer's 0 to 100.
            ParamNUD.Properties.MinValue = structure.Integer.MinValue;
            ParamNUD.Properties.MaxValue = structure.Integer.MaxValue;
            ParamNUD.Value = structure.Integer.Constant;
            ParamVarCB.ChoiceVarId = structure.Variable.Index;
            ParamVarCB.fArray = structure.Variable.IsArray;
            // All type flags were cleared at the top of this method, so only the types listed by
            // this structure end up enabled.
            SetVarControlType(structure.Variable.SupportType);
        }

        private void ClearVarType()
        {
            ParamVarCB.fBool = ParamVarCB.fByte = ParamVarCB.fChar = ParamVarCB.fInt = false;
            ParamVarCB.fWord = ParamVarCB.fLong = ParamVarCB.fDWord = ParamVarCB.fFloat = false;
        }

        /// <summary>
        /// Turns on the picker flag for each listed type and ignores other types. Every element
        /// must be a boxed DataTypes value, or the foreach cast throws. RefreshList runs once at
        /// the end, after all flags are set.
        /// </summary>
        private void SetVarControlType(ArrayList SupportType)
        {
            foreach (DataTypes Type in SupportType)
            {
                switch (Type)
                {
                    case DataTypes.Bit:
                        ParamVarCB.fBool = true;
                        break;
                    case DataTypes.Byte:
                        ParamVarCB.fByte = true;
                        break;
                    case DataTypes.Char:
                        ParamVarCB.fChar = true;
                        break;
                    case DataTypes.Int:
                        ParamVarCB.fInt = true;
                        break;
                    case DataTypes.Word:
                        ParamVarCB.fWord = true;
                        break;
                    case DataTypes.Long:
                        ParamVarCB.fLong = true;
                        break;
                    case DataTypes.DWord:
                        ParamVarCB.fDWord = true;
                        break;
                    case DataTypes.Float:
                        ParamVarCB.fFloat = true;
                        break;
                }
            }
            ParamVarCB.RefreshList();
        }

        /// <summary>
        /// Records the chosen mode in DataType, shows the matching editor, then notifies listeners.
        /// For example, Complex with index 1 selected sets Variable, hides the spin edit and shows
        /// the picker.
        /// </summary>
        private void ParamCB_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_param == null || ParamCB.SelectedIndex == -1)
                return;

            switch (_param.SupportFormat)
            {
                case ParamFormat.Integer:
                    _param.DataType = ParamType.Integer;
                    ParamNUD.Visible = true;
                    ParamVarCB.Visible = false;
                    break;
                case ParamFormat.Variable:
                    _param.DataType = ParamType.Variable;
                    ParamNUD.Visible = false;
                    ParamVarCB.Visible = true;
                    break;
                case ParamFormat.Complex:
                    if (ParamCB.SelectedIndex == 0)
                    {
                        _param.DataType = ParamType.Integer;
                        ParamNUD.Visible = true;
                        ParamVarCB.Visible = false;
                    }
                    else
                    {
                        _param.DataType = ParamType.Variable;
                        ParamNUD.Visible = false;
                        ParamVarCB.Visible = true;
                    }
                    break;
            }
            if (dataChanged != null)
                dataChanged(this, _param);
        }
        private void ParamNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_param == null)
                return;
            // Convert.ToInt32 rounds a fractional decimal to the nearest integer, with halves
            // going to the even neighbour.
            _param.Integer.Constant = Convert.ToInt32(ParamNUD.Value);
            if (dataChanged != null)
                dataChanged(this, _param);
        }
        private void ParamVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_param == null)
                return;
            Variable Var = ParamVarCB.Variable;
            // With no variable chosen, the stored index and name keep their old values, yet
            // listeners are still notified.
            if (Var != null)
            {
                _param.Variable.Index = Var.ID;
                _param.Variable.Name = Var.Name;
            }
            if (dataChanged != null)
                dataChanged(this, _param);
        }

        /// <summary>
        /// Updates only the Formats array. Combo items already shown keep their text until the next
        /// ParamStructure assignment reloads them. The keys are ParamFormat0 and ParamFormat1, in
        /// Formats order.
        /// </summary>
        public void RedrawAllContent()
        {
            ResourceService resourceService = (ResourceService)ServiceManager.GetService("ResourceService");
            ResourceManager resources = resourceService.CreateResourceManager("Macro.MacroEditor");
            for (int i = 0; i < Formats.Length; i++)
            {
                string resKey = "ParamFormat" + i.ToString();
                Formats[i] = resources.GetString(resKey);
            }
        }
    }
}
