/*
 * A base IManager that keeps the project given at construction. Its SaveToStream and
 * LoadFromStream do nothing unless a subclass overrides them.
 */
using System.IO;

namespace Vallera.DalmeRio.Project
{
	public class AbstractManager:IManager
	{
		protected IProject _Project;
		public AbstractManager(IProject project)
		{
			_Project = project;
		}

		#region IManager 成员

		public  IProject Project
		{
			get
			{
				return _Project;
			}
		}

		public virtual void SaveToStream(Stream s)
		{

		}

		public virtual void LoadFromStream(Stream s)
		{

		}

		#endregion
	}
}
