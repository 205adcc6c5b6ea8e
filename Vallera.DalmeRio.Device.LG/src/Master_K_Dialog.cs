/*
 * Shows a small modal dialog for choosing a memory device, an address and, for bit data, a bit
 * number on the Master_K controller it is given. Assigning Address fills the device list with
 * SupportMemoryDevice for the supported data type and selects the entry whose DeviceID matches.
 * Selecting a device sets the address spinner's range from that device and shows the bit spinner
 * only for bit editing. On OK the chosen values are written into the stored address, and it is
 * accepted only if the controller turns it into a non-empty string. RedrawAllContent swaps the
 * texts for the current UI language.
 */
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Vallera.DalmeRio.Device.LG
{
	/// <summary>
	/// Edits a PlcAddress, offering only the controller's devices that support the given data type.
	/// The caller sets Address before showing the dialog and reads it after OK.
	/// </summary>
	public class Master_K_Dialog : System.Windows.Forms.Form, IRedrawAllContent
	{
        #region Private Constant
        /// <summary>
        /// Base name of the localized string resources. A language code is appended to it: ENG at
        /// first, then the workbench UI language once RedrawAllContent finds a PropertyService.
        /// </summary>
        private const string ResNameSpace = "Vallera.DalmeRio.Device.LG.Resource.";
        #endregion

        #region Private Member Variable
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
        private System.Windows.Forms.NumericUpDown AddrUpDown;
        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// _plc supplies the device list and checks the finished address. _supportDataType filters
        /// the devices and is stored as the address's DataType on OK.
        /// </summary>
        private Master_K _plc;
        private int _supportDataType;
        /// <summary>
        /// Starts on the ENG resources, so yesbtn_Click has message texts even when
        /// RedrawAllContent returns early.
        /// </summary>
        private ResourceManager RM = new ResourceManager(ResNameSpace + "ENG", typeof(Master_K_Dialog).Assembly);

        #region PlcAddress Property
        /// <summary>
        /// The getter returns the field that yesbtn_Click fills in, so after OK it holds the chosen
        /// device, address, data type and sub-address.
        /// </summary>
        public PlcAddress Address
        {
            get { return _address; }
            // Refills the controls so they show the new address.
            set
            {
                _address = value;
                Internal_Update();
            }
        }
		private PlcAddress _address = PlcAddress.Empty;
		#endregion

        /// <summary>
        /// supportDataType is compared with the address's DataType in Internal_Update, and with
        /// DataTypeMode.BIT when deciding whether the bit spinner is shown.
        /// </summary>
        public Master_K_Dialog(Master_K plc, int supportDataType)
		{
			//
			// 此為 Windows Form 設計工具所需的支援
			//
			InitializeComponent();
            // Internal_Update uses _plc, so it must run after the fields are assigned.
            RedrawAllContent();

            _plc = plc;
            _supportDataType = supportDataType;
            // This first fill uses the initial PlcAddress.Empty. Setting Address later fills the
            // controls again.
            Internal_Update();
        }
        
		/// <summary>
		/// 清除任何正在使用的資源。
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
            base.Dispose(disposing);
        }
		
		#region Windows Form Designer generated code
		/// <summary>
		/// The local RM declared here reads the button images from the form's own type-keyed
		/// resources. It hides the RM field, which holds the localized texts.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            ResourceManager RM = new ResourceManager(typeof(Master_K_Dialog));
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
            this.bitUpDown.Hexadecimal = true;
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
            this.yesbtn.Image = ((System.Drawing.Image)(RM.GetObject("yesbtn.Image")));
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
            this.nobtn.Image = ((System.Drawing.Image)(RM.GetObject("nobtn.Image")));
            this.nobtn.Location = new System.Drawing.Point(197, 0);
            this.nobtn.Name = "nobtn";
            this.nobtn.Size = new System.Drawing.Size(24, 21);
            this.nobtn.TabIndex = 1;
            // 
            // Master_K_Dialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(224, 131);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "Master_K_Dialog";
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
		
        #region override AbstractNamingService
        /// <summary>
        /// For example, an address of the supported type with DeviceID 5 selects the listed device
        /// whose DeviceID is 5. The selection handler sets the range from that device, and then the
        /// stored Address and SubAddress go into the spinners.
        /// </summary>
        private void Internal_Update()
        {
            #region update register
            // The list is rebuilt on every call, and clearing the selection runs
            // regcombo_SelectedIndexChanged.
            IMemoryDevice[] itemList = _plc.SupportMemoryDevice(_supportDataType);

            // clear items
            regcombo.Items.Clear();

            // add items
            foreach (IMemoryDevice x in itemList)
            {
                // The device objects themselves are listed. The handlers cast SelectedItem back to
                // AbstractMemoryDevice, so each returned device must be one.
                regcombo.Items.Add(x);
            }

            // update selection
            regcombo.SelectedItem = null;

            // An address of another data type leaves nothing selected and the spinners at 0.
            if (_address.DataType != _supportDataType)
                return;

            for (int i = 0; i < regcombo.Items.Count; i++)
            {
                // The first device with a matching DeviceID is selected. When none matches, the
                // selection stays empty and both spinners go to 0.
                if (((AbstractMemoryDevice)regcombo.Items[i]).DeviceID == _address.DeviceID)
                {
                    regcombo.SelectedIndex = i;
                    break;
                }
            }

            #endregion

            #region update adderss
            if (regcombo.SelectedIndex != -1)
            {
                IMemoryDevice d = (IMemoryDevice)regcombo.SelectedItem;
                // Set after the selection, because the selection handler resets the range and sets
                // Value to Address_Min. A Value outside Minimum..Maximum makes NumericUpDown
                // throw.
                AddrUpDown.Value = _address.Address;
                // The bit value goes in even for devices without sub-addresses. bitUpDown keeps
                // whatever limits the last sub-address device set, or 0 to 15 from the designer.
                bitUpDown.Value = _address.SubAddress;
            }
            else
            {
                // 0 is within range both before any selection and after the handler has set both
                // limits to 0.
                AddrUpDown.Value = 0;
                bitUpDown.Value = 0;
            }
            #endregion
        }
        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            if (ps == null) return;

            // Resources are picked by UI language. Without PropertyService, RM stays as it was and
            // the labels keep their designer text.
            string ResName = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            // RM is replaced, so the later messages from yesbtn_Click come in the same language as
            // the labels.
            RM = new  System.Resources.ResourceManager(ResName, this.GetType().Assembly);
            this.Text = RM.GetString("TitleName");
            reglabel.Text = RM.GetString("RegName");
            addrlabel.Text = RM.GetString("AddrName");
            toolTip1.SetToolTip(yesbtn,RM.GetString("OKName")) ;
            toolTip1.SetToolTip(nobtn,RM.GetString("NOName")) ;
        }

        #endregion

        #region Event Handling
        /// <summary>
        /// Runs both for the user's picks and for the selection changes made in Internal_Update.
        /// </summary>
        private void regcombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (regcombo.SelectedIndex == -1)
            {
                AddrUpDown.Maximum = 0;
                AddrUpDown.Minimum = 0;
                spanel.Visible = false;
                return;
            }

            AbstractMemoryDevice ammoryDevice = (AbstractMemoryDevice)regcombo.SelectedItem;

            // The range comes from the selected device, and Value is then put at Address_Min, so
            // the spinner always starts at the device's lowest address.
            AddrUpDown.Maximum = ammoryDevice.Address_Max;
            AddrUpDown.Minimum = ammoryDevice.Address_Min;
            AddrUpDown.Value = ammoryDevice.Address_Min;

            // Devices without sub-addresses leave bitUpDown's limits as they were.
            if (ammoryDevice.HaveSubAddress)
            {
                bitUpDown.Maximum = ammoryDevice.SubAddress_Max;
                bitUpDown.Minimum = ammoryDevice.SubAddress_Min;
            }

            // The bit spinner is shown only when editing bit addresses on a device with
            // sub-addresses.
            if (_supportDataType == (int)DataTypeMode.BIT)
            {
                spanel.Visible = ammoryDevice.HaveSubAddress;
                bitUpDown.Value = 0;
            }
            else
            {
                spanel.Visible = false;
                bitUpDown.Value = 0;
            }
        }


        private void yesbtn_Click(object sender, System.EventArgs e)
        {
            // Without a device, a message is shown and the dialog stays open with no change to the
            // address.
            if (regcombo.SelectedIndex == -1)
            {
                MessageBox.Show(this, RM.GetString("ErrorMsg0"), RM.GetString("ErrorMsg3"));
                return;
            }
            AbstractMemoryDevice x = (AbstractMemoryDevice)regcombo.SelectedItem;

            // These fields are written before validation, so after a rejected address _address
            // already holds the new values while the dialog stays open.
            _address.DeviceID = x.DeviceID;
            _address.Address = (int)AddrUpDown.Value;
            _address.DataType = _supportDataType;

            // A sub-address is stored only for bit addresses; every other case gets 0.
            if (x.HaveSubAddress == true &&  _address.DataType == (int)DataTypeMode.BIT)
            {
                _address.SubAddress = (int)bitUpDown.Value;
            }
            else
            {
                _address.SubAddress = 0;
            }

            // Check item
            if (_plc.ConvertToString(_address) == "")
            {
                // ConvertToString returns an empty string for any address the device rejects.
                MessageBox.Show(this, RM.GetString("ErrorMsg2"), RM.GetString("ErrorMsg3"));
                return;
            }

            // DialogResult is set before Close, so a caller using ShowDialog sees OK. The cancel
            // button closes with Cancel through its designer-set DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion
    }
}
