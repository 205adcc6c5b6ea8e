/*
 * A modal picker that builds a PlcAddress for one data type. The constructor loads localized
 * texts, then Internal_Update fills the register list from
 * _plc.SupportMemoryDevice(_supportDataType). Assigning Address reruns Internal_Update, which
 * selects the matching register and restores the stored values. Each register change runs
 * regcombo_SelectedIndexChanged, which sets the address range and decides whether the bit box is
 * shown. On OK, yesbtn_Click copies the controls into _address and lets _plc check the result,
 * closing with DialogResult.OK only if the check passes; the caller then reads Address.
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
    /// <summary>
    /// Address picker for Fuji_SPH. It lists the register types the controller supports for one
    /// data type. It returns the chosen device, the word address and, when a bit is taken from a
    /// word register, the bit number.
    /// </summary>
    public class Fuji_SPH_Dialog : Form, IRedrawAllContent
    {
        /// <summary>
        /// Prefix of the resource set names; a language name is appended to it, "ENG" by default.
        /// </summary>
        const string ResNameSpace = "Vallera.DalmeRio.Device.Fuji.Resource.";

        #region Windows Form Designer generated code
        private Panel panel1;
        private Panel spanel;
        private NumericUpDown bitUpDown;
        private Label saddrlabel;
        private Label addrlabel;
        private ComboBox regcombo;
        private Label reglabel;
        private Panel panel2;
        private Button yesbtn;
        private Button nobtn;
        private NumericUpDown AddrUpDown;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Supplies the register list and the final address check; Internal_Update calls it from
        /// the constructor, so it must be usable there.
        /// </summary>
        private Fuji_SPH _plc;
        /// <summary>
        /// Data type the dialog asks for; the value 1 combined with a register whose type is not 1
        /// turns on the bit box.
        /// </summary>
        private int _supportDataType;
        /// <summary>
        /// Starts on the English set so the error messages in yesbtn_Click still have texts when
        /// RedrawAllContent returns early.
        /// </summary>
        private ResourceManager RM = new ResourceManager(ResNameSpace + "ENG", typeof(Fuji_SPH_Dialog).Assembly);

        public Fuji_SPH_Dialog(Fuji_SPH plc, int supportDataType)
        {
            InitializeComponent();
            // RedrawAllContent runs before _plc is stored. This order only works while it touches
            // just labels and resources.
            RedrawAllContent();
            _plc = plc;
            _supportDataType = supportDataType;
            // _address is still PlcAddress.Empty here, so this only fills the register list. A
            // later Address assignment selects the matching entry.
            Internal_Update();
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1, before the base form.
        /// </summary>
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Fuji_SPH_Dialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.AddrUpDown = new System.Windows.Forms.NumericUpDown();
            this.spanel = new System.Windows.Forms.Panel();
            this.bitUpDown = new System.Windows.Forms.NumericUpDown();
            this.saddrlabel = new System.Windows.Forms.Label();
            this.addrlabel = new System.Windows.Forms.Label();
            this.regcombo = new System.Windows.Forms.ComboBox();
            this.reglabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.yesbtn = new System.Windows.Forms.Button();
            this.nobtn = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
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
            this.panel1.Size = new System.Drawing.Size(224, 131);
            this.panel1.TabIndex = 2;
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
            this.regcombo.SelectedIndexChanged += new System.EventHandler(this.regcombo_SelectedIndexChanged);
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
            this.panel2.Location = new System.Drawing.Point(0, 108);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(222, 21);
            this.panel2.TabIndex = 7;
            // 
            // yesbtn
            // 
            this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
            this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
            this.yesbtn.Location = new System.Drawing.Point(173, 0);
            this.yesbtn.Name = "yesbtn";
            this.yesbtn.Size = new System.Drawing.Size(24, 21);
            this.yesbtn.TabIndex = 0;
            this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
            // 
            // nobtn
            // 
            this.nobtn.BackColor = System.Drawing.SystemColors.Control;
            this.nobtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.nobtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
            this.nobtn.Location = new System.Drawing.Point(197, 0);
            this.nobtn.Name = "nobtn";
            this.nobtn.Size = new System.Drawing.Size(24, 21);
            this.nobtn.TabIndex = 1;
            // 
            // Fuji_SPH_Dialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(224, 131);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "Fuji_SPH_Dialog";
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

        /// <summary>
        /// Holds what the caller assigned until yesbtn_Click writes the chosen device, address,
        /// data type and bit into it.
        /// </summary>
        private PlcAddress _address = PlcAddress.Empty;
        public PlcAddress Address
        {
            get { return _address; }
            set
            {
                // Setting Address reloads the list and moves the controls to the stored device,
                // address and bit.
                _address = value;
                Internal_Update();
            }
        }

        /// <summary>
        /// Rebuilds the list on every call, so the entries are those _plc reports for
        /// _supportDataType at that moment.
        /// </summary>
        private void Internal_Update()
        {
            IMemoryDevice[] mds = _plc.SupportMemoryDevice(_supportDataType);
            regcombo.Items.Clear();
            foreach (IMemoryDevice md in mds)
            {
                regcombo.Items.Add(md);
            }
            // Clearing the selection can raise SelectedIndexChanged, which collapses the address
            // range to 0.
            regcombo.SelectedItem = null;
            // An address of another data type leaves no register selected.
            if (_address.DataType == _supportDataType)
            {
                // Registers are matched by DeviceID only, and the first match ends the search.
                for (int i = 0; i < regcombo.Items.Count; i++)
                {
                    if (((AbstractMemoryDevice)regcombo.Items[i]).DeviceID ==
                        _address.DeviceID)
                    {
                        // This raises SelectedIndexChanged, which sets the device's range and
                        // resets both values. The stored values must be written after it, or they
                        // would be overwritten or checked against the old range.
                        regcombo.SelectedIndex = i;
                        break;
                    }
                }
                // Still -1 here means no listed register has the stored DeviceID.
                if (regcombo.SelectedIndex != -1)
                {
                    // Both values must lie inside the ranges the handler just set. NumericUpDown
                    // throws ArgumentOutOfRangeException otherwise, e.g. a stored address 500
                    // against a register whose Address_Max is 255.
                    AddrUpDown.Value = _address.Address;
                    bitUpDown.Value = _address.SubAddress;
                }
                else
                {
                    // With no match the range is 0 to 0, so 0 is the only value that fits.
                    AddrUpDown.Value = 0;
                    bitUpDown.Value = 0;
                }
            }
        }

        #region IRedrawAllContent 成員
        /// <summary>
        /// Can be called again after construction to switch language, since it rebuilds RM and
        /// every text it sets.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            if (ps == null)
            {
                // Without the property service the designer texts stay and RM keeps its English set.
                return;
            }
            // The resource set name is the namespace prefix followed by the current UI language.
            string name = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            RM = new ResourceManager(name, GetType().Assembly);

            this.Text = RM.GetString("TitleName");
            this.reglabel.Text = RM.GetString("RegName");
            this.addrlabel.Text = RM.GetString("AddrName");

            this.toolTip1.SetToolTip(yesbtn, RM.GetString("OKName"));
            this.toolTip1.SetToolTip(nobtn, RM.GetString("NOName"));
        }

        #endregion

        /// <summary>
        /// Runs for user picks and also for the SelectedItem and SelectedIndex assignments in
        /// Internal_Update.
        /// </summary>
        private void regcombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (regcombo.SelectedIndex == -1)
            {
                // A 0 to 0 range forces the address value to 0 while nothing is selected.
                AddrUpDown.Maximum = 0;
                AddrUpDown.Minimum = 0;
                spanel.Visible = false;
                return;
            }
            AbstractMemoryDevice amd = (AbstractMemoryDevice)regcombo.SelectedItem;
            AddrUpDown.Maximum = amd.Address_Max;
            AddrUpDown.Minimum = amd.Address_Min;
            // Starting at the register's lowest address keeps a value from the previous register
            // from carrying over.
            AddrUpDown.Value = amd.Address_Min;
            // The bit box is shown only when a bit address is requested from a register whose own
            // data type is not 1.
            if (amd.DataType != 1 &&
                _supportDataType == 1)
            {
                spanel.Visible = true;
                // The highest bit is one less than the register width, e.g. 16 bits gives bits 0
                // to 15.
                bitUpDown.Maximum = amd.NumberOfBits - 1;
                bitUpDown.Minimum = 0;
                bitUpDown.Value = 0;
            }
            else
            {
                // A 0 to 0 range pins the hidden bit value to 0, matching the SubAddress that
                // yesbtn_Click writes in this case.
                spanel.Visible = false;
                bitUpDown.Maximum = 0;
                bitUpDown.Minimum = 0;
                bitUpDown.Value = 0;
            }
        }

        /// <summary>
        /// Validates in two steps: a register must be chosen, and then _plc must be able to format
        /// the built address.
        /// </summary>
        private void yesbtn_Click(object sender, EventArgs e)
        {
            // With no register chosen, ErrorMsg0 is shown under the ErrorMsg2 title and the dialog
            // stays open.
            if (regcombo.SelectedIndex == -1)
            {
                MessageBox.Show(this, RM.GetString("ErrorMsg0"),
                    RM.GetString("ErrorMsg2"));
                return;
            }
            AbstractMemoryDevice amd = (AbstractMemoryDevice)regcombo.SelectedItem;
            _address.DeviceID = amd.DeviceID;
            // The cast fits in int because the range comes from the register limits, and the
            // designer caps the box at 999999999.
            _address.Address = (int)AddrUpDown.Value;
            _address.DataType = _supportDataType;
            if (amd.DataType != 1 &&
                _supportDataType == 1)
            {
                _address.SubAddress = (int)bitUpDown.Value;
            }
            else
            {
                // Outside the bit-from-word case the bit number is forced to 0.
                _address.SubAddress = 0;
            }
            // An empty string from ConvertToString means the controller rejects this address, and
            // the dialog stays open.
            if (_plc.ConvertToString(_address) == "")
            {
                MessageBox.Show(this, RM.GetString("ErrorMsg1"),
                    RM.GetString("ErrorMsg2"));
                return;
            }
            // Cancel needs no handler, because nobtn's DialogResult closes the form.
            DialogResult = DialogResult.OK;
            // The caller sees OK only on this path.
            Close();
        }
    }
}
