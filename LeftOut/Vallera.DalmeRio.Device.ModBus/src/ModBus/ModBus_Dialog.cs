/*
 * Lets the user pick a memory device and an address for a ModBus controller, with a bit offset
 * when a bit is wanted from a wider device. The controller sets Address, which refills the device
 * list from its SupportMemoryDevice for the requested data type and selects the device whose ID
 * matches. Choosing a device resets the address limits and the bit panel. The OK button builds the
 * address from the controls, has the controller check it through ConvertToString, and closes with
 * OK only if that check passes. Texts are read from a resource set chosen by the workbench UI
 * language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Device.ModBus
{
	/// <summary>
	/// Summary description for ModBus_Dialog.
	/// </summary>
	public class ModBus_Dialog : System.Windows.Forms.Form, IRedrawAllContent
	{
        private const string ResNameSpace = "Vallera.DalmeRio.Device.ModBus.Resource.";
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

		/// <summary>
		/// Controller that supplies the device list and checks the finished address.
		/// </summary>
		private ModBus _plc;

        private System.Windows.Forms.Panel spanel;
        private System.Windows.Forms.NumericUpDown bitUpDown;
        private System.Windows.Forms.Label saddrlabel;

        /// <summary>
        /// yesbtn_Click edits this in place, so any field the dialog does not set, such as Length,
        /// keeps the value passed in through Address.
        /// </summary>
        PlcAddress _address = PlcAddress.Empty;
        /// <summary>
        /// The setter reloads the list and controls, so it has to be set after construction for the
        /// incoming address to show.
        /// </summary>
        public PlcAddress Address
        {
            get { return _address; }
            set
            {
                _address = value;
                this.Internal_Update();
            }
        }

		/// <summary>
		/// Data type asked for by the caller; it filters the devices offered and decides whether
		/// the bit panel is used.
		/// </summary>
		int _supportDataType;

        /// <summary>
        /// Created by RedrawAllContent; yesbtn_Click reads its error texts from it.
        /// </summary>
        private System.Resources.ResourceManager RM;

        public ModBus_Dialog(ModBus plc, int supportDataType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs before _plc is stored; it touches only resources and controls, not the
            // controller.
            this.RedrawAllContent();

			_plc = plc; 
			_supportDataType = supportDataType;

            this.Internal_Update();
		}

		/// <inheritdoc/>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
            this.AddrUpDown.BeginInit();
            this.panel2.SuspendLayout();
            this.spanel.SuspendLayout();
            this.bitUpDown.BeginInit();
            this.SuspendLayout();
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
            this.AddrUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AddrUpDown.Location = new System.Drawing.Point(88, 48);
            int[] addrMaximumBits = new int[4];
            addrMaximumBits[0] = 999999999;
            this.AddrUpDown.Maximum = new decimal(addrMaximumBits);
            this.AddrUpDown.Name = "AddrUpDown";
            this.AddrUpDown.Size = new System.Drawing.Size(89, 22);
            this.AddrUpDown.TabIndex = 8;
            this.addrlabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.addrlabel.Location = new System.Drawing.Point(24, 48);
            this.addrlabel.Name = "addrlabel";
            this.addrlabel.Size = new System.Drawing.Size(64, 24);
            this.addrlabel.TabIndex = 3;
            this.addrlabel.Text = "Address";
            this.addrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.regcombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regcombo.Location = new System.Drawing.Point(88, 16);
            this.regcombo.Name = "regcombo";
            this.regcombo.Size = new System.Drawing.Size(90, 20);
            this.regcombo.TabIndex = 2;
            this.regcombo.SelectedIndexChanged += new System.EventHandler(this.regcombo_SelectedIndexChanged);
            this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.reglabel.Location = new System.Drawing.Point(24, 16);
            this.reglabel.Name = "reglabel";
            this.reglabel.Size = new System.Drawing.Size(64, 24);
            this.reglabel.TabIndex = 1;
            this.reglabel.Text = "Register";
            this.reglabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Controls.Add(this.yesbtn);
            this.panel2.Controls.Add(this.nobtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 126);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(222, 24);
            this.panel2.TabIndex = 7;
            this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
            this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
            this.yesbtn.Location = new System.Drawing.Point(173, 0);
            this.yesbtn.Name = "yesbtn";
            this.yesbtn.Size = new System.Drawing.Size(24, 24);
            this.yesbtn.TabIndex = 0;
            this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
            this.nobtn.BackColor = System.Drawing.SystemColors.Control;
            this.nobtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.nobtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
            this.nobtn.Location = new System.Drawing.Point(197, 0);
            this.nobtn.Name = "nobtn";
            this.nobtn.Size = new System.Drawing.Size(24, 24);
            this.nobtn.TabIndex = 1;
            this.spanel.BackColor = System.Drawing.Color.Transparent;
            this.spanel.Controls.Add(this.bitUpDown);
            this.spanel.Controls.Add(this.saddrlabel);
            this.spanel.Location = new System.Drawing.Point(24, 80);
            this.spanel.Name = "spanel";
            this.spanel.Size = new System.Drawing.Size(160, 40);
            this.spanel.TabIndex = 9;
            this.spanel.Visible = false;
            this.bitUpDown.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bitUpDown.Location = new System.Drawing.Point(64, 8);
            int[] bitMaximumBits = new int[4];
            bitMaximumBits[0] = 15;
            this.bitUpDown.Maximum = new decimal(bitMaximumBits);
            this.bitUpDown.Name = "bitUpDown";
            this.bitUpDown.Size = new System.Drawing.Size(89, 22);
            this.bitUpDown.TabIndex = 1;
            this.saddrlabel.Font = new System.Drawing.Font("細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.saddrlabel.Location = new System.Drawing.Point(0, 8);
            this.saddrlabel.Name = "saddrlabel";
            this.saddrlabel.Size = new System.Drawing.Size(64, 24);
            this.saddrlabel.TabIndex = 0;
            this.saddrlabel.Text = "Bit";
            this.saddrlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.AddrUpDown.EndInit();
            this.panel2.ResumeLayout(false);
            this.spanel.ResumeLayout(false);
            this.bitUpDown.EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Rebuilds the device list, then restores the selection from _address only when its data
        /// type equals the requested one; otherwise nothing is selected. Setting SelectedIndex
        /// raises regcombo_SelectedIndexChanged, which resets the limits and moves the address to
        /// the device minimum. Address and SubAddress are written after that, so they replace the
        /// handler's default.
        /// </summary>
        void Internal_Update()
        {
            IMemoryDevice[] id = _plc.SupportMemoryDevice(_supportDataType);

            this.regcombo.Items.Clear();
            foreach (IMemoryDevice i in id)
            {
                this.regcombo.Items.Add(i);
            }
            this.regcombo.SelectedItem = null;

            if (_address.DataType == _supportDataType)
            {
                for (int i = 0; i < this.regcombo.Items.Count; i++)
                    if (((AbstractMemoryDevice)this.regcombo.Items[i]).DeviceID == _address.DeviceID)
                    {
                        this.regcombo.SelectedIndex = i;
                        break;
                    }
                if (this.regcombo.SelectedIndex != -1)
                {
                    this.AddrUpDown.Value = _address.Address;
                    this.bitUpDown.Value = _address.SubAddress;
                }
                else
                {
                    // No listed device has the stored ID, so both spinners fall back to zero.
                    this.AddrUpDown.Value = 0;
                    this.bitUpDown.Value = 0;
                }
            }
        }

        #region IRedrawAllContent
        /// <summary>
        /// Returns early, keeping the designer texts, when no PropertyService is registered.
        /// Otherwise the resource base name is ResNameSpace followed by the UI language string. The
        /// title, the labels and the button tool tips are read from that resource set.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            if (ps == null)
                return;

            string srcS = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            this.RM = new System.Resources.ResourceManager(srcS, this.GetType().Assembly);
            this.Text = RM.GetString("TitleName");
            this.reglabel.Text = RM.GetString("RegName");
            this.addrlabel.Text = RM.GetString("AddrName");
            this.toolTip1.SetToolTip(this.yesbtn, RM.GetString("OKName"));
            this.toolTip1.SetToolTip(this.nobtn, RM.GetString("NOName"));
        }
        #endregion IRedrawAllContent

        /// <summary>
        /// Limits the address spinner to the selected device's Address_Min..Address_Max and starts
        /// it at Address_Min. The bit panel appears only when a bit is requested from a device
        /// whose own type is not bit, with range 0 to NumberOfBits - 1 (0 to 15 for a 16-bit
        /// device). In every other case the bit spinner is hidden and pinned to 0.
        /// </summary>
        private void regcombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.regcombo.SelectedIndex == -1)
            {
                this.AddrUpDown.Maximum = 0;
                this.AddrUpDown.Minimum = 0;
                this.spanel.Visible = false;
                return;
            }
            AbstractMemoryDevice d = (AbstractMemoryDevice)this.regcombo.SelectedItem;
            this.AddrUpDown.Maximum = d.Address_Max;
            this.AddrUpDown.Minimum = d.Address_Min;
            this.AddrUpDown.Value = d.Address_Min;
            if ( d.DataType != PlcAddress.DataTypeBit && this._supportDataType == PlcAddress.DataTypeBit )
            {
                this.spanel.Visible = true;
                this.bitUpDown.Maximum = d.NumberOfBits - 1;
                this.bitUpDown.Minimum = 0;
                this.bitUpDown.Value = 0;
            }
            else
            {
                this.spanel.Visible = false;
                this.bitUpDown.Maximum = 0;
                this.bitUpDown.Minimum = 0;
                this.bitUpDown.Value = 0;
            }
        }

        /// <summary>
        /// Requires a selected device, then writes its ID, the spinner address, the requested data
        /// type and the bit offset into _address. The offset is taken only under the same condition
        /// that shows the bit panel; otherwise it is 0.
        /// </summary>
        private void yesbtn_Click(object sender, System.EventArgs e)
        {
            if (this.regcombo.SelectedIndex == -1)
            {
                MessageBox.Show(this, RM.GetString("ErrorMsg0"), RM.GetString("ErrorMsg2"));
                return;
            }
            AbstractMemoryDevice d = (AbstractMemoryDevice)this.regcombo.SelectedItem;
            this._address.DeviceID = d.DeviceID;
            this._address.Address = (int)this.AddrUpDown.Value;
            this._address.DataType = this._supportDataType;
            if (d.DataType != PlcAddress.DataTypeBit && this._supportDataType == PlcAddress.DataTypeBit)
            {
                this._address.SubAddress = (int)this.bitUpDown.Value;
            }
            else
            {
                this._address.SubAddress = 0;
            }
            // An empty string from the controller counts as an address it cannot express. The
            // dialog then stays open, with _address already overwritten.
            if (_plc.ConvertToString(_address) =="")
            {
                MessageBox.Show(this, RM.GetString("ErrorMsg1"), RM.GetString("ErrorMsg2"));
                return;
            }
            // This is the only path that returns OK, so the caller gets Address back only after
            // the check. The cancel button closes through its DialogResult of Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();

        }
    }
}
