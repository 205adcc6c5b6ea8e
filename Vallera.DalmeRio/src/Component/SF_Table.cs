/*
 * A table component for the screen designer that keeps a width for each column and a height for
 * each row. It draws them through an array view part. Paint fits these sizes to the current
 * component size, either by splitting evenly or by scaling the snapshot lists _Worigin and
 * _Horigin in proportion. Resize events from the view part move a boundary between two
 * neighbouring cells and then refresh the snapshot. Save and load write a version number, the
 * property objects, all widths and then all heights. Load reads the counts back from ColumnCount
 * and RowCount, so the saved lists must match those counts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Properties;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Component.Part;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary for SF_Table
	/// </summary>
    public class SF_Table : SF_Component	, IAttributeXml
	{
		private Prop_Table _proptable;
		private Prop_Text _proptext;
		/// <summary>
		/// Snapshot of row heights that Paint scales from. Scaling from a fixed base stops rounding
		/// errors from building up over repeated resizes.
		/// </summary>
		private System.Collections.ArrayList _Horigin=new System.Collections.ArrayList();
		/// <summary>
		/// Snapshot of column widths that Paint scales from; it is refreshed by even splits and by
		/// column drags.
		/// </summary>
		private System.Collections.ArrayList _Worigin=new System.Collections.ArrayList();
		/// <summary>
		/// The sizes last fitted to the component; these are the values that are saved.
		/// </summary>
		private System.Collections.ArrayList _widths;	//int array
		private System.Collections.ArrayList _heights;	//int array
		private Prop_Shadow _propShadow;

		private SF_ArrayViewPart _listView;
		private ArrayViewDesignEditHandler _mouseHandler;

        public SF_Table()
        {
			_proptable = new Prop_Table();
			_proptext = new Prop_Text();
			_propShadow = new Prop_Shadow();
			this.PropBorder.BorderStyle = 1;
			_listView = new SF_ArrayViewPart(this);
			// These subscriptions keep _heights and _widths in step when the user drags a row or
			// column boundary in the view part.
			_listView.ColumnsHeightChange += new SF_ArrayViewPart.ColumnsHeightChangeEventHandler(_listView_ColumnsHeightChange);
			_listView.ColumnsWidthChange += new SF_ArrayViewPart.ColumnsWidthChangeEventHandler(_listView_ColumnsWidthChange);
		}

		public Prop_Table PropTable
		{
			get{return _proptable;}
			set{_proptable = value;}
		}

		public Prop_Text PropText
		{
			get{return _proptext;}
			set{_proptext = value;}
		}

		public System.Collections.ArrayList PropWidth
		{
			get{return _widths;}
			set{_widths = value;}
		}

		public System.Collections.ArrayList PropHeight
		{
			get{return _heights;}
			set{_heights = value;}
		}

		public Prop_Shadow PropShadow
		{
			get{return _propShadow;}
			set{_propShadow = value;}
		}
		
		public SF_ArrayViewPart ListView
		{
			get{return _listView;}
		}

		public override IDesignEditHandler DesignEditHandler
		{
			get
			{
				// Created on first use and reused afterwards, so every designer interaction shares
				// one handler bound to _listView.
				if ( _mouseHandler == null )
				{
					_mouseHandler = new ArrayViewDesignEditHandler(_listView);
				}

				return _mouseHandler;
			}
		}

		/// <summary>
		/// Splits TotalLength into Count integer parts whose sum is exactly TotalLength, with the
		/// first residue parts one unit longer. For example, 10 over 3 gives residue 1 and length
		/// 3, so the result is [4,3,3]. With Count 1 the loop does not run and the one part is
		/// TotalLength.
		/// </summary>
		public System.Collections.ArrayList GetEqualSize(int TotalLength, int Count)
		{
			System.Collections.ArrayList sizes = new System.Collections.ArrayList();
			//Remove the part of the length that cannot be split
			int residue = TotalLength % Count;
			//Length of each small block
			int Length = TotalLength / Count;

			// Add residue small blocks with length (Length+1)
			//, the other small blocks get length Length
			
			int prtLength = 0;//Statistic partial length

			for(int j=0;j<Count-1;j++)
			{
				int partLength = 0;
				if(residue == 0)
				{
					partLength = Length;
				}
				else if( j < residue)
				{
					partLength = Length + 1;
				}
				else
				{
					partLength = Length;
				}
				prtLength +=partLength;
				sizes.Add(partLength);				
			}
			// The last part takes whatever is left, so the sum always equals TotalLength.
			sizes.Add(TotalLength-prtLength);
			
			return sizes;
		}

		/// <summary>
		/// Rescales sizes in proportion so they sum to ObjectLength. When the sizes already fit,
		/// the same list instance is returned instead of a copy. An empty list gives an empty
		/// result.
		/// </summary>
		public System.Collections.ArrayList GetSizeList(System.Collections.ArrayList CompareList, int ObjectLength)
		{
			int TotalLength = 0;
			foreach(int size in CompareList)
			{
				TotalLength += size;
			}
			if(TotalLength == ObjectLength)
			{
				return CompareList;
			}
			else
			{
				System.Collections.ArrayList sizes = null;
				sizes = new System.Collections.ArrayList();
			
				int prtLength = 0;//Statistic partial length

				foreach(int size in CompareList)
				{
					// Each size is scaled by ObjectLength/TotalLength and rounded by
					// Convert.ToInt32, which rounds halves to even. For example, [1,1,1] scaled to
					// 10 becomes [3,3,3].
					float x = (float)(size * ObjectLength) / TotalLength;
					prtLength += Convert.ToInt32(x);					
					sizes.Add(Convert.ToInt32(x));				
				}

				if(prtLength == ObjectLength || sizes.Count == 0)
				{
					return sizes;
				}
				else
				{
					// The rounding shortfall goes to the last part, so [3,3,3] with target 10
					// becomes [3,3,4].
					sizes[sizes.Count -1] = (int)(sizes[sizes.Count -1]) + (ObjectLength-prtLength);
					return sizes;
				}
			}

		}

		public override string GetDefaultName()
		{
			return "Table";
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);

			// The version number must come right after the base data, because OnLoadFromStream
			// reads it in the same position.
			writer.Write(1000);
			_proptable .SaveToStream(writer, args);
			_proptext.SaveToStream(writer, args);
			_propShadow.SaveToStream(writer, args);

			// Widths are written before heights, with no count in front, so the loader takes the
			// counts from the table properties.
			foreach(int i in _widths )
			{
				writer.Write(i);
			}
			foreach(int i in _heights )
			{
				writer.Write(i);
			}
			//Version 1000:SF_Table features started to be supported
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			int iversion = reader.ReadInt32();//Version 1000:SF_Table features started to be supported
			_proptable.LoadFromStream(reader, args);
			_proptext.LoadFromStream(reader, args);
			_propShadow.LoadFromStream(reader, args);
			
			// The lists are replaced instead of cleared, and the snapshot lists are left alone.
			// Paint then snapshots the loaded sizes if no snapshot exists yet.
			this._widths = new System.Collections.ArrayList();
			this._heights = new System.Collections.ArrayList();

			// The number of values read depends on ColumnCount and RowCount, which were just
			// loaded; this matches the order used by OnSaveToStream.
			for(int i=0;i<_proptable.ColumnCount;i++)
			{
				_widths.Add(reader.ReadInt32());
			}
			for(int i=0;i<_proptable.RowCount;i++)
			{
				_heights.Add(reader.ReadInt32());
			}
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			_listView.Left = 0;
			_listView.Top = 0;

			_listView.Width = this.Width;
			_listView.Height = this.Height;

			// Columns and rows are rebuilt from scratch on every paint, so the view always matches
			// the freshly fitted size lists.
			_listView.ClearColumn();
			_listView.ClearRow();
			
			// An even split is used when equal sizing is on or when the column count no longer
			// matches the stored widths, for example after ColumnCount changes.
			if(_proptable.IsEqualColumnSize || _widths.Count != _proptable.ColumnCount)
			{
				_widths = GetEqualSize(this.Width,_proptable.ColumnCount);
				_Worigin = (System.Collections.ArrayList)_widths.Clone();
			}
			else
			{
				// Scaling from the snapshot instead of from the last result keeps proportions
				// stable over repeated resizes.
				if(_Worigin.Count != 0)
				{
					_widths = GetSizeList(_Worigin, this.Width);
					
				}
				else
				{
					// When there is no snapshot yet, for example right after loading, the stored
					// widths are scaled and become the new base.
					_widths = GetSizeList(_widths, this.Width);
					_Worigin = (System.Collections.ArrayList)_widths.Clone();
				}
			}

			foreach(int i in _widths)
				_listView.AddColumn(i);

			// Row heights follow the same three cases as the column widths above.
			if(_proptable.IsEqualRowSize || _heights.Count != _proptable.RowCount)
			{
				_heights = GetEqualSize(this.Height,_proptable.RowCount);
				_Horigin = (System.Collections.ArrayList)_heights.Clone();
			}
			else
			{
				if(_Horigin.Count != 0)
				{
					_heights = GetSizeList(_Horigin, this.Height);
					
				}
				else
				{
					_heights = GetSizeList(_heights, this.Height);
					_Horigin = (System.Collections.ArrayList)_heights.Clone();
				}
			}

			foreach(int i in _heights)
				_listView.AddRow(i);

			_listView.LineColor = _proptable.LineColor;
			_listView.ContentBackColor = _proptext.BackColor;
			_listView.BackTransparent = _proptext.BackTransparent;

			_listView.Paint(g);
			PropBorder.Paint(g, this, new Point(0,0));//Border draw
		}
		
		#region OnDisplayColorDepthChanged
		protected override void OnDisplayColorDepthChanged()
		{			
			base.OnDisplayColorDepthChanged ();

			// Each stored color is converted to the component's current color depth, so the
			// drawing matches the new display setting.
			this.PropTable.LineColor = ImageProcess.ColorConvert(this.PropTable.LineColor, this.ColorType);
			this.PropText.ForeColor = ImageProcess.ColorConvert(this.PropText.ForeColor, this.ColorType);
			this.PropText.BackColor = ImageProcess.ColorConvert(this.PropText.BackColor, this.ColorType);
		}
		#endregion

		private void _listView_ColumnsHeightChange(object sender, int rowIndex )
		{	
			// Equal sizing is turned off for both axes, so the next Paint keeps the dragged sizes
			// instead of splitting evenly again.
			_proptable.IsEqualColumnSize=false;   //Because the sheet row height of the point to change, changed the sheet column width can not change when you save also equally, you must set the property of a sheet to not equally
			_proptable.IsEqualRowSize=false;
			// Out-of-range indexes and the last row are ignored, because the change must be
			// absorbed by the following row.
			if ( rowIndex<0 || rowIndex>=_heights.Count-1)
				return;
			int oldHeight= (int)_heights[rowIndex];
			int newHeight=this.ListView.GetColumnHeight(rowIndex);
			// The row gives up or takes the difference from the next row, so the total height
			// stays the same. For example, heights [30,30,40] with row 0 dragged to 40 give a
			// difference of -10 and become [40,20,40].
			int DHeight=oldHeight-newHeight;
			_heights[rowIndex]=this.ListView.GetColumnHeight(rowIndex);
			_heights[rowIndex+1]=(int)_heights[rowIndex+1]+DHeight;
			// The adjusted heights become the new scaling base, so later resizes keep the user's
			// proportions.
			_Horigin = (System.Collections.ArrayList)_heights.Clone();
		}
		private void _listView_ColumnsWidthChange( object sender, int colIndex )
		{	
			_proptable.IsEqualColumnSize=false;   //Because the sheet column width of the point to change, changed the sheet row height can not change when you save also equally, you must set the property of a sheet to not equally
			_proptable.IsEqualRowSize=false;
			// The last column is ignored, because the change must be absorbed by the following
			// column.
			if ( colIndex<0 || colIndex>=_widths.Count-1)
				return;
			int oldWidth= (int)_widths[colIndex];
			int newWidth=this.ListView.GetColumnWidth(colIndex);
			// The new width is taken from the view part and the opposite change goes to the next
			// column, so the total width stays the same.
			int DWidth=oldWidth-newWidth;
			_widths[colIndex]=this.ListView.GetColumnWidth(colIndex);
			_widths[colIndex+1]=(int)_widths[colIndex+1]+DWidth;
			_Worigin = (System.Collections.ArrayList)_widths.Clone();
		}

		#region IAttributeXml Members
		public System.IO.Stream GetXml()
		{

			// GetManifestResourceStream returns null if no embedded resource has this exact name.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Table.TableXml.xml");
		}

		#endregion
	}

}
