/*
 * Lets a user pick or edit a PLC address through a small fixed tool-window form. Internal_Update
 * lists the memory devices that the driver in _plc supports for the given data type, selects the
 * one matching the current address, shows the panels that device kind needs and decodes the packed
 * address into the input controls. Choosing another file type resets the address to that device's
 * minimums and reruns Internal_Update. The confirm button packs the controls back into the
 * address, checks it through the driver and closes with OK, while RedrawAllContent reloads label
 * texts and error messages for the current UI language.
 */
namespace Vallera.DalmeRio.Device.AllenBradley
{
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// The result lives in Address; DialogResult becomes OK only when yesbtn_Click accepts the
    /// input, and nobtn closes with Cancel.
    /// </summary>
    public class AllenBradley_DF1_Dialog : Form, IRedrawAllContent
    {
        /// <summary>
        /// Prefix of the resource base name; RedrawAllContent appends the UI language to it, so
        /// each language needs its own resource set under this namespace.
        /// </summary>
        private const string ResNameSpace = "Vallera.DalmeRio.Device.AllenBradley.Resource.";
        private Panel panel1;
        private Label addrlabel;
        private Label reglabel;
        private Panel panel2;
        private Button yesbtn;
        private Button nobtn;
        private ToolTip toolTip1;
        private IContainer components;
        private AllenBradley_DF1 _plc;
        private Label label1;
        private Label label2;
        private Label saddrlabel;
        private Label label3;
        private Label label4;
        private NumericUpDown nudFileNo;
        private ComboBox cbFileType;
        private Panel panelFileNo;
        private Panel panelSlot;
        private NumericUpDown nudSlot;
        private NumericUpDown nudWordNo;
        private NumericUpDown nudBit;
        private Panel panelBit;
        private Panel panelSub;
        private ComboBox cbSubElement;
        private Panel panelElement;
        private NumericUpDown nudElement;
        private Panel panelWordNo;
        /// <summary>
        /// Passed to SupportMemoryDevice and stored into DataType; the value 1 turns on bit
        /// addressing, showing the bit panel for IO and general devices and listing BitElements for
        /// special devices.
        /// </summary>
        private int _supportDataType;
        private ResourceManager RM;

