/*
 * Schedule editor panel for a bit-control entry: the user picks a trigger tag and whether it fires
 * on the positive edge, the negative edge or both. The constructor binds the tag list to the
 * project, attaches BitControlType values to the three radio items, then applies localized text
 * and the system font. TriggerTag and TriggerMode read and write the chosen tag and mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Resources;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Project.F7000
{
	public class BitControlEdit : ScheduleBasicEdit, IRedrawAllContent
	{
		private Vallera.DalmeRio.VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.RadioGroup radioGroup1;
		private const string resNameSpace = "Vallera.DalmeRio.Project.Manager.ScheduleManager.UI.Data.BitControlEditResource.";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public BitControlEdit(IProject project)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Marks this editor's schedule data type, exposed through ScheduleDataEditType.
			fstd = ScheduleDataType.Bit_Control;
			this.varComboBox1.Project = project;
			// InitializeComponent creates the items with null values; the enum values are attached
			// here because the TriggerMode getter casts the selected item's Value.
			radioGroup1.Properties.Items[0].Value = BitControlType.PositiveEdge;
			radioGroup1.Properties.Items[1].Value = BitControlType.NegativeEdge;
			radioGroup1.Properties.Items[2].Value = BitControlType.Both;
			radioGroup1.SelectedIndex = 0;			

			this.RedrawAllContent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// varComboBox1
			// 
			this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.varComboBox1.fArray = false;
			this.varComboBox1.fBool = true;
			this.varComboBox1.fByte = false;
			this.varComboBox1.fChar = false;
			this.varComboBox1.fDWord = false;
			this.varComboBox1.fFloat = false;
			this.varComboBox1.fInt = false;
			this.varComboBox1.fLong = false;
			this.varComboBox1.fString = false;
			this.varComboBox1.fWord = false;
			this.varComboBox1.Location = new System.Drawing.Point(96, 8);
			this.varComboBox1.Name = "varComboBox1";
			this.varComboBox1.Project = null;
			this.varComboBox1.Size = new System.Drawing.Size(224, 24);
			this.varComboBox1.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(16, 16);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.TabIndex = 1;
			this.labelControl1.Text = "Trigger Tag";
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.radioGroup1);
			this.groupControl1.Location = new System.Drawing.Point(8, 40);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(312, 104);
			this.groupControl1.TabIndex = 3;
			this.groupControl1.Text = "Trigger Mode";
			// 
			// radioGroup1
			// 
			this.radioGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioGroup1.Location = new System.Drawing.Point(2, 21);
			this.radioGroup1.Name = "radioGroup1";
			this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Positive Edge"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Negative Edge"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Both")});
			this.radioGroup1.Size = new System.Drawing.Size(308, 81);
			this.radioGroup1.TabIndex = 3;
			// 
			// BitControlEdit
			// 
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.varComboBox1);
			this.Name = "BitControlEdit";
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		public System.Guid TriggerTag
		{
			get
			{
				return varComboBox1.ChoiceVarId;
			}
			set
			{
				varComboBox1.ChoiceVarId = value;
			}
		}

		public BitControlType TriggerMode
		{
			get
			{
				// Returns the Value attached in the constructor, not the index itself.
				return (BitControlType)radioGroup1.Properties.Items[radioGroup1.SelectedIndex].Value;
			}
			set
			{
				BitControlType tmp = value;
				switch(tmp)
				{
					case BitControlType.PositiveEdge:
						radioGroup1.SelectedIndex = 0;
						break;
					case BitControlType.NegativeEdge:
						radioGroup1.SelectedIndex = 1;
						break;
					case BitControlType.Both:
						radioGroup1.SelectedIndex = 2;
						break;
					// An unlisted value leaves the current selection unchanged.
					default:
						break;
				}
			}
		}

		#region IRedrawAllContent Members

		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			// The resource set name is resNameSpace followed by the current UI language, so each
			// language needs its own resource set under that prefix.
			string name = BitControlEdit.resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resmg = new ResourceManager(name,this.GetType().Assembly);
			labelControl1.Text = resmg.GetString("TRIGGER_TAG");						

			radioGroup1.Properties.Items[0].Description = resmg.GetString("POSITIVE_EDGE");
			radioGroup1.Properties.Items[1].Description = resmg.GetString("NEGATIVE_EDGE");
			radioGroup1.Properties.Items[2].Description = resmg.GetString("BOTH");

			// The font family comes from the SystemFontName property, Tahoma if unset, keeping the
			// current size.
			this.Font = new Font((string)propertyService.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
			UpdateAllFont(this.Controls);
		}

		#endregion
		private void UpdateAllFont(Control.ControlCollection list)
		{
			foreach(Control c in list)
			{
				// Children already using this font get the same instance; others keep their own
				// size but take this font's family, recursing into nested controls.
				if (c.Font.Equals(this.Font))
				{
					c.Font = this.Font;
				}
				else
				{
					c.Font = new Font(this.Font.Name, c.Font.Size);
				}

				if(c.Controls.Count>0)
					UpdateAllFont(c.Controls);
			}
		}

	}
}
