/*
 * Modal form for picking a register and an address for one data type. Internal_Update fills the
 * register combo from the controller's SupportMemoryDevice list and shows the current Address.
 * regcombo_SelectedIndexChanged sets the address limits and the bit selector, and yesbtn_Click
 * builds the result PlcAddress and checks it through the controller before closing with OK. For
 * octal devices the address box holds the octal digits read as a decimal number, converted by
 * DecToOct and OctToDec. Texts come from a language-specific resource set loaded in
 * RedrawAllContent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using System.Resources;
using System.Reflection ;

namespace Vallera.DalmeRio.Device.Vigor
{
	/// <summary>
	/// 組態設定對話盒
	/// </summary>
	public class Vigor_VB_Dialog : System.Windows.Forms.Form,IRedrawAllContent
	{
		private const string ResNameSpace="Vallera.DalmeRio.Device.Vigor.Resource.";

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
		
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		
		/// <summary>
		/// PLC模組
		/// </summary>
		private Vigor_VB _plc=null;				
		
		/// <summary>
		/// 設定欲搜尋的元件類型
		/// </summary>		
		int _supportDataType=1; 
		
		/// <summary>
		/// 取得或設定組合語彙結果。
		/// </summary>
		public PlcAddress Address
		{
			get{return _address;}
			// Setting Address rebuilds the controls through Internal_Update, which reads _plc, so
			// the setter must run after the constructor has set _plc.
			set
			{
				_address=value;
				Internal_Update();
			}
		}
		
		private PlcAddress _address=PlcAddress.Empty;//儲存組合語彙結果
		
		private System.Resources.ResourceManager RM;
        /// <summary>
        /// _plc and _supportDataType must be set before Internal_Update runs, because it reads
        /// both. RedrawAllContent touches only texts and resources, so it can run first.
        /// </summary>
        public Vigor_VB_Dialog(Vigor_VB plc,int supportDataType)
		{
			//
			// Windows Form 設計工具支援所必須的
			//
			InitializeComponent();
			RedrawAllContent();
			_plc=plc;
			_supportDataType=supportDataType;
						
			Internal_Update();
		}
		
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
		#region Windows Form Designer generated code
		/// <summary>
		/// 此為 Windows Form 設計工具所需的方法 - 請勿使用程式碼
		/// 編輯器修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Vigor_VB_Dialog));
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
			this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
			this.bitUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
			this.saddrlabel.Font = new System.Drawing.Font("細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(136)));
			this.saddrlabel.Location = new System.Drawing.Point(0, 8);
			this.saddrlabel.Name = "saddrlabel";
			this.saddrlabel.Size = new System.Drawing.Size(64, 24);
			this.saddrlabel.TabIndex = 0;
			this.saddrlabel.Text = "Bit";
			this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// addrlabel
			// 
			this.addrlabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
			this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
			// Vigor_VB_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(224, 152);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "Vigor_VB_Dialog";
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
		#region 控制面板之類比IO種類的下拉式表單
		/// <summary>
		/// Refills the combo and clears its selection, which resets the limits through
		/// regcombo_SelectedIndexChanged. The stored address is shown only when its DataType equals
		/// the dialog's type. If its DeviceID is not in the list, both boxes are set to 0.
		/// </summary>
		private void Internal_Update()
		{
			IMemoryDevice[] list=_plc.SupportMemoryDevice(_supportDataType);
			regcombo.Items.Clear();
			foreach(IMemoryDevice mItem in list)
			{
				regcombo.Items.Add(mItem);
			}
			regcombo.SelectedItem=null;
			if(_address.DataType==_supportDataType)
			{
				for(int i=0;i<regcombo.Items.Count;i++)
				{
					if(((AbstractMemoryDevice)regcombo.Items[i]).DeviceID==_address.DeviceID)
					{
						regcombo.SelectedIndex=i;
						break;
					}
				}
				if(regcombo.SelectedIndex!=-1)
				{
					AbstractMemoryDevice memoryDevice=regcombo.SelectedItem as AbstractMemoryDevice;
					if(memoryDevice.AddressFormat==AddressFormats.Octal)
					{
						// Example: Address 10 on an octal device is shown as 12.
						AddrUpDown.Value=DecToOct(_address.Address);
					}
					else
					{
						AddrUpDown.Value=_address.Address;
					}
					// SubAddress must lie within bitUpDown's current Minimum and Maximum, because
					// NumericUpDown throws on a value outside them.
					bitUpDown.Value=_address.SubAddress;
				}
				else
				{
					AddrUpDown.Value=0;
					bitUpDown.Value=0;
				}
			}		
		}		
		
		/// <summary>
		/// True when every character of the value's decimal text is a digit from 0 to 7; for
		/// example 17 passes and 19 does not.
		/// </summary>
		private bool IsOct(decimal Value)
		{
			string Data=Convert.ToString(Value);
			foreach(char c in Data)
			{
				if(c>=(char)'8'||c<(char)'0')
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the decimal digits as octal, so 12 gives 1*8+2 = 10.
		/// </summary>
		private int OctToDec(decimal Value)
		{
			string Data=Convert.ToString(Value);
			int Result=0;
			foreach(char c in Data)
			{
				Result*=8;
				Result+=(int)(c-(char)'0');
			}
			return Result;
		}

		/// <summary>
		/// Builds the octal digits of Value and returns them read as a decimal number. For example
		/// 10 gives "12" and so 12, and 0 gives 0.
		/// </summary>
		private int DecToOct(int Value)
		{
			string Data="";
			int Result=0;
			while(Value!=0)
			{
				Data=Convert.ToString(Value%8)+Data;
				Value/=8;
			}

			if (Data=="")
				Data="0";

			Result=Convert.ToInt32(Data);

			return Result;			
		}
		#endregion
		#region Resource Updater
		public void RedrawAllContent()
		{
			IPropertyService PropertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			if (PropertyService == null) return;
			// The resource base name is ResNameSpace followed by the workbench UI language.
			// Without the PropertyService the method returns first and the designer texts stay.
			string currentLanguage = ResNameSpace + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			RM = new ResourceManager(currentLanguage, this.GetType().Assembly);

			this.Text=RM.GetString("TitleName");
			reglabel.Text=RM.GetString("RegName");
			addrlabel.Text=RM.GetString("AddrName");


			toolTip1.SetToolTip (yesbtn,RM.GetString("OKName"));
			toolTip1.SetToolTip (nobtn,RM.GetString("NOName"));

		}
		#endregion

		#region 下拉控制項的修改事件
		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(regcombo.SelectedIndex==-1)
			{
				AddrUpDown.Maximum=0;
				AddrUpDown.Minimum=0;
				spanel.Visible=false;
				return;
			}
			
			AbstractMemoryDevice memoryDevice=(AbstractMemoryDevice)regcombo.SelectedItem;

			// For octal devices the limits are the octal-digit forms of Address_Min and
			// Address_Max, matching the way the box shows values.
			if(memoryDevice.AddressFormat==AddressFormats.Octal)
			{
				AddrUpDown.Maximum=DecToOct(memoryDevice.Address_Max);
				AddrUpDown.Minimum=DecToOct(memoryDevice.Address_Min);
			}
			else
			{
				AddrUpDown.Maximum=memoryDevice.Address_Max;
				AddrUpDown.Minimum=memoryDevice.Address_Min;
			}
			AddrUpDown.Value=AddrUpDown.Minimum;

			
			// The bit selector appears when a bit is requested from a non-bit device. It picks a
			// bit inside one element, from 0 to NumberOfBits-1, e.g. 0 to 15 for 16 bits.
			if(memoryDevice.DataType!=(int)DataTypes.Bit&&_supportDataType==(int)DataTypes.Bit)
			{
				spanel.Visible=true;
                bitUpDown.Maximum=memoryDevice.NumberOfBits-1;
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
				MessageBox.Show(this,RM.GetString("ErrorMsg0"),RM.GetString("ErrorMsg3"));
				return;
			}

			AbstractMemoryDevice memoryDevice=(AbstractMemoryDevice)regcombo.SelectedItem;
			
			// The result is written to the _address field rather than the Address property, so the
			// controls are not rebuilt while it is filled in.
			_address.DeviceID=memoryDevice.DeviceID;

			if(memoryDevice.AddressFormat==AddressFormats.Octal)
			{
				if(!IsOct(AddrUpDown.Value))
				{
					MessageBox.Show(this,RM.GetString("ErrorMsg1"),RM.GetString("ErrorMsg3"));
					return;
				}
				_address.Address=OctToDec(AddrUpDown.Value);
			}
			else
			{
			    _address.Address=(int)AddrUpDown.Value;
			}

			_address.DataType=_supportDataType;

			if(memoryDevice.DataType!=(int)DataTypes.Bit&&_supportDataType==(int)DataTypes.Bit)
			{
			    _address.SubAddress=(int)bitUpDown.Value;
			}
			else
			{
			    _address.SubAddress=0;
			}

			// The controller's ConvertToString returns an empty string for an address it rejects,
			// and the dialog then stays open.
			if(_plc.ConvertToString(_address)=="")
			{
				MessageBox.Show(this,RM.GetString("ErrorMsg2"),RM.GetString("ErrorMsg3"));
				return;
			}
			this.DialogResult=DialogResult.OK;
			this.Close();
		}
		#endregion
	}
}
