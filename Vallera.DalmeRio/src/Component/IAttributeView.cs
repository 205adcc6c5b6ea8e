/*
 * A property view that supplies a Windows Forms control to host. DataSource binds it to a project,
 * a component and a design surface.
 */
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// IAttributeView.
	/// </summary>
	public interface IAttributeView
	{
		Control ControlHandle{get;}
		void DataSource(IProject project,BaseComponent component,IDesignSurface ds);
	}
}
