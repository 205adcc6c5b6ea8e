using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Document window for the alarm settings of a project: the processing parameters (which
	/// alarm tables are on, scan cycle) and the alarm moving sign.
	/// </summary>
	public class AlarmSettingEditor : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;

		public AlarmSettingEditor(IProject project)
		{
			_project = project;
			AlarmManager manager = (AlarmManager)project.GetManager("AlarmManager");
			this.Text = "Alarm Setting";
			this.ClientSize = new Size(380, 560);
			FieldEditorPanel parameter = new FieldEditorPanel(manager.AlarmParameterDefine);
			parameter.Dock = DockStyle.Top;
			parameter.Height = 96;
			FieldEditorPanel movingSign = new FieldEditorPanel(manager.AlarmMovingSignStructure);
			movingSign.Dock = DockStyle.Fill;
			parameter.Changed += new EventHandler(Changed);
			movingSign.Changed += new EventHandler(Changed);
			this.Controls.Add(movingSign);
			this.Controls.Add(parameter);
		}

		public IProject IProject
		{
			get { return _project; }
		}

		private void Changed(object sender, EventArgs e)
		{
			_project.ProjectSaved = false;
		}
	}
}
