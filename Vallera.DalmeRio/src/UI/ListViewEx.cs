using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// ListView that reports clicks on single cells (row, column and the cell's bounds in client
	/// coordinates) and raises OnScrollChanged when its content scrolls.
	/// </summary>
	public class ListViewEx : System.Windows.Forms.ListView
	{
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int WM_MOUSEWHEEL = 0x020A;

		public event CellClickEventHandle OnClickCell;
		public event EventHandler OnScrollChanged;

		/// <summary>
		/// Moves the focus rectangle to the item at index and scrolls it into view.
		/// </summary>
		public void SetFocusItem(int index)
		{
			if(index < 0 || index >= Items.Count)
			{
				return;
			}
			FocusedItem = Items[index];
			Items[index].EnsureVisible();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(e.Button != MouseButtons.Left || OnClickCell == null)
			{
				return;
			}
			ListViewItem item = GetItemAt(e.X, e.Y);
			if(item == null)
			{
				// In Details view GetItemAt finds only the first column; look along the row.
				item = GetItemAt(2, e.Y);
			}
			if(item == null)
			{
				return;
			}
			Rectangle row = item.GetBounds(ItemBoundsPortion.Entire);
			int left = row.Left;
			for(int col = 0; col < Columns.Count; col++)
			{
				int width = Columns[col].Width;
				if(e.X >= left && e.X < left + width)
				{
					OnClickCell(this, item.Index, col, new Rectangle(left, row.Top, width, row.Height));
					return;
				}
				left += width;
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			RaiseScrollChanged();
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if(m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
			{
				RaiseScrollChanged();
			}
		}

		private void RaiseScrollChanged()
		{
			if(OnScrollChanged != null)
			{
				OnScrollChanged(this, EventArgs.Empty);
			}
		}
	}
}
