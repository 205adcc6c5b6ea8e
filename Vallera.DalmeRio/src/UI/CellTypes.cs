/*
 * Declares a cell-click callback that carries the row, column and cell bounds, plus enums for
 * editor activation, content style and spin-edit number base.
 */
using System;
using System.Drawing;

namespace Vallera.DalmeRio.UI
{
	public delegate void CellClickEventHandle(object sender, int rowIndex, int colIndex, Rectangle cellBounds);

	public enum CellEditorMode
	{
		SingleClick = 0,
		DoubleClick = 1
	}

	public enum ContentStyle
	{
		Button = 0,
		Small_Icon = 1,
		Large_Icon = 2
	}

	public enum SpinEditValueType
	{
		Binary = 1,
		Octal = 2,
		Decimal = 3,
		Hexadecimal = 4
	}
}
