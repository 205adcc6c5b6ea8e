/*
 * Modal addressing dialog for a Fuji_Frenic5000 controller: the user picks a memory device
 * (register) of one data type and an address, and the result comes back through the Address
 * property. Setting Address fills the register list from the controller and preselects the entry
 * whose DeviceID matches the current address. When the user commits a different register, the
 * address range narrows to that device's limits. OK writes the choice back into the address and
 * asks the controller to render it as text, treating an empty string as invalid. Captions,
 * tooltips and error messages come from a per-language resource set loaded by RedrawAllContent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using System.Resources;

namespace Vallera.DalmeRio.Device.Fuji
{
    public class Fuji_Frenic5000_Dialog : Form, IRedrawAllContent
    {
        /// <summary>
        /// Prefix of the embedded resource base name; RedrawAllContent appends the UI language to
        /// it.
        /// </summary>
        const string ResNameSpace = "Vallera.DalmeRio.Device.Fuji.Resource.";
        #region Windows Form Designer generated code
        private Panel panel1;
        private NumericUpDown AddrUpDown;
        private Panel spanel;
        private NumericUpDown bitUpDown;
        private Label saddrlabel;
        private Label addrlabel;
        private ComboBox regcombo;
        private Label reglabel;
        private Panel panel2;
        private ToolTip toolTip1;
        private Button yesbtn;
        private Button nobtn;
        private System.ComponentModel.IContainer components;

        #endregion
        /// <summary>
        /// Localized strings for captions and error messages; assigned only in RedrawAllContent,
        /// which returns early without assigning it when no PropertyService is registered.
        /// </summary>
        private ResourceManager _rm;
        private Fuji_Frenic5000 _plc;
        /// <summary>
        /// Data type passed to SupportMemoryDevice to filter the register list, and stamped onto
        /// the address when OK succeeds.
        /// </summary>
        private int _supportDataType;

        public Fuji_Frenic5000_Dialog(Fuji_Frenic5000 plc, int supportDataType)
        {
            InitializeComponent();
            _plc = plc;
            _supportDataType = supportDataType;
            // Runs after InitializeComponent so the labels and tooltip it overwrites already
            // exist.
            RedrawAllContent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Fuji_Frenic5000_Dialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.AddrUpDown = new System.Windows.Forms.NumericUpDown();
            this.spanel = new System.Windows.Forms.Panel();
            this.bitUpDown = new System.Windows.Forms.NumericUpDown();
            this.saddrlabel = new System.Windows.Forms.Label();
            this.addrlabel = new System.Windows.Forms.Label();
            this.regcombo = new System.Windows.Forms.ComboBox();
            this.reglabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.yesbtn = new System.Windows.Forms.Button();
            this.nobtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).BeginInit();
            this.spanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.AddrUpDown);
            this.panel1.Controls.Add(this.spanel);
            this.panel1.Controls.Add(this.addrlabel);
            this.panel1.Controls.Add(this.regcombo);
            this.panel1.Controls.Add(this.reglabel);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 130);
            this.panel1.TabIndex = 3;
            // 
            // AddrUpDown
            // 
            this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddrUpDown.Location = new System.Drawing.Point(88, 42);
            this.AddrUpDown.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.AddrUpDown.Name = "AddrUpDown";
            this.AddrUpDown.Size = new System.Drawing.Size(89, 22);
            this.AddrUpDown.TabIndex = 8;
            // 
            // spanel
            // 
            this.spanel.BackColor = System.Drawing.Color.Transparent;
            this.spanel.Controls.Add(this.bitUpDown);
            this.spanel.Controls.Add(this.saddrlabel);
            this.spanel.Location = new System.Drawing.Point(24, 69);
            this.spanel.Name = "spanel";
            this.spanel.Size = new System.Drawing.Size(160, 35);
            this.spanel.TabIndex = 5;
            this.spanel.Visible = false;
            // 
            // bitUpDown
            // 
            this.bitUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bitUpDown.Location = new System.Drawing.Point(64, 7);
            this.bitUpDown.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.bitUpDown.Name = "bitUpDown";
            this.bitUpDown.Size = new System.Drawing.Size(89, 22);
            this.bitUpDown.TabIndex = 1;
            // 
            // saddrlabel
            // 
            this.saddrlabel.Font = new System.Drawing.Font("細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.saddrlabel.Location = new System.Drawing.Point(0, 7);
            this.saddrlabel.Name = "saddrlabel";
            this.saddrlabel.Size = new System.Drawing.Size(64, 21);
            this.saddrlabel.TabIndex = 0;
            this.saddrlabel.Text = "Bit";
            this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // addrlabel
            // 
            this.addrlabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addrlabel.Location = new System.Drawing.Point(24, 42);
            this.addrlabel.Name = "addrlabel";
            this.addrlabel.Size = new System.Drawing.Size(64, 20);
            this.addrlabel.TabIndex = 3;
            this.addrlabel.Text = "Address";
            this.addrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // regcombo
            // 
            this.regcombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regcombo.Location = new System.Drawing.Point(88, 14);
            this.regcombo.Name = "regcombo";
            this.regcombo.Size = new System.Drawing.Size(90, 21);
            this.regcombo.TabIndex = 2;
            this.regcombo.SelectionChangeCommitted += new System.EventHandler(this.regcombo_SelectionChangeCommitted);
            // 
            // reglabel
            // 
            this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reglabel.Location = new System.Drawing.Point(24, 14);
            this.reglabel.Name = "reglabel";
            this.reglabel.Size = new System.Drawing.Size(64, 21);
            this.reglabel.TabIndex = 1;
            this.reglabel.Text = "Register";
            this.reglabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Controls.Add(this.yesbtn);
            this.panel2.Controls.Add(this.nobtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 107);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(222, 21);
            this.panel2.TabIndex = 7;
            // 
            // yesbtn
            // 
            this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
            this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
            this.yesbtn.Location = new System.Drawing.Point(176, 0);
            this.yesbtn.Name = "yesbtn";
            this.yesbtn.Size = new System.Drawing.Size(24, 21);
            this.yesbtn.TabIndex = 2;
            this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
            // 
            // nobtn
            // 
            this.nobtn.BackColor = System.Drawing.SystemColors.Control;
            this.nobtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.nobtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
            this.nobtn.Location = new System.Drawing.Point(200, 0);
            this.nobtn.Name = "nobtn";
            this.nobtn.Size = new System.Drawing.Size(24, 21);
            this.nobtn.TabIndex = 3;
            // 
            // Fuji_Frenic5000_Dialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(224, 130);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "Fuji_Frenic5000_Dialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Addressing";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).EndInit();
            this.spanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private PlcAddress _address = PlcAddress.Empty;
        /// <summary>
        /// Setting this is what fills the register list; after OK it holds the chosen device,
        /// address and data type.
        /// </summary>
        public PlcAddress Address
        {
            get { return _address; }
            set
            {
                _address = value;
                Internal_Update();
            }
        }

        private void Internal_Update()
        {
            IMemoryDevice[] mds = _plc.SupportMemoryDevice(_supportDataType);
            regcombo.Items.Clear();
            foreach (IMemoryDevice md in mds)
            {
                regcombo.Items.Add(md);
            }
            // An address of another data type leaves the list unselected and the up-down values
            // untouched.
            if (_address.DataType != _supportDataType)
            {
                return;
            }
            foreach (IMemoryDevice md in regcombo.Items)
            {
                if (md.DeviceID == _address.DeviceID)
                {
                    regcombo.SelectedItem = md;
                    break;
                }
            }
            // NumericUpDown throws when Value falls outside Minimum..Maximum; here the ranges are
            // whatever was last set, initially 0..999999999 for the address and 0..15 for the bit.
            if (regcombo.SelectedIndex != -1)
            {
                AddrUpDown.Value = _address.Address;
                bitUpDown.Value = _address.SubAddress;
            }
            else
            {
                AddrUpDown.Value = 0;
                bitUpDown.Value = 0;
            }
        }
        
        /// <summary>
        /// Raised only by a user's choice, not by the programmatic selection in Internal_Update. It
        /// narrows the address range to the device's limits and resets the value to the minimum, so
        /// limits of 100..199 give a value of 100.
        /// </summary>
        private void regcombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (regcombo.SelectedIndex == -1)
            {
                AddrUpDown.Maximum = 0;
                AddrUpDown.Minimum = 0;
                spanel.Visible = false;
                return;
            }
            AbstractMemoryDevice amd = (AbstractMemoryDevice)regcombo.SelectedItem;
            AddrUpDown.Maximum = amd.Address_Max;
            AddrUpDown.Minimum = amd.Address_Min;
            AddrUpDown.Value = amd.Address_Min;
        }

        /// <summary>
        /// Validates in two steps: a register must be selected, then the controller must produce
        /// non-empty text for the assembled address; either failure shows a localized message and
        /// keeps the dialog open.
        /// </summary>
        private void yesbtn_Click(object sender, EventArgs e)
        {
            if (regcombo.SelectedIndex == -1)
            {
                MessageBox.Show(this, _rm.GetString("ErrorMsg0"),
                    _rm.GetString("ErrorMsg2"));
                return;
            }
            AbstractMemoryDevice amd = (AbstractMemoryDevice)regcombo.SelectedItem;
            _address.DeviceID = amd.DeviceID;
            _address.Address = (int)AddrUpDown.Value;
            _address.DataType = _supportDataType;
            if (_plc.ConvertToString(_address) == "")
            {
                MessageBox.Show(this, _rm.GetString("ErrorMsg1"),
                    _rm.GetString("ErrorMsg2"));
                return;
            }
            // The caller reads this result; the Cancel button closes the dialog with Cancel
            // through the DialogResult set in the designer.
            DialogResult = DialogResult.OK;
            Close();
        }

        #region IRedrawAllContent 成員
        /// <summary>
        /// Loads the resource set named by the prefix plus the current UI language and reapplies
        /// the title, labels and button tooltips; if PropertyService is missing, the designer texts
        /// stay.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            if (ps == null)
            {
                return;
            }
            string name = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            _rm = new ResourceManager(name, GetType().Assembly);

            this.Text = _rm.GetString("TitleName");
            this.reglabel.Text = _rm.GetString("RegName");
            this.addrlabel.Text = _rm.GetString("AddrName");

            this.toolTip1.SetToolTip(yesbtn, _rm.GetString("OKName"));
            this.toolTip1.SetToolTip(nobtn, _rm.GetString("NOName"));
        }

        #endregion
    }
}
