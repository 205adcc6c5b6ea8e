/*
 * A property panel for a bit switch component. Two variable pickers choose the write and read
 * tags, and a drop-down chooses the switch type. DataSource only stores the component and design
 * surface; UpdateData copies the component's values into the controls. The change handlers write
 * control values back into the component and mark the project unsaved. UpdateData hides the
 * component while it fills the controls, so its own assignments do not echo back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for View_BitSwitchGeneral.
	/// </summary>
	public class View_BitSwitchGeneral : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The component being edited. It is null when none is set, when DataSource got something
		/// other than an SF_BitSwitch, and during UpdateData. Every change handler does nothing
		/// while it is null.
		/// </summary>
		private SF_BitSwitch _Button = null;
		private Vallera.DalmeRio.Design.IDesignSurface _ds;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label3;
		private Vallera.DalmeRio.VarComboBox varComboBox1;
		private Vallera.DalmeRio.VarComboBox varComboBox2;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private System.Windows.Forms.FontDialog fontDialog1;

		public View_BitSwitchGeneral()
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
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.varComboBox2 = new Vallera.DalmeRio.VarComboBox();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 24);
            this.label1.TabIndex = 8;
            this.label1.Text = "寫入變量";
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 24);
            this.label2.TabIndex = 9;
            this.label2.Text = "讀取變量";
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 24);
            this.label3.TabIndex = 10;
            this.label3.Text = "開關類型";
            // 
            // varComboBox1
            // 
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = true;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = false;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = true;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(80, 8);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(144, 22);
            this.varComboBox1.TabIndex = 11;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // varComboBox2
            // 
            this.varComboBox2.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox2.fArray = false;
            this.varComboBox2.fBool = true;
            this.varComboBox2.fByte = true;
            this.varComboBox2.fChar = true;
            this.varComboBox2.fDWord = true;
            this.varComboBox2.fFloat = false;
            this.varComboBox2.fInt = true;
            this.varComboBox2.fLong = true;
            this.varComboBox2.fString = true;
            this.varComboBox2.fWord = true;
            this.varComboBox2.Location = new System.Drawing.Point(80, 40);
            this.varComboBox2.Name = "varComboBox2";
            this.varComboBox2.Project = null;
            this.varComboBox2.Size = new System.Drawing.Size(144, 22);
            this.varComboBox2.TabIndex = 12;
            this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(80, 72);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "Set ON",
            "Set OFF",
            "Momentary",
            "Toggle"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(144, 20);
            this.comboBox1.TabIndex = 13;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // View_BitSwitchGeneral
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.varComboBox2);
            this.Controls.Add(this.varComboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "View_BitSwitchGeneral";
            this.Size = new System.Drawing.Size(232, 104);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Maps the nine ContentAlignment values to a row-major 3x3 index, from TopLeft 0 to
		/// BottomRight 8. For example, MiddleRight gives 5; any other value gives -1.
		/// </summary>
		private int AlignToIndex(ContentAlignment align) 
		{
			switch(align) 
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
					return -1;
			}
		}

		/// <summary>
		/// Returns at once on null. Both pickers get the current project before their selected
		/// variable IDs are set.
		/// </summary>
		private void InternalUpdate(SF_BitSwitch source) 
		{
			if(source==null) 
			{
				return;
			}

			ProjectService projectService = (ProjectService)ServiceManager.GetService("ProjectService");
			varComboBox1.Project = projectService.CurrentProject;
			varComboBox2.Project = projectService.CurrentProject;

			varComboBox1.ChoiceVarId = source.PropWriteTag.ID;
			varComboBox2.ChoiceVarId = source.PropReadTag.ID;

			// The indices follow the drop-down item order Set ON, Set OFF, Momentary, Toggle, and
			// must match comboBox1_SelectionChangeCommitted. An unknown type clears the selection
			// with -1.
			switch (source.PropSwitchType)
			{
				case BitSwitchType.SetOn:
					comboBox1.SelectedIndex = 0;
					break;
				case BitSwitchType.SetOff:
					comboBox1.SelectedIndex = 1;
					break;
				case BitSwitchType.Momentary:
					comboBox1.SelectedIndex = 2;
					break;
				case BitSwitchType.Toggle:
					comboBox1.SelectedIndex = 3;
					break;
                default:
                    comboBox1.SelectedIndex = -1;
                    break;

            }
		}

		#region IRedrawAllContent
		/// <summary>
		/// Label texts come from the resource set named after the current UI language. For example,
		/// a UiLanguage of "en" loads "Vallera.DalmeRio.Component.SF_BitSwitch.Resource.en".
		/// </summary>
		public void RedrawAllContent() 
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string path="Vallera.DalmeRio.Component.SF_BitSwitch.Resource."+ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resources=new System.Resources.ResourceManager(path,GetType().Assembly);
			label1.Text=resources.GetString("WriterVar");
			label2.Text=resources.GetString("ReadVar");
			label3.Text=resources.GetString("SwitchType");
		}

		#endregion

		#region IAttributePanel
		public Vallera.DalmeRio.Component.BaseComponent Component 
		{
			get { return _Button; }
		}

		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get { return _ds; }
		}

		/// <summary>
		/// Events raised by InternalUpdate's assignments see a null component, so they neither
		/// overwrite the tags nor mark the project unsaved. The component is restored afterwards.
		/// </summary>
		public void UpdateData() 
		{
			SF_BitSwitch cache = _Button;
			_Button=null;
			InternalUpdate(cache);
			_Button=cache;
		}

		/// <summary>
		/// Stores ds on every call but returns early when the same component is passed again. It
		/// does not refresh the controls; UpdateData does that.
		/// </summary>
		public void DataSource(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			_ds = ds;
			if((object)_Button == (object)source) return;
			_Button = source as SF_BitSwitch;
		}

		#endregion

		/// <summary>
		/// Copies the chosen write variable's ID into the component and marks the open project as
		/// unsaved.
		/// </summary>
		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_Button==null) return;
			_Button.PropWriteTag.ID=varComboBox1.ChoiceVarId;
			if(_Button.DesignerHost.Project!=null) 
			{
				_Button.DesignerHost.Project.ProjectSaved=false;
			}
		}

		/// <summary>
		/// Copies the chosen read variable's ID into the component and marks the open project as
		/// unsaved.
		/// </summary>
		private void varComboBox2_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_Button==null) return;
			_Button.PropReadTag.ID=varComboBox2.ChoiceVarId;
			if(_Button.DesignerHost.Project!=null) 
			{
				_Button.DesignerHost.Project.ProjectSaved=false;
			}
		}

		/// <summary>
		/// Wired to SelectedIndexChanged, so it also fires on changes made in code. An index
		/// outside 0 to 3 leaves the type unchanged but still marks the project unsaved.
		/// </summary>
		private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if(_Button==null) return;
			
			switch (comboBox1.SelectedIndex)
			{
				case 0:
					_Button.PropSwitchType = BitSwitchType.SetOn;
					break;
				case 1:
					_Button.PropSwitchType = BitSwitchType.SetOff;
					break;
				case 2:
					_Button.PropSwitchType = BitSwitchType.Momentary;
					break;
				case 3:
					_Button.PropSwitchType = BitSwitchType.Toggle;
					break;
			}
			if(_Button.DesignerHost.Project!=null) 
			{
				_Button.DesignerHost.Project.ProjectSaved=false;
			}
		
		}
	}
}
