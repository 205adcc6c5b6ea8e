/*
 * Shows and edits the vertical part of a Prop_MoveOffset: a check box switches the vertical offset
 * on or off, and a variable picker inside a group box, enabled only while the box is checked,
 * chooses the variable that drives it. Values flow in through the PropMoveOffset setter or
 * ValueUpdate and out through the two control handlers, which write straight into the shared
 * Prop_MoveOffset instance and raise DataChanged. The handlers skip all work while the bound
 * property is null, which ValueUpdate uses so that loading values into the controls is not echoed
 * back as edits.
 */
using System;
using System.Windows;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
    public class Panel_V_MoveOffset : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
        private IPropertyService _ps;
		private DevExpress.XtraEditors.CheckEdit chMoveV;
		private DevExpress.XtraEditors.GroupControl sF_GroupBox5;
		private VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl label3;
		private System.ComponentModel.Container components = null;

        private Prop_MoveOffset _propMoveOffset;
	    
		/// <summary>
		/// The bound property object is shared, not copied, so edits made by the handlers show up
		/// at once for every other holder of the same instance.
		/// </summary>
		public Prop_MoveOffset PropMoveOffset
		{
			get {return _propMoveOffset;}
			set 
			{
				// Only a different reference reloads the controls; setting the same instance again
				// does nothing, so callers who changed it in place must call ValueUpdate
				// themselves.
				if(_propMoveOffset != value)
				{
					_propMoveOffset = value;
					ValueUpdate();
				}
			}
		}

		/// <summary>
		/// Raised after each user edit that changes the bound property, never while ValueUpdate is
		/// filling the controls.
		/// </summary>
		public event EventHandler DataChanged;
		private void OnDataChanged(EventArgs arg)
		{
			if(DataChanged != null)
				DataChanged(this, arg);
		}

		public Panel_V_MoveOffset()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chMoveV = new DevExpress.XtraEditors.CheckEdit();
			this.sF_GroupBox5 = new DevExpress.XtraEditors.GroupControl();
			this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.chMoveV.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox5)).BeginInit();
			this.sF_GroupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// chMoveV
			// 
			this.chMoveV.Location = new System.Drawing.Point(0, 0);
			this.chMoveV.Name = "chMoveV";
			this.chMoveV.Properties.Caption = "啟用";
			this.chMoveV.Size = new System.Drawing.Size(112, 19);
			this.chMoveV.TabIndex = 23;
			this.chMoveV.CheckedChanged += new System.EventHandler(this.chMoveV_CheckedChanged);
			// 
			// sF_GroupBox5
			// 
			this.sF_GroupBox5.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.sF_GroupBox5.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(245)), ((System.Byte)(241)));
			this.sF_GroupBox5.Appearance.Options.UseBackColor = true;
			this.sF_GroupBox5.Controls.Add(this.varComboBox1);
			this.sF_GroupBox5.Controls.Add(this.label3);
			this.sF_GroupBox5.Location = new System.Drawing.Point(0, 24);
			this.sF_GroupBox5.Name = "sF_GroupBox5";
			this.sF_GroupBox5.Size = new System.Drawing.Size(224, 64);
			this.sF_GroupBox5.TabIndex = 24;
			this.sF_GroupBox5.Text = "垂直";
			// 
			// varComboBox1
			// 
			this.varComboBox1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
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
			// 
			// label3
			// 
			this.label3.Appearance.Options.UseTextOptions = true;
			this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label3.Location = new System.Drawing.Point(16, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 14);
			this.label3.TabIndex = 0;
			this.label3.Text = "變數";
			// 
			// Panel_V_MoveOffset
			// 
			this.Controls.Add(this.sF_GroupBox5);
			this.Controls.Add(this.chMoveV);
			this.Name = "Panel_V_MoveOffset";
			this.Size = new System.Drawing.Size(224, 88);
			((System.ComponentModel.ISupportInitialize)(this.chMoveV.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox5)).EndInit();
			this.sF_GroupBox5.ResumeLayout(false);
			this.sF_GroupBox5.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region 更新
		/// <summary>
		/// Clears the field for the length of the load so that the CheckedChanged and ChoiceChanged
		/// handlers, which fire as the controls are set, return early instead of writing back and
		/// raising DataChanged. The field is restored afterwards.
		/// </summary>
		public void ValueUpdate()
		{
			Prop_MoveOffset prop = _propMoveOffset;
			_propMoveOffset = null;
			ValueUpdate(prop);
			_propMoveOffset = prop;
		}
		private void ValueUpdate(Prop_MoveOffset source)
		{
			// With nothing bound, the controls keep whatever they showed before.
			if(source == null)
				return;
            
			chMoveV.Checked = source.V_IsUse;
			sF_GroupBox5.Enabled = source.V_IsUse;

            // The picker needs the current project before ChoiceVarId is set, since the ID is
            // looked up among that project's variables.
            varComboBox1.Project = ProjectService.Projects.CurrentProject;
            varComboBox1.ChoiceVarId = source.V_VarTag.ID;
		}
	    
		#endregion

		#region 事件
		private void chMoveV_CheckedChanged(object sender, EventArgs e)
		{
			if(_propMoveOffset == null)
				return;

			// The group box follows the check box, so the variable can only be chosen while the
			// vertical offset is in use.
			_propMoveOffset.V_IsUse = chMoveV.Checked;
			sF_GroupBox5.Enabled = chMoveV.Checked;
			OnDataChanged(EventArgs.Empty);
		}
		#endregion
        
		#region 多國語言
		public void RedrawAllContent()
		{
            // The service reference is fetched on each redraw; the visible strings come from a
            // resource set named after the workbench's current UI language.
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");

            string resource = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resourceManager = new ResourceManager(resource, this.GetType().Assembly);
            sF_GroupBox5.Text = resourceManager.GetString("Vertical");
            label3.Text = resourceManager.GetString("Variable");
            chMoveV.Text = resourceManager.GetString("StartUsing"); 
		}
        
		#endregion

		private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
		{
            if (_propMoveOffset == null)
                return;
            
			// Both the ID and the display name are copied from the picker so the stored tag stays
			// self-describing.
			_propMoveOffset.V_VarTag.ID = varComboBox1.ChoiceVarId;
			_propMoveOffset.V_VarTag.Name = varComboBox1.ChoiceVarName;
			OnDataChanged(EventArgs.Empty);
		}
	}
}
