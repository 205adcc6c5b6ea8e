/*
 * Edits a Connection in a modal form whose rows are placed by hand. The controller's settings
 * panel sits beneath the rows, and the form is sized around it. The device settings are edited on
 * a clone, so Cancel leaves the connection's own settings as they were. OK checks the name and
 * port, then copies the clone and the field values back. When the chosen port differs from the
 * current one, it asks the ConnectManager for a new communication setting and raises PortChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Dialog for one connection: name, comment, whether it connects at start, the HMI port it
	/// uses and the controller's own device settings. OK writes everything into the connection.
	/// </summary>
	public class ConnectEditorDialog : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;
		private Connection _connection;
		private ConnectManager _manager;
		private TextBox txtName = new TextBox();
		private TextBox txtComment = new TextBox();
		private CheckBox chkOnConnect = new CheckBox();
		private ComboBox cbPort = new ComboBox();
		private Panel devicePanel = new Panel();
		private IUiControl _deviceControl;
		private IDeviceSetting _deviceSetting;

		/// <summary>
		/// Raised when OK moved the connection to another port.
		/// </summary>
		public event PortChangedEventHandler PortChanged;

		public ConnectEditorDialog(IProject project, Connection connection)
		{
			_project = project;
			_connection = connection;
			_manager = (ConnectManager)project.GetManager("ConnectManager");
			this.Text = "Connection";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			AddRow("Name", txtName, 10);
			AddRow("Comment", txtComment, 38);
			chkOnConnect.Text = "Connect at start";
			AddRow(null, chkOnConnect, 66);
			AddRow("Port", cbPort, 94);
			cbPort.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (AbstractPort port in project.HmiDevice.CommPort)
			{
				cbPort.Items.Add(port.Name);
				// Preselects the port whose name matches the connection's current setting; if
				// several match, the last one wins.
				if (connection.ComSetting != null && port.Name == connection.ComSetting.Name) cbPort.SelectedIndex = cbPort.Items.Count - 1;
			}
			// With no match, the first port is chosen so OK has a selection. With no ports at all,
			// OK returns without closing.
			if (cbPort.SelectedIndex < 0 && cbPort.Items.Count > 0) cbPort.SelectedIndex = 0;
			txtName.Text = connection.Name;
			txtComment.Text = connection.Comment;
			chkOnConnect.Checked = connection.OnConnect;

			devicePanel.Location = new Point(10, 122);
			devicePanel.AutoSize = true;
			this.Controls.Add(devicePanel);
			if (connection.DeviceSetting != null)
			{
				// Edits go to a clone, so nothing reaches the connection unless ok_Click stores
				// the clone back.
				_deviceSetting = connection.DeviceSetting.CloneMe();
				_deviceControl = _deviceSetting.CreateControlPanel();
				if (_deviceControl != null)
				{
					// Loads the clone's values into the panel's controls before the panel is
					// shown.
					_deviceControl.ReverseDataToFace();
					_deviceControl.Control.Location = new Point(0, 0);
					devicePanel.Controls.Add(_deviceControl.Control);
				}
			}
			// The buttons sit 10 pixels below the device panel. For example, a 200-pixel panel
			// gives bottom 332 and a client height of 365.
			int bottom = 122 + (_deviceControl == null ? 0 : _deviceControl.Control.Height) + 10;
			// The width is at least 420, or the panel width plus 20 if that is larger.
			this.ClientSize = new Size(Math.Max(420, (_deviceControl == null ? 0 : _deviceControl.Control.Width) + 20), bottom + 33);

			Button ok = new Button();
			ok.Text = "OK";
			// Buttons are placed from the final width: OK starts 166 pixels and Cancel 85 pixels
			// from the right edge.
			ok.SetBounds(this.ClientSize.Width - 166, bottom, 75, 23);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(this.ClientSize.Width - 85, bottom, 75, 23);
			this.Controls.Add(ok);
			this.Controls.Add(cancel);
			this.CancelButton = cancel;
		}

		private void AddRow(string caption, Control editor, int top)
		{
			if (caption != null)
			{
				Label label = new Label();
				label.Text = caption;
				label.SetBounds(10, top + 3, 110, 20);
				this.Controls.Add(label);
			}
			editor.SetBounds(124, top, 286, 22);
			this.Controls.Add(editor);
		}

		private void ok_Click(object sender, EventArgs e)
		{
			// A blank name or no selected port keeps the dialog open without any message.
			if (txtName.Text.Trim().Length == 0 || cbPort.SelectedItem == null) return;
			if (_deviceControl != null)
			{
				_deviceControl.StoreValueToData();
				_connection.DeviceSetting = _deviceSetting;
			}
			_connection.Name = txtName.Text.Trim();
			_connection.Comment = txtComment.Text;
			_connection.OnConnect = chkOnConnect.Checked;
			string port = (string)cbPort.SelectedItem;
			// A connection with no setting yet counts as moved, so it always gets one from the
			// manager.
			bool moved = _connection.ComSetting == null || _connection.ComSetting.Name != port;
			if (moved)
			{
				_connection.ComSetting = _manager.GetCommSetting(port, _project.HmiDevice.ID);
				if (PortChanged != null) PortChanged(this);
			}
			// Setting DialogResult closes the modal form with OK.
			this.DialogResult = DialogResult.OK;
		}
	}
}
