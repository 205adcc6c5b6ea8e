using System;
using DevExpress.XtraBars;

namespace Vallera.DalmeRio.Command
{
    /// <summary>
    /// Adapts a toolbar combo box whose list holds the values as text (e.g. the state list "0".."31")
    /// to an action whose EditValue is the value itself; the combo shows the action's value.
    /// </summary>
    public class XtraComboBoxEditItemLink : IActionLink
    {
        private BarEditItem _component;

        public XtraComboBoxEditItemLink(BarEditItem item)
        {
            _component = item;
        }

        public void OnInitial(IAction action)
        {
            _component.Enabled = action.Enabled;
            _component.Caption = action.Caption;
            _component.Hint = action.Hint;
            if (action.EditValue != null)
                OnEditValueChanged(action.EditValue);
        }

        public object Component
        {
            get { return _component; }
        }

        public void OnEnabledChanged(bool value)
        {
            _component.Enabled = value;
        }

        public void OnCheckedChanged(bool value)
        {
        }

        public void OnRadioCheckChanged(bool value)
        {
        }

        public void OnVisibleChanged(bool value)
        {
            if (value)
                _component.Visibility = BarItemVisibility.Always;
            else
                _component.Visibility = BarItemVisibility.Never;
        }

        public void OnCaptionChanged(string value)
        {
            _component.Caption = value;
        }

        public void OnHintChanged(string value)
        {
            _component.Hint = value;
        }

        public void OnImageIndexChanged(int value)
        {
        }

        /// <summary>
        /// Shows the value as its text; the item is set only when the text differs, so the item's
        /// own change event does not feed the same value back to the action.
        /// </summary>
        public void OnEditValueChanged(object value)
        {
            string text = (value == null) ? null : value.ToString();
            string current = (_component.EditValue == null) ? null : _component.EditValue.ToString();
            if (text == current)
                return;
            _component.EditValue = text;
        }
    }
}
