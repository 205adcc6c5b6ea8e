/*
 * Implements a recipe numeric field that owns seven property groups and saves them, after the base
 * data, in a fixed order. Load reads them back in that same order, and the keyboard group is read
 * only for version 2100 or later. At design time it paints a placeholder of '#' characters, one
 * per digit of NumericLength. Paint rebuilds the StringFormat from the font alignment, places a
 * text rectangle, draws an optional shadow and then the text, and finally the border. The data
 * source's table and record variables are reported to tag enumeration and search only when their
 * type is 1.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_RecipeNumeric 是一種容器物件, 他擁有直接接觸 Property 的能力, 也有基本的
	/// 繪圖能力, 以及基本的屬性資料
	/// </summary>
	/// 


	public class SF_RecipeNumeric : SF_Component  , IAttributeXml
	{
		private Prop_RecipeNumeric  _propRecipeNumeric;
		private Prop_RecipeDataSource _propRecipeDataSource;
		private Prop_NumericRange   _propRange;
		private Prop_TextColor          _propTextColor;
		private Prop_Shadow             _propShadow;
		private Prop_Font               _propFont;
		private Prop_Keyboard               _propKeyboard;
		/// <summary>
		/// Replaced on every Paint; UpdateAlign and GetTextRectangle read it, so they reflect the
		/// format set by the latest Paint.
		/// </summary>
		private StringFormat            _sf = new StringFormat();

		public SF_RecipeNumeric()
		{
			_propRecipeNumeric = new Prop_RecipeNumeric();
			_propRecipeDataSource = new Prop_RecipeDataSource();
			_propRange = new Prop_NumericRange();
			_propTextColor = new Prop_TextColor();
			_propShadow    = new Prop_Shadow();
			_propFont      = new Prop_Font ();
			_propKeyboard = new Prop_Keyboard();
			PropBorder.BorderStyle = 2; // sunken
		}

		/// <summary>
		/// Each setter replaces a whole group; save, load and Paint use the groups directly, so a
		/// null group makes them throw.
		/// </summary>
		public Prop_RecipeNumeric PropRecipeNumeric
		{
			get{ return _propRecipeNumeric; }
			set{ _propRecipeNumeric = value; }
		}

		public Prop_RecipeDataSource PropRecipeDataSource
		{
			get{ return _propRecipeDataSource; }
			set{ _propRecipeDataSource = value; }
		}

		public Prop_NumericRange PropRange
		{
			get{ return _propRange ; }
			set{_propRange = value; }
		}

		public Prop_TextColor PropTextColor
		{
			get{ return _propTextColor ; }
			set{ _propTextColor = value ; }
		}

		public Prop_Shadow PropShadow
		{
			get{ return _propShadow; }
			set{ _propShadow = value ; }
		}

		public Prop_Font PropFont
		{
			get{ return _propFont; }
			set{ _propFont = value; }
		}

		public Prop_Keyboard PropKeyboard
		{
			get{ return _propKeyboard; }
			set{ _propKeyboard = value; }
		}

		/// <summary>
		/// Horizontal part of the alignment goes to Alignment and vertical part to LineAlignment,
		/// with Left/Top as Near, Center as Center and Right/Bottom as Far; any other value leaves
		/// _sf unchanged.
		/// </summary>
		private void UpdateAlign()
		{
			switch( _propFont.Align )
			{
				case ContentAlignment.TopLeft:
					_sf.Alignment = StringAlignment.Near ;
					_sf.LineAlignment = StringAlignment.Near ;
					break;
				case ContentAlignment.TopCenter:
					_sf.Alignment = StringAlignment.Center ;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					_sf.Alignment = StringAlignment.Far ;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleLeft:
					_sf.Alignment = StringAlignment.Near ;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleCenter:
					_sf.Alignment = StringAlignment.Center ;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.BottomLeft:
					_sf.Alignment = StringAlignment.Near ;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
					_sf.Alignment = StringAlignment.Center ;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					_sf.Alignment = StringAlignment.Far ;
					_sf.LineAlignment = StringAlignment.Far;
					break;
			}
		}

		private string GetDrawText()
		{
			// Starts as null, so a NumericLength of 0 or less returns null; NumericLength 4 gives
			// "####".
			string text = null;
					
			for(int i = 0 ; i < _propRecipeNumeric.NumericLength; i++)
			{
				text += "#";
			}
			return text;
		}


		/// <summary>
		/// Places a rectangle the size of the text inside Origin according to _sf; Near keeps
		/// Origin's X or Y. For example, Origin width 100 and text width 40 give X 30 when centered
		/// and X 60 when Far.
		/// </summary>
		private Rectangle GetTextRectangle(Rectangle Origin , SizeF TextSize)
		{
			Rectangle result = Origin ;
			if( _sf.Alignment == StringAlignment.Center)
			{
				result.X = result.Left + result.Width / 2 - (int)TextSize.Width / 2 ;
			}else if (_sf.Alignment == StringAlignment.Far )
			{
				result.X = result.Right - (int)TextSize.Width ;
			}

			if( _sf.LineAlignment == StringAlignment.Center)
			{
				result.Y = result.Top + result.Height / 2 - (int)TextSize.Height / 2 ;
			}else if (_sf.LineAlignment == StringAlignment.Far )
			{
				result.Y = result.Bottom - (int)TextSize.Height ;
			}
			// Adding 1 covers the fraction lost when the float size is cast to int.
			result.Width = (int)TextSize.Width + 1 ;
			result.Height = (int)TextSize.Height + 1 ;
			return result ;
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			// Save always writes the 2100 marker, so the keyboard group that follows is always
			// present in new data.
			writer.Write (2100 );
			_propRecipeNumeric.SaveToStream(writer, args);
			_propRecipeDataSource.SaveToStream(writer , args);
			_propRange.SaveToStream( writer , args );
			_propTextColor.SaveToStream( writer , args) ;
			_propShadow.SaveToStream(writer , args );
			_propFont.SaveToStream( writer , args ) ;
			_propKeyboard.SaveToStream(writer, args);
		}


		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			// Streams older than 2100 have no keyboard group, so the constructor's default
			// keyboard settings remain.
			int Version = reader.ReadInt32() ;

			_propRecipeNumeric.LoadFromStream(reader , args ) ;
			_propRecipeDataSource.LoadFromStream(reader , args ) ;
			_propRange.LoadFromStream(reader, args);
			_propTextColor.LoadFromStream( reader  , args );
			_propShadow.LoadFromStream( reader , args );
			_propFont.LoadFromStream( reader , args ) ;
			if(Version>=2100)
			{
				_propKeyboard.LoadFromStream(reader , args) ;
			}
		}

		public override string GetDefaultName()
		{
			return "RecipeNumeric";
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics ;
			Point start = new Point(0,0);

			if(_propTextColor.BackTransparent == false)
			{
				Brush backBrush = new SolidBrush(_propTextColor.BackColor);
				g.FillRectangle(backBrush , start.X , start.Y , this.Width , this.Height );
			}
			// Clones the shared GenericTypographic format so that adding NoWrap does not change
			// the global instance; NoWrap keeps the placeholder on one line.
			_sf = (StringFormat)StringFormat.GenericTypographic.Clone();
			_sf.FormatFlags |= StringFormatFlags.NoWrap;
			UpdateAlign();

			string text = GetDrawText();


			// The rectangle is sized from the measured placeholder text in the current font.
			Rectangle txtRect = GetTextRectangle(new Rectangle( start.X , start.Y , this.Width , this.Height) , g.MeasureString( text,_propFont.Font ) ) ;
	

			if (_propShadow.IsUse )
			{
				// The shadow is drawn first and offset by Offset_X/Offset_Y, so the main text then
				// paints over it.
				Rectangle shadowRect = new Rectangle(txtRect.Left+ _propShadow.Offset_X , txtRect.Top + _propShadow.Offset_Y, txtRect.Width , txtRect.Height);
				Brush backBrush = new SolidBrush( _propShadow.ShadowColor );
				g.DrawString(text , _propFont.Font , backBrush , shadowRect , _sf );
				backBrush.Dispose();
			}

			Brush foreBrush= new SolidBrush( _propTextColor.ForeColor );
			g.DrawString(text , _propFont.Font , foreBrush , txtRect , _sf );
			foreBrush.Dispose();

			// The border is painted last, so it sits on top of the background and text.
			PropBorder.Paint( g , this , new Point(0 , 0) ) ;
		}

		/// <summary>
		/// Converts the range color sets and the text colors to the new color depth; the shadow
		/// color is not converted here.
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			_propRange.MaxColorSet.ForeColor = Vallera.DalmeRio.ImageProcess.ColorConvert( _propRange.MaxColorSet.ForeColor ,this.ColorType );
			_propRange.MaxColorSet.BackColor = Vallera.DalmeRio.ImageProcess.ColorConvert( _propRange.MaxColorSet.BackColor ,this.ColorType );
			_propRange.MinColoSet.ForeColor = Vallera.DalmeRio.ImageProcess.ColorConvert(_propRange.MinColoSet.ForeColor ,this.ColorType );
			_propRange.MinColoSet.BackColor = Vallera.DalmeRio.ImageProcess.ColorConvert(_propRange.MinColoSet.BackColor  ,this.ColorType );
			_propTextColor.ForeColor = Vallera.DalmeRio.ImageProcess.ColorConvert(_propTextColor.ForeColor  , this.ColorType);            
			_propTextColor.BackColor = Vallera.DalmeRio.ImageProcess.ColorConvert(_propTextColor.BackColor  ,this.ColorType);            
		}

		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			// Each variable ID is added only when its type is 1; otherwise nothing is reported for
			// it.
			if(_propRecipeDataSource.TableType == 1){
				output.Add(_propRecipeDataSource.TableVarID ) ;
			}
			if(_propRecipeDataSource.RecordType == 1){
				output.Add(_propRecipeDataSource.RecordVarID ) ;
			}
		}

		public override void Search(SearchArgument e, System.Collections.ArrayList outputList)
		{
			base.Search (e, outputList);
			switch(e.Type)
			{
				case SearchType.Variable:
					IResourceService rs = ServiceManager.GetService("ResourceService") as IResourceService;
					System.Resources.ResourceManager rm = rs.CreateResourceManager("Search.Component.SF_RecipeNumeric");

					// Matches by comparing the GUID's string form with e.Value; resource entries
					// "1" and "2" label table and record matches.
					if(_propRecipeDataSource.TableType == 1 && _propRecipeDataSource.TableVarID.ToString() == e.Value )
					{
						outputList.Add(new SearchResultItem( this ,  this.Name , "" , rm.GetString("1" )));										
					}
					if(_propRecipeDataSource.RecordType == 1 && _propRecipeDataSource.RecordVarID.ToString() == e.Value )
					{
						outputList.Add(new SearchResultItem( this ,  this.Name , "" , rm.GetString("2" ) ));										
					}
	
					break;
				default:
					break;
			}			
		}

		#region IAttributeXml 成員

		public System.IO.Stream GetXml()
		{			 
			// Returns the embedded attribute XML; GetManifestResourceStream returns null if the
			// resource name is absent.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_RecipeNumeric.RecipeNumericXml.xml");
		}

		#endregion
	}
}
