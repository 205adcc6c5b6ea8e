/*
 * Modal form for choosing a memory device and address, plus a bit number for Bit requests, for the
 * controller. The register list is filled from the devices the controller supports for the
 * dialog's data type. The current address is shown when its type matches. On OK the address is
 * accepted only if the controller can format it as text. The constructor must run
 * InitializeComponent before Event_UpData and RedrawAllContent, and RedrawAllContent loads the
 * resource strings that the error messages need.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Vallera;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.OEMax
{
	/// <summary>
	/// OEMax_NX7_Dialog
	/// </summary>
	public class OEMax_NX7_Dialog : Form, IRedrawAllContent
	{
		private const string ResNameSpace = "Vallera.DalmeRio.Device.OEMax.Resource.";
		private Panel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Panel panel4;
        private ToolTip toolTip1;
        private Button YesBT;
		private Button CancelBT;
		private Panel spanel;
		private ComboBox regcombo;
		private NumericUpDown AddrUpDown;
		private NumericUpDown bitUpDown;
		private System.ComponentModel.IContainer components;
		
		private ResourceManager RM;
        
		private OEMax_NX7 _plc;
		private int _type;
		private PlcAddress _plcaddr;

		/// <summary>
		/// Constructor
		/// </summary>
		public OEMax_NX7_Dialog(OEMax_NX7 plc, int DataType)
		{
			InitializeComponent();
			_plc = plc;
			_type = DataType;
			Event_UpData();
			RedrawAllContent();
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// InitializeComponent
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OEMax_NX7_Dialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.AddrUpDown = new System.Windows.Forms.NumericUpDown();
			this.spanel = new System.Windows.Forms.Panel();
			this.bitUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.regcombo = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.YesBT = new System.Windows.Forms.Button();
			this.CancelBT = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).BeginInit();
			this.spanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).BeginInit();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.AddrUpDown);
			this.panel1.Controls.Add(this.spanel);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.regcombo);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 152);
			this.panel1.TabIndex = 15;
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
			// spanel
			// 
			this.spanel.BackColor = System.Drawing.Color.Transparent;
			this.spanel.Controls.Add(this.bitUpDown);
			this.spanel.Controls.Add(this.label1);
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
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.label1.Location = new System.Drawing.Point(0, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bit";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(24, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Address";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(24, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 24);
			this.label3.TabIndex = 1;
			this.label3.Text = "Register";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel4.Controls.Add(this.YesBT);
			this.panel4.Controls.Add(this.CancelBT);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 126);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(222, 24);
			this.panel4.TabIndex = 7;
			// 
			// YesBT
			// 
			this.YesBT.BackColor = System.Drawing.SystemColors.Control;
			this.YesBT.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.YesBT.Image = ((System.Drawing.Image)(resources.GetObject("YesBT.Image")));
			this.YesBT.Location = new System.Drawing.Point(173, 0);
			this.YesBT.Name = "YesBT";
			this.YesBT.Size = new System.Drawing.Size(24, 24);
			this.YesBT.TabIndex = 0;
			this.YesBT.Click += new System.EventHandler(this.YesBT_Click);
			// 
			// CancelBT
			// 
			this.CancelBT.BackColor = System.Drawing.SystemColors.Control;
			this.CancelBT.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBT.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.CancelBT.Image = ((System.Drawing.Image)(resources.GetObject("CancelBT.Image")));
			this.CancelBT.Location = new System.Drawing.Point(197, 0);
			this.CancelBT.Name = "CancelBT";
			this.CancelBT.Size = new System.Drawing.Size(24, 24);
			this.CancelBT.TabIndex = 1;
			this.CancelBT.Click += new System.EventHandler(this.CancelBT_Click);
			// 
			// OEMax_NX7_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(224, 152);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "OEMax_NX7_Dialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Addressing";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).EndInit();
			this.spanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).EndInit();
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// PlcAssress
		/// </summary>
		public PlcAddress PlcAssress
		{
			get { return _plcaddr; }
			// Setting the address refills the register list and the controls from it.
			set
			{
				_plcaddr = value;
				Event_UpData();
			}
		}

		/// <summary>
		/// Rebuilds the register choices and selects the one matching the stored DeviceID.
		/// Selecting it raises regcombo_SelectedIndexChanged, which sets the ranges and resets the
		/// address to its minimum, so the stored Address and SubAddress must be written after that.
		/// An address of another data type leaves nothing selected.
		/// </summary>
		private void Event_UpData()
		{
			IMemoryDevice[] Mds;

			Mds = _plc.SupportMemoryDevice(_type);
			regcombo.Items.Clear();

			foreach (IMemoryDevice p in Mds)
				regcombo.Items.Add(p);
			
			regcombo.SelectedItem = null;
			if (_plcaddr.DataType != _type)
				return;

			int i = 0;
			foreach (AbstractMemoryDevice o in regcombo.Items)
			{
				if (o.DeviceID == _plcaddr.DeviceID)
				{
					regcombo.SelectedIndex = i;
					break;
				}
				i++;
			}

			if (regcombo.SelectedIndex == -1)
			{
				AddrUpDown.Value = 0;
				bitUpDown.Value = 0;
				return;
			}

			AddrUpDown.Value = _plcaddr.Address;
			bitUpDown.Value = _plcaddr.SubAddress;
		}	

		/// <summary>
		/// Takes the numeric ranges from the chosen device, so values set afterwards must lie
		/// inside them. The bit panel is shown only for devices with a sub-address when the dialog
		/// edits Bit addresses.
		/// </summary>
		private void regcombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (regcombo.SelectedIndex == -1)
			{
				spanel.Visible = false;
				AddrUpDown.Maximum = 0;
				AddrUpDown.Minimum = 0;
				return;
			}

			AbstractMemoryDevice Md = (AbstractMemoryDevice)regcombo.SelectedItem;
			AddrUpDown.Maximum = Md.Address_Max;
			AddrUpDown.Minimum = Md.Address_Min;
			AddrUpDown.Value = Md.Address_Min;

			if (Md.HaveSubAddress && _type == (int)DataTypes.Bit)
			{
				spanel.Visible = true;
				bitUpDown.Maximum = Md.SubAddress_Max;
				bitUpDown.Minimum = Md.SubAddress_Min;
				bitUpDown.Value = Md.SubAddress_Min;
			}
			else
			{
				spanel.Visible = false;
				bitUpDown.Maximum = 0;
				bitUpDown.Minimum = 0;
				bitUpDown.Value = 0;
			}
		}

		/// <summary>
		/// Writes the choice into the address first, then treats an empty string from the
		/// controller's ConvertToString as invalid and keeps the dialog open. The caller copies the
		/// address back only on OK.
		/// </summary>
		private void YesBT_Click(object sender, EventArgs e)
		{
			if (regcombo.SelectedIndex == -1)
			{
				MessageBox.Show(this, RM.GetString( "ErrorMsg0" ), RM.GetString( "ErrorMsg2" ));
				return;
			}

			AbstractMemoryDevice Md = (AbstractMemoryDevice)regcombo.SelectedItem;
			_plcaddr.DeviceID = Md.DeviceID;
			_plcaddr.DataType = _type;
			_plcaddr.Address = (int)AddrUpDown.Value;
			if (Md.HaveSubAddress && _type == (int)DataTypes.Bit)
				_plcaddr.SubAddress = (int)bitUpDown.Value;
			else
				_plcaddr.SubAddress = 0;
			if (_plc.ConvertToString(_plcaddr) == "")
			{
				MessageBox.Show(this, RM.GetString( "ErrorMsg1" ), RM.GetString( "ErrorMsg2" ) );
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}
		
		private void CancelBT_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            string s = ResNameSpace + "CHT";
            // Loads the "CHT" resource set from this assembly; RM must be set before YesBT_Click
            // shows its messages.
            RM = new System.Resources.ResourceManager(s, this.GetType().Assembly);

            this.Text = RM.GetString("Tital");
            label3.Text = RM.GetString("Register");
            label2.Text = RM.GetString("Addr");
            toolTip1.SetToolTip(YesBT, RM.GetString("OK"));
            toolTip1.SetToolTip(CancelBT, RM.GetString("NO"));
        }
	}
}
