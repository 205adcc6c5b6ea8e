/*
 * Binds an abstract action to a WinForms ToolBarButton. OnInitial copies the action's state onto
 * the button in one pass, and each change callback then mirrors one later change.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.Command {
	// 鏈結BUTTON的抽象動作
	public class ToolBarButtonLink:IActionLink {
		ToolBarButton _component;
		public ToolBarButtonLink(ToolBarButton button) {
			_component = button;
		}

		public void OnInitial(IAction action) {
			_component.Enabled = action.Enabled;
			_component.Pushed = action.Checked;
			// RadioCheck is shown through PartialPush, so a radio-style action appears
			// half-pressed instead of pushed.
			_component.PartialPush = action.RadioCheck;
			_component.Visible = action.Visible;
			_component.ToolTipText = action.Hint;
			_component.ImageIndex = action.ImageIndex;
		}

		public object Component { get { return _component; } }

		public void OnEnabledChanged(bool value) {
			_component.Enabled = value;
		}
		public void OnCheckedChanged(bool value) {
			_component.Pushed = value;
		}
		public void OnRadioCheckChanged(bool value) {
			_component.PartialPush = value;
		}
		public void OnVisibleChanged(bool value) {
			_component.Visible = value;
		}
		/// <summary>
		/// Caption changes do not affect the button, and OnInitial copies no caption either.
		/// </summary>
		public void OnCaptionChanged(string value) {
		}
		public void OnHintChanged(string value) {
			_component.ToolTipText = value;
		}
		public void OnImageIndexChanged(int value) {
			_component.ImageIndex = value;
		}
		public void OnEditValueChanged(object value) {
		}
	}
}
