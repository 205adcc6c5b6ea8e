/*
 * Paints a catalog header itself with a raised 3D border. When its catalog is the toolbox's
 * selected one it uses a light fill and bold text, and otherwise a plain fill and regular text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// Header label of a toolbox catalog; drawn raised, and highlighted while its catalog is the
	/// toolbox's selected one.
	/// </summary>
	public class SF_ToolBoxCatalogLabel : Label
	{
		private SF_ToolBoxCatalog _Catalog;

		public SF_ToolBoxCatalogLabel(SF_ToolBoxCatalog catalog)
		{
			_Catalog = catalog;
			TextAlign = ContentAlignment.MiddleCenter;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		public SF_ToolBoxCatalog Catalog
		{
			get { return _Catalog; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// A catalog that belongs to no toolbox is drawn unselected.
			bool selected = _Catalog.ToolBox != null && _Catalog.ToolBox.SelectCatalog == _Catalog;
			Rectangle r = ClientRectangle;
			e.Graphics.FillRectangle(selected ? SystemBrushes.ControlLight : SystemBrushes.Control, r);
			ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Raised);
			// A font of the needed style is derived for each paint and disposed after the text is
			// drawn.
			using (Font font = new Font(Font, selected ? FontStyle.Bold : FontStyle.Regular))
			{
				TextRenderer.DrawText(e.Graphics, Text, font, r, ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}
	}
}
