/*
 * Default component check that subclasses override; the base Checked always returns false.
 */
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	public class BaseComponentChecked : IComponentChecked
	{
		public BaseComponentChecked()
		{
		}

		public virtual bool Checked(IProject project, BaseComponent source)
		{
			return (false);
		}
	}
}
