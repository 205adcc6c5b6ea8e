/*
 * Lets the user pick an address on a Mitsubishi Q PLC. The register combo lists the memory devices
 * the PLC supports for one data type, and the address up-down takes the bounds of the chosen
 * device. Assigning PlcAddress refills the combo and, if the stored data type matches, reselects
 * the stored device and shows its address and bit. Hexadecimal devices only switch the up-down to
 * hex display, so values pass through unconverted. OK writes device, address and data type back
 * and closes only if the PLC formats the result as a non-empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;
using System.Resources;

namespace Vallera.DalmeRio.Device.Mitsubishi {
	public class Mitsubishi_Q_Dialog : System.Windows.Forms.Form , IRedrawAllContent
    {
        const string ResNameSpace = "Vallera.DalmeRio.Device.Mitsubishi.Resource.";
        private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button yesbtn;
		private System.Windows.Forms.Button nobtn;
		private System.Windows.Forms.NumericUpDown AddrUpDown;
		private System.Windows.Forms.Panel spanel;
		private System.Windows.Forms.NumericUpDown bitUpDown;
		private System.Windows.Forms.Label saddrlabel;
		private System.Windows.Forms.Label addrlabel;
		private System.Windows.Forms.ComboBox regcombo;
		private System.Windows.Forms.Label reglabel;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

        private PlcAddress _address;
        private Mitsubishi_Q _plc;
        /// <summary>
        /// Requested data type; it filters the device list and decides whether a stored address is
        /// shown.
        /// </summary>
        private int _type;
        ResourceManager RM;

        public Mitsubishi_Q_Dialog(Mitsubishi_Q plc,int supportDataType)
		{
			//
			// Required for Windows Form Designer support
			//
             InitializeComponent();
            // _plc must be set before InsertData, which asks it for the device list.
            _plc = plc;
            _type = supportDataType;
            RedrawAllContent();
            InsertData();
		}

		/// <summary>
		/// Clean up any resources being used.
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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Mitsubishi_Q_Dialog));
            this.panel2 = new System.Windows.Forms.Panel();
            this.yesbtn = new System.Windows.Forms.Button();
            this.nobtn = new System.Windows.Forms.Button();
            this.AddrUpDown = new System.Windows.Forms.NumericUpDown();
            this.spanel = new System.Windows.Forms.Panel();
            this.bitUpDown = new System.Windows.Forms.NumericUpDown();
            this.saddrlabel = new System.Windows.Forms.Label();
            this.addrlabel = new System.Windows.Forms.Label();
            this.regcombo = new System.Windows.Forms.ComboBox();
            this.reglabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).BeginInit();
            this.spanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Controls.Add(this.yesbtn);
            this.panel2.Controls.Add(this.nobtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 105);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(222, 21);
            this.panel2.TabIndex = 8;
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
            this.nobtn.Click += new System.EventHandler(this.nobtn_Click);
            // 
            // AddrUpDown
            // 
            this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddrUpDown.Location = new System.Drawing.Point(88, 38);
            this.AddrUpDown.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.AddrUpDown.Name = "AddrUpDown";
            this.AddrUpDown.Size = new System.Drawing.Size(89, 22);
            this.AddrUpDown.TabIndex = 13;
            // 
            // spanel
            // 
            this.spanel.BackColor = System.Drawing.Color.Transparent;
            this.spanel.Controls.Add(this.bitUpDown);
            this.spanel.Controls.Add(this.saddrlabel);
            this.spanel.Location = new System.Drawing.Point(24, 66);
            this.spanel.Name = "spanel";
            this.spanel.Size = new System.Drawing.Size(160, 35);
            this.spanel.TabIndex = 12;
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
            this.addrlabel.Location = new System.Drawing.Point(24, 38);
            this.addrlabel.Name = "addrlabel";
            this.addrlabel.Size = new System.Drawing.Size(64, 21);
            this.addrlabel.TabIndex = 11;
            this.addrlabel.Text = "Address";
            this.addrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // regcombo
            // 
            this.regcombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regcombo.Location = new System.Drawing.Point(88, 10);
            this.regcombo.Name = "regcombo";
            this.regcombo.Size = new System.Drawing.Size(90, 21);
            this.regcombo.TabIndex = 10;
            this.regcombo.SelectedIndexChanged += new System.EventHandler(this.regcombo_SelectedIndexChanged);
            // 
            // reglabel
            // 
            this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reglabel.Location = new System.Drawing.Point(24, 10);
            this.reglabel.Name = "reglabel";
            this.reglabel.Size = new System.Drawing.Size(64, 21);
            this.reglabel.TabIndex = 9;
            this.reglabel.Text = "Register";
            this.reglabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Mitsubishi_Q_Dialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(222, 126);
            this.ControlBox = false;
            this.Controls.Add(this.AddrUpDown);
            this.Controls.Add(this.spanel);
            this.Controls.Add(this.addrlabel);
            this.Controls.Add(this.regcombo);
            this.Controls.Add(this.reglabel);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Mitsubishi_Q_Dialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mitsubishi_Q_Dialog";
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).EndInit();
            this.spanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public PlcAddress PlcAddress
		{
			set
			{
                // Refills the controls so they show the new address.
                _address = value;
				InsertData();
			}
			get
			{
                return _address;
			}
		}

		private void InsertData()
		{
			regcombo.Items.Clear();

			foreach(IMemoryDevice Device in _plc.SupportMemoryDevice(_type))
				regcombo.Items.Add(Device);
			

			// A stored address of another data type leaves the combo unselected.
			if (_address.DataType == _type)
			{
				int i = 0;
				foreach(AbstractMemoryDevice Device in regcombo.Items)
				{
					if (Device.DeviceID == _address.DeviceID)
					{
						// Fires regcombo_SelectedIndexChanged, which resets the value to the
						// device minimum, so the stored values are written after the loop.
						regcombo.SelectedIndex = i;
						break;
					}
					i++;
				}

				if (regcombo.SelectedIndex == -1)
				{
					AddrUpDown.Value = 0;
					bitUpDown.Value = 0;
				}
				else
				{
					// Address must lie within the device range just set, and SubAddress within the
					// bit field's 0 to 15, or NumericUpDown throws.
					AddrUpDown.Value = _address.Address;
					bitUpDown.Value = _address.SubAddress;
				}
			}
		}

		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (regcombo.SelectedIndex == -1)
			{
				AddrUpDown.Value = 0;
				bitUpDown.Value = 0;
				return;
			}
			AbstractMemoryDevice Device = (AbstractMemoryDevice)regcombo.SelectedItem;
			// Hex only changes how the number is displayed; Value stays the same integer.
			if (Device.AddressFormat == AddressFormats.Hexadecimal)
			{
				AddrUpDown.Hexadecimal = true;			
			}
			else
			{
				AddrUpDown.Hexadecimal = false;
			}
			AddrUpDown.Maximum = Device.Address_Max;
			AddrUpDown.Minimum = Device.Address_Min;
			AddrUpDown.Value = Device.Address_Min;
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			if (regcombo.SelectedIndex != -1)
			{
				AbstractMemoryDevice p = (AbstractMemoryDevice)regcombo.SelectedItem;
				_address.DeviceID = p.DeviceID;
				// The bit field is not read, so SubAddress keeps whatever the incoming address
				// held.
				_address.Address = (int)AddrUpDown.Value;
				_address.DataType = _type;

				// An empty string from the PLC marks the address as invalid, and the dialog stays
				// open.
				if (_plc.ConvertToString(_address) == "")
				{
					MessageBox.Show(this, RM.GetString("ErrorMsg2"), RM.GetString("ErrorMsg3"));
					return;
				}

				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg0"), RM.GetString("ErrorMsg3"));
			}
		}

		private void nobtn_Click(object sender, System.EventArgs e)
		{
			// The designer already gives this button Cancel; the handler sets it again and closes
			// explicitly.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

        public void RedrawAllContent()
        {
            Vallera.DalmeRio.Service.IPropertyService p = Vallera.DalmeRio.Service.ServiceManager.PropertyService;

            if (p == null)
                return;

            // Resource base name is the namespace plus the UiLanguage property, defaulting to ENG;
            // with no property service, RM stays unset.
            String ResName = ResNameSpace + (string)p.GetProperty("UiLanguage", "ENG");
            RM = new ResourceManager(ResName, this.GetType().Assembly);

            this.Text = RM.GetString("TitleName");
            reglabel.Text = RM.GetString("RegName");
            addrlabel.Text = RM.GetString("AddrName");

            toolTip1.SetToolTip(yesbtn, RM.GetString("OKName"));
            toolTip1.SetToolTip(nobtn, RM.GetString("NOName"));
        }
    }
}