        /// <summary>
        /// Setting Address rebuilds the whole dialog from the new value; the getter returns the
        /// working copy that the file type handler and confirm button change.
        /// </summary>
        public PlcAddress Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
                Internal_Update();
            }
        }

        private PlcAddress _address = PlcAddress.Empty;
        /// <summary>
        /// _ErrorMsg0 is shown when no file type is chosen, _ErrorMsg1 when a sub element is
        /// missing or the driver gives empty text, and _ErrorMsg2 is the caption of both; all stay
        /// empty until RedrawAllContent finds the property service.
        /// </summary>
        private string _ErrorMsg0 = "";
        private string _ErrorMsg1 = "";
        private string _ErrorMsg2 = "";

        /// <summary>
        /// Order matters: controls must exist before RedrawAllContent sets their texts, and _plc
        /// and _supportDataType must be set before Internal_Update queries the driver.
        /// </summary>
        public AllenBradley_DF1_Dialog(AllenBradley_DF1 plc, int supportDataType)
        {
            InitializeComponent();
            RedrawAllContent();
            _plc = plc;
            _supportDataType = supportDataType;
            Internal_Update();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The slot and file number panels share one position, as do the word
        /// number and element panels and the bit and sub panels, so the SetPanelStyle methods show
        /// at most one of each pair.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager resources = new ResourceManager(typeof(AllenBradley_DF1_Dialog));
            this.panel1 = new Panel();
            this.cbFileType = new ComboBox();
            this.reglabel = new Label();
            this.panel2 = new Panel();
            this.yesbtn = new Button();
            this.nobtn = new Button();
            this.panelFileNo = new Panel();
            this.addrlabel = new Label();
            this.nudFileNo = new NumericUpDown();
            this.panelWordNo = new Panel();
            this.label2 = new Label();
            this.nudWordNo = new NumericUpDown();
            this.panelBit = new Panel();
            this.nudBit = new NumericUpDown();
            this.saddrlabel = new Label();
            this.panelSlot = new Panel();
            this.label1 = new Label();
            this.nudSlot = new NumericUpDown();
            this.panelElement = new Panel();
            this.nudElement = new NumericUpDown();
            this.label4 = new Label();
            this.panelSub = new Panel();
            this.cbSubElement = new ComboBox();
            this.label3 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelFileNo.SuspendLayout();
            ((ISupportInitialize)(this.nudFileNo)).BeginInit();
            this.panelWordNo.SuspendLayout();
            ((ISupportInitialize)(this.nudWordNo)).BeginInit();
            this.panelBit.SuspendLayout();
            ((ISupportInitialize)(this.nudBit)).BeginInit();
            this.panelSlot.SuspendLayout();
            ((ISupportInitialize)(this.nudSlot)).BeginInit();
            this.panelElement.SuspendLayout();
            ((ISupportInitialize)(this.nudElement)).BeginInit();
            this.panelSub.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbFileType);
            this.panel1.Controls.Add(this.reglabel);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panelFileNo);
            this.panel1.Controls.Add(this.panelWordNo);
            this.panel1.Controls.Add(this.panelBit);
            this.panel1.Controls.Add(this.panelSlot);
            this.panel1.Controls.Add(this.panelElement);
            this.panel1.Controls.Add(this.panelSub);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(194, 184);
            this.panel1.TabIndex = 2;
            // 
            // cbFileType
            // 
            this.cbFileType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFileType.Location = new Point(88, 14);
            this.cbFileType.Name = "cbFileType";
            this.cbFileType.Size = new Size(90, 21);
            this.cbFileType.TabIndex = 2;
            this.cbFileType.SelectionChangeCommitted += new EventHandler(this.cbFileType_SelectionChangeCommitted);
            // 
            // reglabel
            // 
            this.reglabel.Font = new Font("細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.reglabel.Location = new Point(16, 14);
            this.reglabel.Name = "reglabel";
            this.reglabel.Size = new Size(72, 21);
            this.reglabel.TabIndex = 1;
            this.reglabel.Text = "File Type";
            this.reglabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.ControlDark;
            this.panel2.Controls.Add(this.yesbtn);
            this.panel2.Controls.Add(this.nobtn);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 161);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(192, 21);
            this.panel2.TabIndex = 7;
            // 
            // yesbtn
            // 
            this.yesbtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.yesbtn.BackColor = SystemColors.Control;
            this.yesbtn.FlatStyle = FlatStyle.Popup;
            this.yesbtn.Image = ((Image)(resources.GetObject("yesbtn.Image")));
            this.yesbtn.Location = new Point(144, 0);
            this.yesbtn.Name = "yesbtn";
            this.yesbtn.Size = new Size(24, 21);
            this.yesbtn.TabIndex = 0;
            this.yesbtn.Click += new EventHandler(this.yesbtn_Click);
            // 
            // nobtn
            // 
            this.nobtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.nobtn.BackColor = SystemColors.Control;
            this.nobtn.DialogResult = DialogResult.Cancel;
            this.nobtn.FlatStyle = FlatStyle.Popup;
            this.nobtn.Image = ((Image)(resources.GetObject("nobtn.Image")));
            this.nobtn.Location = new Point(168, 0);
            this.nobtn.Name = "nobtn";
            this.nobtn.Size = new Size(24, 21);
            this.nobtn.TabIndex = 1;
            // 
            // panelFileNo
            // 
            this.panelFileNo.Controls.Add(this.addrlabel);
            this.panelFileNo.Controls.Add(this.nudFileNo);
            this.panelFileNo.Location = new Point(8, 40);
            this.panelFileNo.Name = "panelFileNo";
            this.panelFileNo.Size = new Size(176, 32);
            this.panelFileNo.TabIndex = 9;
            // 
            // addrlabel
            // 
            this.addrlabel.Font = new Font("細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.addrlabel.Location = new Point(8, 8);
            this.addrlabel.Name = "addrlabel";
            this.addrlabel.Size = new Size(72, 20);
            this.addrlabel.TabIndex = 3;
            this.addrlabel.Text = "File No.";
            this.addrlabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // nudFileNo
            // 
            this.nudFileNo.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudFileNo.Location = new Point(80, 8);
            this.nudFileNo.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudFileNo.Name = "nudFileNo";
            this.nudFileNo.Size = new Size(89, 22);
            this.nudFileNo.TabIndex = 8;
            this.nudFileNo.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // panelWordNo
            // 
            this.panelWordNo.Controls.Add(this.label2);
            this.panelWordNo.Controls.Add(this.nudWordNo);
            this.panelWordNo.Location = new Point(8, 80);
            this.panelWordNo.Name = "panelWordNo";
            this.panelWordNo.Size = new Size(176, 32);
            this.panelWordNo.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.Font = new Font("細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(72, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Word No.";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // nudWordNo
            // 
            this.nudWordNo.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudWordNo.Location = new Point(80, 8);
            this.nudWordNo.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudWordNo.Name = "nudWordNo";
            this.nudWordNo.Size = new Size(88, 22);
            this.nudWordNo.TabIndex = 8;
            this.nudWordNo.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // panelBit
            // 
            this.panelBit.BackColor = Color.Transparent;
            this.panelBit.Controls.Add(this.nudBit);
            this.panelBit.Controls.Add(this.saddrlabel);
            this.panelBit.Location = new Point(8, 120);
            this.panelBit.Name = "panelBit";
            this.panelBit.Size = new Size(176, 32);
            this.panelBit.TabIndex = 5;
            this.panelBit.Visible = false;
            // 
            // nudBit
            // 
            this.nudBit.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudBit.Location = new Point(80, 7);
            this.nudBit.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudBit.Name = "nudBit";
            this.nudBit.Size = new Size(89, 22);
            this.nudBit.TabIndex = 1;
            // 
            // saddrlabel
            // 
            this.saddrlabel.BackColor = Color.Transparent;
            this.saddrlabel.Font = new Font("細明體", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.saddrlabel.Location = new Point(8, 7);
            this.saddrlabel.Name = "saddrlabel";
            this.saddrlabel.Size = new Size(72, 21);
            this.saddrlabel.TabIndex = 0;
            this.saddrlabel.Text = "Bit";
            this.saddrlabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelSlot
            // 
            this.panelSlot.Controls.Add(this.label1);
            this.panelSlot.Controls.Add(this.nudSlot);
            this.panelSlot.Location = new Point(8, 40);
            this.panelSlot.Name = "panelSlot";
            this.panelSlot.Size = new Size(176, 32);
            this.panelSlot.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.Font = new Font("細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(72, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Slot";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // nudSlot
            // 
            this.nudSlot.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudSlot.Location = new Point(80, 8);
            this.nudSlot.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudSlot.Name = "nudSlot";
            this.nudSlot.Size = new Size(89, 22);
            this.nudSlot.TabIndex = 8;
            // 
            // panelElement
            // 
            this.panelElement.BackColor = Color.Transparent;
            this.panelElement.Controls.Add(this.nudElement);
            this.panelElement.Controls.Add(this.label4);
            this.panelElement.Location = new Point(8, 80);
            this.panelElement.Name = "panelElement";
            this.panelElement.Size = new Size(176, 32);
            this.panelElement.TabIndex = 13;
            this.panelElement.Visible = false;
            // 
            // nudElement
            // 
            this.nudElement.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudElement.Location = new Point(80, 8);
            this.nudElement.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudElement.Name = "nudElement";
            this.nudElement.Size = new Size(89, 22);
            this.nudElement.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("細明體", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.label4.Location = new Point(8, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(72, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "Element";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelSub
            // 
            this.panelSub.BackColor = Color.Transparent;
            this.panelSub.Controls.Add(this.cbSubElement);
            this.panelSub.Controls.Add(this.label3);
            this.panelSub.Location = new Point(8, 120);
            this.panelSub.Name = "panelSub";
            this.panelSub.Size = new Size(176, 32);
            this.panelSub.TabIndex = 12;
            this.panelSub.Visible = false;
            // 
            // cbSubElement
            // 
            this.cbSubElement.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSubElement.Location = new Point(80, 8);
            this.cbSubElement.Name = "cbSubElement";
            this.cbSubElement.Size = new Size(88, 21);
            this.cbSubElement.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("細明體", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.label3.Location = new Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new Size(72, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "Sub";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // AllenBradley_DF1_Dialog
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(194, 184);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "AllenBradley_DF1_Dialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Addressing";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelFileNo.ResumeLayout(false);
            ((ISupportInitialize)(this.nudFileNo)).EndInit();
            this.panelWordNo.ResumeLayout(false);
            ((ISupportInitialize)(this.nudWordNo)).EndInit();
            this.panelBit.ResumeLayout(false);
            ((ISupportInitialize)(this.nudBit)).EndInit();
            this.panelSlot.ResumeLayout(false);
            ((ISupportInitialize)(this.nudSlot)).EndInit();
            this.panelElement.ResumeLayout(false);
            ((ISupportInitialize)(this.nudElement)).EndInit();
            this.panelSub.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// IO devices are addressed by slot and word number instead of file number and element.
        /// </summary>
        private void SetPanelStyle_IO()
        {
            panelSlot.Visible = true;
            panelFileNo.Visible = false;
            panelWordNo.Visible = true;
            panelElement.Visible = false;
            panelBit.Visible = _supportDataType == 1;
            panelSub.Visible = false;
        }

        private void SetPanelStyle_General()
        {
            panelSlot.Visible = false;
            panelFileNo.Visible = true;
            panelWordNo.Visible = false;
            panelElement.Visible = true;
            panelBit.Visible = _supportDataType == 1;
            panelSub.Visible = false;
        }

        /// <summary>
        /// Fills the sub combo, which Internal_Update then searches for the stored sub value, so
        /// this must run first; data type 1 uses BitElements, any other uses SubElements.
        /// </summary>
        private void SetPanelStyle_Special(Special_MemoryDevice smd)
        {
            panelSlot.Visible = false;
            panelFileNo.Visible = true;
            panelWordNo.Visible = false;
            panelElement.Visible = true;
            panelBit.Visible = false;
            panelSub.Visible = true;
            cbSubElement.Items.Clear();
            if (_supportDataType == 1)
            {
                cbSubElement.Items.AddRange(smd.BitElements);
                return;
            }
            cbSubElement.Items.AddRange(smd.SubElements);
        }

        /// <summary>
        /// Rebuilds the device list on every call, then selects the entry whose DeviceID matches
        /// the address.
        /// </summary>
        private void Internal_Update()
        {
            IMemoryDevice[] devices = _plc.SupportMemoryDevice(_supportDataType);
            cbFileType.Items.Clear();
            foreach (IMemoryDevice device in devices)
            {
                cbFileType.Items.Add(device);
            }
            cbFileType.SelectedItem = null;
            for (int index = 0; index < cbFileType.Items.Count; index++)
            {
                if (((IMemoryDevice)cbFileType.Items[index]).DeviceID == _address.DeviceID)
                {
                    cbFileType.SelectedIndex = index;
                    break;
                }
            }

            // With no match every input panel is hidden, and yesbtn_Click will refuse to confirm
            // until a file type is chosen.
            IMemoryDevice selected = cbFileType.SelectedItem as IMemoryDevice;
            if (selected == null)
            {
                panelSlot.Visible = false;
                panelFileNo.Visible = false;
                panelWordNo.Visible = false;
                panelElement.Visible = false;
                panelBit.Visible = false;
                panelSub.Visible = false;
                return;
            }

            // Address layout: file number from bit 16 up, slot in bits 8 to 15, word or element in
            // the low 8 bits. Address 0x070305 decodes to file 7, slot 3, word 5; only eight bits
            // of each part are read back.
            if (selected is IO_MemoryDevice)
            {
                IO_MemoryDevice ioDevice = selected as IO_MemoryDevice;
                SetPanelStyle_IO();
                // Limits are set before Value because NumericUpDown throws
                // ArgumentOutOfRangeException for a Value outside Minimum and Maximum, so each
                // decoded part must fall in the device's range.
                nudSlot.Maximum = ioDevice.Slot_Max;
                nudSlot.Minimum = ioDevice.Slot_Min;
                nudSlot.Value = (_address.Address >> 8) & 0xFF;
                nudWordNo.Maximum = ioDevice.ElementMax;
                nudWordNo.Minimum = ioDevice.ElementMin;
                nudWordNo.Value = _address.Address & 0xFF;
                if (_supportDataType == 1)
                {
                    nudBit.Maximum = 15;
                    nudBit.Minimum = 0;
                    nudBit.Value = _address.SubAddress & 0x0F;
                }
            }
            else if (selected is General_MemoryDevice)
            {
                General_MemoryDevice generalDevice = selected as General_MemoryDevice;
                SetPanelStyle_General();
                nudFileNo.Maximum = generalDevice.FileNo_Max;
                nudFileNo.Minimum = generalDevice.FileNo_Min;
                nudFileNo.Value = (_address.Address >> 16) & 0xFF;
                nudElement.Maximum = generalDevice.ElementMax;
                nudElement.Minimum = generalDevice.ElementMin;
                nudElement.Value = _address.Address & 0xFF;
                if (_supportDataType == 1)
                {
                    nudBit.Maximum = 15;
                    nudBit.Minimum = 0;
                    nudBit.Value = _address.SubAddress & 0x0F;
                }
            }
            else if (selected is Special_MemoryDevice)
            {
                Special_MemoryDevice specialDevice = selected as Special_MemoryDevice;
                SetPanelStyle_Special(specialDevice);
                nudFileNo.Maximum = specialDevice.FileNo_Max;
                nudFileNo.Minimum = specialDevice.FileNo_Min;
                nudFileNo.Value = (_address.Address >> 16) & 0xFF;
                nudElement.Maximum = specialDevice.ElementMax;
                nudElement.Minimum = specialDevice.ElementMin;
                nudElement.Value = _address.Address & 0xFF;
                // SubAddress holds the sub value in the low four bits for data type 1 and in bits
                // 4 to 7 otherwise; SubAddress 0x30 gives sub value 3 in the second case.
                int subValue = 0;
                if (_supportDataType == 1)
                {
                    subValue = _address.SubAddress & 0x0F;
                }
                else
                {
                    subValue = (_address.SubAddress >> 4) & 0x0F;
                }
                // If no item carries that Value the combo stays unselected, and confirming then
                // shows _ErrorMsg1.
                cbSubElement.SelectedItem = null;
                foreach (RegisterSubElement subElement in cbSubElement.Items)
                {
                    if (subElement.Value == subValue)
                    {
                        cbSubElement.SelectedItem = subElement;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Leaves every text unchanged when the property service is missing. Both the element and
        /// the word number labels take the Element string.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            if (propertyService == null)
            {
                return;
            }
            string resourceName = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            RM = new ResourceManager(resourceName, this.GetType().Assembly);
            reglabel.Text = RM.GetString("FileType");
            label1.Text = RM.GetString("Slot");
            addrlabel.Text = RM.GetString("FileNo");
            label4.Text = RM.GetString("Element");
            label2.Text = RM.GetString("Element");
            label3.Text = RM.GetString("SubElement");
            saddrlabel.Text = RM.GetString("BitIndex");
            _ErrorMsg0 = RM.GetString("ErrorMsg0");
            _ErrorMsg1 = RM.GetString("ErrorMsg1");
            _ErrorMsg2 = RM.GetString("ErrorMsg2");
        }

        /// <summary>
        /// Packs the controls back into _address, mirroring the decoding in Internal_Update, and
        /// closes with OK only if the driver turns the result into non-empty text. A rejection
        /// after packing leaves _address already changed.
        /// </summary>
        private void yesbtn_Click(object sender, EventArgs e)
        {
            IMemoryDevice device = cbFileType.SelectedItem as IMemoryDevice;
            if (cbFileType.SelectedItem == null)
            {
                MessageBox.Show(this, _ErrorMsg0, _ErrorMsg2);
                return;
            }
            _address.DeviceID = device.DeviceID;
            _address.DataType = _supportDataType;
            if (device is IO_MemoryDevice)
            {
                IO_MemoryDevice ioDevice = device as IO_MemoryDevice;
                // IO addresses take FileNo_Min as their file part, since no file number field is
                // shown for them; with FileNo_Min 0, slot 2 and word 4 pack to 0x000204.
                _address.Address = (ioDevice.FileNo_Min << 16) | ((int)nudSlot.Value << 8) | (int)nudWordNo.Value;
                _address.SubAddress = 0;
                if (_supportDataType == 1)
                {
                    _address.SubAddress = (int)nudBit.Value;
                }
            }
            else if (device is General_MemoryDevice)
            {
                _address.Address = ((int)nudFileNo.Value << 16) | (int)nudElement.Value;
                _address.SubAddress = 0;
                if (_supportDataType == 1)
                {
                    _address.SubAddress = (int)nudBit.Value;
                }
            }
            else if (device is Special_MemoryDevice)
            {
                // A special device cannot be confirmed without a sub element, as its SubAddress
                // comes only from that selection.
                if (cbSubElement.SelectedItem == null)
                {
                    MessageBox.Show(this, _ErrorMsg1, _ErrorMsg2);
                    return;
                }
                _address.Address = ((int)nudFileNo.Value << 16) | (int)nudElement.Value;
                if (_supportDataType == 1)
                {
                    _address.SubAddress = ((RegisterSubElement)cbSubElement.SelectedItem).Value;
                }
                else
                {
                    // Outside data type 1 the sub value moves into bits 4 to 7: value 3 becomes
                    // 0x30.
                    _address.SubAddress = ((RegisterSubElement)cbSubElement.SelectedItem).Value << 4;
                }
            }
            if (_plc.ConvertToString(_address) == "")
            {
                MessageBox.Show(this, _ErrorMsg1, _ErrorMsg2);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Choosing the device already in the address keeps every field; any other device resets
        /// the address to that device's minimums before Internal_Update redraws, so earlier entries
        /// are dropped.
        /// </summary>
        private void cbFileType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            IMemoryDevice device = cbFileType.SelectedItem as IMemoryDevice;
            if (_address.DeviceID == device.DeviceID)
            {
                return;
            }
            _address.DeviceID = device.DeviceID;
            _address.DataType = _supportDataType;
            if (device is IO_MemoryDevice)
            {
                IO_MemoryDevice ioDevice = device as IO_MemoryDevice;
                // With FileNo_Min 0, Slot_Min 1 and ElementMin 0 this gives 0x100; a general
                // device with FileNo_Min 7 and ElementMin 0 gives 0x70000.
                _address.Address = (ioDevice.FileNo_Min << 16) | (ioDevice.Slot_Min << 8) | ioDevice.ElementMin;
                _address.SubAddress = 0;
            }
            else if (device is General_MemoryDevice)
            {
                General_MemoryDevice generalDevice = device as General_MemoryDevice;
                _address.Address = (generalDevice.FileNo_Min << 16) | generalDevice.ElementMin;
                _address.SubAddress = 0;
            }
            else if (device is Special_MemoryDevice)
            {
                Special_MemoryDevice specialDevice = device as Special_MemoryDevice;
                _address.Address = (specialDevice.FileNo_Min << 16) | specialDevice.ElementMin;
                _address.SubAddress = 0;
                if (_supportDataType == 1)
                {
                    // In data type 1 the first bit element becomes the default sub value, so
                    // BitElements must hold at least one entry here.
                    _address.SubAddress = _address.SubAddress | specialDevice.BitElements[0].Value;
                }
            }
            Internal_Update();
        }
    }
}
