using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// Numeric up-down editor that shows and parses its value in the base ValueType names.
	/// Text that cannot be read raises ParseEditorValueError and the last value is shown again;
	/// a readable value outside MinValue..MaxValue is clamped. With ShowTooltips the range is
	/// shown as a tip while the editor has the focus (OnShowPopup / OnClosePopup).
	/// </summary>
	public class SF_SpinEdit : System.Windows.Forms.NumericUpDown
	{
		private SpinEditValueType _ValueType = SpinEditValueType.Decimal;
		private bool _ShowTooltips = false;
		private ToolTip _ToolTip;

		public event EventHandler ParseEditorValueError;
		public event EventHandler OnShowPopup;
		public event EventHandler OnClosePopup;

		public decimal MaxValue
		{
			get
			{
				return Maximum;
			}
			set
			{
				Maximum = value;
			}
		}

		public decimal MinValue
		{
			get
			{
				return Minimum;
			}
			set
			{
				Minimum = value;
			}
		}

		public SpinEditValueType ValueType
		{
			get
			{
				return _ValueType;
			}
			set
			{
				_ValueType = value;
				Hexadecimal = (value == SpinEditValueType.Hexadecimal);
				UpdateEditText();
			}
		}

		public bool ShowTooltips
		{
			get
			{
				return _ShowTooltips;
			}
			set
			{
				_ShowTooltips = value;
			}
		}

		private int Radix
		{
			get
			{
				switch(_ValueType)
				{
					case SpinEditValueType.Binary:
						return 2;
					case SpinEditValueType.Octal:
						return 8;
					case SpinEditValueType.Hexadecimal:
						return 16;
				}
				return 10;
			}
		}

		private string FormatValue(decimal value)
		{
			if(Radix == 10)
			{
				return value.ToString("F" + DecimalPlaces.ToString(), CultureInfo.CurrentCulture);
			}
			return Convert.ToString((long)decimal.Truncate(value), Radix).ToUpper();
		}

		protected override void UpdateEditText()
		{
			if(Radix == 10 || Radix == 16)
			{
				base.UpdateEditText();
				return;
			}
			Text = FormatValue(Value);
		}

		protected override void ValidateEditText()
		{
			string text = Text.Trim();
			decimal value;
			bool ok;
			if(Radix == 10)
			{
				ok = decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
			}
			else
			{
				value = 0;
				try
				{
					value = Convert.ToInt64(text, Radix);
					ok = text.Length > 0;
				}
				catch(FormatException)
				{
					ok = false;
				}
				catch(OverflowException)
				{
					ok = false;
				}
			}
			if(!ok)
			{
				UserEdit = false;
				UpdateEditText();
				if(ParseEditorValueError != null)
				{
					ParseEditorValueError(this, EventArgs.Empty);
				}
				return;
			}
			if(value > Maximum)
			{
				value = Maximum;
			}
			if(value < Minimum)
			{
				value = Minimum;
			}
			UserEdit = false;
			Value = value;
			UpdateEditText();
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if(!_ShowTooltips)
			{
				return;
			}
			if(_ToolTip == null)
			{
				_ToolTip = new ToolTip();
			}
			_ToolTip.Show(FormatValue(Minimum) + " ~ " + FormatValue(Maximum), this, 0, Height, 3000);
			if(OnShowPopup != null)
			{
				OnShowPopup(this, EventArgs.Empty);
			}
		}

		// Mono's NumericUpDown, on losing the focus, swallows unreadable text and can miss a user edit
		// (UserEdit stays false); the text is validated here instead.
		protected override void OnLostFocus(EventArgs e)
		{
			ValidateEditText();
			base.OnLostFocus(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if(_ToolTip == null)
			{
				return;
			}
			_ToolTip.Hide(this);
			if(OnClosePopup != null)
			{
				OnClosePopup(this, EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && _ToolTip != null)
			{
				_ToolTip.Dispose();
				_ToolTip = null;
			}
			base.Dispose(disposing);
		}
	}
}
