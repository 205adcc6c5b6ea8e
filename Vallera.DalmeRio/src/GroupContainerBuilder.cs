/*
 * Builder whose only change is that CreateComponent returns a GroupContainer for any classID.
 * Every other factory method keeps ComponentBuilder's defaults.
 */
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio
{
	public class GroupContainerBuilder : Vallera.DalmeRio.Component.ComponentBuilder
	{
		public GroupContainerBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			return ( new GroupContainer() );
		}
	}
}
