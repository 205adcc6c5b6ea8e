/*
 * Checks a screen component by passing the project and source straight to the base component
 * check, adding no rules of its own.
 */
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler {
	/// <summary>
	/// BaseScreenChecked 的摘要描述。
	/// </summary>
	public class BaseScreenChecked : BaseComponentChecked {
		public BaseScreenChecked(){
		}

        public override bool Checked(IProject project, Component.BaseComponent source) {
            return base.Checked (project, source);
        }
	}
}
