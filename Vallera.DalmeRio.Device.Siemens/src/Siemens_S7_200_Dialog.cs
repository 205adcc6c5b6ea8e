/*
 * Lets the user pick one S7-200 address of a fixed data type and returns it through Address. The
 * constructor builds the controls, loads the language texts and stores the PLC and data type.
 * Internal_Update then fills the area list from the PLC, and setting Address runs it again.
 * Choosing an area makes regcombo_SelectedIndexChanged set the address and bit limits. OK builds
 * _address from the controls and keeps the dialog open until the PLC can format that address.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.Siemens
{
	/// <summary>
	/// Address picker of the S7-200 (like Siemens_S7_300_MPI_Dialog, without data blocks): area,
	/// byte address and, for bit data, the bit. On OK, Address holds an address the driver accepts.
	/// </summary>
	public class Siemens_S7_200_Dialog : System.Windows.Forms.Form, IRedrawAllContent
	{
		/// <summary>
		/// Prefix of the localized resource name; RedrawAllContent appends the UI language to it.
		/// </summary>
		const string ResNameSpace = "Vallera.DalmeRio.Device.Siemens.Resource.";

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel spanel;
		private System.Windows.Forms.Label saddrlabel;
		private System.Windows.Forms.Label addrlabel;
		private System.Windows.Forms.Label reglabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button yesbtn;
		private System.Windows.Forms.Button nobtn;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		private Siemens_S7_200 _plc;
		private System.Windows.Forms.NumericUpDown mudAddress;
		private System.Windows.Forms.NumericUpDown mudBit;
		private System.Windows.Forms.ComboBox cbRegister;
		/// <summary>
		/// The only data type offered and returned; BIT also shows the bit field.
		/// </summary>
		private int _supportDataType;

		/// <summary>
		/// Setting this reloads the area list and the controls from the new address.
		/// </summary>
		public PlcAddress Address
		{
			set
			{
				_address = value;

				Internal_Update();
			}
			get
			{
				return _address;
			}
		}

		private PlcAddress _address = PlcAddress.Empty;
		private System.Resources.ResourceManager RM;

		/// <summary>
		/// Internal_Update needs _plc, so it runs only after the fields are set.
		/// </summary>
		public Siemens_S7_200_Dialog(Siemens_S7_200 plc, int supportDataType)
		{
			InitializeComponent();
			RedrawAllContent();

			_plc = plc;
			_supportDataType = supportDataType;

			Internal_Update();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Siemens_S7_200_Dialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.mudAddress = new System.Windows.Forms.NumericUpDown();
			this.spanel = new System.Windows.Forms.Panel();
			this.mudBit = new System.Windows.Forms.NumericUpDown();
			this.saddrlabel = new System.Windows.Forms.Label();
			this.addrlabel = new System.Windows.Forms.Label();
			this.cbRegister = new System.Windows.Forms.ComboBox();
			this.reglabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.yesbtn = new System.Windows.Forms.Button();
			this.nobtn = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mudAddress)).BeginInit();
			this.spanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mudBit)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.mudAddress);
			this.panel1.Controls.Add(this.spanel);
			this.panel1.Controls.Add(this.addrlabel);
			this.panel1.Controls.Add(this.cbRegister);
			this.panel1.Controls.Add(this.reglabel);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(226, 130);
			this.panel1.TabIndex = 3;
			// 
			// mudAddress
			// 
			this.mudAddress.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mudAddress.Location = new System.Drawing.Point(88, 40);
			this.mudAddress.Maximum = new System.Decimal(new int[] {65535, 0, 0, 0});
			this.mudAddress.Name = "mudAddress";
			this.mudAddress.Size = new System.Drawing.Size(89, 22);
			this.mudAddress.TabIndex = 8;
			// 
			// spanel
			// 
			this.spanel.BackColor = System.Drawing.Color.Transparent;
			this.spanel.Controls.Add(this.mudBit);
			this.spanel.Controls.Add(this.saddrlabel);
			this.spanel.Location = new System.Drawing.Point(24, 64);
			this.spanel.Name = "spanel";
			this.spanel.Size = new System.Drawing.Size(160, 35);
			this.spanel.TabIndex = 5;
			this.spanel.Visible = false;
			// 
			// mudBit
			// 
			this.mudBit.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mudBit.Location = new System.Drawing.Point(64, 7);
			this.mudBit.Maximum = new System.Decimal(new int[] {7, 0, 0, 0});
			this.mudBit.Name = "mudBit";
			this.mudBit.Size = new System.Drawing.Size(89, 22);
			this.mudBit.TabIndex = 1;
			// 
			// saddrlabel
			// 
			this.saddrlabel.Location = new System.Drawing.Point(0, 7);
			this.saddrlabel.Name = "saddrlabel";
			this.saddrlabel.Size = new System.Drawing.Size(64, 21);
			this.saddrlabel.TabIndex = 0;
			this.saddrlabel.Text = "Bit";
			this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// addrlabel
			// 
			this.addrlabel.Location = new System.Drawing.Point(24, 40);
			this.addrlabel.Name = "addrlabel";
			this.addrlabel.Size = new System.Drawing.Size(64, 20);
			this.addrlabel.TabIndex = 3;
			this.addrlabel.Text = "Address";
			this.addrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbRegister
			// 
			this.cbRegister.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRegister.Location = new System.Drawing.Point(88, 14);
			this.cbRegister.Name = "cbRegister";
			this.cbRegister.Size = new System.Drawing.Size(120, 21);
			this.cbRegister.TabIndex = 2;
			this.cbRegister.SelectedIndexChanged += new System.EventHandler(this.regcombo_SelectedIndexChanged);
			// 
			// reglabel
			// 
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
			this.panel2.Size = new System.Drawing.Size(224, 21);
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
			// Siemens_S7_200_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(226, 130);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "Siemens_S7_200_Dialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Addressing";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mudAddress)).EndInit();
			this.spanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mudBit)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the areas of this data type and loads the controls from _address; an address of
		/// another area leaves nothing selected.
		/// </summary>
		private void Internal_Update()
		{
			IMemoryDevice[] mds = _plc.SupportMemoryDevice(_supportDataType);

			cbRegister.Items.Clear();
			foreach(IMemoryDevice mm in mds)
			{
				cbRegister.Items.Add(mm);
			}
			cbRegister.SelectedItem = null;

			for(int i=0; i<cbRegister.Items.Count; i++)
			{
				if( ((IMemoryDevice)cbRegister.Items[i]).DeviceID == _address.DeviceID )
				{
					// Fires regcombo_SelectedIndexChanged, which sets the limits first.
					cbRegister.SelectedIndex = i;
					break;
				}
			}

			// These values are written after the selection because the handler resets both fields
			// to the area minimum, and they must lie within the limits it just set.
			if( cbRegister.SelectedIndex != -1 )
			{
				mudAddress.Value = _address.Address;
				mudBit.Value = _address.SubAddress;
			}
			else
			{
				mudAddress.Value = 0;
				mudBit.Value = 0;
			}
		}

		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			if(propertyService == null) return;

			string resPath = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage ;

			RM = new ResourceManager(resPath, this.GetType().Assembly);

			this.Text = RM.GetString("TitleName");
			reglabel.Text = RM.GetString("RegName");
			addrlabel.Text = RM.GetString("AddrName");
			toolTip1.SetToolTip(yesbtn, RM.GetString("OKName"));
			toolTip1.SetToolTip(nobtn, RM.GetString("NOName"));
		}

		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( cbRegister.SelectedIndex != -1 )
			{
				// The items come from SupportMemoryDevice and are cast to S7_300_MemoryDevice to
				// read their limits.
				S7_300_MemoryDevice mdd = (S7_300_MemoryDevice)cbRegister.SelectedItem;

				mudAddress.Maximum = mdd.Address_Max;
				mudAddress.Minimum = mdd.Address_Min;
				mudAddress.Value = mdd.Address_Min;

				// Only bit data uses the bit field; other types pin it to 0 so it can not carry a
				// stale bit number.
				if( this._supportDataType == (int)DataTypeMode.BIT )
				{
					spanel.Visible = true;
					mudBit.Maximum = mdd.SubAddress_Max;
					mudBit.Minimum = mdd.SubAddress_Min;
					mudBit.Value = mdd.SubAddress_Min;
				}
				else
				{
					spanel.Visible = false;
					mudBit.Maximum = 0;
					mudBit.Minimum = 0;
					mudBit.Value = 0;
				}
			}
			else
			{
				// With no area selected, the address field is pinned to 0.
				mudAddress.Maximum = 0;
				mudAddress.Minimum = 0;
				spanel.Visible = false;
			}
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			if( cbRegister.SelectedIndex == -1 )
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg0"), RM.GetString("ErrorMsg2"));
				return;
			}

			// Writes the field directly rather than through Address, so Internal_Update does not
			// reset the controls.
			_address.DeviceID = ((IMemoryDevice)cbRegister.SelectedItem).DeviceID;
			_address.Address = (int)mudAddress.Value;
			_address.DataType = this._supportDataType;

			if( _supportDataType == (int)DataTypeMode.BIT )
				_address.SubAddress = (int)mudBit.Value;
			else
				_address.SubAddress = 0;

			// An empty string from ConvertToString marks an address the PLC rejects; after the
			// message box the dialog stays open for correction.
			if( _plc.ConvertToString(_address) == "" )
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg1"), RM.GetString("ErrorMsg2"));
				return ;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
