/*
 * Provides a numeric display component bound to read, write and notify tags, with text, font,
 * shadow, range, format, scale and keyboard settings. The constructor creates every property
 * object and registers a "Setting" event. OnSaveToStream writes the version marker 2100 and then
 * the properties in a fixed order. OnLoadFromStream reads them back in the same order and reads
 * keyboard data only when the marker is 2100 or higher. Paint draws a placeholder mask of '#'
 * characters sized from the numeric length and decimal position. EnumerateTag, Search and GetHint
 * report which variables the tags point at.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using System.Resources;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_Numeric 的摘要说明。
	/// </summary>
	public class SF_Numeric:SF_Component,IAttributeXml
	{
		/// <summary>
		/// Rebuilt from GenericTypographic on every Paint and then aligned by UpdateAlign.
		/// </summary>
		private StringFormat _sf=new StringFormat();
		#region 属性字段
		private Prop_Text _proptext;
		private Prop_Font _propfont;
		private Prop_Shadow	_propShadow;
		private Prop_Tag _propreadtag;
		private Prop_Tag _propwritetag;
		private Prop_NumericRange _propnumericrange;
		private Prop_Numeric _propnumeric;
		private Prop_Tag _propNotifyTag;
		private Prop_NumericScale _propNumericScale;

		//++ for fl3.4++
		private Prop_Keyboard _propKeyboard;
		//--

		private const int VERSION      = 1200;
		#endregion
		public SF_Numeric():base()
		{
			_proptext= new Prop_Text();
			_propfont= new Prop_Font();
			_propShadow=new Prop_Shadow();
			// The read and write tags accept every data type; the notify tag, set up below,
			// accepts only bits.
			_propreadtag= new Prop_Tag(SupportDataTypes.All);
			_propwritetag= new Prop_Tag(SupportDataTypes.All);
			_propNotifyTag= new Prop_Tag(SupportDataTypes.Bit);
			_propnumericrange=new Prop_NumericRange();
			_propnumeric=new Prop_Numeric();
			_propNumericScale=new Prop_NumericScale();
			_propKeyboard=new Prop_Keyboard();

			//ffv2.0 o在基类构造创建的
			{
				this.PropBorder.BorderStyle =3;//镶边
			}

			// Adds a "Setting" event alongside the events the base constructor registered.
			this.PropEventTable.AddEvent("Setting",new Prop_Event("Setting"));
		}
		#region 属性访问
		public Prop_Text PropText
		{
			get{return _proptext;}
			set{_proptext=value;}
		}
		public Prop_Font PropFont
		{
			get{return _propfont;}
			set{_propfont=value;}
		}
		public Prop_Shadow PropShadow
		{
			get{return _propShadow;}
			set{_propShadow=value;}
		}
		public Prop_Tag PropReadTag
		{
			get{return _propreadtag;}
			set{_propreadtag=value;}
		}
		public Prop_Tag PropWriteTag
		{
			get{return _propwritetag;}
			set{_propwritetag=value;}
		}
		public Prop_NumericRange PropNumericRange
		{
			get{return _propnumericrange;}
			set{_propnumericrange=value;}
		}
		public Prop_Numeric PropNumeric
		{
			get{return _propnumeric;}
			set{_propnumeric=value;}
		}
		public Prop_Tag PropNotifyTag
		{
			get{return _propNotifyTag;}
			set{_propNotifyTag=value;}
		}
		public Prop_NumericScale PropNumericScale
		{
			get{return _propNumericScale;}
			set{_propNumericScale=value;}
		}
		public Prop_Keyboard PropKeyboard
		{
			get{return _propKeyboard;}
			set{_propKeyboard=value;}
		}
		#endregion
		#region 函数
		//宽度支持整个变大，凸起和凹陷模式不支持4据扩大
		private void DrawBorder(Graphics g,Point origin)
		{
			Rectangle rect;
			rect=new Rectangle(origin.X,origin.Y,this.Width,this.Height);	
			if (PropBorder.BorderStyle != 0) {
				rect.Offset(0,2);
				rect.Height-=3;
				
			}
			// Drawing is delegated to PropBorder.Paint, which gets the control itself and the
			// origin.
			this.PropBorder.Paint(g,this,origin);
		}

		private void UpdateAlign()
		{
			// Maps each of the nine ContentAlignment values to a horizontal (Alignment) and
			// vertical (LineAlignment) pair, with Near meaning left or top and Far meaning right
			// or bottom; any other value leaves _sf unchanged.
			switch(_propfont.Align)
			{
				//左上
				case ContentAlignment.TopLeft:
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleLeft:
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleCenter:
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.BottomLeft:
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				case	ContentAlignment.BottomRight:
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Far;
					break;
			}
		}
		#endregion
		
		#region 信息存储和装载
		protected override void OnSaveToStream(PersistentWriter writer,ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer,args);
			// The marker tells the loader whether keyboard data follows.
			writer.Write(2100);
			_proptext.SaveToStream(writer,args);
			_propfont.SaveToStream(writer,args);
			_propShadow.SaveToStream(writer,args);
			// Only tag GUIDs are stored; names are not written.
			writer.Write(_propreadtag.ID);
			writer.Write(_propwritetag.ID);
			writer.Write(_propNotifyTag.ID);
			_propnumericrange.SaveToStream(writer,args);
			_propnumeric.SaveToStream(writer,args);
			_propNumericScale.SaveToStream(writer,args);

			//++ for fl3.4++
			_propKeyboard.SaveToStream(writer,args);
			//--

		}
		protected override void OnLoadFromStream(PersistentReader reader,ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader,args);
			// Streams older than 2100 carry no keyboard data, so the keyboard keeps the defaults
			// from the constructor.
			int version = reader.ReadInt32();
			_proptext.LoadFromStream(reader,args);
			_propfont.LoadFromStream(reader,args);
			_propShadow.LoadFromStream(reader,args);
			_propreadtag.ID=reader.ReadGuid();
			_propwritetag.ID=reader.ReadGuid();
			_propNotifyTag.ID=reader.ReadGuid();
			_propnumericrange.LoadFromStream(reader,args);
			_propnumeric.LoadFromStream(reader,args);
			_propNumericScale.LoadFromStream(reader,args);

			//++ for fl3.4++
			if(version>=2100)
			{
				_propKeyboard.LoadFromStream(reader,args);
			}
			//--
		}
		public override string GetDefaultName()
		{
			return "Numeric";
		}
		#endregion

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			// Converts each text and range color to the current display color depth.
			this.PropText.ForeColor=ImageProcess.ColorConvert(this.PropText.ForeColor,this.ColorType);
			this.PropText.BackColor=ImageProcess.ColorConvert(this.PropText.BackColor,this.ColorType);
			this.PropNumericRange.MaxColorSet.ForeColor=ImageProcess.ColorConvert(this.PropNumericRange.MaxColorSet.ForeColor,this.ColorType);
			this.PropNumericRange.MaxColorSet.BackColor=ImageProcess.ColorConvert(this.PropNumericRange.MaxColorSet.BackColor,this.ColorType);
			this.PropNumericRange.MinColoSet.ForeColor=ImageProcess.ColorConvert(this.PropNumericRange.MinColoSet.ForeColor,this.ColorType);
			this.PropNumericRange.MinColoSet.BackColor=ImageProcess.ColorConvert(this.PropNumericRange.MinColoSet.BackColor,this.ColorType);
		}
		public Stream GetXml()
		{
			// Returns the embedded XML description by its manifest name, or null if the assembly
			// has no resource of that name.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Numeric.NumericXml.xml");
		}
		/// <summary>
		/// 重载了绘图事件
		/// </summary>
		/// <param name="e"></param>
		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			Point origin=new Point(0,0);
			Brush br;
			// The background is filled only when the text background is not transparent.
			if(!_proptext.BackTransparent)
			{
				br=new SolidBrush(_proptext.BackColor);
				g.FillRectangle(br,origin.X,origin.Y,this.Width,this.Height);
			}

			#region for fl3.21 叠加绘制数字解决锯齿问题
			// mask starts null; with NumericLength 0 the loop never runs and mask stays null when it
			// is measured and drawn.
			string mask=null;
			int i=0;

			// Builds the mask, inserting '.' before position NumericLength-DotSite: with length 5
			// and DotSite 2 the dot goes in at i=3, giving "###.##". With DotSite 0 that position
			// is never reached, so no dot appears.
			for(i=0;i<_propnumeric.NumericLength;i++)
			{
				if(i == (_propnumeric.NumericLength-_propnumeric.DotSite))
				{
					mask += ".";
				}
				mask+="#";
			}
			// Cloning keeps the shared GenericTypographic instance from being changed by the
			// alignment and flags set next.
			this._sf=(StringFormat)StringFormat.GenericTypographic.Clone();
			this.UpdateAlign();
			// NoWrap keeps the mask on one line inside the tight rectangle computed below.
			this._sf.FormatFlags |= StringFormatFlags.NoWrap;

			Rectangle r=new Rectangle(origin.X,origin.Y,this.Width,this.Height);
			SizeF size=g.MeasureString(mask,_propfont.Font);
			// Places the text box by hand from the measured size: for a width of 100 and a text
			// width of 40, centering gives X = 0+50-20 = 30.
			if(_sf.Alignment == StringAlignment.Center)
			{
				r.X=r.Left+r.Width/2-(int)size.Width/2;
			}
			else if(_sf.Alignment == StringAlignment.Far)
			{
				r.X=r.Right-(int)size.Width;
			}
			if(_sf.LineAlignment == StringAlignment.Center)
			{
				r.Y=r.Top+r.Height/2-(int)size.Height/2;
			}
			else if(_sf.LineAlignment == StringAlignment.Far)
			{
				r.Y=r.Bottom-(int)size.Height;
			}
			// Adding one pixel keeps truncation of the float size from clipping the last glyph.
			r.Width=(int)size.Width+1;
			r.Height=(int)size.Height+1;

			//阴影
			if(_propShadow.IsUse)
			{
				// The shadow is drawn before the text so that the text ends up on top, shifted by
				// the shadow offsets.
				Rectangle sr=new Rectangle(r.Left+this._propShadow.Offset_X,r.Top+this._propShadow.Offset_Y,r.Width,r.Height);
				SolidBrush shadowBrush=new SolidBrush(this._propShadow.ShadowColor);
				g.DrawString(mask,this._propfont.Font,shadowBrush,(RectangleF)sr,this._sf);
				shadowBrush.Dispose();
			}

			SolidBrush textBrush=new SolidBrush(_proptext.ForeColor);
			g.DrawString(mask,this._propfont.Font,textBrush,(RectangleF)r,this._sf);
			textBrush.Dispose();

			#endregion

			// The border is painted last, over the background and the text.
			DrawBorder(g,origin);
		}

		#region IResClone 成员
		/// <summary>
		/// Adds the read tag for every type except Write. The write tag is added only in ReadWrite
		/// mode and when the type is not Read. The range max and min variables are added only when
		/// the range is in use, their type is 1, and the type is not Write.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			if(type != EnumerateTagType.Write)
				output.Add(this._propreadtag.ID);
			if(this._propnumeric.TypeChoice == NumericOperateMode.ReadWrite)
				if(type != EnumerateTagType.Read)
					output.Add(this._propwritetag.ID);
			if (this._propnumericrange.IsUse)
			{
				if (this._propnumericrange.MaxType ==1)
					if(type != EnumerateTagType.Write)
						output.Add(this._propnumericrange.MaxVarID.ID);
				if (this._propnumericrange.MinType == 1)
					if(type != EnumerateTagType.Write)
						output.Add(this._propnumericrange.MinVarID.ID);
			}
		}

		#endregion

		/// <summary>
		/// Handles only Variable searches and compares each tag GUID, as a string, with e.Value.
		/// Unlike EnumerateTag, it matches the write tag and the range variables without checking
		/// the numeric mode or IsUse. Result labels come from resource strings "1" to "4".
		/// </summary>
		public override void Search(SearchArgument e,ArrayList outputList)
		{
			base.Search (e, outputList);
			if(e.Type != SearchType.Variable)
				return;

			IResourceService srv=((IResourceService)ServiceManager.GetService("ResourceService"));
			System.Resources.ResourceManager rm=srv.CreateResourceManager("Search.Component.SF_Numeric");


			if(this._propreadtag.ID.ToString() == e.Value)
				outputList.Add(new SearchResultItem(this,this.Name,"",rm.GetString("1")));
			if(this._propwritetag.ID.ToString() == e.Value)
				outputList.Add(new SearchResultItem(this,this.Name,"",rm.GetString("2")));
			if(this._propnumericrange.MaxType ==1)
			{
				if(this._propnumericrange.MaxVarID.ID.ToString() == e.Value)
					outputList.Add(new SearchResultItem(this,this.Name,"",rm.GetString("3")));
			}
			if(this._propnumericrange.MinType ==1)
			{
				if(this._propnumericrange.MinVarID.ID.ToString() == e.Value)
					outputList.Add(new SearchResultItem(this,this.Name,"",rm.GetString("4")));
			}
			// Frees the resource manager created for this search.
			rm.ReleaseAllResources();
		}

        /// <summary>
        /// Returns an empty string when there is no designer host; otherwise returns "Read: name"
        /// and "Write: name" separated by CRLF, with the name left blank when the variable is not
        /// found.
        /// </summary>
        public override string GetHint()
        {
            string ss = "";
            if (this.DesignerHost != null)
            {
                VariableManager vm = (VariableManager)DesignerHost.Project.GetManager("VariableManager");
                Variable iv = vm.GetVariable(_propreadtag.ID);
                if (iv != null)
                {
                    ss = "Read: " + iv.Name;
                }
                else
                {
                    ss = "Read: ";
                }
                iv = vm.GetVariable(_propwritetag.ID);
                if (iv != null)
                {
                    ss = ss + "\r\nWrite: " + iv.Name;
                }
                else
                {
                    ss = ss + "\r\nWrite: ";
                }
            }
           
            return ss;
        }
 
	}
}
