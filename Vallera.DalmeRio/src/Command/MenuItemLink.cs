/*
 * Binds a Windows Forms MenuItem to an action. OnInitial copies the action's enabled, checked,
 * radio-check, visible and caption state onto the menu item, and each change callback then pushes
 * a single new value. Hint, image index and edit value notifications are accepted but leave the
 * item unchanged.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.Command
{
    public class MenuItemLink:IActionLink 
    {
        private MenuItem _component;
        public MenuItemLink(MenuItem menuItem)
        {
            _component = menuItem;
        }
        #region ILinkComponent 成員

        
        /// <summary>
        /// Copies the full current state in one pass; later updates arrive only through the
        /// separate On...Changed callbacks.
        /// </summary>
        public void OnInitial(IAction action)
        {
            _component.Enabled = action.Enabled;
            _component.Checked = action.Checked;
            _component.RadioCheck = action.RadioCheck;
            _component.Visible = action.Visible;
            _component.Text = action.Caption;

        }

        /// <summary>
        /// Exposes the wrapped MenuItem as object so callers can reach the underlying control.
        /// </summary>
        public object Component
        {
            get
            {
                return _component;
            }
        }

        public void  OnEnabledChanged(bool value)
 		{
            _component.Enabled = value;
 		}

        public void  OnCheckedChanged(bool value)
        {
            _component.Checked = value;
        }

        public void  OnRadioCheckChanged(bool value)
        {
            _component.RadioCheck = value;
        }

        public void  OnVisibleChanged(bool value)
        {
           _component.Visible = value;
        }

        public void  OnCaptionChanged(string value)
        {
            _component.Text = value;
        }

        public void  OnHintChanged(string value)
        {
        }

        public void  OnImageIndexChanged(int value)
        {
            //個別不提供ImageList的設定
        }

        public void  OnEditValueChanged(object value)
        {
            //no used
        }

        #endregion
    }
}
