/*
 * Draws a button face with a colour swatch inset by 4 pixels, and opens the colour dialog after a
 * full left click or on Space or Enter. A left mouse-down sets _Pressed so the face is drawn
 * pushed. The mouse-up clears it and picks a colour only when the release lands inside the
 * control, so dragging off cancels the click. Focus, enabled and colour changes only invalidate,
 * and OnPaint reads the current state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// Button that shows SelectColor as a swatch; a click picks a new colour with a ColorDialog.
	/// OnColorChanged is raised whenever SelectColor changes, also when set from code.
	/// </summary>
	public class ColorButtonEx : System.Windows.Forms.UserControl
	{
		private Color _SelectColor = Color.Black;
		/// <summary>
		/// Set between a left mouse-down and the following mouse-up; while set, OnPaint draws the
		/// face pushed.
		/// </summary>
		private bool _Pressed = false;

		public event EventHandler OnColorChanged;

		public ColorButtonEx()
		{
			// Selectable lets the control take the focus so keys reach OnKeyDown, and
			// double-buffered user painting draws the whole face in OnPaint.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			Size = new Size(104, 24);
		}

		public Color SelectColor
		{
			get
			{
				return _SelectColor;
			}
			set
			{
				// An equal colour returns early, so choosing the same colour in the dialog neither
				// repaints nor raises OnColorChanged.
				if(_SelectColor == value)
				{
					return;
				}
				_SelectColor = value;
				Invalidate();
				if(OnColorChanged != null)
				{
					OnColorChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Opens the colour dialog on the current colour and takes the colour chosen with OK.
		/// </summary>
		private void PickColor()
		{
			using(ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = _SelectColor;
				dlg.FullOpen = true;
				if(dlg.ShowDialog(FindForm()) == DialogResult.OK)
				{
					SelectColor = dlg.Color;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			ControlPaint.DrawButton(e.Graphics, r, _Pressed ? ButtonState.Pushed : (Enabled ? ButtonState.Normal : ButtonState.Inactive));
			r.Inflate(-4, -4);
			// Shrinking by 4 on each side turns the default 104x24 into a 96x16 swatch; at 8
			// pixels or less in either direction no swatch is drawn.
			if(r.Width > 0 && r.Height > 0)
			{
				// A disabled button shows a lightened swatch with a grey outline.
				Color c = Enabled ? _SelectColor : ControlPaint.Light(_SelectColor);
				using(SolidBrush brush = new SolidBrush(c))
				{
					e.Graphics.FillRectangle(brush, r);
				}
				e.Graphics.DrawRectangle(Enabled ? Pens.Black : SystemPens.GrayText, r.X, r.Y, r.Width - 1, r.Height - 1);
			}
			if(Focused && ShowFocusCues)
			{
				ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -2, -2));
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if(e.Button == MouseButtons.Left)
			{
				Focus();
				_Pressed = true;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(_Pressed)
			{
				_Pressed = false;
				Invalidate();
				if(e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
				{
					PickColor();
				}
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if(e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				PickColor();
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}
	}
}
