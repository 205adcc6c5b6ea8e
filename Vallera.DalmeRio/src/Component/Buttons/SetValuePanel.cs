/*
 * Provides a property panel for a set-value function, where the user picks a target variable and a
 * constant to write. Assigning PropFunction, or calling UpdateData, loads the panel: it sets the
 * combo box's project, fetches the variable manager, selects the write tag, reloads label text,
 * and limits and clamps the constant to the variable's range. During loading the _propFunction
 * field is null, so control change events raised along the way do not write back. After loading,
 * user edits update the function and mark the project unsaved. Project must be set before loading,
 * since loading reads from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class SetValuePanel : XtraUserControl, IRedrawAllContent
	{
		private IPropertyService _ps;

		private IContainer components;

		private ToolTip toolTip1;

		private VariableManager _vm;

		private FunSetValue _propFunction;

		private LabelControl label1;

		private VarComboBox varComboBox1;

		private LabelControl label2;

		private SpinEdit numericUpDown1;

		public IProject Project;

		private ResourceManager RM;

		public FunSetValue PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				// Clearing the field before loading stops the ChoiceChanged and ValueChanged
				// handlers from writing half-loaded values into the new function. The field is
				// only set once loading is done.
				if (_propFunction == value)
				{
					return;
				}
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}

		public SetValuePanel()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			toolTip1 = new System.Windows.Forms.ToolTip(components);
			label1 = new DevExpress.XtraEditors.LabelControl();
			varComboBox1 = new Vallera.DalmeRio.VarComboBox();
			label2 = new DevExpress.XtraEditors.LabelControl();
			numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)numericUpDown1.Properties).BeginInit();
			SuspendLayout();
			label1.Appearance.Options.UseTextOptions = true;
			label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			label1.Location = new System.Drawing.Point(0, 2);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(24, 14);
			label1.TabIndex = 4;
			label1.Text = "寫入";
			varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			varComboBox1.fArray = false;
			varComboBox1.fBool = false;
			varComboBox1.fByte = true;
			varComboBox1.fChar = true;
			varComboBox1.fDWord = true;
			varComboBox1.fFloat = true;
			varComboBox1.fInt = true;
			varComboBox1.fLong = true;
			varComboBox1.fString = false;
			varComboBox1.fWord = true;
			varComboBox1.Location = new System.Drawing.Point(112, 0);
			varComboBox1.Name = "varComboBox1";
			varComboBox1.Project = null;
			varComboBox1.Size = new System.Drawing.Size(160, 24);
			varComboBox1.TabIndex = 5;
			varComboBox1.ChoiceChanged += new System.EventHandler(varComboBox1_ChoiceChanged);
			label2.Appearance.Options.UseTextOptions = true;
			label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			label2.Location = new System.Drawing.Point(0, 34);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(24, 14);
			label2.TabIndex = 6;
			label2.Text = "常數";
			numericUpDown1.EditValue = new decimal(new int[4]);
			numericUpDown1.ImeMode = System.Windows.Forms.ImeMode.Off;
			numericUpDown1.Location = new System.Drawing.Point(112, 32);
			numericUpDown1.Name = "numericUpDown1";
			numericUpDown1.Properties.Appearance.Options.UseTextOptions = true;
			numericUpDown1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			numericUpDown1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			numericUpDown1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			numericUpDown1.Properties.AppearanceFocused.Options.UseTextOptions = true;
			numericUpDown1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			numericUpDown1.Properties.AutoHeight = false;
			numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			RepositoryItemSpinEdit repositoryItemSpinEdit = numericUpDown1.Properties;
			int[] bits = new int[4]
			{
				32767,
				0,
				0,
				0
			};
			repositoryItemSpinEdit.MaxValue = new decimal(bits);
			RepositoryItemSpinEdit repositoryItemSpinEdit2 = numericUpDown1.Properties;
			int[] bits2 = new int[4]
			{
				32768,
				0,
				0,
				int.MinValue
			};
			repositoryItemSpinEdit2.MinValue = new decimal(bits2);
			numericUpDown1.Size = new System.Drawing.Size(160, 24);
			numericUpDown1.TabIndex = 7;
			numericUpDown1.ValueChanged += new System.EventHandler(numericUpDown1_ValueChanged);
			Controls.Add(numericUpDown1);
			Controls.Add(label2);
			Controls.Add(varComboBox1);
			Controls.Add(label1);
			base.Name = "SetValuePanel";
			base.Size = new System.Drawing.Size(280, 64);
			((System.ComponentModel.ISupportInitialize)numericUpDown1.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private void Intenal_UpdateData(FunSetValue data)
		{
			if (data == null)
			{
				return;
			}
			varComboBox1.Project = Project;
			_vm = (VariableManager)Project.GetManager("VariableManager");
			varComboBox1.ChoiceVarId = data.PropWriteTag.ID;
			RedrawAllContent();
			SetNUDRange(data, numericUpDown1);
		}

		/// <summary>
		/// Reloads the controls from the current function, using the same null-during-load guard as
		/// the PropFunction setter.
		/// </summary>
		public void UpdateData()
		{
			FunSetValue propFunction = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(propFunction);
			_propFunction = propFunction;
		}

		/// <summary>
		/// An unknown variable gets the full decimal range. Each listed type code gets fixed
		/// bounds; for example, code 2 gives 0 to 255 and code 131 gives -32768 to 32767. A code
		/// not in the switch keeps whatever range the previous call set. The constant is then
		/// clamped, and the tooltip shows the range through RM, which RedrawAllContent must have
		/// loaded first.
		/// </summary>
		private void SetNUDRange(FunSetValue fun, SpinEdit source)
		{
			Variable variable = _vm.GetVariable(fun.PropWriteTag.ID);
			if (variable == null)
			{
				source.Properties.MaxValue = decimal.MaxValue;
				source.Properties.MinValue = decimal.MinValue;
				CheckValue(fun, source);
				string toolTip3 = string.Format(RM.GetString("Range"), source.Properties.MinValue.ToString(), source.Properties.MaxValue.ToString());
				toolTip1.SetToolTip(source, toolTip3);
			}
			else
			{
				switch (variable.Type)
				{
				case 1:
					source.Properties.MaxValue = 1m;
					source.Properties.MinValue = 0m;
					break;
				case 2:
					source.Properties.MaxValue = 255m;
					source.Properties.MinValue = 0m;
					break;
				case 130:
					source.Properties.MaxValue = 127m;
					source.Properties.MinValue = -128m;
					break;
				case 3:
					source.Properties.MaxValue = 65535m;
					source.Properties.MinValue = 0m;
					break;
				case 131:
					source.Properties.MaxValue = 32767m;
					source.Properties.MinValue = -32768m;
					break;
				case 4:
					source.Properties.MaxValue = 4294967295m;
					source.Properties.MinValue = 0m;
					break;
				case 132:
					source.Properties.MaxValue = 2147483647m;
					source.Properties.MinValue = -2147483648m;
					break;
				case 133:
					source.Properties.MaxValue = decimal.MaxValue;
					source.Properties.MinValue = decimal.MinValue;
					break;
				}
				CheckValue(fun, source);
				string toolTip4 = string.Format(RM.GetString("Range"), source.Properties.MinValue.ToString(), source.Properties.MaxValue.ToString());
				toolTip1.SetToolTip(source, toolTip4);
			}
		}

		/// <summary>
		/// Clamps the stored constant into the spin range and writes it back to the function. For
		/// example, 300 with a range of 0 to 255 becomes 255, and -1 becomes 0. The spin value is
		/// then set from the clamped constant.
		/// </summary>
		private void CheckValue(FunSetValue fun, SpinEdit source)
		{
			if (fun.Constant > source.Properties.MaxValue)
			{
				fun.Constant = source.Properties.MaxValue;
			}
			else if (fun.Constant < source.Properties.MinValue)
			{
				fun.Constant = source.Properties.MinValue;
			}
			source.Value = fun.Constant;
		}

		private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
		{
			if (_propFunction != null)
			{
				// The new variable ID is stored first so that SetNUDRange looks up the new type
				// and re-clamps the constant to it.
				_propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;
				SetNUDRange(_propFunction, numericUpDown1);
				if (Project != null)
				{
					Project.ProjectSaved = false;
				}
			}
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			if (_propFunction != null)
			{
				_propFunction.Constant = numericUpDown1.Value;
				if (Project != null)
				{
					Project.ProjectSaved = false;
				}
			}
		}

		/// <summary>
		/// Rebuilds the resource manager for the current UI language and relabels the controls.
		/// Loading calls this before SetNUDRange so the range tooltip text can be found.
		/// </summary>
		public void RedrawAllContent()
		{
			_ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
			RM = new ResourceManager("Vallera.DalmeRio.Component." + uiLanguage, typeof(SetValuePanel).Assembly);
			label1.Text = RM.GetString("Write");
			label2.Text = RM.GetString("Constant");
		}
	}
}
