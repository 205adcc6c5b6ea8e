/*
 * Designer component that shows a grid of numeric cells. Each cell is drawn as a "#" pattern that
 * marks the digit count and the decimal point. Paint sizes the SF_ArrayViewPart to cover the
 * component and recomputes the column widths and row heights. These are either split equally or
 * scaled from the stored proportions in _Worigins and _Horigins, and then the part paints. The
 * part calls back to draw each cell's text and reports when the user resizes a column or row,
 * which updates the sizes and proportions. Saving and loading handle the property objects, the
 * width and height lists and the keyboard settings in a fixed order after a version number. The
 * component also reports and searches the variable IDs it uses.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component.Part;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
namespace Vallera.DalmeRio.Component
{
	public class SF_NumericArray : SF_Component, IAttributeXml
	{
		public SF_NumericArray()
		{
			this._propnumericarray = new Prop_NumericArray();
			this._propfont = new Prop_Font();
			this._proptext = new Prop_Text();
			this._propnumericrange = new Prop_NumericRange();
			this._propShadow = new Prop_Shadow();
			this._propKeyboard = new Prop_Keyboard();
			base.PropBorder.BorderStyle = 3; // raised
			// The list-view part draws the grid; its three events route cell drawing and resizing
			// back to this class.
			this._listView = new SF_ArrayViewPart(this);
			this._listView.CustomCellDraw += this._listView_CustomCellDraw;
			this._listView.ColumnsWidthChange += this._listView_ColumnsWidthChange;
			this._listView.ColumnsHeightChange += this._listView_ColumnsHeightChange;
			// Registers a "Setting" entry in the component's event table.
			base.PropEventTable.AddEvent("Setting", new Prop_Event("Setting"));
		}

		public Prop_NumericArray PropNumericArray
		{
			get
			{
				return this._propnumericarray;
			}
			set
			{
				this._propnumericarray = value;
			}
		}

		public Prop_Font PropFont
		{
			get
			{
				return this._propfont;
			}
			set
			{
				this._propfont = value;
			}
		}

		public Prop_Text PropText
		{
			get
			{
				return this._proptext;
			}
			set
			{
				this._proptext = value;
			}
		}

		public System.Collections.ArrayList PropWidth
		{
			get
			{
				return this._widths;
			}
			set
			{
				this._widths = value;
			}
		}

		public System.Collections.ArrayList PropHeight
		{
			get
			{
				return this._heights;
			}
			set
			{
				this._heights = value;
			}
		}

		public Prop_NumericRange PropNumericRange
		{
			get
			{
				return this._propnumericrange;
			}
			set
			{
				this._propnumericrange = value;
			}
		}

		public Prop_Shadow PropShadow
		{
			get
			{
				return this._propShadow;
			}
			set
			{
				this._propShadow = value;
			}
		}

		public Prop_Keyboard PropKeyboard
		{
			get
			{
				return this._propKeyboard;
			}
			set
			{
				this._propKeyboard = value;
			}
		}

		public SF_ArrayViewPart ListView
		{
			get
			{
				return this._listView;
			}
		}

		public override IDesignEditHandler DesignEditHandler
		{
			get
			{
				IDesignEditHandler result;
				// The handler is created on first request, bound to the list-view part, and reused
				// afterwards.
				if (this._mouseHandler == null)
				{
					result = (this._mouseHandler = new ArrayViewDesignEditHandler(this._listView));
				}
				else
				{
					result = this._mouseHandler;
				}
				return result;
			}
		}

		/// <summary>
		/// Splits TotalLength into Count integer parts whose sum is exactly TotalLength. Example:
		/// 11 over 3 gives a remainder of 2 and a base of 3, so the parts are 4, 4 and then 11 - 8
		/// = 3. A Count of zero throws DivideByZeroException.
		/// </summary>
		public System.Collections.ArrayList GetEqualSize(int TotalLength, int Count)
		{
			System.Collections.ArrayList sizes = new System.Collections.ArrayList();
			int remainder = TotalLength % Count;
			int baseSize = TotalLength / Count;
			int total = 0;
			for (int i = 0; i < Count - 1; i++)
			{
				int size = 0;
				bool noRemainder = remainder == 0;
				if (noRemainder)
				{
					size = baseSize;
				}
				else
				{
					bool takesExtra = i <= remainder;
					if (takesExtra)
					{
						size = baseSize + 1;
					}
					else
					{
						size = baseSize;
					}
				}
				total += size;
				sizes.Add(size);
			}
			// The last part takes whatever is left, so the sum always equals TotalLength.
			sizes.Add(TotalLength - total);
			return sizes;
		}

		/// <summary>
		/// Scales a list of sizes proportionally so that they sum to ObjectLength. When the sum
		/// already matches, the same list instance is returned, not a copy. Example: [10, 30]
		/// scaled to 80 gives [20, 60]. [1, 1, 1] scaled to 10 gives 3.33 each, which rounds to 3
		/// for a total of 9; the last entry then takes the missing 1, giving [3, 3, 4].
		/// </summary>
		public System.Collections.ArrayList GetSizeList(System.Collections.ArrayList CompareList, int ObjectLength)
		{
			int sum = 0;
			foreach (int size in CompareList)
			{
				sum += size;
			}
			bool sameLength = sum == ObjectLength;
			System.Collections.ArrayList result;
			if (sameLength)
			{
				result = CompareList;
			}
			else
			{
				System.Collections.ArrayList scaledSizes = new System.Collections.ArrayList();
				int total = 0;
				foreach (int size in CompareList)
				{
					float scaled = (float)(size * ObjectLength) / (float)sum;
					// Convert.ToInt32 rounds to the nearest integer, with halves going to even, so
					// the rounded total can land above or below ObjectLength.
					total += Convert.ToInt32(scaled);
					scaledSizes.Add(Convert.ToInt32(scaled));
				}
				// An empty list has nothing to correct and is returned as it is; otherwise the
				// difference, which may be negative, is added to the last entry.
				bool exact = total == ObjectLength || scaledSizes.Count == 0;
				if (exact)
				{
					result = scaledSizes;
				}
				else
				{
					scaledSizes[scaledSizes.Count - 1] = (int)scaledSizes[scaledSizes.Count - 1] + (ObjectLength - total);
					result = scaledSizes;
				}
			}
			return result;
		}

		/// <summary>
		/// Maps each of the nine ContentAlignment values onto a horizontal and a vertical
		/// StringAlignment; any other value leaves the format unchanged.
		/// </summary>
		private void AlignToStringFormat(ContentAlignment align, StringFormat format)
		{
			switch (align)
			{
			case ContentAlignment.TopLeft:
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Near;
				break;
			case ContentAlignment.TopCenter:
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Near;
				break;
			case ContentAlignment.TopRight:
				format.Alignment = StringAlignment.Far;
				format.LineAlignment = StringAlignment.Near;
				break;
			case ContentAlignment.MiddleLeft:
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Center;
				break;
			case ContentAlignment.MiddleCenter:
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				break;
			case ContentAlignment.MiddleRight:
				format.Alignment = StringAlignment.Far;
				format.LineAlignment = StringAlignment.Center;
				break;
			case ContentAlignment.BottomLeft:
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Far;
				break;
			case ContentAlignment.BottomCenter:
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Far;
				break;
			case ContentAlignment.BottomRight:
				format.Alignment = StringAlignment.Far;
				format.LineAlignment = StringAlignment.Far;
				break;
			}
		}

		/// <summary>
		/// Builds the placeholder text for a cell: one "#" per digit, with a "." inserted before
		/// index NumericLength - DotSite. Example: a length of 5 and a DotSite of 2 put the dot
		/// before index 3, giving "###.##". A DotSite of 0 points at index 5, which the loop never
		/// reaches, so no dot appears.
		/// </summary>
		private string GetShowText()
		{
			string text = "";
			for (int i = 0; i < this._propnumericarray.NumericLength; i++)
			{
				int dotIndex = this._propnumericarray.NumericLength - this._propnumericarray.DotSite;
				bool isDotPosition = i == dotIndex;
				if (isDotPosition)
				{
					text += ".";
				}
				text += "#";
			}
			return text;
		}

		public override string GetDefaultName()
		{
			return "NumericArray";
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			// The version number is 1100. OnLoadFromStream reads the keyboard settings only when
			// the stored version is at least 1100, so streams with a lower number still load.
			writer.Write(1100);
			this._propnumericarray.SaveToStream(writer, args);
			this._propfont.SaveToStream(writer, args);
			this._proptext.SaveToStream(writer, args);
			this._propnumericrange.SaveToStream(writer, args);
			this._propShadow.SaveToStream(writer, args);
			// Each list is written as its count followed by its entries, which is how
			// OnLoadFromStream reads them back.
			writer.Write(this._widths.Count);
			foreach (int width in this._widths)
			{
				writer.Write(width);
			}
			writer.Write(this._heights.Count);
			foreach (int height in this._heights)
			{
				writer.Write(height);
			}
			this._propKeyboard.SaveToStream(writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);
			int version = reader.ReadInt32();
			this._propnumericarray.LoadFromStream(reader, args);
			this._propfont.LoadFromStream(reader, args);
			this._proptext.LoadFromStream(reader, args);
			this._propnumericrange.LoadFromStream(reader, args);
			this._propShadow.LoadFromStream(reader, args);
			// The loaded lists replace the current width and height lists.
			this._widths = new System.Collections.ArrayList();
			this._heights = new System.Collections.ArrayList();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				this._widths.Add(reader.ReadInt32());
			}
			count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				this._heights.Add(reader.ReadInt32());
			}
			bool hasKeyboard = version >= 1100;
			if (hasKeyboard)
			{
				this._propKeyboard.LoadFromStream(reader, args);
			}
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics graphics = e.Graphics;
			// On every paint the part is resized to cover the component, and its columns and rows
			// are rebuilt.
			this._listView.Left = 0;
			this._listView.Top = 0;
			this._listView.Width = this.Width;
			this._listView.Height = this.Height;
			this._listView.ClearColumn();
			this._listView.ClearRow();
			bool isEqualColumnSize = this._propnumericarray.IsEqualColumnSize;
			if (isEqualColumnSize)
			{
				// Equal mode splits the width evenly and records that split as the new
				// proportions.
				this._widths = this.GetEqualSize(this.Width, this._propnumericarray.ColumnCount);
				this._Worigins = (System.Collections.ArrayList)this._widths.Clone();
			}
			else
			{
				// Otherwise the widths are rescaled from the stored proportions rather than from
				// the last scaled result, so repeated resizes do not build up rounding error. The
				// first time through, the current widths become the proportions.
				bool hasWidthOrigins = this._Worigins.Count != 0;
				if (hasWidthOrigins)
				{
					this._widths = this.GetSizeList(this._Worigins, this.Width);
				}
				else
				{
					this._widths = this.GetSizeList(this._widths, this.Width);
					// The list is cloned because GetSizeList may return the very list it was
					// given.
					this._Worigins = (System.Collections.ArrayList)this._widths.Clone();
				}
			}
			foreach (int width in this._widths)
			{
				this._listView.AddColumn(width);
			}
			bool isEqualRowSize = this._propnumericarray.IsEqualRowSize;
			if (isEqualRowSize)
			{
				// Rows follow the same scheme as the columns.
				this._heights = this.GetEqualSize(this.Height, this._propnumericarray.RowCount);
				this._Horigins = (System.Collections.ArrayList)this._heights.Clone();
			}
			else
			{
				bool hasHeightOrigins = this._Horigins.Count != 0;
				if (hasHeightOrigins)
				{
					this._heights = this.GetSizeList(this._Horigins, this.Height);
				}
				else
				{
					this._heights = this.GetSizeList(this._heights, this.Height);
					this._Horigins = (System.Collections.ArrayList)this._heights.Clone();
				}
			}
			foreach (int height in this._heights)
			{
				this._listView.AddRow(height);
			}
			this._listView.LineColor = this._propnumericarray.LineColor;
			this._listView.ContentBackColor = this._proptext.BackColor;
			this._listView.BackTransparent = this._proptext.BackTransparent;
			this._listView.Paint(graphics);
			// The border is painted after the grid so it is drawn on top.
			base.PropBorder.Paint(graphics, this, new Point(0, 0));
		}

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			// Every configured color is converted to the new ColorType, including the colors for
			// the range maximum and minimum.
			this.PropNumericArray.LineColor = ImageProcess.ColorConvert(this.PropNumericArray.LineColor, base.ColorType);
			this.PropText.ForeColor = ImageProcess.ColorConvert(this.PropText.ForeColor, base.ColorType);
			this.PropText.BackColor = ImageProcess.ColorConvert(this.PropText.BackColor, base.ColorType);
			this.PropNumericRange.MaxColorSet.ForeColor = ImageProcess.ColorConvert(this.PropNumericRange.MaxColorSet.ForeColor, base.ColorType);
			this.PropNumericRange.MaxColorSet.BackColor = ImageProcess.ColorConvert(this.PropNumericRange.MaxColorSet.BackColor, base.ColorType);
			this.PropNumericRange.MinColoSet.ForeColor = ImageProcess.ColorConvert(this.PropNumericRange.MinColoSet.ForeColor, base.ColorType);
			this.PropNumericRange.MinColoSet.BackColor = ImageProcess.ColorConvert(this.PropNumericRange.MinColoSet.BackColor, base.ColorType);
		}

		/// <summary>
		/// Adds the tag ID and, when the range is in use, the max and min variable IDs whose type
		/// equals 1. None of these IDs is added for a Write enumeration.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, System.Collections.ArrayList output)
		{
			base.EnumerateTag(type, output);
			bool includeTag = type != EnumerateTagType.Write;
			if (includeTag)
			{
				output.Add(this._propnumericarray.PropTag.ID);
			}
			bool isUse = this._propnumericrange.IsUse;
			if (isUse)
			{
				bool includeMax = this._propnumericrange.MaxType == 1 && type != EnumerateTagType.Write;
				if (includeMax)
				{
					output.Add(this._propnumericrange.MaxVarID.ID);
				}
				bool includeMin = this._propnumericrange.MinType == 1 && type != EnumerateTagType.Write;
				if (includeMin)
				{
					output.Add(this._propnumericrange.MinVarID.ID);
				}
			}
		}

		public override void Search(SearchArgument e, System.Collections.ArrayList outputList)
		{
			base.Search(e, outputList);
			// Only variable searches are handled. Each match on the tag, max or min ID adds a
			// result whose label comes from the resource keys "1", "2" or "3".
			bool notIdSearch = e.Type != SearchType.Variable;
			if (!notIdSearch)
			{
				IResourceService resourceService = (IResourceService)ServiceManager.GetService("ResourceService");
				ResourceManager resourceManager = resourceService.CreateResourceManager("Search.Component.SF_NumericArray");
				bool matchesTag = this._propnumericarray.PropTag.ID.ToString() == e.Value;
				if (matchesTag)
				{
					outputList.Add(new SearchResultItem(this, base.Name, "", resourceManager.GetString("1")));
				}
				bool matchesMax = this._propnumericrange.MaxType == 1 && this._propnumericrange.MaxVarID.ID.ToString() == e.Value;
				if (matchesMax)
				{
					outputList.Add(new SearchResultItem(this, base.Name, "", resourceManager.GetString("2")));
				}
				bool matchesMin = this._propnumericrange.MinType == 1 && this._propnumericrange.MinVarID.ID.ToString() == e.Value;
				if (matchesMin)
				{
					outputList.Add(new SearchResultItem(this, base.Name, "", resourceManager.GetString("3")));
				}
				resourceManager.ReleaseAllResources();
			}
		}

		private void _listView_CustomCellDraw(object sender, CustomCellDrawEventArgs e)
		{
			// Every cell shows the same placeholder from GetShowText, aligned by the font
			// alignment. NoWrap keeps it on one line, and NoFontFallback prevents substitute
			// fonts.
			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
			stringFormat.FormatFlags |= (StringFormatFlags.NoFontFallback | StringFormatFlags.NoWrap);
			this.AlignToStringFormat(this._propfont.Align, stringFormat);
			string showText = this.GetShowText();
			bool isUse = this._propShadow.IsUse;
			// The shadow is drawn first at the offset, so the text covers it.
			if (isUse)
			{
				Rectangle rectangle = new Rectangle(e.DrawRectangle.X + this._propShadow.Offset_X, e.DrawRectangle.Y + this._propShadow.Offset_Y, e.DrawRectangle.Width, e.DrawRectangle.Height);
				Brush brush = new SolidBrush(this._propShadow.ShadowColor);
				e.Graphics.DrawString(showText, this._propfont.Font, brush, rectangle, stringFormat);
			}
			Brush brush2 = new SolidBrush(this._proptext.ForeColor);
			e.Graphics.DrawString(showText, this._propfont.Font, brush2, e.DrawRectangle, stringFormat);
		}

		private void _listView_ColumnsWidthChange(object sender, int colIndex)
		{
			// A manual resize switches both axes out of equal mode, so Paint then rescales from
			// the stored proportions.
			this._propnumericarray.IsEqualColumnSize = false;
			this._propnumericarray.IsEqualRowSize = false;
			bool outOfRange = colIndex < 0 || colIndex >= this._widths.Count;
			if (!outOfRange)
			{
				int oldWidth = (int)this._widths[colIndex];
				int columnWidth = this._listView.GetColumnWidth(colIndex);
				// The change in width is taken from the next column, which keeps the total the
				// same. Example: widths [40, 60] with column 0 dragged to 50 give a delta of -10
				// and the widths [50, 50].
				int delta = oldWidth - columnWidth;
				this._widths[colIndex] = this._listView.GetColumnWidth(colIndex);
				this._widths[colIndex + 1] = (int)this._widths[colIndex + 1] + delta;
				// The result is saved as the new proportions that Paint rescales from.
				this._Worigins = (System.Collections.ArrayList)this._widths.Clone();
			}
		}

		private void _listView_ColumnsHeightChange(object sender, int rowIndex)
		{
			this._propnumericarray.IsEqualColumnSize = false;
			this._propnumericarray.IsEqualRowSize = false;
			bool outOfRange = rowIndex < 0 || rowIndex >= this._heights.Count;
			if (!outOfRange)
			{
				// Rows work like columns; the part's GetColumnHeight supplies the row's new
				// height.
				int oldHeight = (int)this._heights[rowIndex];
				int columnHeight = this._listView.GetColumnHeight(rowIndex);
				int delta = oldHeight - columnHeight;
				this._heights[rowIndex] = this._listView.GetColumnHeight(rowIndex);
				this._heights[rowIndex + 1] = (int)this._heights[rowIndex + 1] + delta;
				this._Horigins = (System.Collections.ArrayList)this._heights.Clone();
			}
		}

		public Stream GetXml()
		{
			return base.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_NumericArray.NumericArrayXml.xml");
		}

		/// <summary>
		/// Builds a two-line hint from the variable found for PropTag's ID. Example: a variable
		/// named Level gives "Read: Level", then a line break, then "Write: Level". If no variable
		/// is found, both names are blank. Without a designer host the hint is an empty string.
		/// </summary>
		public override string GetHint()
		{
			string result = "";
			bool hasDesigner = base.DesignerHost != null;
			if (hasDesigner)
			{
				global::Vallera.DalmeRio.Project.F7000.VariableManager variableManager = (global::Vallera.DalmeRio.Project.F7000.VariableManager)base.DesignerHost.Project.GetManager("VariableManager");
				global::Vallera.DalmeRio.Project.F7000.Variable variable = variableManager.GetVariable(this.PropNumericArray.PropTag.ID);
				bool readFound = variable != null;
				if (readFound)
				{
					result = "Read: " + variable.Name;
				}
				else
				{
					result = "Read: ";
				}
				bool writeFound = variable != null;
				if (writeFound)
				{
					result = result + "\r\nWrite: " + variable.Name;
				}
				else
				{
					result += "\r\nWrite: ";
				}
			}
			return result;
		}

		private Prop_NumericArray _propnumericarray;

		private Prop_Font _propfont;

		private Prop_Text _proptext;

		private System.Collections.ArrayList _widths;

		private System.Collections.ArrayList _heights;

		private Prop_NumericRange _propnumericrange;

		private Prop_Shadow _propShadow;

		private SF_ArrayViewPart _listView;

		private ArrayViewDesignEditHandler _mouseHandler;

		private Prop_Keyboard _propKeyboard;

		/// <summary>
		/// Width proportions that the widths are rescaled from at each paint. The list stays empty
		/// until the first paint or column resize fills it.
		/// </summary>
		private System.Collections.ArrayList _Worigins = new System.Collections.ArrayList();

		/// <summary>
		/// Height proportions, kept the same way as the width proportions.
		/// </summary>
		private System.Collections.ArrayList _Horigins = new System.Collections.ArrayList();
	}
}
