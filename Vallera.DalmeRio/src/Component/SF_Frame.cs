/*
 * Defines a screen that, unless its type is BaseScreen, paints a title bar with a caption in the
 * current project language and up to two title buttons chosen by a bit mask. Its own fields are
 * persisted after the base screen data under a version number. Changes of colour depth and newly
 * added languages are applied to its caption, font and brush settings.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class SF_Frame:BaseScreen, IAttributeXml
	{
		/// <summary>
		/// Format version written by OnSaveToStream. Streams with a lower version end after the
		/// brush and event table, so the remaining fields keep their defaults.
		/// </summary>
		const int VERSION=2100;
		int _titleHeight=20;
		bool _showTitle=true;
		/// <summary>
		/// Bit mask of title buttons: bit 0 draws an "X" button and bit 1 a "-" button; the default
		/// 3 shows both.
		/// </summary>
		int _titleButtons=3;
		Prop_Text _captions=new Prop_Text();
		Prop_MultiFont _fonts=new Prop_MultiFont();
		Point _startPosition=new Point(0,0);
		int _startPositionMode=0;
		Prop_EventTable _propEventTable;
		Prop_Brush _propBrush;
		public int TitleButtons
		{
			set{_titleButtons=value;}
			get{return _titleButtons;}
		}
		public Prop_EventTable PropEventTable
		{
			get
			{
				return _propEventTable;
			}
		}
		
		public Point StartPosition
		{
			set{_startPosition=value;}
			get{return _startPosition;}
		}

		public int StartPositionMode
		{
			get{return _startPositionMode;}
			set{_startPositionMode=value;}
		}
		
		public Prop_Brush PropBrush
		{
			get
			{
				return _propBrush;
			}
		}

		#region PropertyCenter

		public Prop_MultiFont PropFonts
		{
			get{return _fonts;}
		}

		public int TitleHeight
		{
			get{return _titleHeight;}
			set{_titleHeight=value;}
		}

		public bool ShowTitle
		{
			get{return _showTitle;}
			set{_showTitle = value;}
		}

		public Prop_Text Captions
		{
			get
			{
				return _captions;
			}
			set
			{
				_captions=value;
			}
		}
		#endregion PropertyCenter
		/// <summary>
		/// Every caption slot starts as "Window", and every frame gets Enter and Leave events in
		/// its event table.
		/// </summary>
		public SF_Frame(ScreenTypes type):base(type)
		{
			_propBrush = new Prop_Brush();
			_propEventTable = new Prop_EventTable();
			this.PropEventTable.AddEvent("Enter", new Prop_Event("Enter"));
			this.PropEventTable.AddEvent("Leave", new Prop_Event("Leave"));
			//init property
			for(int i = 0; i < _captions.Text.Length; i++)
			{
				_captions.Text[i] = "Window";
			}
			_captions.BackColor = Color.Gray;
		}
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			writer.Write(VERSION);
			_propBrush.SaveToStream(writer, args);
			this._propEventTable.SaveToStream(writer, args);
			_fonts.SaveToStream(writer, args);
			_captions.SaveToStream(writer, args);
			writer.Write(_titleHeight);
			writer.Write(_titleButtons);
			writer.Write(_showTitle);
			writer.Write(_startPositionMode);
			writer.Write(_startPosition);
		}
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			int version = reader.ReadInt32();
			_propBrush.LoadFromStream(reader, args);
			_propEventTable.LoadFromStream(reader, args);
			if(version>=VERSION)
			{
				_fonts.LoadFromStream(reader, args);
				_captions.LoadFromStream(reader, args);
				_titleHeight = reader.ReadInt32();
				_titleButtons = reader.ReadInt32();
				_showTitle = reader.ReadBoolean();
				_startPositionMode = reader.ReadInt32();
				_startPosition = reader.ReadPoint();
			}
		}
		public override IAttributeView GetPropertyPanel()
		{
			return AttributeView.View;
		}
		/// <summary>
		/// Re-maps the brush, caption and background colours into the new ColorType after the base
		/// class has handled its own settings.
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			_propBrush.BackColor = ImageProcess.ColorConvert(_propBrush.BackColor,this.ColorType);
			_propBrush.ForeColor = ImageProcess.ColorConvert(_propBrush.ForeColor,this.ColorType);
			_captions.BackColor = ImageProcess.ColorConvert(_captions.BackColor,this.ColorType);
			_captions.ForeColor = ImageProcess.ColorConvert(_captions.ForeColor,this.ColorType);
			this.BackColor = ImageProcess.ColorConvert(this.BackColor,this.ColorType);
		}
		
		public override void PaintWindow(DrawingEventArgs e)
		{
			base.PaintWindow (e);
			// The title bar covers the top TitleHeight pixels of the base painting, using the
			// caption and font at the index from GetLanguageIndex.
			if(ScreenType!=ScreenTypes.BaseScreen && _showTitle)
			{
				int index = GetLanguageIndex();
				//draw title
				SolidBrush brush = new SolidBrush(_captions.BackColor);
				e.Graphics.FillRectangle(brush,0,0,this.Width,this.TitleHeight);
				brush.Dispose();
				brush = new SolidBrush(_captions.ForeColor);
				System.Drawing.StringFormat f = (StringFormat)StringFormat.GenericTypographic.Clone();
				f.LineAlignment = StringAlignment.Center;
				f.FormatFlags |= StringFormatFlags.NoWrap;
				e.Graphics.DrawString( _captions.Text[index],
					_fonts.Fonts[index],
					brush,
					new Rectangle(0,0,this.Width,this.TitleHeight),	f );
				brush.Dispose();
				//draw buttons
				int left=Width-TitleHeight;
				brush = new SolidBrush(Color.Black);
				f.LineAlignment = StringAlignment.Center;
				f.Alignment = StringAlignment.Center;
				for(int i=0;i<2;i++)
				{
					if((TitleButtons & (1<<i))!=0)
					{
						PartPainter.DrawButton(e.Graphics,new Rectangle(left,0,TitleHeight,TitleHeight),Color.FromArgb(200,200,200));
						switch(i)
						{
							case 0:
								e.Graphics.DrawString("X",new Font("Tahoma",10),brush,new Rectangle(left,0,TitleHeight,TitleHeight), f);
								break;
							case 1:
								e.Graphics.DrawString("-",new Font("Tahoma",10),brush,new Rectangle(left,0,TitleHeight,TitleHeight), f);
								break;
						}
						left-=TitleHeight;
					}
				}
				brush.Dispose();
				f.Dispose();
			}
		}
		
		public override void Paint(DrawingEventArgs e)
		{
			base.Paint (e);
		}

		/// <summary>
		/// With a reference language, the new slot copies its caption and keeps its current font
		/// size and style under the new font name. Without one, it gets a 12-point font of that
		/// name and its caption is left as it is.
		/// </summary>
		protected override void OnCreateLanguage(int newIndex, int refIndex,string fontName)
		{
			base.OnCreateLanguage (newIndex,refIndex,fontName);
			if(refIndex>=0)
			{
				this.PropFonts.Fonts[newIndex] = new Font(fontName, PropFonts.Fonts[newIndex].Size, PropFonts.Fonts[newIndex].Style);
				this.Captions.Text[newIndex] = this.Captions.Text[refIndex];
			}
			else
			{
				this.PropFonts.Fonts[newIndex] = new Font(fontName, 12);
			}
		}
		
		/// <summary>
		/// Falls back to language 0 when the frame is not attached to a designer host.
		/// </summary>
		private int GetLanguageIndex()
		{
			if(DesignerHost != null)
				return DesignerHost.Project.LangIndex;
			else
				return 0;
		}
		
		#region IAttributeXml 成員
		/// <summary>
		/// Reads the named embedded resource from this type's assembly; GetManifestResourceStream
		/// returns null when no such resource exists.
		/// </summary>
		public Stream GetXml()
		{
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Frame.FrameXml.xml");
		}

		/// <summary>
		/// Builds the resource base name by appending lang to the component namespace.
		/// </summary>
		public virtual string GetResourceFileName(string lang)
		{
			return "Vallera.DalmeRio.Component."+lang;
		}
		#endregion
	}
}
