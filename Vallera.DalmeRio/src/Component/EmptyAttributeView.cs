/*
 * An IAttributeView that shows nothing. ControlHandle always returns null, and DataSource ignores
 * the project, component and design surface it is given, so callers get no control to host.
 */
using System.Windows.Forms;
namespace Vallera.DalmeRio.Component
{
	public class EmptyAttributeView:IAttributeView
	{
		public EmptyAttributeView()
		{
		}

		#region IAttributeView 成员

		/// <summary>
		/// 视图控件
		/// </summary>
		public System.Windows.Forms.Control ControlHandle
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="project">项目</param>
		/// <param name="component">当前组件</param>
		public void DataSource(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent component,Vallera.DalmeRio.Design.IDesignSurface ds)
		{
            

		}

		#endregion
	}
}
