using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// Label of one toolbox item: the item's image from the toolbox ImageList, then its text;
	/// highlighted while the item is its catalog's selected item.
	/// </summary>
	public class SF_ToolBoxItemLabel : Label
	{
		private SF_ToolBoxItem _Item;

		public SF_ToolBoxItemLabel(SF_ToolBoxItem item)
		{
			_Item = item;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		public SF_ToolBoxItem Item
		{
			get { return _Item; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			bool selected = _Item.Catalog != null && _Item.Catalog.SelectItem == _Item;
			e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, r);
			int x = 4;
			ImageList images = _Item.ToolBox != null ? _Item.ToolBox.ImageList : null;
			if (images != null && _Item.ImageIndex >= 0 && _Item.ImageIndex < images.Images.Count)
			{
				images.Draw(e.Graphics, x, (r.Height - images.ImageSize.Height) / 2, _Item.ImageIndex);
				x += images.ImageSize.Width + 4;
			}
			Rectangle tr = new Rectangle(x, 0, r.Width - x, r.Height);
			TextRenderer.DrawText(e.Graphics, Text, Font, tr, selected ? SystemColors.HighlightText : ForeColor,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
