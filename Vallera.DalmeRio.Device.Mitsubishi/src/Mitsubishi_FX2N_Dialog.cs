/*
 * Modal form for choosing a memory device, an address and, for bit access on a non-bit device, a
 * bit number. The device list comes from the controller filtered by the requested data type, and
 * setting Address refills it and preselects the matching device and values. For octal devices the
 * number box holds the octal digits read as a decimal number, converted on the way in and out. The
 * yes button validates the choice, writes it into Address and closes with OK; the no button closes
 * with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	/// Dialog 的摘要描述。
	/// </summary>
	public class Mitsubishi_FX2N_Dialog : System.Windows.Forms.Form,Vallera.DalmeRio.UI.IRedrawAllContent
	{
		#region 定義資料
		#region Const 類型
		private const string ResNameSpace = "Vallera.DalmeRio.Device.Mitsubishi.Resource." ;
		#endregion
		#endregion

		#region Control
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
		#endregion
		
		/// <summary>
		/// 設計工具所需的變數
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		private Mitsubishi_FX2N _plc;
		private int _supportDataType;
		/// <summary>
		/// Resource set for the dialog texts; starts with the ENG set and is replaced in
		/// RedrawAllContent by the configured language.
		/// </summary>
		private ResourceManager RM = new ResourceManager(ResNameSpace + "ENG", typeof(Mitsubishi_FX2N_Dialog).Assembly);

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
		private PlcAddress _address = PlcAddress.Empty ;

		public Mitsubishi_FX2N_Dialog(Mitsubishi_FX2N plc,int supportDataType)
		{
			//
			// Windows Form 設計工具支援的必要項
			//			
			InitializeComponent();
			RedrawAllContent();
			// _plc must be set before Internal_Update runs, since it asks the controller for the
			// device list; the Address setter relies on this too.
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

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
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
			// 
			// Mitsubishi_FX2N_Dialog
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

		#region Invisible Function
		private void Internal_Update()
		{
			IMemoryDevice[] list = _plc.SupportMemoryDevice(_supportDataType);
			regcombo.Items.Clear();
			foreach(IMemoryDevice device in list)
			{
				regcombo.Items.Add(device);
			}
			regcombo.SelectedItem = null;			
			// Stored values are shown only when the address was made for the same data type.
			// Selecting the device fires regcombo_SelectedIndexChanged, which resets limits and
			// values, so address and bit are written after the selection.
			if (_address.DataType == _supportDataType)
			{
				for (int i=0; i<regcombo.Items.Count;i++)
				{
					if ((regcombo.Items[i] as AbstractMemoryDevice).DeviceID == _address.DeviceID)
					{
						regcombo.SelectedIndex = i;
						break;
					}
				}
				if (regcombo.SelectedIndex != -1)
				{
					AbstractMemoryDevice info = regcombo.SelectedItem as AbstractMemoryDevice;
					if (info.AddressFormat == AddressFormats.Octal)
					{
						// 轉換 10 進位 ==> 8 進位
						AddrUpDown.Value = DecToOct(_address.Address);
					}
					else
					{
						AddrUpDown.Value = _address.Address;
					}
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
		/// 檢查整數為八進位 : true 為八進位 / false 不為八進位
		/// </summary>
		/// <param name="Value"></param>
		/// <returns></returns>
		private bool IsOct(decimal Value)
		{
			string strt = Convert.ToString(Value) ;
			foreach(char c in strt)
			{
				if(c >= '8')
					return false;
			}
			return true ;
		}

		/// <summary>
		/// 將八進位數字轉換為十進位數字
		/// </summary>
		/// <param name="Value"></param>
		/// <returns></returns>
		private int OctToDec(decimal Value) 
		{   
			string strt = Convert.ToString(Value) ;
			int funValue = 0;   
			foreach(char c in strt)  
			{   
				funValue*=8;   
				funValue += c-'0';      
			}       
			return funValue;  
		} 

		/// <summary>
		/// 將整數數字轉換為八進位數字
		/// </summary>
		/// <param name="Value"></param>
		/// <returns></returns>
		private int DecToOct(int Value) 
		{   
			string strt = "" ;
			int funValue = 0;   
			while(Value != 0)  
			{   
				strt = Convert.ToString(Value%8) + strt ;
				Value /= 8;   
			}     
			if(strt == "")
				strt = "0" ;
			funValue = Convert.ToInt32(strt);
			return funValue;  
		} 
		#endregion

		#region IRedrawAllContent 成員
		public void RedrawAllContent() 
		{
			Vallera.DalmeRio.Service.IPropertyService service = Vallera.DalmeRio.Service.ServiceManager.PropertyService ; 
			if(service == null)
				return ; 
			// The resource set name is ResNameSpace plus the UiLanguage property, ENG by default;
			// without a property service the texts stay as set in InitializeComponent.
			string resNameSpace = ResNameSpace + service.GetProperty("UiLanguage", "ENG") ; 
			RM = new ResourceManager(resNameSpace, this.GetType().Assembly);
			this.Text = RM.GetString("TitleName");
			reglabel.Text = RM.GetString("RegName");
			addrlabel.Text = RM.GetString("AddrName");
			toolTip1.SetToolTip(yesbtn, RM.GetString("OKName")) ;
			toolTip1.SetToolTip(nobtn, RM.GetString("NOName")) ;
		}
		#endregion
		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(regcombo.SelectedIndex == -1)
			{
				AddrUpDown.Maximum = 0;
				AddrUpDown.Minimum = 0 ;
				spanel.Visible = false ;
			}
			else 
			{
				AbstractMemoryDevice resItem = (AbstractMemoryDevice)regcombo.SelectedItem ;
				// Limits follow the device range, turned into octal digits for octal devices; the
				// value then starts at the minimum.
				if(resItem.AddressFormat == AddressFormats.Octal)
				{
					AddrUpDown.Maximum = DecToOct(resItem.Address_Max);
					AddrUpDown.Minimum = DecToOct(resItem.Address_Min) ; 
				}
				else 
				{
					AddrUpDown.Maximum = resItem.Address_Max; 
					AddrUpDown.Minimum = resItem.Address_Min ; 
				}
				AddrUpDown.Value = AddrUpDown.Minimum ; 

				// A bit number is offered only when bits are requested from a device that is not
				// itself bit-addressed, from 0 to NumberOfBits-1; otherwise it is fixed at 0.
				if(resItem.DataType != 1 && _supportDataType == 1)
				{
					spanel.Visible = true ;
					bitUpDown.Maximum = resItem.NumberOfBits-1 ; 
					bitUpDown.Minimum = 0 ;
					bitUpDown.Value = 0 ;
				}
				else 
				{
					spanel.Visible = false;
					bitUpDown.Maximum = 0 ; 
					bitUpDown.Minimum = 0 ;
					bitUpDown.Value = 0 ;
				}					
			}
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			if(regcombo.SelectedIndex == -1)
			{
				MessageBox.Show(this,RM.GetString("ErrorMsg0"),RM.GetString("ErrorMsg3"));
				return ;
			}
			AbstractMemoryDevice resItem = (AbstractMemoryDevice)regcombo.SelectedItem ;
			// _address is filled field by field as checks pass, so a rejected click can leave it
			// partly changed; the controller copies it back only on OK.
			_address.DeviceID = resItem.DeviceID;
			
			if(resItem.AddressFormat == AddressFormats.Octal)
			{
				if(!IsOct(AddrUpDown.Value)) 
				{
					MessageBox.Show(this,RM.GetString("ErrorMsg1"),RM.GetString("ErrorMsg3"));
					return ;
				}
				_address.Address = OctToDec(AddrUpDown.Value);
			}
			else 
			{
				_address.Address = (int)AddrUpDown.Value;
			}
			_address.DataType = _supportDataType ; 

			if(resItem.DataType != 1 && _supportDataType == 1)
			{
				_address.SubAddress = (int)bitUpDown.Value;
			}
			else 
			{
				_address.SubAddress = 0;
			}

			// An empty string from ConvertToString means the controller rejects the address for
			// the device.
			if(_plc.ConvertToString(_address) == "")
			{
				MessageBox.Show(this,RM.GetString("ErrorMsg2"),RM.GetString("ErrorMsg3"));
				return ;
			}
			// 如果所有檢查無誤則將結果回傳
			DialogResult = DialogResult.OK ;
			Close();
		}
	}
}
