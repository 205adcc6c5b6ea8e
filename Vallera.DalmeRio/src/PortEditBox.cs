/*
 * Shows one HMI port's communication settings in a read-only text box and opens a PortSetup dialog
 * on them from the side button. Both paths look the setting up through the ConnectManager by port
 * name and the project's HMI device ID, so Project, ConnectManager and PortName must all be set
 * first. After the dialog ends with OK, the project is marked unsaved and the text is shown again.
 */
using System;
using System.Windows.Forms;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// Shows the settings of one HMI port and opens the port setting dialog with its button.
	/// </summary>
	public class PortEditBox : DevExpress.XtraEditors.XtraUserControl
	{
		private TextBox textSetting;
		private Button btnSetting;
		private IProject _project;
		private ConnectManager _connectManager;
		private string _portName = "";

		public PortEditBox()
		{
			this.textSetting = new TextBox();
			this.btnSetting = new Button();
			this.textSetting.ReadOnly = true;
			this.textSetting.Dock = DockStyle.Fill;
			this.btnSetting.Dock = DockStyle.Right;
			this.btnSetting.Width = 110;
			this.btnSetting.Click += new EventHandler(btnSetting_Click);
			this.Controls.Add(this.textSetting);
			this.Controls.Add(this.btnSetting);
		}

		public string ButtonName
		{
			get { return this.btnSetting.Text; }
			set { this.btnSetting.Text = value; }
		}

		public IProject Project
		{
			get { return _project; }
			set { _project = value; }
		}

		public ConnectManager ConnectManager
		{
			get { return _connectManager; }
			set { _connectManager = value; }
		}

		public string PortName
		{
			get { return _portName; }
			set { _portName = value == null ? "" : value; }
		}

		private CommSetting GetSetting()
		{
			// Returns null when any of the three is missing. PortName's setter turns null into an
			// empty string, so this Length test never meets null.
			if (_project == null || _connectManager == null || _portName.Length == 0) return null;
			return _connectManager.GetCommSetting(_portName, _project.HmiDevice.ID);
		}

		/// <summary>
		/// Shows the current settings of the port again.
		/// </summary>
		public void RefishEdit()
		{
			CommSetting cs = GetSetting();
			this.textSetting.Text = (cs == null || cs.PortProperties == null) ? "" : cs.PortProperties.ToString();
			// The button is disabled whenever no setting is found, so the dialog cannot be opened
			// without one.
			this.btnSetting.Enabled = cs != null;
		}

		private void btnSetting_Click(object sender, EventArgs e)
		{
			CommSetting cs = GetSetting();
			if (cs == null) return;
			using (PortSetup dialog = new PortSetup(cs))
			{
				if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK) return;
			}
			_project.ProjectSaved = false;
			RefishEdit();
		}
	}
}
