using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	/// Address picker for one PLC and one requested data type. It returns DialogResult.OK only
	/// after yesbtn_Click accepts the choice, and Address then holds the result.
	/// </summary>
	public class Mitsubishi_FX_Dialog : System.Windows.Forms.Form, IRedrawAllContent
	{
		private const string ResNameSpace = "Vallera.DalmeRio.Device.Mitsubishi.Resource.";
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
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

        private Mitsubishi_FX _plc;
        private PlcAddress _address = PlcAddress.Empty;
        private int _supportDataType;

        private ResourceManager RM = new ResourceManager(ResNameSpace + "ENG", typeof(Mitsubishi_FX_Dialog).Assembly);

        public PlcAddress Address
        {
            get 
            {
                return _address;
            }
            // Assigning reloads the controls from the new value, so it relies on _plc, which the
            // constructor sets.
            set 
            {
                _address = value;
                Internal_Update();
            }
        }

        public Mitsubishi_FX_Dialog(Mitsubishi_FX plc, int supportDataType)
		{
			InitializeComponent();
            RedrawAllContent();

            _plc = plc;
            _supportDataType = supportDataType;


            // This must follow the _plc assignment, because Internal_Update asks _plc for its
            // devices.
            Internal_Update();
	}

		/// <summary>
		/// 清除任何使用中的資源。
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
		/// 此為設計工具所需規劃的變數
		/// 使用方法修改 InitializeComponent()
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Mitsubishi_FX_Dialog));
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
            this.panel1.TabIndex = 2;
            // 
            // AddrUpDown
            // 
            this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AddrUpDown.Location = new System.Drawing.Point(88, 48);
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
            // 
            // Mitsubishi_FX_Dialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(224, 152);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "Mitsubishi_FX_Dialog";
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

        private void Internal_Update()
        {
            //取出系統支援的記憶體設備之後
            //將其放入regcombo中

            IMemoryDevice[] MemoryDevices = _plc.SupportMemoryDevice( _supportDataType );

            regcombo.Items.Clear();
            foreach (IMemoryDevice Device in MemoryDevices)
            {
                regcombo.Items.Add(Device);
            }
            regcombo.SelectedItem = null;

            int i;
            AbstractMemoryDevice Register;

            // An address of another data type is not preselected, so the register list is shown
            // with nothing chosen.
            if (_address.DataType == _supportDataType)
            {
                for (i = 0; i < regcombo.Items.Count; i++)
                {
                    if (((AbstractMemoryDevice)regcombo.Items[i]).DeviceID == _address.DeviceID)
                    {
                        // Selecting fires regcombo_SelectedIndexChanged, which sets the address
                        // and bit ranges and resets both values. The stored values are therefore
                        // written after it, and they must fall inside those ranges or
                        // NumericUpDown throws.
                        regcombo.SelectedIndex = i;
                        break;
                    }
                }
                if (regcombo.SelectedIndex != -1)
                {
                    Register = regcombo.SelectedItem as AbstractMemoryDevice;
                    if (Register.AddressFormat == AddressFormats.Octal)
                        AddrUpDown.Value = DecToOct(_address.Address);
                    else
                        AddrUpDown.Value = _address.Address;
                    bitUpDown.Value = _address.SubAddress;
                }
                else
                {
                    AddrUpDown.Value = 0;
                    bitUpDown.Value = 0;
                }
            }
        }

        /// <summary>
        /// A value is accepted only if none of its decimal digits is 8 or 9, so 17 passes and 18
        /// fails.
        /// </summary>
        private bool IsOct(decimal Value)
        {
            //檢查是否為Oct
            string sValue = Convert.ToString(Value);
            foreach (char c in sValue)
            {
                if (c >= '8')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the decimal digits as octal digits, so 100 becomes 64 and 17 becomes 15. The value
        /// should already have passed IsOct.
        /// </summary>
        private int OctToDec(decimal Value)
        {
            //將OCT轉DEC
            string sValue = Convert.ToString(Value);
            int iValue = 0;
            foreach (char c in sValue)
            {
                iValue = iValue * 8;
                iValue = iValue + (c - '0');
            }
            return iValue;
        }

        /// <summary>
        /// Inverse of OctToDec. It returns an int whose decimal digits spell the octal form, so 64
        /// becomes 100 and an octal address can be edited in a decimal NumericUpDown. Zero gives 0.
        /// </summary>
        private int DecToOct(int Value)
        {
            string tmpValue = "";
            int iValue = 0;
            while (Value != 0)
            {
                tmpValue = Convert.ToString(Value % 8) + tmpValue;
                Value = Value / 8;
            }
            //丟出var為"0"
            if (tmpValue == "")
                tmpValue = "0";
            iValue = Convert.ToInt32(tmpValue);
            return iValue;
        }

		#region IRedrawContent 實作項目

		public void RedrawAllContent()
		{
			IPropertyService propertyService = ServiceManager.PropertyService;
			if( propertyService == null )
				return;
			// The resource set is chosen per UI language, with "ENG" passed as the default. With
			// no property service the designer texts stay.
			string rm_name = ResNameSpace + (string)propertyService.GetProperty( "UiLanguage", "ENG" );
			RM = new ResourceManager( rm_name, GetType().Assembly );

			// 表單字樣
			this.Text				= RM.GetString( "TitleName" );
			reglabel.Text			= RM.GetString( "RegName" );
			addrlabel.Text			= RM.GetString( "AddrName" );
			toolTip1.SetToolTip(yesbtn, RM.GetString( "OKName" ) );
			toolTip1.SetToolTip(nobtn, RM.GetString( "NOName" ) );
		}

		#endregion

        private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (regcombo.SelectedIndex == -1)
            {
                AddrUpDown.Maximum = 0;
                AddrUpDown.Minimum = 0;
                spanel.Visible = false;
                return;
            }
            AbstractMemoryDevice Register = (AbstractMemoryDevice)regcombo.SelectedItem;

            // Octal registers show their limits in octal-digit form, matching what the user types.
            if (Register.AddressFormat == AddressFormats.Octal)
            {
                AddrUpDown.Maximum = DecToOct(Register.Address_Max);
                AddrUpDown.Minimum = DecToOct(Register.Address_Min);
            }
            else
            {
                AddrUpDown.Maximum = Register.Address_Max;
                AddrUpDown.Minimum = Register.Address_Min;
            }
            AddrUpDown.Value = AddrUpDown.Minimum;

            // The bit field appears only when a bit is requested from a register that is not
            // itself bit-typed. For example, 16 bits per register gives bits 0 to 15. Otherwise
            // the sub-address is forced to 0.
            if ((Register.DataType != 1) && (_supportDataType == 1))
            {
                spanel.Visible = true;
                bitUpDown.Maximum = Register.NumberOfBits - 1;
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

        private void yesbtn_Click(object sender, System.EventArgs e)
        {
            if (regcombo.SelectedIndex == -1)
            {
				MessageBox.Show(this, RM.GetString( "ErrorMsg0" ), RM.GetString( "ErrorMsg3" ));
                return;
            }

            AbstractMemoryDevice Register = (AbstractMemoryDevice)regcombo.SelectedItem;

            // _address is updated field by field, so an early return below leaves the fields
            // already written.
            _address.DeviceID = Register.DeviceID;

            if (Register.AddressFormat == AddressFormats.Octal)
            {
                if (!IsOct(AddrUpDown.Value))
                {
					MessageBox.Show(this, RM.GetString( "ErrorMsg1" ), RM.GetString( "ErrorMsg3" ));
                    return;
                }
                // The stored address is always decimal; only the control shows octal digits.
                _address.Address = OctToDec(AddrUpDown.Value);
            }
            else
                _address.Address = (int)AddrUpDown.Value;

            _address.DataType = _supportDataType;

            if ((Register.DataType != 1) && (_supportDataType == 1))
                _address.SubAddress = (int)bitUpDown.Value;
            else
                _address.SubAddress = 0;

            // An empty string from the PLC's formatter counts as an address it cannot express, and
            // the dialog stays open.
            if (_plc.ConvertToString(_address) == "")
            {
				MessageBox.Show(this, RM.GetString( "ErrorMsg2" ), RM.GetString( "ErrorMsg3" ));
                return;
            }

            // Only this path sets OK. nobtn closes with Cancel through its preset DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
