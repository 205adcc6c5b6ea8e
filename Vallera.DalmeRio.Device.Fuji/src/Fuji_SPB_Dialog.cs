/*
 * Lets the user pick a PLC address of one data type from the memory devices the PLC object reports
 * for that type, and returns it through Address with DialogResult OK. Assigning Address refills
 * the register list and reselects the matching device. Choosing a device resets the address range
 * and, when a bit is taken from a word device, shows the bit selector. Confirming writes the
 * controls into _address and accepts the result only if the PLC can format it as text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// Fuji_SPB_Dialog 的摘要描述。
	/// </summary>
	public class Fuji_SPB_Dialog : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
	{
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
		// 必要的設計工具變數
		private System.ComponentModel.Container components = null;

		private Fuji_SPB	_plc;
		/// <summary>
		/// Data type code the dialog asks for: it filters the device list and is written into every
		/// accepted address.
		/// </summary>
		private int			_supportDataType;
		private PlcAddress	_address=PlcAddress.Empty;
		private const string ResNameSpace = "Vallera.DalmeRio.Device.Fuji.Resource.";
		/// <summary>
		/// Created by RedrawAllContent, which the constructor calls, and read by yesbtn_Click for
		/// its error texts.
		/// </summary>
		private ResourceManager _rm;

		public Fuji_SPB_Dialog(Fuji_SPB plc,int supportDataType)
		{
			InitializeComponent();

			_plc=plc;
			_supportDataType=supportDataType;
			Internal_Update();
			RedrawAllContent();
		}

		/// <summary>
		/// <br>The clean up of all the resources being used.</br>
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
		/// <br>Required method for Designer support - do not modify</br>
		/// <br>the contents of this method with the code editor.</br>
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(Fuji_SPB_Dialog));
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
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.AddrUpDown,
																				 this.spanel,
																				 this.addrlabel,
																				 this.regcombo,
																				 this.reglabel,
																				 this.panel2});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(218, 140);
			this.panel1.TabIndex = 3;
			// 
			// AddrUpDown
			// 
			this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AddrUpDown.Location = new System.Drawing.Point(96, 45);
			this.AddrUpDown.Maximum = new decimal(new int[] {
																999999999,
																0,
																0,
																0});
			this.AddrUpDown.Name = "AddrUpDown";
			this.AddrUpDown.Size = new System.Drawing.Size(104, 22);
			this.AddrUpDown.TabIndex = 8;
			// 
			// spanel
			// 
			this.spanel.BackColor = System.Drawing.Color.Transparent;
			this.spanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.bitUpDown,
																				 this.saddrlabel});
			this.spanel.Location = new System.Drawing.Point(16, 75);
			this.spanel.Name = "spanel";
			this.spanel.Size = new System.Drawing.Size(192, 37);
			this.spanel.TabIndex = 5;
			this.spanel.Visible = false;
			// 
			// bitUpDown
			// 
			this.bitUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bitUpDown.Location = new System.Drawing.Point(80, 7);
			this.bitUpDown.Maximum = new decimal(new int[] {
															   15,
															   0,
															   0,
															   0});
			this.bitUpDown.Name = "bitUpDown";
			this.bitUpDown.Size = new System.Drawing.Size(104, 22);
			this.bitUpDown.TabIndex = 1;
			// 
			// saddrlabel
			// 
			this.saddrlabel.Font = new System.Drawing.Font("細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.saddrlabel.Location = new System.Drawing.Point(0, 7);
			this.saddrlabel.Name = "saddrlabel";
			this.saddrlabel.Size = new System.Drawing.Size(64, 23);
			this.saddrlabel.TabIndex = 0;
			this.saddrlabel.Text = "Bit";
			this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// addrlabel
			// 
			this.addrlabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.addrlabel.Location = new System.Drawing.Point(20, 45);
			this.addrlabel.Name = "addrlabel";
			this.addrlabel.Size = new System.Drawing.Size(60, 22);
			this.addrlabel.TabIndex = 3;
			this.addrlabel.Text = "Address";
			this.addrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// regcombo
			// 
			this.regcombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.regcombo.Location = new System.Drawing.Point(96, 15);
			this.regcombo.Name = "regcombo";
			this.regcombo.Size = new System.Drawing.Size(104, 21);
			this.regcombo.TabIndex = 2;
			this.regcombo.SelectedIndexChanged += new System.EventHandler(this.regcombo_SelectedIndexChanged);
			this.regcombo.SelectionChangeCommitted += new System.EventHandler(this.regcombo_SelectionChangeCommitted);
			// 
			// reglabel
			// 
			this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.reglabel.Location = new System.Drawing.Point(20, 15);
			this.reglabel.Name = "reglabel";
			this.reglabel.Size = new System.Drawing.Size(76, 22);
			this.reglabel.TabIndex = 1;
			this.reglabel.Text = "Register";
			this.reglabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.yesbtn,
																				 this.nobtn});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 116);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(216, 22);
			this.panel2.TabIndex = 7;
			// 
			// yesbtn
			// 
			this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
			this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
			this.yesbtn.Location = new System.Drawing.Point(160, 0);
			this.yesbtn.Name = "yesbtn";
			this.yesbtn.Size = new System.Drawing.Size(24, 22);
			this.yesbtn.TabIndex = 0;
			this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
			// 
			// nobtn
			// 
			this.nobtn.BackColor = System.Drawing.SystemColors.Control;
			this.nobtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.nobtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
			this.nobtn.Location = new System.Drawing.Point(192, 0);
			this.nobtn.Name = "nobtn";
			this.nobtn.Size = new System.Drawing.Size(20, 22);
			this.nobtn.TabIndex = 1;
			// 
			// Fuji_SPB_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(218, 140);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Fuji_SPB_Dialog";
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

		// 屬性
		public PlcAddress Address
		{
			get{return _address;}
			set
			{
				_address=value; 
				Internal_Update();
			}
		}

		// 更新
		private void Internal_Update()
		{ 
			IMemoryDevice [] devices=_plc.SupportMemoryDevice(_supportDataType);
			regcombo.Items.Clear();
			foreach (IMemoryDevice device in devices)
			{
				regcombo.Items.Add(device);
			}
			// A device is reselected only when the stored address has the requested type;
			// otherwise nothing is selected and the number boxes are left as they are.
			regcombo.SelectedItem=null;
			if (_address.DataType==_supportDataType)
			{
				for (int i=0;i<regcombo.Items.Count;i++)
				{
					if (((AbstractMemoryDevice)regcombo.Items[i]).DeviceID==_address.DeviceID)
					{
						regcombo.SelectedIndex=i;
						break;
					}
				}
				// 看有沒有抓到同樣的
				if (regcombo.SelectedIndex!=-1)
				{
					// These are written after SelectedIndex because that assignment raises
					// SelectedIndexChanged, which sets the range and resets Value to Address_Min;
					// in the other order the stored address would be overwritten.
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

		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 沒有選任何東西
			if (regcombo.SelectedIndex==-1)
			{
				AddrUpDown.Maximum=0;
				AddrUpDown.Minimum=0;
				this.spanel.Visible=false;
				return ;
			}

			// Selected Item通常是MemoryDevice Class
			AbstractMemoryDevice info=(AbstractMemoryDevice)regcombo.SelectedItem;
			AddrUpDown.Maximum=info.Address_Max;
			AddrUpDown.Minimum=info.Address_Min;
			AddrUpDown.Value=info.Address_Min;
			// Bit的記錄體再SPB.VB6中又一個Subaddress所以要設定一下.
			if (info.DataType!=PlcData.BIT && _supportDataType==PlcData.BIT)
			{
				// A bit is asked for from a word device, so a bit inside the word is chosen: with
				// NumberOfBits 16 the selector runs from 0 to 15.
				spanel.Visible=true;
				bitUpDown.Maximum=info.NumberOfBits-1;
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

		private void regcombo_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			if (regcombo.SelectedIndex==-1)
			{
				MessageBox.Show(this,_rm.GetString("ErrorMsg0"),_rm.GetString("ErrorMsg2"));
				return ;
			}
			
			AbstractMemoryDevice info=(AbstractMemoryDevice)regcombo.SelectedItem;
			// _address is written before the check below, so a rejected entry still stays in
			// Address after the message is shown.
			this._address.DeviceID=info.DeviceID;
			_address.Address=(int)AddrUpDown.Value;
			_address.DataType=this._supportDataType;
			if (info.DataType!=PlcData.BIT && _supportDataType==PlcData.BIT)
			{
				_address.SubAddress=(int)bitUpDown.Value;
			}
			else
			{
				_address.SubAddress=0;
			}

			// 轉換錯誤
			if (_plc.ConvertToString(_address)=="")
			{
				// An empty text from the PLC is treated as a conversion failure, and the dialog
				// stays open.
				MessageBox.Show(this,_rm.GetString("ErrorMsg1"),_rm.GetString("ErrorMsg2"));
				return ;			
			}
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		#region IRedrawAllContent 成員

		/// <summary>
		/// Builds the resource base name from the namespace plus .Resource.CHT and loads it from
		/// this assembly.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService service=(IPropertyService)ServiceManager.GetService("PropertyService");
			// 語系檔名稱
			string s=typeof(Fuji_SPB_Dialog).Namespace+".Resource.CHT";
			//定義ResourceManager物件，最後一層為檔名
			_rm =new System.Resources.ResourceManager(s,this.GetType().Assembly );
		}

		#endregion
	}
}
