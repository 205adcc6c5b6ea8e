/*
 * Lets the user pick USB or one COM port and returns the choice as a ConnectStructure. The caller
 * loads its current settings through the setter, shows the dialog, and reads the getter after OK.
 * The radio handler keeps the port list usable only in port mode. InitializeComponent leaves the
 * window and button texts empty; RedrawAllContent fills them for the chosen language.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// Chooses how the panel is reached: USB, or a COM port. ConnectStructure gives a new object,
	/// so the caller's settings change only when it takes the result after OK.
	/// </summary>
	public class ConnectionDialog : DevExpress.XtraEditors.XtraForm,IRedrawAllContent
	{
		private System.Windows.Forms.RadioButton USBRadio;
		private System.Windows.Forms.RadioButton PortRadio;
		private DevExpress.XtraEditors.ComboBoxEdit PortCombo;
		private DevExpress.XtraEditors.SimpleButton OKBT;
		private DevExpress.XtraEditors.SimpleButton CancelBT;

		public ConnectionDialog()
		{
			InitializeComponent();
			// Offers COM1 to COM16; the setter adds a saved port outside that range.
			for(int i = 1;i <= 16;i++)
			{
				this.PortCombo.Properties.Items.Add("COM" + i.ToString());
			}
		}

		private void InitializeComponent()
		{
			this.USBRadio = new System.Windows.Forms.RadioButton();
			this.PortRadio = new System.Windows.Forms.RadioButton();
			this.PortCombo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.OKBT = new DevExpress.XtraEditors.SimpleButton();
			this.CancelBT = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			this.USBRadio.Location = new System.Drawing.Point(16, 14);
			this.USBRadio.Size = new System.Drawing.Size(200, 22);
			this.USBRadio.CheckedChanged += new EventHandler(this.Radio_CheckedChanged);
			this.PortRadio.Location = new System.Drawing.Point(16, 44);
			this.PortRadio.Size = new System.Drawing.Size(110, 22);
			this.PortRadio.CheckedChanged += new EventHandler(this.Radio_CheckedChanged);
			this.PortCombo.Location = new System.Drawing.Point(130, 44);
			this.PortCombo.Size = new System.Drawing.Size(100, 21);
			this.PortCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.OKBT.DialogResult = DialogResult.OK;
			this.OKBT.Location = new System.Drawing.Point(60, 84);
			this.OKBT.Size = new System.Drawing.Size(80, 26);
			this.CancelBT.DialogResult = DialogResult.Cancel;
			this.CancelBT.Location = new System.Drawing.Point(150, 84);
			this.CancelBT.Size = new System.Drawing.Size(80, 26);
			this.AcceptButton = this.OKBT;
			this.CancelButton = this.CancelBT;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(250, 122);
			this.Controls.AddRange(new Control[] {this.USBRadio,this.PortRadio,this.PortCombo,this.OKBT,this.CancelBT});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		public ConnectStructure ConnectStructure
		{
			get
			{
				ConnectStructure connect = new ConnectStructure();
				connect.ConnectMode = this.USBRadio.Checked ? ConnectMode.USB : ConnectMode.Port;
				// With no port selected, Port keeps the value a new ConnectStructure starts with.
				if(this.PortCombo.SelectedItem != null)
				{
					connect.Port = (string)this.PortCombo.SelectedItem;
				}
				return connect;
			}
			set
			{
				this.USBRadio.Checked = value.ConnectMode == ConnectMode.USB;
				this.PortRadio.Checked = value.ConnectMode != ConnectMode.USB;
				// A saved port such as COM20 is added first, so the selection below can take it.
				if(!this.PortCombo.Properties.Items.Contains(value.Port))
				{
					this.PortCombo.Properties.Items.Add(value.Port);
				}
				this.PortCombo.SelectedItem = value.Port;
			}
		}

		private void Radio_CheckedChanged(object sender, EventArgs e)
		{
			this.PortCombo.Enabled = this.PortRadio.Checked;
		}

		public void RedrawAllContent(string Language)
		{
			ResourceManager rm = new ResourceManager("Vallera.AnalyseRPFile.Resource." + Language,GetType().Assembly);
			this.Text = rm.GetString(ResourceEnum.Connection.ToString());
			this.USBRadio.Text = rm.GetString("USB");
			this.PortRadio.Text = rm.GetString("Port");
			this.OKBT.Text = rm.GetString("OK");
			this.CancelBT.Text = rm.GetString("Cancel");
		}
	}
}
