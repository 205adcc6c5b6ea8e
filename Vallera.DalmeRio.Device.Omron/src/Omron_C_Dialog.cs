/*
 * Modal address picker. The register list holds the controller's devices for the requested data
 * type, and an existing address is shown again only if its type matches. OK builds the address and
 * accepts it only when the controller can turn it into text. Captions come from a
 * language-specific resource set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.Omron
{
	public class Omron_C_Dialog : System.Windows.Forms.Form,IRedrawAllContent
	{
        private const string ResNameSpace = "Vallera.DalmeRio.Device.Omron.Resource.";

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

		private Omron_C _plc;
		/// <summary>
		/// Only the value 1 allows a bit sub-address to be chosen.
		/// </summary>
		private int _supportDataType;

		private System.Resources.ResourceManager RM;
        

		public PlcAddress Address
		{
			set
			{
				_address=value;
				// Refreshes the controls from the new address; this needs _plc, which the
				// constructor sets.
				Internal_Update();
			}
			get
			{
				return _address;
			} 
		}
		private Vallera.DalmeRio.Device.PlcAddress _address=PlcAddress.Empty;
		

		public Omron_C_Dialog(Omron_C plc,int supportDataType)
		{
			
			InitializeComponent();
            // Internal_Update needs _plc, so it runs only after _plc and the data type are stored.
            RedrawAllContent();
			_plc=plc;
			_supportDataType=supportDataType;
			Internal_Update();
		}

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

		
		/// <summary>
		/// Designer layout: the bit panel starts hidden, the cancel button closes with Cancel, and
		/// the OK button runs yesbtn_Click.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Omron_C_Dialog));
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
            this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.bitUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.saddrlabel.Font = new System.Drawing.Font("細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.saddrlabel.Location = new System.Drawing.Point(0, 8);
            this.saddrlabel.Name = "saddrlabel";
            this.saddrlabel.Size = new System.Drawing.Size(64, 24);
            this.saddrlabel.TabIndex = 0;
            this.saddrlabel.Text = "Bit";
            this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // addrlabel
            // 
            this.addrlabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addrlabel.Location = new System.Drawing.Point(24, 48);
            this.addrlabel.Name = "addrlabel";
            this.addrlabel.Size = new System.Drawing.Size(64, 24);
            this.addrlabel.TabIndex = 3;
            this.addrlabel.Text = "Channel";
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
            this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // Omron_C_Dialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(224, 152);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "Omron_C_Dialog";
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


		private void Internal_Update()
		{
			IMemoryDevice[] aIMD=_plc.SupportMemoryDevice(_supportDataType);
			regcombo.Items.Clear();
			foreach(IMemoryDevice item in aIMD)
			{
				regcombo.Items.Add(item);
			}
			regcombo.SelectedItem=null;
			// An address of another data type is not shown, and no register is selected.
			if(_address.DataType==_supportDataType)
			{
				for(int i=0;i<regcombo.Items.Count;i++)
				{
					if(((AbstractMemoryDevice)regcombo.Items[i]).DeviceID==_address.DeviceID)
					{						
						// Selecting fires regcombo_SelectedIndexChanged, which sets the address
						// and bit limits first, so the stored values below fall inside the ranges
						// NumericUpDown enforces.
						regcombo.SelectedIndex=i;
						break;
					}
				}
				if(regcombo.SelectedIndex!=-1)
				{
					AddrUpDown.Value=_address.Address;
					bitUpDown.Value=_address.SubAddress;
				}
				else
				{
					AddrUpDown.Value=0;
					bitUpDown.Value=0;
				}
			}
		}



        public void RedrawAllContent() 
        {
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            // Without the property service, the designer captions stay and RM is not created.
            if (propertyService == null)
            {
                return;
            }

            // The resource base name is the namespace prefix plus the UI language, looked up in
            // this assembly.
            string language = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage;

           RM =new System.Resources.ResourceManager(language,this.GetType().Assembly);

           this.Text = RM.GetString("TitleName");
           reglabel.Text = RM.GetString("RegName");
           addrlabel.Text = RM.GetString("AddrName");
           toolTip1.SetToolTip(yesbtn,RM.GetString("OKName"));
           toolTip1.SetToolTip(nobtn, RM.GetString("NOName"));
        }

		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(regcombo.SelectedIndex==-1)
			{
				AddrUpDown.Maximum=0;
				AddrUpDown.Minimum=0;
				spanel.Visible=false;
				return;
			}
			AbstractMemoryDevice mdev=(AbstractMemoryDevice)regcombo.SelectedItem;
			AddrUpDown.Maximum=mdev.Address_Max;
			AddrUpDown.Minimum=mdev.Address_Min;
			AddrUpDown.Value=mdev.Address_Min; 
			// The bit field follows one of three cases. A device with its own sub-address uses
			// that range. A non-bit device offers bits 0 to NumberOfBits-1. Anything else hides
			// the field.
			if(mdev.HaveSubAddress && _supportDataType==1)
			{
				spanel.Visible=true;
				bitUpDown.Maximum=mdev.SubAddress_Max;
				bitUpDown.Minimum=mdev.SubAddress_Min;
				bitUpDown.Value=mdev.SubAddress_Min;
			}
			else if(mdev.DataType != 1 && _supportDataType==1)
			{
				spanel.Visible=true;
				bitUpDown.Maximum=mdev.NumberOfBits-1;
				bitUpDown.Minimum=0;
				bitUpDown.Value=0;
			}
			else
			{
				spanel.Visible=false;
				bitUpDown.Maximum=0;
				bitUpDown.Minimum=0;
				bitUpDown.Value=0;
			}
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			if(regcombo.SelectedIndex==-1)
			{
                MessageBox.Show(this, RM.GetString("ErrorMsg0"),
                    RM.GetString("ErrorMsg2"));
				return;
			}

			AbstractMemoryDevice mdev=(AbstractMemoryDevice)regcombo.SelectedItem;
			_address.DeviceID=mdev.DeviceID;
			// The field is changed before validation, so a rejected attempt still leaves these
			// values in Address.
			_address.Address=(int)AddrUpDown.Value;
			_address.DataType=_supportDataType;

			// This mirrors the cases in regcombo_SelectedIndexChanged, so the sub-address is kept
			// only where the bit field was shown.
			if(mdev.HaveSubAddress && _supportDataType==1)
			{
				_address.SubAddress=(int)bitUpDown.Value;
			}
			else if(mdev.DataType != 1 && _supportDataType==1)
			{
				_address.SubAddress=(int)bitUpDown.Value;
			}
			else
			{
				_address.SubAddress=0;
			}
			// An empty string means the controller cannot express the address, and the dialog
			// stays open.
			if(_plc.ConvertToString(_address)=="")
			{
			    MessageBox.Show(this, RM.GetString("ErrorMsg1"),
                    RM.GetString("ErrorMsg2"));
				return;
			}
			// Setting DialogResult to OK lets Omron_C copy Address back.
			DialogResult=DialogResult.OK;
			Close();  
		}
	}
}
