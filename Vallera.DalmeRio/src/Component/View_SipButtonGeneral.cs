/*
 * Provides a property panel for choosing which key or call action a SIP button component performs.
 * DataSource binds the panel to a component and a design surface. UpdateData then copies the
 * component's stored index into the radio group. A change of selection writes the index back,
 * redraws the surface and marks the project unsaved. The panel acts only on SF_BSipButton
 * components; any other source leaves it unbound, so its handler does nothing.
 */
namespace Vallera.DalmeRio.Component {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Vallera.DalmeRio.Design;
    using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Property;
    using Vallera.DalmeRio.UI;
	using Vallera.DalmeRio.Service;
	using System.Resources;
	using DalmeRio_UI.SF_AlignComboBox;

	public class View_SipButtonGeneral : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent, IAttributePanel
	{
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.RadioGroup radioGroup1;
		private System.Windows.Forms.FontDialog fontDialog1;

		private SF_BSipButton _Button = null;
		private IDesignSurface _ds = null;

		public View_SipButtonGeneral()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 元件程式碼

		private void InitializeComponent()
		{
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroup1
            // 
            this.radioGroup1.EditValue = "KEY_0";
            this.radioGroup1.Location = new System.Drawing.Point(8, 7);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Appearance.Options.UseFont = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_0", "no.0"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_1", "no.1"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_2", "no.2"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_3", "no.3"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_4", "no.4"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_5", "no.5"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_6", "no.6"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_7", "no.7"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_8", "no.8"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_9", "no.9"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Answer", "Answer"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Reject", "Rejcet"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("CallCenter", "Center"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_CLEAR", "Clear"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KEY_RETURN", "Return")});
            this.radioGroup1.Size = new System.Drawing.Size(350, 91);
            this.radioGroup1.TabIndex = 0;
            this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
            // 
            // View_SipButtonGeneral
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.radioGroup1);
            this.Name = "View_SipButtonGeneral";
            this.Size = new System.Drawing.Size(380, 104);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Maps an alignment to a row-major 3×3 grid position, top row first: MiddleCenter gives
		/// 1*3+1 = 4 and BottomRight gives 8. Any value outside the nine named alignments yields
		/// -1.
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
					return -1;
			}
		}

		public void RedrawAllContent()
		{
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string resource = "Vallera.DalmeRio.Component.SF_BSipButton.Resource." + ServiceManager.WorkbenchService.UiLanguage;

			ResourceManager resManager = new ResourceManager(resource,GetType().Assembly);
		}

		public BaseComponent Component 
		{
			get 
			{
				return this._Button;
			}
		}

		public IDesignSurface ds 
		{
			get 
			{
				return this._ds;
			}
		}

		/// <summary>
		/// Clears _Button while InternalUpdate sets the radio group, so the SelectedIndexChanged
		/// event this raises returns early instead of writing the same value back and marking the
		/// project unsaved; the field is restored afterwards.
		/// </summary>
		public void UpdateData() 
		{		
			SF_BSipButton tempSource = this._Button;
			this._Button = null;
			this.InternalUpdate(tempSource);
			this._Button = tempSource;
		}

		public void DataSource(IProject project,BaseComponent source,Vallera.DalmeRio.Design.IDesignSurface ds)
		{	
			this._ds = ds;
			// The design surface is stored on every call, but an unchanged source skips the
			// rebind. A source that is not an SF_BSipButton casts to null, which leaves the panel
			// inert.
			if(this._Button==source)
				return;
			this._Button = source as SF_BSipButton;			
		}

		private void radioGroup1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this._Button==null)
				return;

			SF_BSipButton rb = this._Button;
			// The stored value is the item's position in the radio list: 0–9 are the digit keys,
			// 10 is Answer, 11 Reject, 12 CallCenter, 13 KEY_CLEAR and 14 KEY_RETURN.
			rb.PropSipButton.comm = this.radioGroup1.SelectedIndex;
			ds.RedrawContent(true);

			if (this._Button.DesignerHost.Project != null)
			{
				this._Button.DesignerHost.Project.ProjectSaved =false;
			}

		}

		private void InternalUpdate(SF_BSipButton source)
		{
			if(source == null)
				return;
			SF_BSipButton sf = source;
			this.radioGroup1.SelectedIndex = sf.PropSipButton.comm;
		}
	}
}
