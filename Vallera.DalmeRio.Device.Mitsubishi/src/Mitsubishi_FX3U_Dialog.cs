/*
 * Dialog for picking a PLC register and address for one data type. The constructor stores the
 * controller and type, then loads the display strings. Assigning Address fills the register list
 * with the devices the controller reports for that type and preselects the matching one. Choosing
 * a register sets the address range. The OK button turns the entry back into a decimal PlcAddress,
 * checks it through the controller and closes with OK. For octal devices the box shows decimal
 * digits that spell the octal value, so 100 is shown as 144.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	/// 設定Mitsubishi_FX3U PLC 位址用之 Dialog Class 。
	/// </summary>
	public class Mitsubishi_FX3U_Dialog : DevExpress.XtraEditors.XtraForm,IRedrawAllContent
	{
		private const string ResNameSpace="Vallera.DalmeRio.Device.Mitsubishi.Resource.";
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

        private Mitsubishi_FX3U _plc=null;
		private PlcAddress _address=PlcAddress.Empty;
		private int _type=-1;
		/// <summary>
		/// Set by RedrawAllContent, which the constructor runs; the error messages in yesbtn_Click
		/// read their text from it.
		/// </summary>
		private System.Resources.ResourceManager _rm=null; //語言管理器

		public Mitsubishi_FX3U_Dialog(Mitsubishi_FX3U plc ,int supportDataType )
		{
			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();
			_plc=plc;
			// The data type fixed for this dialog; InitialElement and yesbtn_Click both use it.
			_type=supportDataType ;
			/// 
			/// 加入 此 Dialog 再 建構式中修改語言集合 , 日後若有變更靜態變數也要修改 , 才能夠 變更語系
			/// 
			
			RedrawAllContent();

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

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Mitsubishi_FX3U_Dialog));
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
			this.regcombo.SelectionChangeCommitted += new System.EventHandler(this.regcombo_SelectionChangeCommitted);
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
			// Mitsubishi_FX3U_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(224, 152);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Mitsubishi_FX3U_Dialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Address";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).EndInit();
			this.spanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region method 實作 IRedrawAllContent interface 繪構補貨介面
		/// <summary>
		/// /取得/指定 連線位址
		/// </summary>
		public PlcAddress Address
		{
			get
			{
				return 					_address;
			}
			set
			{
				_address=value;
				InitialElement();		//初始化 Form元件
			}
		}



		/// <summary> 初始化 所有 可設定的 控制項
		/// 
		/// </summary>
		private void InitialElement()
		{
		

            // Any earlier items are cleared so that setting Address again does not add duplicates.
            IMemoryDevice[] mds=_plc.SupportMemoryDevice (_type);
			regcombo.Items .Clear( );
			foreach(IMemoryDevice  md in mds )
			{
				regcombo.Items.Add (md);		//初始化 設定的控制項

			}
			// When the type differs, the list is filled but nothing is selected, and the number
			// boxes keep their values.
			if(_address.DataType !=_type)	//如果不支援該型態 則留給操作人員選擇
				return  ;
			//三個資料型別 都相符才設定 下拉選單不做設定
			//只有選擇 串列下拉選單
			//對等於 代表設定爲 _address  為指定位置
			foreach(IMemoryDevice   md in mds)
				if(md.DeviceID ==_address.DeviceID)
				{
					// Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
					// range of AddrUpDown is not set here.
					regcombo.SelectedItem  =md ;
					break ;
				}
			// No device has the address's DeviceID, so both boxes are reset to zero.
			if(regcombo.SelectedIndex ==-1)
			{
				//	代表沒有 值 , 一個都沒有
				AddrUpDown.Value =0 ;
				bitUpDown .Value=0 ;
				return;
			}
		AbstractMemoryDevice  md1=regcombo.SelectedItem as AbstractMemoryDevice; 
			AddrUpDown.Value =_address.Address ;
			bitUpDown .Value=_address.SubAddress ;
	

		
			// This replaces the decimal value set above with its octal-digit form, e.g. 100
			// becomes 144.
			if(md1.AddressFormat ==AddressFormats .Octal )
			{
				//改成 Oct Format
				//如果是8進位  所有的數字都要轉成 Octal
				AddrUpDown.Value =DecToOct(_address.Address) ;
			}




		}




		/// <summary> 不管是由 DB 或 由內部 設定是 10進位
		///      轉換成8進位
		/// </summary>
		/// <param name="Value"></param>
		/// <returns></returns>
		private int DecToOct(int Value)
		{
			// The remainders base 8 are built from the right: 100 gives 4, then 4, then 1, so the
			// text is "144" and the result is 144. An input of 0 skips the loop and gives "0".
			string res="" ;
			while(Value!=0)
			{
				res=Convert.ToString  (Value% 8)+res ;
				Value/=8 ;
			}
			if(res=="" )
				res="0" ;
			return Convert.ToInt32 (res);
		}
		/// <summary>檢查數字是否只含八進位數字
		/// 
		/// </summary>
		/// <param name="Value"></param>
		/// <returns></returns>
		private bool IsOct(decimal Value)
		{ string s =Value.ToString ();
			foreach ( char v in s)
			{
				// A digit is rejected if it is 8 or 9, so an entry of 178 fails.
				if(v>='8')
					return false ;
			}
			return true;
		}
		/// <summary>八進位轉十進位
		/// 
		/// </summary>
		/// <param name="Value"></param>
		/// <returns></returns>
		private int OctToDec(decimal Value)
		{
			int r=0 ;
			string s =Value.ToString();
			foreach(char  v in s)
			{
				r=r*8;
				// Each character is read as a base-8 digit: "144" gives (1*8+4)*8+4 = 100. This
				// undoes DecToOct.
				r=r+v-48;	//ascii code 0=48 
			}
			return r ;

		}

		private void regcombo_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			spanel.Visible =false;
			if(regcombo.SelectedIndex ==-1)
			{
				// With no register selected, the range is collapsed to zero.
				AddrUpDown.Maximum =0 ;
				AddrUpDown.Minimum =0 ;
				return ;	//只是初始化
			}
            AbstractMemoryDevice md = (AbstractMemoryDevice)regcombo.SelectedItem;

			if(md.AddressFormat ==AddressFormats .Octal)
			{
				// The bounds use the same octal-digit form as the value, so a minimum of 100 shows
				// as 144.
				AddrUpDown.Maximum =DecToOct(md.Address_Max); 
				AddrUpDown.Minimum =DecToOct(md.Address_Min); 
			}
			else
			{
				AddrUpDown.Maximum =md.Address_Max; 
				AddrUpDown.Minimum =md.Address_Min;
			}
			// Each new register choice resets the entry to the lowest address.
			AddrUpDown.Value =AddrUpDown.Minimum;
		}



		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			/*記得顯示錯誤訊息 請用  shared method: MessageBox.Show() 
			* 1.如果沒有設定 DeviceID 
			* 2.如果 設定的是八進位, 但卻輸入 十進位數字  (八進位 不可包含 8, 9)
			* 3.在 設定好 連線位址後 呼叫 _plc.ConvertToString(_address)若回傳空字串, 則表示有錯誤, 但操作人員明明操作無誤
			* 這只能說 DesignTime 設定的連線設定位址格式 Device=Relay,Address=100~200,AddrFormat=8進位,
			* SupportArray=True,
			* Alignment=16,
			* SupportDataType=1、2、3、4、132、130、131、133
			* 設定錯誤. 會形成 操作人員是無辜代罪羔羊....
			* 
			*/
            if (regcombo.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show(this, _rm.GetString("ErrorMsg0"), _rm.GetString("ErrorMsg3"));
                return;
            }
            AbstractMemoryDevice md = (AbstractMemoryDevice)regcombo.SelectedItem;
            // These fields are written before the checks below, and Length is kept from the
            // address that was assigned. So _address holds these fields even after a rejected
            // click.
            _address.DeviceID = md.DeviceID;
            _address.DataType = _type;
            _address.SubAddress = (int)bitUpDown.Value;

            if (md.AddressFormat == AddressFormats.Octal)
            {
                if (!IsOct(AddrUpDown.Value))
                {
                    System.Windows.Forms.MessageBox.Show(this, _rm.GetString("ErrorMsg1"), _rm.GetString("ErrorMsg3"));
                    return;
                }
                // NumericUpDown holds whole decimals, so the digits typed are read back as octal.
                _address.Address = OctToDec(AddrUpDown.Value);
            }
            else
                _address.Address = (int)AddrUpDown.Value;

            // The controller returns an empty string for an address its device settings reject.
            if (_plc.ConvertToString(_address) == "")
            {
                System.Windows.Forms.MessageBox.Show(this, _rm.GetString("ErrorMsg2"), _rm.GetString("ErrorMsg3"));
                return;
            }


            // The caller takes Address only when the result is OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
		}
        #endregion


		#region method 實作 語言管理
		/// <summary> 繪製語系
		/// 
		/// </summary>
		public void RedrawAllContent()
		{
			_ = Vallera.DalmeRio.Service.ServiceManager.PropertyService;
			// The base name always ends in CHT, so each call loads the same string table.
			string ResName=ResNameSpace +"CHT";
			 this._rm=new System.Resources.ResourceManager(ResName,this.GetType().Assembly );
			this.Text =_rm.GetString("TitleName");
			this.reglabel.Text =_rm.GetString("RegName");
			this.addrlabel.Text =_rm.GetString("AddrName");
			
			this.toolTip1.SetToolTip (this.yesbtn,_rm.GetString("OKName"));
			this.toolTip1.SetToolTip (this.nobtn,_rm.GetString("NOName"));
			
			

		}
		#endregion
	}
}
