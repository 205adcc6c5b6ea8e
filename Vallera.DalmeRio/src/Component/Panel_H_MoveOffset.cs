/*
 * Edits the horizontal part of a Prop_MoveOffset with a check box that sets H_IsUse and a variable
 * picker that fills H_VarTag. Assigning PropMoveOffset or calling ValueUpdate loads the object's
 * values into the controls. User edits write back into the same object and raise DataChanged.
 * RedrawAllContent reloads the captions from a resource set chosen by the workbench UI language.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	public class Panel_H_MoveOffset : XtraUserControl, IRedrawAllContent
	{
		private IPropertyService _ps = null;

		public BaseComponent Component = null;

		private CheckEdit chMoveH;

		private GroupControl sF_GroupBox2;

		private VarComboBox varComboBox1;

		private LabelControl label11;

		private Prop_MoveOffset _propMoveOffset = null;

		private System.EventHandler _dataChanged;

		private System.ComponentModel.Container components = null;

		public Prop_MoveOffset PropMoveOffset
		{
			get { return this._propMoveOffset; }
			set
			{
				// Assigning the same object again does not reload the controls; call ValueUpdate
				// for that.
				if (_propMoveOffset != value)
				{
					this._propMoveOffset = value;
					ValueUpdate();
				}
			}
		}

		public event System.EventHandler DataChanged
		{
			// Each retry repeats CompareExchange until no other thread replaced the delegate
			// between the read and the write, so concurrent subscriptions or removals are not
			// lost.
			add { System.EventHandler eventHandler = this._dataChanged; System.EventHandler eventHandler2; do { eventHandler2 = eventHandler; eventHandler = System.Threading.Interlocked.CompareExchange(ref this._dataChanged, (System.EventHandler)System.Delegate.Combine(eventHandler2, value), eventHandler); } while (eventHandler != eventHandler2); }
			remove { System.EventHandler eventHandler = this._dataChanged; System.EventHandler eventHandler2; do { eventHandler2 = eventHandler; eventHandler = System.Threading.Interlocked.CompareExchange(ref this._dataChanged, (System.EventHandler)System.Delegate.Remove(eventHandler2, value), eventHandler); } while (eventHandler != eventHandler2); }
		}

		/// <summary>
		/// Raised after an edit changes the property; with no subscribers the call is skipped.
		/// </summary>
		private void OnDataChanged(System.EventArgs arg) { if (this._dataChanged != null) { this._dataChanged(this, arg); } }

		public Panel_H_MoveOffset()
		{
			this.InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (this.components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.chMoveH = new DevExpress.XtraEditors.CheckEdit();
			this.sF_GroupBox2 = new DevExpress.XtraEditors.GroupControl();
			this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
			this.label11 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.chMoveH.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox2)).BeginInit();
			this.sF_GroupBox2.SuspendLayout();
			this.SuspendLayout();
			// chMoveH
			this.chMoveH.Location = new System.Drawing.Point(0, 0);
			this.chMoveH.Name = "chMoveH";
			this.chMoveH.Properties.Caption = "啟用";
			this.chMoveH.Size = new System.Drawing.Size(104, 19);
			this.chMoveH.TabIndex = 22;
			this.chMoveH.CheckedChanged += new System.EventHandler(this.chMoveH_CheckedChanged);
			// sF_GroupBox2
			this.sF_GroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sF_GroupBox2.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(245)), ((System.Byte)(241)));
			this.sF_GroupBox2.Appearance.Options.UseBackColor = true;
			this.sF_GroupBox2.Controls.Add(this.varComboBox1);
			this.sF_GroupBox2.Controls.Add(this.label11);
			this.sF_GroupBox2.Location = new System.Drawing.Point(0, 24);
			this.sF_GroupBox2.Name = "sF_GroupBox2";
			this.sF_GroupBox2.Size = new System.Drawing.Size(224, 64);
			this.sF_GroupBox2.TabIndex = 23;
			this.sF_GroupBox2.Text = "水平";
			// varComboBox1
			this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.varComboBox1.fArray = false;
			this.varComboBox1.fBool = false;
			this.varComboBox1.fByte = true;
			this.varComboBox1.fChar = true;
			this.varComboBox1.fDWord = true;
			this.varComboBox1.fFloat = false;
			this.varComboBox1.fInt = true;
			this.varComboBox1.fLong = true;
			this.varComboBox1.fString = false;
			this.varComboBox1.fWord = true;
			this.varComboBox1.Location = new System.Drawing.Point(72, 32);
			this.varComboBox1.Name = "varComboBox1";
			this.varComboBox1.Project = null;
			this.varComboBox1.Size = new System.Drawing.Size(136, 24);
			this.varComboBox1.TabIndex = 21;
			this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
			// label11
			this.label11.Appearance.Options.UseTextOptions = true;
			this.label11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label11.Location = new System.Drawing.Point(16, 36);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(24, 14);
			this.label11.TabIndex = 0;
			this.label11.Text = "變數";
			// Panel_H_MoveOffset
			this.Controls.Add(this.sF_GroupBox2);
			this.Controls.Add(this.chMoveH);
			this.Name = "Panel_H_MoveOffset";
			this.Size = new System.Drawing.Size(224, 88);
			((System.ComponentModel.ISupportInitialize)(this.chMoveH.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox2)).EndInit();
			this.sF_GroupBox2.ResumeLayout(false);
			this.sF_GroupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

		public void ValueUpdate()
		{
			// Clearing the field while the controls are set makes the CheckedChanged and
			// ChoiceChanged handlers return early. Loading values therefore neither writes back
			// nor raises DataChanged, and the field is restored afterwards.
			Prop_MoveOffset op = this._propMoveOffset;
			_propMoveOffset = null;
			ValueUpdate(op);
			this._propMoveOffset = op;
		}

		private void ValueUpdate(Prop_MoveOffset source)
		{
			// With no source the controls keep whatever they showed before.
			if (source == null) { return; }
			this.chMoveH.Checked = source.H_IsUse;
			this.sF_GroupBox2.Enabled = source.H_IsUse;
			// The picker gets the current project before the stored variable ID is selected.
			varComboBox1.Project = ProjectService.Projects.CurrentProject;
			varComboBox1.ChoiceVarId = source.H_VarTag.ID;
		}

		void chMoveH_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_propMoveOffset == null) { return; }
			_propMoveOffset.H_IsUse = chMoveH.Checked;
			sF_GroupBox2.Enabled = chMoveH.Checked;
			OnDataChanged(System.EventArgs.Empty);
		}


		#region IRedrawAllContent Members

		public void RedrawAllContent()
		{
			_ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			// For example, a UiLanguage of "en" selects the resource base name
			// "Vallera.DalmeRio.Component.en" in this control's assembly.
			string lang = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager rsm =
				new System.Resources.ResourceManager(lang, this.GetType().Assembly);
			this.sF_GroupBox2.Text = rsm.GetString("Horizontal");
			this.label11.Text = rsm.GetString("Variable");
			this.chMoveH.Text = rsm.GetString("StartUsing");
		}
		#endregion

		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_propMoveOffset == null) { return; }
			// Both the ID and the Name are taken from the picker, so the stored tag matches the
			// chosen variable.
			_propMoveOffset.H_VarTag.ID = varComboBox1.ChoiceVarId;
			_propMoveOffset.H_VarTag.Name = varComboBox1.ChoiceVarName;
			OnDataChanged(System.EventArgs.Empty);
		}
	}
}
