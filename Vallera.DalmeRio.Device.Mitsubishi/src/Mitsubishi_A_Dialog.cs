/*
 * Presents a small modal form for picking a PLC address on an A-series controller. It has a
 * register combo, filled from the controller's memory devices for one data type, and an address
 * spinner whose radix and range follow the chosen device. The constructor fills the combo and then
 * loads captions from a resource set. The PlcAddress setter refills the combo and reselects from
 * the given address. Accepting writes device, address and data type back into the stored address,
 * but only when the controller can format it to a non-empty string.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Device;


namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	/// Mitsubishi A 系列位址設定對話框。
	/// </summary>
	public class Mitsubishi_A_Dialog : Form , IRedrawAllContent
    {
        /// <summary>
        /// Prefix of the resource base name; RedrawAllContent appends a language code to it.
        /// </summary>
        const string ResNameSpace = "Vallera.DalmeRio.Device.Mitsubishi.Resource." ;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.NumericUpDown AddrUpDown;
		private System.Windows.Forms.Panel spanel;
		private System.Windows.Forms.NumericUpDown bitUpDown;
		private System.Windows.Forms.Label saddrlabel;
		private System.Windows.Forms.Label addrlabel;
		private System.Windows.Forms.ComboBox regcombo;
		private System.Windows.Forms.Label reglabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button yesbtn;
		private System.Windows.Forms.Button nobtn;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created by RedrawAllContent, and the OK handler reads its error texts from it, so it
        /// must exist before the dialog is shown; the constructor ensures this.
        /// </summary>
        private ResourceManager _RM;

        private Mitsubishi_A                _plc;
        private int                         _type;
        /// <summary>
        /// Starts as PlcAddress.Empty, is replaced by the PlcAddress setter and is filled in by the
        /// OK button.
        /// </summary>
        private PlcAddress                  _address = PlcAddress.Empty;

        #region public properity
        public Mitsubishi_A_Dialog(Mitsubishi_A plc, int supportDataType)
        {
            InitializeComponent();
            _plc = plc;
            _type = supportDataType;

            // Fills the combo before captions are loaded; _address is still Empty here, so a
            // register is preselected only if Empty's DataType equals the given type.
            OriginUpData();
            RedrawAllContent();
        }

        #endregion
        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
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

		#region Windows 表單設計工具產生的程式碼
		/// <summary>
		/// 此為設計師支援所需的方法 - 請勿使用程式編輯器修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Mitsubishi_A_Dialog));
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
			this.panel1.Size = new System.Drawing.Size(224, 152);
			this.panel1.TabIndex = 3;
			// 
			// AddrUpDown
			// 
			this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AddrUpDown.Hexadecimal = true;
			this.AddrUpDown.Location = new System.Drawing.Point(88, 48);
			this.AddrUpDown.Maximum = new System.Decimal(new int[] {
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
			this.spanel.Location = new System.Drawing.Point(24, 80);
			this.spanel.Name = "spanel";
			this.spanel.Size = new System.Drawing.Size(160, 40);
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
			this.bitUpDown.Size = new System.Drawing.Size(89, 22);
			this.bitUpDown.TabIndex = 1;
			// 
			// saddrlabel
			// 
			this.saddrlabel.Font = new System.Drawing.Font("細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.saddrlabel.Location = new System.Drawing.Point(0, 8);
			this.saddrlabel.Name = "saddrlabel";
			this.saddrlabel.Size = new System.Drawing.Size(64, 24);
			this.saddrlabel.TabIndex = 0;
			this.saddrlabel.Text = "Bit";
			this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// addrlabel
			// 
			this.addrlabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.regcombo.Size = new System.Drawing.Size(90, 20);
			this.regcombo.TabIndex = 2;
			this.regcombo.SelectedIndexChanged += new System.EventHandler(this.regcombo_SelectedIndexChanged);
			// 
			// reglabel
			// 
			this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.panel2.Location = new System.Drawing.Point(0, 126);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(222, 24);
			this.panel2.TabIndex = 7;
			// 
			// yesbtn
			// 
			this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
			this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
			this.yesbtn.Location = new System.Drawing.Point(173, 0);
			this.yesbtn.Name = "yesbtn";
			this.yesbtn.Size = new System.Drawing.Size(24, 24);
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
			this.nobtn.Size = new System.Drawing.Size(24, 24);
			this.nobtn.TabIndex = 1;
			this.nobtn.Click += new System.EventHandler(this.nobtn_Click);
			// 
			// Mitsubishi_A_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(224, 152);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "Mitsubishi_A_Dialog";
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
        public PlcAddress PlcAddress
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
                // Refill the controls so the dialog shows the newly assigned address.
                OriginUpData();
            }
        }

        private void OriginUpData()
        {
            regcombo.Items.Clear();
            foreach (IMemoryDevice dev in _plc.SupportMemoryDevice(_type))
                regcombo.Items.Add(dev);

            // An address of another data type leaves the combo unselected and the spinners
            // untouched.
            if (_address.DataType == _type)
            {
                int i = 0;
                foreach (AbstractMemoryDevice item in regcombo.Items)
                {
                    if (item.DeviceID == _address.DeviceID)
                    {
                        // Setting the index raises regcombo_SelectedIndexChanged, which applies
                        // the device's radix and range and resets the address to its minimum, so
                        // the stored address has to be written after this loop.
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
                    // NumericUpDown throws when a value lies outside Minimum..Maximum, so this
                    // relies on the stored address falling within the range the handler just set
                    // for the device.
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
            }
            else
            {
                AbstractMemoryDevice dev = (AbstractMemoryDevice)regcombo.SelectedItem;
                // Hexadecimal devices show the address in hex and all others in decimal; for
                // example, a value of 255 shows as FF in hex mode.
                if (dev.AddressFormat == AddressFormats.Hexadecimal)
                    AddrUpDown.Hexadecimal = true;
                else
                    AddrUpDown.Hexadecimal = false;

                AddrUpDown.Maximum = dev.Address_Max;
                AddrUpDown.Minimum = dev.Address_Min;
                // Changing the register always starts the address at the device minimum.
                AddrUpDown.Value = dev.Address_Min;
            }
        }

        private void yesbtn_Click(object sender, System.EventArgs e)
        {
            if (regcombo.SelectedIndex == -1)
            {
                MessageBox.Show(this, _RM.GetString("ErrorMsg0"), _RM.GetString("ErrorMsg3"));
                return;
            }

            AbstractMemoryDevice dev = (AbstractMemoryDevice)regcombo.SelectedItem;
            // Only device, address and data type are written here; the address's other fields keep
            // their earlier values.
            _address.DeviceID = dev.DeviceID;
            _address.Address = (int)AddrUpDown.Value;
            _address.DataType = _type;
            
            // An empty string from the controller means the address cannot be represented for that
            // device, so the dialog stays open.
            if (_plc.ConvertToString(_address) == "")
            {
                MessageBox.Show(this, _RM.GetString("ErrorMsg2"), _RM.GetString("ErrorMsg3"));
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void nobtn_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region IRedrawAllContent Members

        public void RedrawAllContent()
        {
            IPropertyService prService = ServiceManager.PropertyService;
            // The language is fixed here, so the CHT resource set is always the one loaded.
            string language = "CHT";
            string nameSpace = ResNameSpace + language;

            _RM = new ResourceManager(nameSpace, GetType().Assembly);


            this.Text = _RM.GetString("TitleName");
            reglabel.Text = _RM.GetString("RegName");
            addrlabel.Text = _RM.GetString("AddrName");

            toolTip1.SetToolTip(yesbtn, _RM.GetString("OKName"));
            toolTip1.SetToolTip(nobtn, _RM.GetString("NOName"));
        }
        #endregion
    }
}
