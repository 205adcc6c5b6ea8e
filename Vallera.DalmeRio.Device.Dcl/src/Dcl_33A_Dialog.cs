/*
 * Modal dialog for entering one register address in hexadecimal for a Dcl_33A controller. The
 * Address setter copies an existing address into the spin box. On confirm, the entered number is
 * written back with DeviceID 1 and the data type passed to the constructor. The dialog closes only
 * if the controller can render that address as a string. RedrawAllContent loads the caption, label
 * and tooltips from language resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.Dcl
{
	/// <summary>
	/// Summary description for Dcl_33A_Dialog.
	/// </summary>
	public class Dcl_33A_Dialog : System.Windows.Forms.Form, IRedrawAllContent
	{
		/// <summary>
		/// Base name of the localized string resources; the UI language name is appended to pick
		/// the set.
		/// </summary>
		private const string ResNameSpace = "Vallera.DalmeRio.Device.Dcl.Resource." ;
		#region MainForm Variables 
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button yesbtn;
		private System.Windows.Forms.Button nobtn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Private Variables
		private PlcAddress _address;
		private Dcl_33A _plc;
		private int _type;
		private ResourceManager _rm;
		#endregion

		#region Public methode & Properties

		public Dcl_33A_Dialog(Dcl_33A plc,int SupportDataType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_plc = plc;
			_type=SupportDataType;
			// Lets the spin box hold any non-negative int address.
			numericUpDown1.Maximum = new decimal(int.MaxValue);
			RedrawAllContent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Dcl_33A_Dialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.yesbtn = new System.Windows.Forms.Button();
			this.nobtn = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.numericUpDown1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(226, 99);
			this.panel1.TabIndex = 3;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Hexadecimal = true;
			this.numericUpDown1.Location = new System.Drawing.Point(96, 24);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(112, 22);
			this.numericUpDown1.TabIndex = 12;
			this.numericUpDown1.Value = new System.Decimal(new int[] {
                                                                  1,
                                                                  0,
                                                                  0,
                                                                  0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 19);
			this.label2.TabIndex = 11;
			this.label2.Text = "Reference No.";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel2.Controls.Add(this.yesbtn);
			this.panel2.Controls.Add(this.nobtn);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 73);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(224, 24);
			this.panel2.TabIndex = 7;
			// 
			// yesbtn
			// 
			this.yesbtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
			this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
			this.yesbtn.Location = new System.Drawing.Point(176, 0);
			this.yesbtn.Name = "yesbtn";
			this.yesbtn.Size = new System.Drawing.Size(24, 24);
			this.yesbtn.TabIndex = 0;
			this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
			// 
			// nobtn
			// 
			this.nobtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.nobtn.BackColor = System.Drawing.SystemColors.Control;
			this.nobtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.nobtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
			this.nobtn.Location = new System.Drawing.Point(200, 0);
			this.nobtn.Name = "nobtn";
			this.nobtn.Size = new System.Drawing.Size(24, 24);
			this.nobtn.TabIndex = 1;
			this.nobtn.Click += new System.EventHandler(this.nobtn_Click);
			// 
			// Dcl_33A_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(226, 99);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Dcl_33A_Dialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Addressing";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public PlcAddress Address
		{
			get
			{
				return _address;
			}
			set
			{
				_address = value;
				Insert_Data();
			}
		}

		#endregion

		#region Private Methodes

		private void Insert_Data()
		{
			// An empty address leaves the spin box at its designer default of 1.
			if (_address == PlcAddress.Empty)return;

			// NumericUpDown throws ArgumentOutOfRangeException if the value lies outside its
			// Minimum..Maximum range.
			numericUpDown1.Value=_address.Address;
		}

		#endregion

		#region Event Handle

		private void yesbtn_Click(object sender, System.EventArgs e)
		{

			_address.DeviceID = 1;
			_address.DataType=_type;
			_address.Address=Convert.ToInt32(numericUpDown1.Value);
			// An empty string from ConvertToString means the address was rejected; the dialog then
			// stays open and shows the error text.
			if(_plc.ConvertToString(_address)=="")
			{
				MessageBox.Show(this,_rm.GetString("ErrorMsg1"),_rm.GetString("ErrorMsg2"));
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

		#endregion

		public void RedrawAllContent()
		{
			
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			// Without the property service no resources are loaded, and the designer texts stay in
			// place.
			if(ps==null){
				return;
			}
			string resource_name=ResNameSpace+ServiceManager.WorkbenchService.UiLanguage;
			_rm = new ResourceManager(resource_name,this.GetType().Assembly);
			this.Text=_rm.GetString("Title");
			this.label2.Text=_rm.GetString("ReferenceNo");
			this.toolTip1.SetToolTip(this.yesbtn,_rm.GetString("OK"));
			this.toolTip1.SetToolTip(this.nobtn,_rm.GetString("Cancel"));
		}
	}
}
