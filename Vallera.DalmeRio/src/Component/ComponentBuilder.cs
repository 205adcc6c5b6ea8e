/*
 * Factory for a component class and its checker, compiler, uncompiler and icon. The defaults
 * ignore classID and return base types, with a null image and an empty InitialComponent.
 * Subclasses override the parts they need.
 */
using System.Drawing;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	public class ComponentBuilder
	{
		public ComponentBuilder()
		{
		}

		public virtual void InitialComponent(BaseComponent component, IProject project)
		{
		}

		public virtual BaseComponent CreateComponent(string classID)
		{
			return (new BaseComponent());
		}

		public virtual BaseComponentChecked CreateCheck(string classID)
		{
			return ( new BaseComponentChecked() );
		}

		public virtual BaseComponentCompiler CreateCompiler(string classID)
		{
			return ( new BaseComponentCompiler() );
		}

		public virtual BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return ( new BaseComponentUncompiler() );
		}

		public virtual Image CreateImage(string classID)
		{
			return (null);
		}
	}
}
