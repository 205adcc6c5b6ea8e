using System;
using System.Collections;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// 專案服務
	/// <remarks>管理開啟中的專案及目前專案</remarks>
	/// </summary>
	public class ProjectService : AbstractService
	{
		private static ProjectService _projects = new ProjectService();
		private ArrayList _list = new ArrayList();
		private IProject _currentProject = null;

		public event InsertProjectEventHandler InserProjectEvent;
		public event RemoveProjectEventHandler RemoveProjectEvent;
		/// <summary>Raised with this service as sender.</summary>
		public event EventHandler CurrentProjectChanged;

		private ProjectService()
		{
		}

		/// <summary>The one project service of the application.</summary>
		public static ProjectService Projects
		{
			get { return _projects; }
		}

		/// <summary>The project commands act on; null when no project is open.</summary>
		public IProject CurrentProject
		{
			get { return _currentProject; }
			set
			{
				if (_currentProject == value) return;
				_currentProject = value;
				if (CurrentProjectChanged != null) CurrentProjectChanged(this, EventArgs.Empty);
			}
		}

		public IProject[] GetProject()
		{
			return (IProject[])_list.ToArray(typeof(IProject));
		}

		/// <summary>Adds an opened project and makes it current.</summary>
		public void AddProject(IProject project)
		{
			if (_list.Contains(project)) return;
			_list.Add(project);
			if (InserProjectEvent != null) InserProjectEvent(this, project);
			CurrentProject = project;
		}

		/// <summary>Removes a project; if it was current, the last opened one left becomes current.</summary>
		public void RemoveProject(IProject project)
		{
			if (!_list.Contains(project)) return;
			_list.Remove(project);
			if (RemoveProjectEvent != null) RemoveProjectEvent(this, project);
			if (_currentProject == project)
				CurrentProject = _list.Count > 0 ? (IProject)_list[_list.Count - 1] : null;
		}
	}
}
