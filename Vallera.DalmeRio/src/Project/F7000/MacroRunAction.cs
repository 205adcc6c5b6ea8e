/*
 * Provides the editor panel for a schedule action that runs a macro. A label shows the macro text,
 * and both the Edit button and a click on the label open MacroEditorDialog, whose text is stored
 * back through MacroCode. The constructor builds the controls, sets the action type to RunMacro,
 * then applies localized captions and the system font through RedrawAllContent.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.MacroEditor;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	public class MacroRunAction : ScheduleBasicAction
	{
		private const string resNameSpace = "Vallera.DalmeRio.Project.Manager.ScheduleManager.UI.Action.MacroRunActionResource.";
		private SimpleButton simpleButton1;
		private LabelControl labelControl3;
		private Label meMacro;
		private IContainer components = null;
		private string fMacroCode = null;

		public MacroRunAction( IProject ip)
		{
			InitializeComponent();
			this.fsat = ScheduleActionType.RunMacro;
			RedrawAllContent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.meMacro = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// simpleButton1
			// 
			this.simpleButton1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.simpleButton1.Location = new System.Drawing.Point(255, 5);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(68, 28);
			this.simpleButton1.TabIndex = 8;
			this.simpleButton1.Text = "Edit";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(5, 5);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(88, 24);
			this.labelControl3.TabIndex = 7;
			this.labelControl3.Text = "Macro";
			// 
			// meMacro
			// 
			this.meMacro.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.meMacro.BackColor = System.Drawing.Color.White;
			this.meMacro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.meMacro.Cursor = System.Windows.Forms.Cursors.Hand;
			this.meMacro.Location = new System.Drawing.Point(5, 40);
			this.meMacro.Name = "meMacro";
			this.meMacro.Size = new System.Drawing.Size(320, 115);
			this.meMacro.TabIndex = 9;
			this.meMacro.Click += new System.EventHandler(meMacro_Click);
			// 
			// MacroRunAction
			// 
			this.Controls.Add( meMacro );
			this.Controls.Add( simpleButton1 );
			this.Controls.Add( labelControl3 );
			this.Name = "MacroRunAction";
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		public string MacroCode {
			get {
				return fMacroCode;
			}
			set {
				fMacroCode = value;
				// Keeps the displayed label in step with the stored code.
				meMacro.Text = fMacroCode;
			}
		}
		#endregion

		#region Function
		private void simpleButton1_Click( object sender, System.EventArgs e)
		{
			MacroEditorDialog dlg = new Vallera.DalmeRio.MacroEditor.MacroEditorDialog();
			dlg.MacroText = this.MacroCode;
			dlg.ShowDialog( System.Windows.Forms.Form.ActiveForm);
			// The dialog's text is assigned back after it closes, and the setter refreshes the
			// label.
			MacroCode = dlg.MacroText;
		}

		#endregion

		#region Language
		public void RedrawAllContent()
		{
			IPropertyService ipro = (IPropertyService)ServiceManager.GetService( "PropertyService");
			// The resource set is chosen by appending the current UI language name to the
			// namespace constant.
			string resSource = resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resManager = new ResourceManager( resSource, this.GetType().Assembly);

			this.labelControl3.Text = resManager.GetString( "MACRO_LABEL");
			this.simpleButton1.Text = resManager.GetString( "EDIT_BTN");

			// Only the font family changes here; the panel keeps its current size.
			Font = new System.Drawing.Font((string)ipro.GetProperty( "SystemFontName", "Tahoma"), Font.Size);

			this.UpdateAllFont( this.Controls);
		}

		private void UpdateAllFont( Control.ControlCollection list)
		{
			foreach ( Control c in list)
			{
				// A control already using the panel's font gets the same instance. Other controls
				// keep their own size but take the panel's family, and child collections are
				// handled recursively.
				if(c.Font.Equals(this.Font))
				{
					c.Font = this.Font;
				}
				else
					c.Font = new Font( this.Font.Name, c.Font.Size);
				if ( c.Controls.Count > 0)
					UpdateAllFont( c.Controls);

			}
		}
		#endregion

		private void meMacro_Click(object sender, System.EventArgs e)
		{
			MacroEditorDialog dlg = new Vallera.DalmeRio.MacroEditor.MacroEditorDialog();
			dlg.MacroText = this.MacroCode;
			dlg.ShowDialog( System.Windows.Forms.Form.ActiveForm);
			MacroCode = dlg.MacroText;
		}
	}
}
