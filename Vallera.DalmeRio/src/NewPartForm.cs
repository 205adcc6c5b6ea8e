/*
 * Dialog that asks for a library, a catalog and a part name, and shows the thumbnail image it is
 * given. The constructor lists the unlocked libraries and restores the choice saved by the last
 * accepted dialog. Selecting a library refills the catalog list. The OK handler validates the
 * input, creates the catalog if it is new, and fills the public Library, Catalog and PartName
 * fields for the caller to read after DialogResult.OK. The message texts used by those checks are
 * loaded by RedrawAllContent when the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Dialog that adds a part to a library catalog.
	/// </summary>
    public class NewPartForm : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbLibrary;
        private System.Windows.Forms.ComboBox cbCatalog;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtName;
        /// <summary>
        /// PartName is set only by a successful OK. Library is assigned as soon as OK is pressed,
        /// even when a later check fails, so only DialogResult.OK means all three fields are valid.
        /// </summary>
        public string PartName = null;
        private LibraryService _LibManager;
        public PartLibrary Library = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        public LibraryCatalog Catalog;
        private DevExpress.XtraEditors.SimpleButton yesbtn;
        private DevExpress.XtraEditors.SimpleButton nobtn;
        private DevExpress.XtraEditors.SimpleButton button3;
        /// <summary>
        /// These are static, so the last accepted library and catalog are shared by every instance
        /// and preselected the next time the dialog opens.
        /// </summary>
        private static PartLibrary _saveLib;
        private static LibraryCatalog _saveCatalog;
        /// <summary>
        /// Holds the caption at index 0, then the texts for no library, empty catalog, empty name
        /// and duplicate part, in the order button1_Click uses them.
        /// </summary>
        private string[] _resText = new string[5];
        public NewPartForm(LibraryService manager, Image image)
        {			
            InitializeComponent();

            this._LibManager = manager;
            PartLibrary[] list = this._LibManager.Get_Library();

            foreach (PartLibrary item in list)
            {
                // Locked libraries are left out, so they can never be chosen.
                if (!item.Lock) this.cbLibrary.Items.Add(item);
            }

            this.pictureBox1.Image = image;
            // Cancel is the default, so any close other than a successful OK reports Cancel.
            this.DialogResult = DialogResult.Cancel;

            if (this.cbLibrary.Items.Count > 0)
            {
                // Setting SelectedIndex fires cbLibrary_SelectedIndexChanged, which fills
                // cbCatalog before the saved catalog is looked up below. IndexOf gives -1 when the
                // saved library is no longer listed, which leaves nothing selected.
                if(_saveLib!=null)
                    this.cbLibrary.SelectedIndex = cbLibrary.Items.IndexOf(_saveLib);
                else
                    this.cbLibrary.SelectedIndex = 0;
            }
            else
            {
                this.cbLibrary.SelectedIndex = -1;
            }

            if (this.cbLibrary.SelectedIndex >= 0 && _saveCatalog!=null)
            {
                // IndexOf gives -1 when the saved catalog is not in the library just selected,
                // which leaves no catalog selected.
                this.cbCatalog.SelectedIndex = cbCatalog.Items.IndexOf(_saveCatalog);
            }

            this.txtName.Text = "Part";

            this.ActiveControl = this.txtName;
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbLibrary = new System.Windows.Forms.ComboBox();
            this.cbCatalog = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.yesbtn = new DevExpress.XtraEditors.SimpleButton();
            this.nobtn = new DevExpress.XtraEditors.SimpleButton();
            this.button3 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(144, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Library";
            // 
            // cbLibrary
            // 
            this.cbLibrary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLibrary.Location = new System.Drawing.Point(224, 8);
            this.cbLibrary.Name = "cbLibrary";
            this.cbLibrary.Size = new System.Drawing.Size(144, 20);
            this.cbLibrary.TabIndex = 1;
            this.cbLibrary.SelectedIndexChanged += new System.EventHandler(this.cbLibrary_SelectedIndexChanged);
            // 
            // cbCatalog
            // 
            this.cbCatalog.Location = new System.Drawing.Point(224, 40);
            this.cbCatalog.Name = "cbCatalog";
            this.cbCatalog.Size = new System.Drawing.Size(192, 20);
            this.cbCatalog.TabIndex = 3;
            this.cbCatalog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbCatalog_KeyDown);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(144, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Catalog";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(144, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(224, 72);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(192, 22);
            this.txtName.TabIndex = 5;
            this.txtName.Text = "";
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // yesbtn
            // 
            this.yesbtn.Location = new System.Drawing.Point(296, 112);
            this.yesbtn.Name = "yesbtn";
            this.yesbtn.Size = new System.Drawing.Size(56, 24);
            this.yesbtn.TabIndex = 24;
            this.yesbtn.Text = "OK";
            this.yesbtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // nobtn
            // 
            this.nobtn.Location = new System.Drawing.Point(360, 112);
            this.nobtn.Name = "nobtn";
            this.nobtn.Size = new System.Drawing.Size(56, 24);
            this.nobtn.TabIndex = 25;
            this.nobtn.Text = "Cancel";
            this.nobtn.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(368, 6);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(48, 24);
            this.button3.TabIndex = 26;
            this.button3.Text = "New";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // NewPartForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(426, 144);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.nobtn);
            this.Controls.Add(this.yesbtn);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbCatalog);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbLibrary);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewPartForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "加入至元件庫";
            this.Load += new System.EventHandler(this.NewPartForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void cbLibrary_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PartLibrary lib = cbLibrary.SelectedItem as PartLibrary ;
            if (lib == null)
            {
                this.cbCatalog.Items.Clear();
                return;
            }

            this.cbCatalog.Items.Clear();
            // The catalog combo is not a DropDownList, so the user can also type a catalog name
            // that is not in this list.
            this.cbCatalog.Items.AddRange(lib.Get_Catalog());

            if(this.cbCatalog.Items.Count > 0)
            {
                this.cbCatalog.SelectedIndex = 0;				
            }
            else
            {
                // With no catalogs, this default text means pressing OK creates a catalog by that
                // name.
                this.cbCatalog.Text = "Catalog";
            }
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Library = (PartLibrary)this.cbLibrary.SelectedItem;
            if ((this.Library == null))
            {
                
                  DevExpress.XtraEditors.XtraMessageBox.Show(this, _resText[1], _resText[0],
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return ;
            }

            if (this.cbCatalog.Text == "")
            {
                
                DevExpress.XtraEditors.XtraMessageBox.Show(this, _resText[2], _resText[0],
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The catalog is created here, before the name checks below, so it stays in the
            // library even if those checks stop the dialog.
            this.Catalog = this.Library.Get_Catalog(this.cbCatalog.Text);
            if (this.Catalog == null)
            {
                this.Catalog = this.Library.New_Catalog(this.cbCatalog.Text);				
            }

            if (this.txtName.Text == "")
            {
                
                DevExpress.XtraEditors.XtraMessageBox.Show(this,_resText[3], _resText[0],
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return ;
            }

            // This uses the same key test that makes Add_Part throw on a duplicate name.
            if (this.Catalog.Get_Part(this.txtName.Text) != null)
            {
                
                DevExpress.XtraEditors.XtraMessageBox.Show(this, _resText[4], _resText[0],
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            this.PartName = this.txtName.Text;
            // Remembered for the next dialog instance.
            _saveLib = this.Library;
            _saveCatalog = this.Catalog;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void txtName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the name box or the catalog box acts as a click on OK.
                yesbtn.PerformClick();
            }
        }

        private void cbCatalog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                yesbtn.PerformClick();
            }
        }

        /// <summary>
        /// Gets a file and name from NewLibraryDialog, writes the new library to that file and
        /// registers it with the service. Selecting it then fires the catalog refresh, which finds
        /// no catalogs and prefills the default catalog text.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            NewLibraryDialog dialog = new NewLibraryDialog();
            if(dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;
            
            PartLibrary lib = new PartLibrary();
            lib.SourceFile = dialog.LibraryFile;
            lib.Saved = false;
            lib.Name = dialog.LibraryName;
            lib.SaveToSourceFile();
            this._LibManager.Add_Library(lib);
            this.cbLibrary.Items.Add(lib);
            cbLibrary.SelectedItem = lib;
        }

		#region IRedrawAllContent Members

		public void RedrawAllContent()
		{
            Vallera.DalmeRio.Service.IPropertyService propertyService = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");

			// The resource base name ends with the UI language. For example, a UiLanguage of "en"
			// gives "Vallera.DalmeRio.Resource.en".
			string resFile = "Vallera.DalmeRio.Resource." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;            
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(resFile, this.GetType().Assembly);

            _resText[0] = resManager.GetString("Message");
            _resText[1] = resManager.GetString("Msg3");
            _resText[2] = resManager.GetString("Msg4");
            _resText[3] = resManager.GetString("Msg5");
            _resText[4] = resManager.GetString("Msg6");

            this.label1.Text = resManager.GetString("Library");
            this.label2.Text = resManager.GetString("Catalog");
            this.label3.Text = resManager.GetString("Name");

            this.button3.Text = resManager.GetString("New");

            this.Text = resManager.GetString("InsertToLibrary");
            this.yesbtn.Text = resManager.GetString("OK");
            this.nobtn.Text = resManager.GetString("Cancel");

            // The font family comes from the "SystemFontName" property, defaulting to "Tahoma",
            // and the form's current size is kept.
            this.Font = new Font((string)propertyService.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);

            UpdateAllFont(this.Controls);
		}

        /// <summary>
        /// Walks the controls recursively. A control whose font already equals the new form font
        /// gets that same font. Any other control keeps its own size but takes the form's family,
        /// so a 9.75pt label stays 9.75pt in the new family.
        /// </summary>
        private void UpdateAllFont(Control.ControlCollection list)
        {
            foreach (Control ctl in list)
            {
                if (ctl.Font.Equals(this.Font))
                {
                    ctl.Font = this.Font;
                }
                else
                {
                    ctl.Font = new Font(this.Font.Name, ctl.Font.Size);
                }

                if (ctl.Controls.Count > 0)
                {
                    this.UpdateAllFont(ctl.Controls);
                }

            }
        }
		#endregion

        private void NewPartForm_Load(object sender, System.EventArgs e)
        {
            // Texts load before the user can act, so _resText is filled by the time OK can be
            // pressed.
            this.RedrawAllContent();
        }
	}
}
