using System;
using System.Collections;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component.Buttons
{
	/// <summary>
	/// Property panel of a FunChangeScreen button function: the page code of the target screen,
	/// chosen from the sorted page codes of the current project's screens.
	/// </summary>
	public class ChangeScreenPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private DevExpress.XtraEditors.LabelControl label1;
		private FunChangeScreen _propFunction;

		/// <summary>
		/// Loading a function into the editors does not write back or mark the project unsaved.
		/// </summary>
		public FunChangeScreen PropFunction
		{
			get { return _propFunction; }
			set
			{
				if (_propFunction == value) return;
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}

		public ChangeScreenPanel()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 21);
			this.label1.Text = "頁碼";
			this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBox1.Location = new System.Drawing.Point(120, 8);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBox1.Size = new System.Drawing.Size(128, 21);
			this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label1);
			this.Name = "ChangeScreenPanel";
			this.Size = new System.Drawing.Size(248, 40);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Fills the combo with the page codes and selects the one of data.ScreenGuid; the text is
		/// blank when no screen matches.
		/// </summary>
		private void Intenal_UpdateData(FunChangeScreen data)
		{
			if (data == null) return;
			IProject project = ProjectService.Projects.CurrentProject;
			comboBox1.Properties.Items.Clear();
			if (project == null) return;
			ArrayList codes = new ArrayList();
			foreach (BaseScreen screen in project.Screens)
				codes.Add(screen.PageCode);
			codes.Sort();
			comboBox1.Properties.Items.AddRange(codes.ToArray());
			comboBox1.SelectedIndex = -1;
			BaseScreen target = project.DesignerHost.GetComponent(data.ScreenGuid) as BaseScreen;
			if (target != null)
				comboBox1.SelectedIndex = comboBox1.Properties.Items.IndexOf(target.PageCode);
			if (comboBox1.SelectedIndex == -1)
				comboBox1.Text = "";
		}

		public void UpdateData()
		{
			FunChangeScreen current = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(current);
			_propFunction = current;
		}

		public void RedrawAllContent()
		{
			string resource_id = "Vallera.DalmeRio.Project.Functions.ChangeScreen." + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(resource_id, this.GetType().Assembly);
			label1.Text = rm.GetString("PageCode");
		}

		/// <summary>
		/// Stores the Guid of the screen with the selected page code, Guid.Empty for none.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_propFunction == null) return;
			IProject project = ProjectService.Projects.CurrentProject;
			if (comboBox1.SelectedIndex == -1)
				_propFunction.ScreenGuid = Guid.Empty;
			else
				_propFunction.ScreenGuid = ((BaseComponent)project.Screens.GetScreen((int)comboBox1.Properties.Items[comboBox1.SelectedIndex])).Guid;
			project.ProjectSaved = false;
		}
	}
}
