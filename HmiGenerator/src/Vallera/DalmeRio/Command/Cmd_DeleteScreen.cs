/*
 * Undoable command that deletes screens from a project's screen list and folder tree. Execute
 * records each screen's file entry and containing folder so that Unexecuted can put both back.
 * Execute must therefore run before Unexecuted. Dispose frees only the screens left deleted.
 */
using System;
using System.Collections;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Command
{
	public class Cmd_DeleteScreen : ICommandEx, IDisposable
	{
		private BaseScreen[]			_screens;
		private IProject				_project;
		// Each deleted screen's folder file entry and the folder it was in, put back by Unexecuted.
		private Hashtable				_files   = new Hashtable();
		private Hashtable				_folders = new Hashtable();

		public Cmd_DeleteScreen(BaseScreen[] screens, IProject project)
		{
			_screens   = screens;
			_project   = project;
		}

		/// <summary>
		/// Returns the first page code above start with no screen. For example, start 1 with codes
		/// 2 and 3 taken gives 4. The loop also ends if the increment wraps to a non-positive
		/// value.
		/// </summary>
		private int GetEffectivePageCode(int start)
		{
			int code = start;
			ScreenCollection sc = _project.Screens;

			while ( (++code) > 0)
			{
				if (sc.GetScreen(code) == null)
					break;
			}

			return code;
		}

		public void Execute()
		{
			FileItem fi;
			foreach(BaseScreen screen in _screens)
			{
				// Each screen must have a file entry with a parent folder, since both are
				// dereferenced.
				fi = _project.Folders.FindFile(screen);
				_files[screen]   = fi;
				_folders[screen] = fi.Parent;

				_project.Screens.Remove(screen);
				fi.Parent.Files.Remove(fi);
			}
		}

		public void Unexecuted()
		{
			foreach(BaseScreen screen in _screens)
			{
				// If another screen took this page code after the delete, the restored screen gets
				// the lowest free code from 2 upward.
				if (_project.Screens.GetScreen(screen.PageCode) != null)
					screen.PageCode = GetEffectivePageCode(1);

				_project.Screens.Add(screen);
				((FolderItem)_folders[screen]).Files.Add((FileItem)_files[screen]);
			}
		}

		public string explain()
		{
			return "移除畫面";
		}

		/// <summary>
		/// Screens still in the project, because of an undo, are left alone.
		/// </summary>
		public virtual void Dispose()
		{
			foreach(BaseScreen screen in _screens)
			{
				if (!_project.Screens.Contains(screen))
					screen.Dispose();
			}

		}
	}
}
