/*
 * Editor panel for choosing the target screen of a ChangeScreenFunction by its page code.
 * Assigning PropFunction fills the combo with the current project's page codes, sorted. It then
 * selects the code whose screen Guid matches the function. User edits write the chosen screen's
 * Guid back into the function and mark the project unsaved. The event handlers do nothing while
 * _propFunction is null, so the field is nulled during every refill. RedrawAllContent reloads the
 * label text for the UI language.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Summary description for ChangeScreenPanel.
	/// </summary>
	public class ChangeScreenPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private DevExpress.XtraEditors.LabelControl label1;

		private ChangeScreenFunction _propFunction;
		public ChangeScreenFunction PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				// The field is nulled during the refill so the handlers ignore the cleared items
				// and the temporary -1 selection and do not write them into the old or the new
				// function.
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
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 21);
			this.label1.TabIndex = 2;
			this.label1.Text = "頁碼";
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.comboBox1.Location = new System.Drawing.Point(120, 8);
			this.comboBox1.Name = "comboBox1";
			// 
			// comboBox1.Properties
			// 
			this.comboBox1.Properties.AutoHeight = false;
			this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBox1.Properties.ValidateOnEnterKey = true;
			this.comboBox1.Size = new System.Drawing.Size(128, 21);
			this.comboBox1.TabIndex = 3;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
			this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
			// 
			// ChangeScreenPanel
			// 
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label1);
			this.Name = "ChangeScreenPanel";
			this.Size = new System.Drawing.Size(248, 40);
			((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#region 私有函數
		private void Intenal_UpdateData(ChangeScreenFunction data)
		{
            // A null function leaves the combo's items and selection untouched.
            if (data == null) return;
			ProjectService projectService = (ProjectService)ServiceManager.GetService("ProjectService");
			//取得現在的Item，存起來
			IProject currentProject = projectService.CurrentProject;
			ArrayList array = GetScreenList(currentProject.Screens);
			comboBox1.Properties.Items.Clear();
			if (array == null)
			{
				return;
			}
			comboBox1.Properties.Items.AddRange(array.ToArray());
			comboBox1.SelectedIndex = -1;

			// The saved Guid is resolved through the designer host. If it is missing or not a
			// BaseScreen, the selection stays -1 and the text is blanked.
			BaseScreen screen = currentProject.DesignerHost.GetComponent(data.ScreenGuid)as BaseScreen;
			if (screen != null)
			{
				//selection item
				comboBox1.SelectedIndex = comboBox1.Properties.Items.IndexOf(screen.PageCode);
			}
			if (comboBox1.SelectedIndex == -1)
			{
				comboBox1.Text = "";
			}
		}
		#endregion
		#region 公开函数
		/// <summary>
		/// Repopulates the list for the current function, with the same null-guard, for example
		/// after screens were added or renumbered.
		/// </summary>
		public void UpdateData()
		{
			ChangeScreenFunction current = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(current);
			_propFunction = current;
		}
		#endregion
		#region IRedrawAllContent
		public void RedrawAllContent()
		{
			// The resource base name has the UI language appended, so each language needs its own
			// resource set containing a "PageCode" string.
			string resource_id = "Vallera.DalmeRio.Project.Functions.ChangeScreen." + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(resource_id, this.GetType().Assembly);
			label1.Text = rm.GetString("PageCode");

		}
		#endregion
		#region 私有函數
		private ArrayList GetScreenList(ScreenCollection screens)
		{
			ArrayList res = new ArrayList();
			foreach (BaseScreen screen in screens)
			{
				res.Add(screen.PageCode);
			}
			// ArrayList.Sort uses the default comparer, so integer page codes sort numerically,
			// for example 10 after 2.
			res.Sort();
			return res;
		}
		#endregion
		#region event handler
		private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if (_propFunction == null) return;
			ProjectService projectService = (ProjectService)ServiceManager.GetService("ProjectService");
			ScreenCollection screens = projectService.CurrentProject.Screens;
			if (comboBox1.SelectedIndex == -1)
			{
				_propFunction.ScreenGuid = System.Guid.Empty;
			}
			else
			{
				// Items are unboxed with (int), so the stored page codes must be boxed ints.
				// GetScreen looks the screen up by that code.
				_propFunction.ScreenGuid = ((BaseComponent)screens.GetScreen((int)comboBox1.Properties.Items[comboBox1.SelectedIndex])).Guid;
			}
			// The project is marked unsaved on every commit, even when the same screen is chosen
			// again.
			projectService.CurrentProject.ProjectSaved=false;
		}
		private void comboBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null) return;
			ProjectService projectService = (ProjectService)ServiceManager.GetService("ProjectService");
			int index;
			try
			{
                // Empty or non-numeric text falls back to page code 0. If no screen has the
                // resulting code, the Guid is cleared; text "5" with a screen numbered 5 stores
                // that screen's Guid.
                index = Convert.ToInt32(comboBox1.Text);
			}
			catch
			{
				index = 0;
			}
			ScreenCollection screens= projectService.CurrentProject.Screens;
            if (screens.GetScreen(index) != null)
            {
                _propFunction.ScreenGuid = ((BaseComponent)screens.GetScreen(index)).Guid;
            }
            else
            {
                _propFunction.ScreenGuid = System.Guid.Empty;
            }
			projectService.CurrentProject.ProjectSaved=false;
		}
		#endregion

	}

}
