/*
 * A modal dialog that collects a library name and a target file path. The public LibraryName and
 * LibraryFile seed the inputs when the form loads, and they are written back only when OK passes
 * validation, which also sets DialogResult to OK; any other way out keeps the Cancel result set in
 * the constructor. The file path can only be picked through a save-file dialog opened from the
 * button editor, because its text box is hidden. RedrawAllContent reloads captions and messages
 * from a resource set named after the UI language and applies the system font to every nested
 * control.
 */
namespace Vallera.DalmeRio
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Resources;
	using System.ComponentModel;
	using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Vallera.DalmeRio.UI;
    using Vallera.DalmeRio.Service;

    public class NewLibraryDialog : XtraForm, IRedrawAllContent
    {
        private System.Windows.Forms.TextBox textBox1;
        private System.ComponentModel.Container components;
        /// <summary>
        /// The caller can set this before ShowDialog to prefill the box, and reads it back after
        /// OK.
        /// </summary>
        public string LibraryName = "Noname";
        public string LibraryFile = "";        
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton yesbtn;
        private DevExpress.XtraEditors.SimpleButton nobtn;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        /// <summary>
        /// Slot 0 holds the message caption, slot 1 the empty-name text and slot 2 the empty-file
        /// text; they are filled by RedrawAllContent, which Load calls before any click can
        /// validate.
        /// </summary>
        private string[] _resText = new string[3];

        #region Windows 窗體設計工具產生的程式碼

        public NewLibraryDialog()
		{
			InitializeComponent();

			// Ensures that closing through Cancel or any path except a valid OK reports Cancel.
			this.DialogResult = DialogResult.Cancel;
		}


		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		private void InitializeComponent()
		{
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.yesbtn = new DevExpress.XtraEditors.SimpleButton();
            this.nobtn = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(112, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(208, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "";
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "lib";
            this.saveFileDialog1.Filter = "Library (*.lib)|*.lib";
            this.saveFileDialog1.Title = "New Library";
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 24);
            this.label1.TabIndex = 21;
            this.label1.Text = "Library Name";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 24);
            this.label2.TabIndex = 22;
            this.label2.Text = "File";
            // 
            // yesbtn
            // 
            this.yesbtn.Location = new System.Drawing.Point(184, 80);
            this.yesbtn.Name = "yesbtn";
            this.yesbtn.Size = new System.Drawing.Size(64, 24);
            this.yesbtn.TabIndex = 23;
            this.yesbtn.Text = "OK";
            this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
            // 
            // nobtn
            // 
            this.nobtn.Location = new System.Drawing.Point(256, 80);
            this.nobtn.Name = "nobtn";
            this.nobtn.Size = new System.Drawing.Size(64, 24);
            this.nobtn.TabIndex = 24;
            this.nobtn.Text = "Cancel";
            this.nobtn.Click += new System.EventHandler(this.nobtn_Click);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(112, 40);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.AutoHeight = false;
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEdit1.Size = new System.Drawing.Size(208, 24);
            this.buttonEdit1.TabIndex = 25;
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // NewLibraryDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(330, 112);
            this.ControlBox = false;
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.nobtn);
            this.Controls.Add(this.yesbtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewLibraryDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Library";
            this.Load += new System.EventHandler(this.NewLibraryDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private void NewLibraryDialog_Load(object sender, System.EventArgs e)
		{
			textBox1.Text = LibraryName;
			this.buttonEdit1.Text = LibraryFile;
            RedrawAllContent();
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			// The name is checked before the file, so only the first missing field is reported.
			if( textBox1.Text == "" )
			{
                DevExpress.XtraEditors.XtraMessageBox.Show(this, _resText[1], _resText[0], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if( this.buttonEdit1.Text == "" )
			{
                DevExpress.XtraEditors.XtraMessageBox.Show(this, _resText[2], _resText[0], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
					
			// The fields are updated only after both checks pass, so a cancelled dialog leaves the
			// caller's values as they were.
			this.LibraryFile = this.buttonEdit1.Text;
			this.LibraryName = textBox1.Text;
		
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void nobtn_Click(object sender, System.EventArgs e)
		{
			// DialogResult is still Cancel, as set in the constructor.
			this.Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			
		}

		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the name box acts like OK, validation included.
			if( e.KeyCode == Keys.Return )
			{
				yesbtn.PerformClick();
			}
		}

        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource base name follows the UI language, e.g. a language "X" gives
            // "Vallera.DalmeRio.Resource.X", looked up in this assembly.
            string resourceName = "Vallera.DalmeRio.Resource." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resManager = new ResourceManager(resourceName, this.GetType().Assembly);

            _resText[0] = resManager.GetString("Message");
            _resText[1] = resManager.GetString("Msg7");
            _resText[2] = resManager.GetString("Msg8");


            this.Text = resManager.GetString("New");
            label1.Text = resManager.GetString("LibraryName");
            label2.Text = resManager.GetString("File");

            yesbtn.Text = resManager.GetString("OK");
            nobtn.Text = resManager.GetString("Cancel");

            // Takes the face name from the property service, falling back to "Tahoma", and keeps
            // the current size.
            this.Font = new Font((string)(ps.GetProperty("SystemFontName", "Tahoma")), this.Font.Size);
            UpdateAllFont(this.Controls);

        }
        
        #region Language Font

        private void UpdateAllFont(System.Windows.Forms.Control.ControlCollection list)
        {
            foreach (Control ctrl in list)
            {
                // A control already using the form's font shares it; any other control keeps its
                // own size and switches to the form's face, e.g. a 9.75pt label stays 9.75pt.
                if (ctrl.Font.Equals(this.Font))
                {
                    ctrl.Font = this.Font;
                }
                else
                {
                    ctrl.Font = new Font(this.Font.Name, ctrl.Font.Size);
                }

                // Recurses into containers, so controls at any depth are updated.
                if (ctrl.Controls.Count > 0)
                {
                    UpdateAllFont(ctrl.Controls);
                }
            }
        }
        #endregion

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // The path changes only when the save dialog is confirmed.
                this.buttonEdit1.Text = saveFileDialog1.FileName;
            }
        }
	}
}
