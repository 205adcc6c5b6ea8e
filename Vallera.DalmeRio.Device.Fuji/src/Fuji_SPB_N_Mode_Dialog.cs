/*
 * Shows a small modal form for picking a PLC register and a hexadecimal offset for one data type,
 * and writes the choice into an address value. The constructor and the Address setter both rebuild
 * the register list through Internal_Update, which also selects the register and offset of the
 * current address. Choosing a register sets the allowed offset range. The OK button copies the
 * selection back and closes the form only if the PLC can format the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;


namespace Vallera.DalmeRio.Device.Fuji
{
	public class Fuji_SPB_N_Mode_Dialog : System.Windows.Forms.Form, UI.IRedrawAllContent
	{
		private const string ResNameSpace = "Vallera.DalmeRio.Device.Fuji.Resource.";
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label addrlabel;
		private System.Windows.Forms.ComboBox regcombo;
		private System.Windows.Forms.Label reglabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button yesbtn;
		private System.Windows.Forms.Button nobtn;
		private System.Windows.Forms.NumericUpDown AddrUpDown;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		private Fuji_SPB_N_Mode _plc;
		/// <summary>
		/// The data type this dialog edits: it filters the register list and is written onto the
		/// returned address.
		/// </summary>
		private int _supportDataType;
		/// <summary>
		/// Set only by RedrawAllContent when a property service exists; the OK handler reads its
		/// error texts.
		/// </summary>
		private System.Resources.ResourceManager RM;

		private PlcAddress _address = PlcAddress.Empty;
		public PlcAddress Address
		{
			get
			{
				return _address;
			}
			set
			{
				// A new address rebuilds the list and selection at once, which relies on _plc
				// already being set by the constructor.
				_address = value;
				Internal_Update();
			}
		}
		//--------------------------------------------------------------------
		public Fuji_SPB_N_Mode_Dialog(Fuji_SPB_N_Mode plc, int supportDataType)
		{
			InitializeComponent();
			// This only loads texts, so it can run before _plc is assigned; Internal_Update
			// cannot, so it runs after _plc is assigned.
			RedrawAllContent();
			
			_plc = plc;
			_supportDataType = supportDataType;
			Internal_Update();
		}
		//--------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Fuji_SPB_N_Mode_Dialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.AddrUpDown = new System.Windows.Forms.NumericUpDown();
			this.addrlabel = new System.Windows.Forms.Label();
			this.regcombo = new System.Windows.Forms.ComboBox();
			this.reglabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.yesbtn = new System.Windows.Forms.Button();
			this.nobtn = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.AddrUpDown);
			this.panel1.Controls.Add(this.addrlabel);
			this.panel1.Controls.Add(this.regcombo);
			this.panel1.Controls.Add(this.reglabel);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 104);
			this.panel1.TabIndex = 2;
			// 
			// AddrUpDown
			// 
			this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AddrUpDown.Hexadecimal = true;
			this.AddrUpDown.Location = new System.Drawing.Point(88, 42);
			this.AddrUpDown.Maximum = new System.Decimal(new int[] {
																		999999999,
																		0,
																		0,
																		0});
			this.AddrUpDown.Name = "AddrUpDown";
			this.AddrUpDown.Size = new System.Drawing.Size(89, 22);
			this.AddrUpDown.TabIndex = 8;
			// 
			// addrlabel
			// 
			this.addrlabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.addrlabel.Location = new System.Drawing.Point(8, 42);
			this.addrlabel.Name = "addrlabel";
			this.addrlabel.Size = new System.Drawing.Size(80, 20);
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
			this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.reglabel.Location = new System.Drawing.Point(8, 14);
			this.reglabel.Name = "reglabel";
			this.reglabel.Size = new System.Drawing.Size(80, 21);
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
			this.panel2.Location = new System.Drawing.Point(0, 81);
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
			// Fuji_SPB_N_Mode_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(224, 104);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "Fuji_SPB_N_Mode_Dialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Addressing";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//--------------------------------------------------------------------
		private void Internal_Update()
		{
			IMemoryDevice[] mds;

			mds = _plc.SupportMemoryDevice(_supportDataType);
			regcombo.Items.Clear();
			foreach (IMemoryDevice md in mds) 
			{
				regcombo.Items.Add(md);
			}

			regcombo.SelectedItem = null;
			// The address is shown only when its data type matches this dialog's; otherwise no
			// register is selected.
			if (_address.DataType == _supportDataType)
			{
				for (int i = 0; i < regcombo.Items.Count; i++)
				{
					if (((AbstractMemoryDevice)regcombo.Items[i]).DeviceID == _address.DeviceID)
					{
						// Setting SelectedIndex fires regcombo_SelectedIndexChanged, which resets
						// the range and sets the value to Address_Min, so the real offset must be
						// assigned after the loop.
						regcombo.SelectedIndex = i;
						break;
					}
				}

				if (regcombo.SelectedIndex != -1)
				{
					AbstractMemoryDevice amd = regcombo.SelectedItem as AbstractMemoryDevice;
					if (amd.DataType == (int)DataTypes.Bit)
					{
						// A bit register edited as a wider type stores a bit count while the box
						// shows words: a stored 0x50 shifts right by 4 and shows as 5.
						if (_supportDataType == (int)DataTypes.Bit)
							AddrUpDown.Value = _address.Address;
						else
							AddrUpDown.Value = (_address.Address >> 4);
					}
					else
					{
						AddrUpDown.Value = _address.Address;
					}
				}
				else
				{
					AddrUpDown.Value = 0;
				}
			}
		}

		public void RedrawAllContent()
		{
			Service.IPropertyService PropertyService = Service.ServiceManager.PropertyService;
			if (PropertyService == null)
				return;

			// The UI language setting, ENG by default, picks the resource set, for example
			// ResNameSpace followed by ENG.
			string resLocation = 
				ResNameSpace + 
				(string)PropertyService.GetProperty("UiLanguage", "ENG");
			RM = new System.Resources.ResourceManager(resLocation, this.GetType().Assembly);

			this.Text		= RM.GetString("TitleName");
			reglabel.Text	= RM.GetString("RegName");
			addrlabel.Text	= RM.GetString("AddrName");
			toolTip1.SetToolTip(yesbtn, RM.GetString("OKName"));
			toolTip1.SetToolTip(nobtn, RM.GetString("NOName"));
		}

		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (regcombo.SelectedIndex == -1)
			{
				// With no register selected, the offset box is limited to 0.
				AddrUpDown.Maximum = 0;
				AddrUpDown.Minimum = 0;
			}
			else
			{
				AbstractMemoryDevice amd = 
					(AbstractMemoryDevice)regcombo.SelectedItem;
				AddrUpDown.Maximum = amd.Address_Max;
				AddrUpDown.Minimum = amd.Address_Min;
				AddrUpDown.Value = amd.Address_Min;
			}
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			if (regcombo.SelectedIndex == -1)
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg0"), 
					RM.GetString("ErrorMsg3"));
				return;
			}

			AbstractMemoryDevice amd = 
				(AbstractMemoryDevice)regcombo.SelectedItem;
			_address.DeviceID = amd.DeviceID;
			if (amd.DataType == (int)DataTypes.Bit)
			{
				// This is the inverse of Internal_Update: a shown 5 shifts left by 4 and is stored
				// as 0x50, so each word step covers 16 bits.
				if (_supportDataType == (int)DataTypes.Bit)
					_address.Address = (int)AddrUpDown.Value;
				else
					_address.Address = ((int)AddrUpDown.Value << 4);
			}
			else
			{
				_address.Address = (int)AddrUpDown.Value;
			}
			_address.DataType = _supportDataType;

			// An empty string from the PLC marks the address as invalid, and the dialog stays
			// open; _address already holds the new fields at this point.
			if (_plc.ConvertToString(_address) == "") 
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg2"), 
					RM.GetString("ErrorMsg3"));
				return;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
