using System;
using DevExpress.XtraBars;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Selects the project language shown in the designer. The linked combo boxes list the
	/// languages of the current project (LngItem objects); EditValue is the selected LngItem.
	/// </summary>
	public class ActSelectPrjLang : AbstractAction
	{
		private LanguageManager _languages;

		public ActSelectPrjLang(string actionID) : base(actionID)
		{
			this.Enabled = false;
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);
		}

		public override void Run(object param)
		{
			this.EditValue = param;
		}

		/// <summary>
		/// The project shows the selected language; then the links show the selection.
		/// </summary>
		protected override void OnEditValueChanged()
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			LngItem item = this.EditValue as LngItem;
			if (item != null && ps.CurrentProject != null)
				ps.CurrentProject.LangIndex = item.ID;
			base.OnEditValueChanged();
		}

		public override void UpdateState()
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			this.Enabled = ps.CurrentProject != null;
		}

		/// <summary>
		/// Follows the current project and the languages added to or removed from it.
		/// </summary>
		private void ps_CurrentProjectChanged(object sender, EventArgs e)
		{
			ProjectService ps = (ProjectService)sender;
			if (_languages != null)
			{
				_languages.fAddLanguage -= new LangageEventHandler2(lm_fAddLanguage);
				_languages.fRemoveLanguage -= new LangageEventHandler1(lm_fRemoveLanguage);
				_languages = null;
			}
			if (ps.CurrentProject != null)
			{
				_languages = ps.CurrentProject.GetManager("LanguageManager") as LanguageManager;
				if (_languages != null)
				{
					_languages.fAddLanguage += new LangageEventHandler2(lm_fAddLanguage);
					_languages.fRemoveLanguage += new LangageEventHandler1(lm_fRemoveLanguage);
				}
			}
			this.Enabled = ps.CurrentProject != null;
			FillList();
		}

		private void lm_fAddLanguage(int index, int ref_index)
		{
			FillList();
		}

		private void lm_fRemoveLanguage(int index)
		{
			FillList();
		}

		/// <summary>
		/// Lists the project's languages in every combo box of the main window linked to this
		/// action and selects the project's current language.
		/// </summary>
		private void FillList()
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			LngArray items = (_languages != null) ? _languages.GetAllLngItem() : new LngArray();

			if (ws.MainWindow != null)
			{
				foreach (BarItem barItem in ws.MainWindow.BarManager.Items)
				{
					XtraComboBoxItemLink link = GetActionLink(barItem) as XtraComboBoxItemLink;
					if (link != null)
						link.SetListItem(items);
				}
			}

			LngItem current = null;
			foreach (LngItem item in items)
			{
				if (ps.CurrentProject != null && item.ID == ps.CurrentProject.LangIndex)
					current = item;
			}
			this.EditValue = current;
		}
	}
}
