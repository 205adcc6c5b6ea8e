/*
 * Lets the user pick a memory area, address and bit for one PLC variable and set its MQTT topic,
 * direction, QoS, retain flag, and publish cycle or on-change publishing. Setting Address refills
 * the controls through Internal_Update. Choosing an area fires regcombo_SelectedIndexChanged,
 * which sets the allowed ranges. yesbtn_Click writes the controls back into the address and closes
 * with OK only if the controller can format it. The owning Mqtt controller supplies both the area
 * list and the validation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Device.MqttProtocol
{
	public class Mqtt_Dialog : System.Windows.Forms.Form, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private const string ResNameSpace = "Vallera.DalmeRio.Device.Mqtt.Resource.";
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
		private Vallera.DalmeRio.Device.MqttProtocol.Mqtt _plc;
		private System.Windows.Forms.Panel spanel;
		private System.Windows.Forms.NumericUpDown bitUpDown;
		private System.Windows.Forms.Label saddrlabel;
		private System.Windows.Forms.Label topiclabel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButtonPub;
		private System.Windows.Forms.RadioButton radioButtonSub;
		private System.Windows.Forms.TextBox textBox1;
		/// <summary>
		/// Data type the dialog edits; type 1 makes a bit selector appear for areas that are not
		/// bit-typed.
		/// </summary>
		private int _supportDataType;
		public PlcAddress Address
		{
			get { return _address; }
			set
			{
				_address = value;
				Internal_Update();
			}
		}
		private PlcAddress _address = PlcAddress.Empty;
		/// <summary>
		/// Set from the radio buttons when OK is pressed, then copied into the address.
		/// </summary>
		public MQTTVariableMode MqttMode;
		public string MqttTopic = "";
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label CycleLabel;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		/// <summary>
		/// Only set by RedrawAllContent when the property service is found; the error messages in
		/// yesbtn_Click read from it.
		/// </summary>
		private System.Resources.ResourceManager RM;


		public Mqtt_Dialog(Mqtt plc, int supportDataType)
		{
			InitializeComponent();
			this.RedrawAllContent();
			_plc = plc;
			_supportDataType = supportDataType;
			// Must follow the assignment of _plc, since Internal_Update asks the controller for
			// its memory areas.
			Internal_Update();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Builds the controls; nobtn carries DialogResult.Cancel and closes without a handler,
		/// while yesbtn closes only through yesbtn_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mqtt_Dialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.CycleLabel = new System.Windows.Forms.Label();
			this.radioButtonPub = new System.Windows.Forms.RadioButton();
			this.radioButtonSub = new System.Windows.Forms.RadioButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.topiclabel = new System.Windows.Forms.Label();
			this.spanel = new System.Windows.Forms.Panel();
			this.bitUpDown = new System.Windows.Forms.NumericUpDown();
			this.saddrlabel = new System.Windows.Forms.Label();
			this.AddrUpDown = new System.Windows.Forms.NumericUpDown();
			this.addrlabel = new System.Windows.Forms.Label();
			this.regcombo = new System.Windows.Forms.ComboBox();
			this.reglabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.yesbtn = new System.Windows.Forms.Button();
			this.nobtn = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.spanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.spanel);
			this.panel1.Controls.Add(this.AddrUpDown);
			this.panel1.Controls.Add(this.addrlabel);
			this.panel1.Controls.Add(this.regcombo);
			this.panel1.Controls.Add(this.reglabel);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(313, 388);
			this.panel1.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox2);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.panel3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBox2);
			this.groupBox1.Controls.Add(this.CycleLabel);
			this.groupBox1.Controls.Add(this.radioButtonPub);
			this.groupBox1.Controls.Add(this.radioButtonSub);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.topiclabel);
			this.groupBox1.Location = new System.Drawing.Point(24, 126);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(276, 230);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "MQTT Settings";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(11, 113);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(50, 16);
			this.checkBox1.TabIndex = 16;
			this.checkBox1.Text = "retain";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.radioButton3);
			this.panel3.Controls.Add(this.radioButton1);
			this.panel3.Controls.Add(this.radioButton2);
			this.panel3.Location = new System.Drawing.Point(140, 52);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(62, 68);
			this.panel3.TabIndex = 13;
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(4, 48);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(52, 16);
			this.radioButton3.TabIndex = 18;
			this.radioButton3.Text = "QoS 2";
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(4, 5);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(52, 16);
			this.radioButton1.TabIndex = 16;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "QoS 0";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(4, 27);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(52, 16);
			this.radioButton2.TabIndex = 17;
			this.radioButton2.Text = "QoS 1";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(225, 193);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 23);
			this.label1.TabIndex = 15;
			this.label1.Text = "ms";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(82, 193);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(142, 22);
			this.textBox2.TabIndex = 14;
			// 
			// CycleLabel
			// 
			this.CycleLabel.Location = new System.Drawing.Point(9, 193);
			this.CycleLabel.Name = "CycleLabel";
			this.CycleLabel.Size = new System.Drawing.Size(67, 23);
			this.CycleLabel.TabIndex = 13;
			this.CycleLabel.Text = "Pub Cycle";
			this.CycleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radioButtonPub
			// 
			this.radioButtonPub.AutoSize = true;
			this.radioButtonPub.Location = new System.Drawing.Point(11, 84);
			this.radioButtonPub.Name = "radioButtonPub";
			this.radioButtonPub.Size = new System.Drawing.Size(41, 16);
			this.radioButtonPub.TabIndex = 13;
			this.radioButtonPub.Text = "Pub";
			this.radioButtonPub.UseVisualStyleBackColor = true;
			// 
			// radioButtonSub
			// 
			this.radioButtonSub.AutoSize = true;
			this.radioButtonSub.Checked = true;
			this.radioButtonSub.Location = new System.Drawing.Point(11, 62);
			this.radioButtonSub.Name = "radioButtonSub";
			this.radioButtonSub.Size = new System.Drawing.Size(41, 16);
			this.radioButtonSub.TabIndex = 12;
			this.radioButtonSub.TabStop = true;
			this.radioButtonSub.Text = "Sub";
			this.radioButtonSub.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(60, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(164, 22);
			this.textBox1.TabIndex = 11;
			// 
			// topiclabel
			// 
			this.topiclabel.Location = new System.Drawing.Point(9, 24);
			this.topiclabel.Name = "topiclabel";
			this.topiclabel.Size = new System.Drawing.Size(40, 23);
			this.topiclabel.TabIndex = 10;
			this.topiclabel.Text = "Topic";
			this.topiclabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			this.saddrlabel.Font = new System.Drawing.Font("MingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.saddrlabel.Location = new System.Drawing.Point(0, 8);
			this.saddrlabel.Name = "saddrlabel";
			this.saddrlabel.Size = new System.Drawing.Size(64, 24);
			this.saddrlabel.TabIndex = 0;
			this.saddrlabel.Text = "Bit";
			this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			// addrlabel
			// 
			this.addrlabel.Font = new System.Drawing.Font("MingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.reglabel.Font = new System.Drawing.Font("MingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.panel2.Location = new System.Drawing.Point(0, 362);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(311, 24);
			this.panel2.TabIndex = 7;
			// 
			// yesbtn
			// 
			this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
			this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
			this.yesbtn.Location = new System.Drawing.Point(263, 0);
			this.yesbtn.Name = "yesbtn";
			this.yesbtn.Size = new System.Drawing.Size(24, 24);
			this.yesbtn.TabIndex = 0;
			this.yesbtn.UseVisualStyleBackColor = false;
			this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
			// 
			// nobtn
			// 
			this.nobtn.BackColor = System.Drawing.SystemColors.Control;
			this.nobtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.nobtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
			this.nobtn.Location = new System.Drawing.Point(287, 0);
			this.nobtn.Name = "nobtn";
			this.nobtn.Size = new System.Drawing.Size(24, 24);
			this.nobtn.TabIndex = 1;
			this.nobtn.UseVisualStyleBackColor = false;
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new System.Drawing.Point(11, 171);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(140, 16);
			this.checkBox2.TabIndex = 17;
			this.checkBox2.Text = "Pub when value changed";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// Mqtt_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(313, 388);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "Mqtt_Dialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Addressing";
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.spanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bitUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AddrUpDown)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private void Internal_Update()
		{
			IMemoryDevice[] mdeivces = _plc.SupportMemoryDevice(_supportDataType);
			regcombo.Items.Clear();
			foreach (IMemoryDevice mdevice in mdeivces)
				regcombo.Items.Add(mdevice);
			regcombo.SelectedItem = null;

			// The saved area and position are restored only when the address has the type this
			// dialog edits.
			if (_address.DataType == _supportDataType)
			{
				for (int i = 0; i < regcombo.Items.Count; i++)
				{
					if (((AbstractMemoryDevice)regcombo.Items[i]).DeviceID == _address.DeviceID)
					{
						regcombo.SelectedIndex = i;
						break;
					}
				}
				// Selecting an item runs regcombo_SelectedIndexChanged, which resets the ranges
				// and values, so the saved address and bit are written afterwards.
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

			// Only Sub and Pub have radio buttons; SubPub and any other value leave the current
			// choice.
			if (_address.MqttMode == (int)(MQTTVariableMode.Sub))
			{
				radioButtonSub.Checked = true;
			}
			else if (_address.MqttMode == (int)(MQTTVariableMode.Pub))
			{
				radioButtonPub.Checked = true;
			}
			textBox1.Text = _address.MqttTopic;
			textBox2.Text = Convert.ToString(_address.MqttPubCycle);
			if (_address.MqttQoS == 0)
			{
				radioButton1.Checked = true;
			}
			else if (_address.MqttQoS == 1)
			{
				radioButton2.Checked = true;
			}
			else if (_address.MqttQoS == 2)
			{
				radioButton3.Checked = true;
			}
			checkBox1.Checked = _address.MqttPubRetain;
			// Setting this box runs checkBox2_CheckedChanged when the value changes, which enables
			// or disables the cycle box.
			checkBox2.Checked = (_address.MqttPubMode == (uint)(Vallera.DalmeRio.Device.MqttProtocol.MQTTPubMode.PubWhenValueChanged));
		}

		#region 自定义的成员函数
		public void RedrawAllContent()
		{
			// 取资源
			Vallera.DalmeRio.Service.IPropertyService propertyService = (Vallera.DalmeRio.Service.IPropertyService)ServiceManager.GetService("PropertyService");
			if (propertyService == null)
			{
				return;
			}

			// 根据当前语言环境获取动态资源
			string fileName = Mqtt_Dialog.ResNameSpace + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			RM = new System.Resources.ResourceManager(fileName, this.GetType().Assembly);

			this.Text = RM.GetString("TitleName");
			this.reglabel.Text = RM.GetString("RegName");
			this.addrlabel.Text = RM.GetString("AddrName");
			this.toolTip1.SetToolTip(yesbtn, RM.GetString("OKName"));
			this.toolTip1.SetToolTip(nobtn, RM.GetString("NOName"));
		}

		private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (regcombo.SelectedIndex == -1)
			{
				AddrUpDown.Maximum = 0;
				AddrUpDown.Minimum = 0;
				spanel.Visible = false;
				return;
			}

			AbstractMemoryDevice mem = (AbstractMemoryDevice)regcombo.SelectedItem;
			AddrUpDown.Maximum = mem.Address_Max;
			AddrUpDown.Minimum = mem.Address_Min;
			AddrUpDown.Value = mem.Address_Min;
			// The bit panel shows only when a bit is picked inside a non-bit area; with 16 bits
			// per unit the bit range is 0..15.
			if (mem.DataType != 1 && _supportDataType == 1)
			{
				spanel.Visible = true;
				bitUpDown.Maximum = mem.NumberOfBits - 1;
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

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			if (regcombo.SelectedIndex == -1)
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg0"), RM.GetString("ErrorMsg2"));
				return;
			}

			AbstractMemoryDevice mem = (AbstractMemoryDevice)regcombo.SelectedItem;

			MqttTopic = textBox1.Text;
			if (radioButtonSub.Checked)
			{
				MqttMode = Vallera.DalmeRio.Device.MqttProtocol.MQTTVariableMode.Sub;
			}
			else if (radioButtonPub.Checked)
			{
				MqttMode = Vallera.DalmeRio.Device.MqttProtocol.MQTTVariableMode.Pub;
			}
			uint pubcycle = 0;
			try
			{
				// The cycle is parsed even when the box is disabled for on-change publishing.
				// Empty, negative, too large or non-numeric text shows the error and closes with
				// Cancel, so Mqtt.ShowDialog keeps the caller's address.
				pubcycle = Convert.ToUInt32(textBox2.Text);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
				this.DialogResult = DialogResult.Cancel;
				this.Close();
				return;
			}
			_address.MqttPubCycle = pubcycle;
			if (radioButton1.Checked)
			{
				_address.MqttQoS = 0;
			}
			else if (radioButton2.Checked)
			{
				_address.MqttQoS = 1;
			}
			else if (radioButton3.Checked)
			{
				_address.MqttQoS = 2;
			}
			// MqttPubMode is not set here; checkBox2_CheckedChanged already wrote it.
			_address.MqttPubRetain = checkBox1.Checked;
			_address.MqttTopic = MqttTopic;
			_address.MqttMode = (int)MqttMode;
			
			//写入信息
			_address.DeviceID = mem.DeviceID;
			_address.Address = (int)AddrUpDown.Value;
			_address.DataType = _supportDataType;
			if (mem.DataType != 1 && _supportDataType == 1)
				_address.SubAddress = (int)bitUpDown.Value;
			else
				_address.SubAddress = 0;

			// An empty string from the controller's ConvertToString marks the address invalid and
			// keeps the dialog open.
			if (_plc.ConvertToString(_address) == "")
			{
				MessageBox.Show(this, RM.GetString("ErrorMsg1"), RM.GetString("ErrorMsg2"));
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#endregion

		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
			if(checkBox2.Checked==true)
			{
				textBox2.Enabled = false;		
			}
			else
			{
				textBox2.Enabled = true;	
			}
			// Stores 1 or 0, matching MQTTPubMode.PubWhenValueChanged and PubByCycle.
			_address.MqttPubMode = (uint)(checkBox2.Checked?1:0);
		}




	}
}
