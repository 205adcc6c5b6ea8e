/*
 * Mirrors an action's state onto a DevExpress BarEditItem. OnInitial copies the enabled state,
 * caption and hint once, and the change callbacks then carry later enabled, caption, hint and
 * visibility changes to the item. Checked, radio-check, image-index and edit-value changes are
 * accepted but leave the item untouched.
 */
using System;
using DevExpress.XtraBars;

namespace Vallera.DalmeRio.Command
{
    public class XtraBarEditItemLink : IActionLink
    {
        BarEditItem _component;

        public XtraBarEditItemLink(BarEditItem item)
        {
            _component = item;
        }

        public void OnInitial(IAction action)
        {
            _component.Enabled = action.Enabled;
            _component.Caption = action.Caption;
            _component.Hint = action.Hint;

        }

        public System.Object Component
        {
            get { return this._component; }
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

		/// <summary>
		/// BarItemVisibility has no boolean form, so true maps to Always and false to Never.
		/// </summary>
		public void OnVisibleChanged(bool value)
		{
			if (value)
				_component.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			else
				_component.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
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

		public void OnEditValueChanged(object value)
		{
		}
    }
}
