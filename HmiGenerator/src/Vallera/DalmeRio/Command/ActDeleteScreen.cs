/*
 * Asks the user to confirm, then deletes the screens whose page codes arrive in a
 * DeleteScreenParam by running a delete command and adding it to the designer host's history, and
 * marks the project unsaved. The prompt's text and title come from the "MessageText" resource
 * manager.
 */
using System;
using System.Windows.Forms;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command {
	/// <summary>
	/// Deletes screens from a project.
	/// </summary>
	public class ActDeleteScreen : AbstractAction {
		public ActDeleteScreen(string actionID) : base(actionID) {}

		public override void Run(object param) {
			//============================
			// 刪除畫面
			//============================
			DeleteScreenParam dsp = (DeleteScreenParam)param;
			WorkbenchService workSvc = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			//防呆:DeselectedNode時,也會causeActDeleteScreen with empty param

			if(dsp.PageCode.Length == 0)
				return;

			//--確認是否為刪除--
			DialogResult dr;
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			System.Resources.ResourceManager rm = rs.CreateResourceManager("MessageText");
			// The default button is Button2, so pressing Enter answers No, and any answer but Yes
			// leaves the project untouched.
			dr = DevExpress.XtraEditors.XtraMessageBox.Show(Form.ActiveForm,rm.GetString("$Msg_DeleteScreen"), rm.GetString("$Msg_DeleteScreen_title"),MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
			if(dr != DialogResult.Yes)
				return;
			//取得要刪除的Screen物件陣列
			BaseScreen[] screens = new BaseScreen[dsp.PageCode.Length];
			// The screens array keeps the order of PageCode, with one lookup per code.
			for(int i=0; i<dsp.PageCode.Length; i++) {
				screens[i] = dsp.project.Screens.GetScreen(dsp.PageCode[i]);
			}
			Cmd_DeleteScreen delScreenCmd = new Cmd_DeleteScreen(screens, dsp.project);
			// The command runs before it is added to History, so the history only ever holds a
			// delete that has already been applied.
			delScreenCmd.Execute();
			dsp.project.DesignerHost.History.Add(delScreenCmd);
			if(dsp.project!= null)
				dsp.project.ProjectSaved = false;
			//GC回收記憶體 to speed up next opening
			GC.Collect();
		}
		/// <summary>
		/// Delete screen params. prj, Page number
		/// </summary>
		public class DeleteScreenParam {
			public IProject project;
			public int[] PageCode;

			/// <summary>
			/// Holds the target project and the page codes of the screens to delete.
			/// </summary>
			public DeleteScreenParam(IProject prj, int[] code) {
				project = prj;
				PageCode = code;
			}
		}
	}
}
