/*
 * Lets the user pick a register, an address and possibly a bit for one data type. Setting Address
 * refills the register list from the PLC's supported devices and restores the stored choice.
 * Choosing a register resets the address limits and shows the bit field when a bit is addressed
 * inside a non-bit register. OK writes the choices into Address and closes only if the PLC can
 * format the result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.ModBus
{
	public class ModBus_Dialog : System.Windows.Forms.Form, IRedrawAllContent
	{
		const string ResNameSpace = "Vallera.DalmeRio.Device.ModBus.Resource.";
		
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
		
		private ModBus _plc;
		private PlcAddress _address = PlcAddress.Empty;
		private System.Windows.Forms.Panel spanel;
		private System.Windows.Forms.NumericUpDown bitUpDown;
		private System.Windows.Forms.Label saddrlabel;
		private int _supportDataType;
		private System.Resources.ResourceManager RM;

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
		/// <summary>
		/// RedrawAllContent runs first so the labels use the UI language. _plc must be set before
		/// Internal_Update, which asks it for the supported devices.
		/// </summary>
		public ModBus_Dialog(ModBus plc, int supportDataType)
		{
			//
			// Windows 表單設計工具支援的必要項。
			//
			InitializeComponent();
			RedrawAllContent();
			_plc = plc;
			_supportDataType = supportDataType;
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

		#region Windows 表單設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModBus_Dialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.AddrUpDown = new System.Windows.Forms.NumericUpDown();
			this.addrlabel = new System.Windows.Forms.Label();
			this.regcombo = new System.Windows.Forms.ComboBox();
			this.reglabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.yesbtn = new System.Windows.Forms.Button();
			this.nobtn = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.spanel = new System.Windows.Forms.Panel();
			this.bitUpDown = new System.Windows.Forms.NumericUpDown();
			this.saddrlabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).BeginInit();
			this.panel2.SuspendLayout();
			this.spanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.spanel);
			this.panel1.Controls.Add(this.AddrUpDown);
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
			// spanel
			// 
			this.spanel.BackColor = System.Drawing.Color.Transparent;
			this.spanel.Controls.Add(this.bitUpDown);
			this.spanel.Controls.Add(this.saddrlabel);
			this.spanel.Location = new System.Drawing.Point(24, 80);
			this.spanel.Name = "spanel";
			this.spanel.Size = new System.Drawing.Size(160, 40);
			this.spanel.TabIndex = 9;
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
			// ModBus_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(224, 152);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "ModBus_Dialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Addressing";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).EndInit();
			this.panel2.ResumeLayout(false);
			this.spanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region My Defined Members
		/// <summary>
		/// Clearing the selection fires regcombo_SelectedIndexChanged, which sets the limits to 0.
		/// Selecting the stored device fires it again and resets limits and values to the device
		/// minimum, so the stored address and bit must be assigned after that. NumericUpDown throws
		/// when a value falls outside its range.
		/// </summary>
		private void Internal_Update()
		{
			IMemoryDevice[] md = _plc.SupportMemoryDevice(_supportDataType);
			regcombo.Items.Clear();
			foreach (IMemoryDevice temp in md)
			{
				regcombo.Items.Add(temp);
			}
			regcombo.SelectedItem = null;
			if (_address.DataType == _supportDataType)
			{
				for (int i=0; i<regcombo.Items.Count; i++)
				{
					if (((AbstractMemoryDevice)regcombo.Items[i]).DeviceID == _address.DeviceID)
					{
						regcombo.SelectedIndex = i;
						break;
					}
				}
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
		}
		#endregion

		#region IRedrawAllContent 成員

		/// <summary>
		/// Loads the texts from a resource set named by the namespace plus the workbench UI
		/// language. Without the property service nothing changes and RM is not assigned.
		/// </summary>
		public void RedrawAllContent()
		{
			Service.IPropertyService ps = (Service.IPropertyService)Service.ServiceManager.GetService("PropertyService");
			if (ps == null)
				return;
			string fullResNameSpace	= ResNameSpace + Service.ServiceManager.WorkbenchService.UiLanguage;
			
			RM = new System.Resources.ResourceManager(fullResNameSpace, this.GetType().Assembly);
			this.Text = RM.GetString("TitleName");
			reglabel.Text = RM.GetString("RegName");
			addrlabel.Text = RM.GetString("AddrName");
			this.toolTip1.SetToolTip(this.yesbtn, RM.GetString("OKName"));
			this.toolTip1.SetToolTip(this.nobtn, RM.GetString("NOName"));

		}

		#endregion

		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (regcombo.SelectedIndex == -1)
			{
				AddrUpDown.Maximum = 0;
				AddrUpDown.Minimum = 0;
				spanel.Visible = false;
			}
			else
			{
				AbstractMemoryDevice plc = (AbstractMemoryDevice)regcombo.SelectedItem;
				AddrUpDown.Maximum = plc.Address_Max;
				AddrUpDown.Minimum = plc.Address_Min;
				AddrUpDown.Value = plc.Address_Min;
				// The bit field appears only when a bit is wanted from a non-bit register; its
				// range covers the register's bits, 0..15 for 16 bits.
				if (plc.DataType != 1 && _supportDataType == 1)
				{
					spanel.Visible = true;
					bitUpDown.Maximum = plc.NumberOfBits - 1;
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
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			// The dialog stays open when no register is chosen or when ConvertToString returns an
			// empty string for the built address. The cancel button closes the dialog through the
			// DialogResult set in the designer.
			if (regcombo.SelectedIndex == -1)
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg0"), RM.GetString("ErrorMsg2"));
				return;
			}
			AbstractMemoryDevice item = (AbstractMemoryDevice)regcombo.SelectedItem;
			_address.DeviceID = item.DeviceID;
			_address.Address = (int)AddrUpDown.Value;
			_address.DataType = _supportDataType;
			if (item.DataType != 1 && _supportDataType == 1)
			{
				_address.SubAddress = (int)bitUpDown.Value;
			}
			else
				_address.SubAddress = 0;
			if (_plc.ConvertToString(_address) == "")
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg1"), RM.GetString("ErrorMsg2"));
				return;
			}
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
