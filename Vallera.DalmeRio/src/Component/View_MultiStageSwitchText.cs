/*
 * Design-time view for multi-stage switch text. It turns off glisten, and on each text change it
 * forces a content redraw and marks the project unsaved when one exists.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class View_MultiStageSwitchText : View_StateText
	{
		#region Public Method

		public View_MultiStageSwitchText()
		{
			//-----------------------------------
			// 設定元件屬性
			//-----------------------------------
			this.UseGlisten = false;
		}

		
		/// <summary>
		/// Projects may be null, so the saved flag is cleared only when a project is present.
		/// </summary>
		public override void TextChanged()
		{
			//-----------------------------------
			// 資料改變時,強迫重繪介面
			//-----------------------------------
			this.ds.RedrawContent(true);

			//-----------------------------------
			// 修正存檔狀態
			//-----------------------------------
			if(this.Component.DesignerHost.Project != null)
				this.Component.DesignerHost.Project.ProjectSaved = false;
		}
		#endregion

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
			// 
			// View_MultiStageSwitchText
			// 
			this.Name = "View_MultiStageSwitchText";
			this.Size = new System.Drawing.Size(656, 352);

		}
		#endregion
	}
}
