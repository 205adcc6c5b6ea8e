/*
 * Provides the modal dialog for choosing an HMI_F7000 address. The user picks a memory device from
 * those the controller reports for one data type, then an address, and for some devices a
 * sub-address or a named element. Construction first loads the named elements from an embedded XML
 * resource, then sets every text from localized resources, then fills the device list. Assigning
 * Address refills the device list and loads the controls from the stored address. Choosing a
 * device resets the address range and decides which inputs are shown. The confirm button writes
 * the inputs back into the stored address and closes with OK only once the controller can format
 * it.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.HMI_F7000
{
    public class HMI_F7000_Dialog : System.Windows.Forms.Form, IRedrawAllContent
    {
        private const string ResNameSpace = "Vallera.DalmeRio.Device.HMI_F7000.Resource_";

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel spanel;
        private System.Windows.Forms.NumericUpDown bitUpDown;
        private System.Windows.Forms.Label saddrlabel;
        private System.Windows.Forms.Label addrlabel;
        private System.Windows.Forms.ComboBox regcombo;
        private System.Windows.Forms.Label reglabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button yesbtn;
        private System.Windows.Forms.Button nobtn;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.NumericUpDown AddrUpDown;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// One entry of comboBox1. Value is what gets stored as the address for device 64, and Name
        /// is the text shown in the list, because ToString returns it.
        /// </summary>
        private class Element
        {
            public int Value;

            public override string ToString()
            {
                return Name;
            }

            public string Name = "";
        }

        /// <summary>
        /// Each assignment reruns Internal_Update, which rebuilds the device list and reselects
        /// from the new value. yesbtn_Click writes its result straight into the stored address.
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

        private PlcAddress _address = PlcAddress.Empty;
        private HMI_F7000 _plc;
        /// <summary>
        /// The data type this dialog edits. It decides which devices the controller lists, whether
        /// a stored address is loaded into the controls, and whether the sub-address panel can
        /// appear.
        /// </summary>
        private int _supportDataType;

        public HMI_F7000_Dialog(HMI_F7000 plc, int supportDataType)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Elements must be loaded before RedrawAllContent, which renames each one from the
            // resources. Internal_Update runs last because it needs _plc.
            Internal_LoadElement();
            this.RedrawAllContent();
            _plc = plc;
            _supportDataType = supportDataType;
            Internal_Update();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HMI_F7000_Dialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.spanel = new System.Windows.Forms.Panel();
            this.bitUpDown = new System.Windows.Forms.NumericUpDown();
            this.saddrlabel = new System.Windows.Forms.Label();
            this.addrlabel = new System.Windows.Forms.Label();
            this.regcombo = new System.Windows.Forms.ComboBox();
            this.reglabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.yesbtn = new System.Windows.Forms.Button();
            this.nobtn = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.AddrUpDown = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.spanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.spanel);
            this.panel1.Controls.Add(this.addrlabel);
            this.panel1.Controls.Add(this.regcombo);
            this.panel1.Controls.Add(this.reglabel);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.AddrUpDown);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(299, 155);
            this.panel1.TabIndex = 2;
            // 
            // spanel
            // 
            this.spanel.BackColor = System.Drawing.Color.Transparent;
            this.spanel.Controls.Add(this.bitUpDown);
            this.spanel.Controls.Add(this.saddrlabel);
            this.spanel.Location = new System.Drawing.Point(24, 80);
            this.spanel.Name = "spanel";
            this.spanel.Size = new System.Drawing.Size(264, 40);
            this.spanel.TabIndex = 5;
            this.spanel.Visible = false;
            // 
            // bitUpDown
            // 
            this.bitUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bitUpDown.Location = new System.Drawing.Point(64, 8);
            this.bitUpDown.Maximum = new System.Decimal(new int[] {
																	  15,
																	  0,
																	  0,
																	  0});
            this.bitUpDown.Name = "bitUpDown";
            this.bitUpDown.Size = new System.Drawing.Size(192, 22);
            this.bitUpDown.TabIndex = 1;
            // 
            // saddrlabel
            // 
            this.saddrlabel.Font = new System.Drawing.Font("MingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.saddrlabel.Location = new System.Drawing.Point(0, 8);
            this.saddrlabel.Name = "saddrlabel";
            this.saddrlabel.Size = new System.Drawing.Size(64, 24);
            this.saddrlabel.TabIndex = 0;
            this.saddrlabel.Text = "Bit";
            this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // addrlabel
            // 
            this.addrlabel.Font = new System.Drawing.Font("MingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.addrlabel.Location = new System.Drawing.Point(24, 48);
            this.addrlabel.Name = "addrlabel";
            this.addrlabel.Size = new System.Drawing.Size(64, 24);
            this.addrlabel.TabIndex = 3;
            this.addrlabel.Text = "Address";
            this.addrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // regcombo
            // 
            this.regcombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regcombo.Location = new System.Drawing.Point(88, 16);
            this.regcombo.Name = "regcombo";
            this.regcombo.Size = new System.Drawing.Size(192, 20);
            this.regcombo.TabIndex = 2;
            this.regcombo.SelectedIndexChanged += new System.EventHandler(this.regcombo_SelectedIndexChanged);
            // 
            // reglabel
            // 
            this.reglabel.Font = new System.Drawing.Font("MingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.reglabel.Location = new System.Drawing.Point(24, 16);
            this.reglabel.Name = "reglabel";
            this.reglabel.Size = new System.Drawing.Size(64, 24);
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
            this.panel2.Location = new System.Drawing.Point(0, 129);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(297, 24);
            this.panel2.TabIndex = 7;
            // 
            // yesbtn
            // 
            this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
            this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
            this.yesbtn.Location = new System.Drawing.Point(248, 0);
            this.yesbtn.Name = "yesbtn";
            this.yesbtn.Size = new System.Drawing.Size(24, 24);
            this.yesbtn.TabIndex = 0;
            this.yesbtn.UseVisualStyleBackColor = false;
            this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
            // 
            // nobtn
            // 
            this.nobtn.BackColor = System.Drawing.SystemColors.Control;
            this.nobtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.nobtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
            this.nobtn.Location = new System.Drawing.Point(272, 0);
            this.nobtn.Name = "nobtn";
            this.nobtn.Size = new System.Drawing.Size(24, 24);
            this.nobtn.TabIndex = 1;
            this.nobtn.UseVisualStyleBackColor = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.comboBox1.Location = new System.Drawing.Point(88, 46);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(192, 24);
            this.comboBox1.TabIndex = 9;
            this.comboBox1.Visible = false;
            // 
            // AddrUpDown
            // 
            this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AddrUpDown.Location = new System.Drawing.Point(88, 48);
            this.AddrUpDown.Maximum = new System.Decimal(new int[] {
																	   999999999,
																	   0,
																	   0,
																	   0});
            this.AddrUpDown.Name = "AddrUpDown";
            this.AddrUpDown.Size = new System.Drawing.Size(192, 22);
            this.AddrUpDown.TabIndex = 8;
            // 
            // HMI_F7000_Dialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(299, 155);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "HMI_F7000_Dialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Addressing";
            this.panel1.ResumeLayout(false);
            this.spanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void Internal_LoadElement()
        {
            // Each child of the root element becomes one Element, read from its Name and Value
            // children. Other tags are ignored, and a missing Value leaves 0. A missing stream or
            // a non-integer Value throws and aborts construction.
            Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Device.HMI_F7000.Element.xml");
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            foreach (XmlNode node1 in document.DocumentElement.ChildNodes)
            {
                Element element = new Element();
                foreach (XmlNode node in node1.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "Name":
                            element.Name = node.InnerText;
                            break;
                        case "Value":
                            element.Value = Convert.ToInt32(node.InnerText);
                            break;
                    }
                }
                comboBox1.Items.Add(element);
            }
        }

        /// <summary>
        /// Maps a stored Value back to its list position by linear search. It returns the first
        /// match or -1, and -1 clears the selection when assigned to SelectedIndex.
        /// </summary>
        private int FindElement(int index)
        {
            foreach (Element element in comboBox1.Items)
            {
                if (element.Value == index)
                {
                    return comboBox1.Items.IndexOf(element);
                }
            }
            return -1;
        }

        private void Internal_Update()
        {
            IMemoryDevice[] devices = _plc.SupportMemoryDevice(_supportDataType);
            regcombo.Items.Clear();
            foreach (IMemoryDevice device in devices)
            {
                regcombo.Items.Add(device);
            }
            regcombo.SelectedItem = null;
            int i;
            // An address is loaded into the controls only when its data type matches; otherwise
            // the inputs keep their current values.
            if (_address.DataType == _supportDataType)
            {
                for (i = 0; i < regcombo.Items.Count; i++)
                {
                    if (((AbstractMemoryDevice) (regcombo.Items[i])).DeviceID == _address.DeviceID)
                    {
                        // Selecting an item fires regcombo_SelectedIndexChanged, which sets
                        // AddrUpDown's range and resets its value to the minimum. The stored
                        // address is therefore assigned afterwards and must lie inside that
                        // device's range.
                        regcombo.SelectedIndex = i;
                        break;
                    }
                }
                if (regcombo.SelectedIndex != -1)
                {
                    AddrUpDown.Value = _address.Address;
                    bitUpDown.Value = _address.SubAddress;
                    // For device 64 the address is shown as the matching element. A Value with no
                    // matching element leaves the list unselected.
                    if (_address.DeviceID == 64)
                    {
                        comboBox1.SelectedIndex = FindElement(_address.Address);
                    }
                }
                else
                {
                    AddrUpDown.Value = 0;
                    bitUpDown.Value = 0;
                }
            }
        }

        private ResourceManager RM;

        public void RedrawAllContent()
        {
            // Without a property service the method returns before changing anything, so the
            // designer texts stay and the error strings remain null.
            IPropertyService propService = (IPropertyService) ServiceManager.GetService("PropertyService");
            if (propService == null)
            {
                return;
            }

            // The resource base name is the prefix plus the UI language. For example, language
            // "en" gives Vallera.DalmeRio.Device.HMI_F7000.Resource_en.
            string ns = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            RM = new ResourceManager(ns, GetType().Assembly);
            Text = RM.GetString("TitleName");

            reglabel.Text = RM.GetString("RegName");
            addrlabel.Text =  RM.GetString("AddrName");
            toolTip1.SetToolTip(yesbtn, RM.GetString("OKName"));
            toolTip1.SetToolTip(nobtn, RM.GetString("NOName"));

            _error1 = RM.GetString("Error1");
            _error2 = RM.GetString("Error2");
            _error3 = RM.GetString("Error3");
            // Each element is renamed from the key Element_ plus its Value, so Value 3 reads
            // Element_3. This replaces the Name taken from the XML.
            foreach (Element element in comboBox1.Items)
            {
                element.Name = RM.GetString("Element_" + element.Value);
            }
        }

        /// <summary>
        /// _error1 serves as the message-box caption. _error2 is shown when no device is chosen,
        /// and _error3 when no element is chosen or the controller cannot format the address.
        /// </summary>
        private string _error1;
        private string _error2;
        private string _error3;

        private void regcombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no device selected, the address range collapses to 0 and both optional inputs
            // are hidden.
            if (regcombo.SelectedIndex == -1)
            {
                AddrUpDown.Maximum = 0;
                AddrUpDown.Minimum = 0;

                spanel.Visible = false;
                comboBox1.Visible = false;
                return;
            }

            AbstractMemoryDevice device = (AbstractMemoryDevice) (regcombo.SelectedItem);

            AddrUpDown.Maximum = device.Address_Max;
            AddrUpDown.Minimum = device.Address_Min;
            AddrUpDown.Value = device.Address_Min;

            // Device 64 swaps the numeric address box for the element list, which sits in the same
            // place.
            comboBox1.Visible = device.DeviceID == 64;
            AddrUpDown.Visible = !(device.DeviceID == 64);
  
            // The sub-address panel appears only when data type 1 is requested from a device of
            // another type. For example, NumberOfBits 16 allows sub-addresses 0 to 15. Otherwise
            // the sub-address is pinned to 0.
            if (device.DataType != 1 && _supportDataType == 1)
            {
                spanel.Visible = true;
                bitUpDown.Maximum = device.NumberOfBits - 1;
                bitUpDown.Minimum = 0;
                bitUpDown.Value = 0;
            }
            else
            {
                spanel.Visible = false;
                bitUpDown.Maximum = 0;
                bitUpDown.Minimum = 0;
                bitUpDown.Value = 0;
            }
        }

        private void yesbtn_Click(object sender, EventArgs e)
        {
            // Each failed check shows a message and returns without setting DialogResult, so the
            // dialog stays open.
            if (regcombo.SelectedIndex == -1)
            {
                MessageBox.Show(this, _error2, _error1);
                return;
            }

            AbstractMemoryDevice device = (AbstractMemoryDevice) (regcombo.SelectedItem);
            // The stored address is edited in place before the later checks run, so a rejected
            // attempt leaves these values in it until the next try.
            _address.DeviceID = device.DeviceID;

            if (device.DeviceID == 64)
            {
                if (comboBox1.SelectedItem == null)
                {
                    MessageBox.Show(this, _error3, _error1);
                    return;
                }

                _address.Address = ((Element) (comboBox1.SelectedItem)).Value;
            }
            else
            {
                _address.Address = (int) AddrUpDown.Value;
            }

            _address.DataType = _supportDataType;

            // This is the same condition that shows the sub-address panel, so a hidden bit box
            // never supplies a value.
            if (device.DataType != 1 && _supportDataType == 1)
            {
                _address.SubAddress = (int) bitUpDown.Value;
            }
            else
            {
                _address.SubAddress = 0;
            }

            // The controller's formatter is the final check: an empty string means it rejected the
            // address.
            if (_plc.ConvertToString(_address) == "")
            {
                MessageBox.Show(this, _error3, _error1);
                return;
            }

            // Setting DialogResult before Close makes ShowDialog return OK. The cancel button
            // closes the dialog through its own DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
