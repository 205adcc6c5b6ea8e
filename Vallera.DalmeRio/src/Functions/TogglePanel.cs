/*
 * Property panel for a ToggleFunction with two bit-tag combos, a write tag and a read tag, each
 * beside a label. Tags are loaded into the combos while _propFunction is null, so the
 * ChoiceChanged handlers ignore the load; a user choice copies the chosen id into the function's
 * matching tag and marks the project unsaved. RedrawAllContent fills the labels from a resource
 * set named after the UI language, and UpdateData reloads the combos when the function changed
 * outside the panel.
 */
using System;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Property panel of ToggleFunction: the bit tag written and the bit tag whose state is
	/// inverted.
	/// </summary>
	public class TogglePanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private VarComboBox varWrite;
		private VarComboBox varRead;
		private DevExpress.XtraEditors.LabelControl labelWrite;
		private DevExpress.XtraEditors.LabelControl labelRead;

		public Vallera.DalmeRio.Project.IProject Project;
		private ToggleFunction _propFunction = null;

		public TogglePanel()
		{
			// Rows at y=8 and y=36, each 21 high, give the two lines of the 68-high panel.
			this.varWrite = NewBitCombo(8);
			this.varRead = NewBitCombo(36);
			this.labelWrite = NewLabel(8);
			this.labelRead = NewLabel(36);
			this.varWrite.ChoiceChanged += new EventHandler(varWrite_ChoiceChanged);
			this.varRead.ChoiceChanged += new EventHandler(varRead_ChoiceChanged);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.varWrite, this.labelWrite, this.varRead, this.labelRead });
			this.Name = "TogglePanel";
			this.Size = new System.Drawing.Size(280, 68);
		}

		private static VarComboBox NewBitCombo(int top)
		{
			VarComboBox c = new VarComboBox();
			// Every type flag but fBool is off, matching the panel's bit tags; anchored right, the
			// combo widens with the panel.
			c.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			c.fArray = false;
			c.fBool = true;
			c.fByte = false;
			c.fChar = false;
			c.fDWord = false;
			c.fFloat = false;
			c.fInt = false;
			c.fLong = false;
			c.fString = false;
			c.fWord = false;
			c.Location = new System.Drawing.Point(120, top);
			c.Size = new System.Drawing.Size(160, 21);
			return c;
		}

		private static DevExpress.XtraEditors.LabelControl NewLabel(int top)
		{
			DevExpress.XtraEditors.LabelControl l = new DevExpress.XtraEditors.LabelControl();
			l.Location = new System.Drawing.Point(8, top);
			l.Size = new System.Drawing.Size(112, 21);
			return l;
		}

		public ToggleFunction PropFunction
		{
			get { return _propFunction; }
			set
			{
				// Assigning the same function again does not reload; UpdateData does that.
				if (_propFunction == value) return;
				// Null while the combos load, so their change events do not write back.
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}

		public void UpdateData()
		{
			ToggleFunction temp = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(temp);
			_propFunction = temp;
		}

		private void Intenal_UpdateData(ToggleFunction data)
		{
			// With no function the combos keep whatever they last showed.
			if (data == null) return;
			varWrite.Project = this.Project;
			varRead.Project = this.Project;
			varWrite.ChoiceVarId = data.PropWriteTag.ID;
			varRead.ChoiceVarId = data.PropReadTag.ID;
		}

		private void varWrite_ChoiceChanged(object sender, EventArgs e)
		{
			if (_propFunction == null) return;
			_propFunction.PropWriteTag.ID = varWrite.ChoiceVarId;
			// Without a Project only the function changes.
			if (this.Project != null) this.Project.ProjectSaved = false;
		}

		private void varRead_ChoiceChanged(object sender, EventArgs e)
		{
			if (_propFunction == null) return;
			_propFunction.PropReadTag.ID = varRead.ChoiceVarId;
			if (this.Project != null) this.Project.ProjectSaved = false;
		}

		public void RedrawAllContent()
		{
			// A new ResourceManager is built on every call, so calling this again after a language
			// change relabels the panel.
			ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Project.Functions.Toggle." + ServiceManager.WorkbenchService.UiLanguage, this.GetType().Assembly);
			labelWrite.Text = rm.GetString("Write");
			labelRead.Text = rm.GetString("Read");
		}
	}
}
