/*
 * Defines a two-state (off = 0, on = 1) phone button component that keeps separate text and
 * picture settings for each state. Paint fills a surface colour, draws the cached picture, draws
 * the state's text with an optional shadow and finishes with a border drawn by DrawButtonBorder.
 * SetState only records the state index; the cached picture for that state is rebuilt by
 * UpdateImage, which Refresh and a colour-depth change call, and is released by FreeResource and
 * Dispose. OnSaveToStream and OnLoadFromStream read and write the property objects in one fixed
 * order that must stay mirrored, with a version number used to upgrade older single-font data.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class SF_BSipButton : SF_Component, IAttributeXml
	{
		/// <summary>
		/// Saving writes its own literal version number; this constant is not used by the code
		/// shown.
		/// </summary>
		const int VERSION = 1000;
		private Prop_ButtonSurface _propSurface;
		private Prop_MultiFont _propFonts;
		private Prop_Shadow _propShadow;
		private Prop_Text _propOnText;
		private Prop_Text _propOffText;
		private Prop_StaticPicture_2 _propOnPicture;
		private Prop_StaticPicture_2 _propOffPicture;
		private Prop_SipButton _propSipButton;
		/// <summary>
		/// Picture for the current state, converted to the display colour type and owned by this
		/// component, which disposes it before every rebuild and on release.
		/// </summary>
		private Image _surfaceImage;
		/// <summary>
		/// 0 means off and 1 means on; SetState clamps every value into that range.
		/// </summary>
		private int _stateIndex;
		
        public Prop_ButtonSurface PropSurface { get{return _propSurface;} }
        public Prop_MultiFont PropFonts { get{return _propFonts;} }
        public Prop_Shadow PropShadow
        {
            get { return _propShadow; }
            set { _propShadow = value; }
        }
        public Prop_Text PropOnText
        {
            get { return _propOnText; }
            set { _propOnText = value; }
        }
        public Prop_Text PropOffText
        {
            get { return _propOffText; }
            set { _propOffText = value; }
        }
        public Prop_StaticPicture_2 PropOnPicture
        {
            get { return _propOnPicture; }
            set { _propOnPicture = value; }
        }
        public Prop_StaticPicture_2 PropOffPicture
        {
            get { return _propOffPicture; }
            set { _propOffPicture = value; }
        }
        public Prop_SipButton PropSipButton
        {
            get { return _propSipButton; }
            set { _propSipButton = value; }
        }

		public SF_BSipButton()
		{
            _propSipButton = new Prop_SipButton();
            _propShadow = new Prop_Shadow();
			_propFonts = new Prop_MultiFont();
			_propSurface = new Prop_ButtonSurface();
			_propOnText = new Prop_Text();
			_propOffText = new Prop_Text();
			_propOnPicture = new Prop_StaticPicture_2();
			_propOffPicture = new Prop_StaticPicture_2();

			// The button exposes a MouseDown event to the project's event table.
			PropEventTable.AddEvent("MouseDown", new Prop_Event("MouseDown"));

			// New buttons start with surface type 3, so they paint a filled surface and a border.
			_propSurface.SurfaceType = 3;
		}

		public override string GetDefaultName()
		{
			return "PhoneButton";
		}

		public override void Dispose()
		{
			if(_surfaceImage != null) 
			{
				_surfaceImage.Dispose();
			}
			_surfaceImage = null;
			base.Dispose();
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);

			// Version marker read back by OnLoadFromStream; values up to 2000 select the old
			// single-font format when loading.
			writer.Write(2001);
            // This order is the file format: OnLoadFromStream reads the same objects in the same
            // order, so adding or moving one here needs the matching change there and a new
            // version number.
            _propSipButton.SaveToStream(writer, args);
			_propSurface.SaveToStream(writer, args);
			_propFonts.SaveToStream(writer, args);
			_propShadow.SaveToStream(writer, args);
			_propOnText.SaveToStream(writer, args);
			_propOffText.SaveToStream(writer, args);
			_propOnPicture.SaveToStream(writer, args);
			_propOffPicture.SaveToStream(writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

			int version = reader.ReadInt32();
            _propSipButton.LoadFromStream(reader, args);
			_propSurface.LoadFromStream(reader, args);
			// Older files stored a single Prop_Font; it is read in its old format and converted
			// into the per-language font set, so e.g. version 2000 takes this branch and 2001
			// reads a Prop_MultiFont directly.
			if(version <= 2000)
			{
				LanguageManager langMgr = (LanguageManager)args.Project.GetManager("LanguageManager");
				Prop_Font oldFonts = new Prop_Font();
				oldFonts.LoadFromStream(reader, args);
				_propFonts.FromPropFont(oldFonts);
			}
			else
			{
				_propFonts.LoadFromStream(reader, args);
			}
			_propShadow.LoadFromStream(reader, args);
			_propOnText.LoadFromStream(reader, args);
			_propOffText.LoadFromStream(reader, args);
			_propOnPicture.LoadFromStream(reader, args);
			_propOffPicture.LoadFromStream(reader, args);
		    
			// Resets the event's name after loading so the stored event always keeps the name
			// "MouseDown".
			PropEventTable.GetEvent("MouseDown").Name = "MouseDown";
		}

		public Stream GetXml()
		{
			// Returns the embedded XML describing this component's attributes;
			// GetManifestResourceStream yields null if no resource has that name, and the caller
			// is left to dispose the stream.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_BSipButton.ButtonXml.xml"); 
		}

		void UpdateImage()
		{			        
			int langIndex = 0;
			if(DesignerHost != null)
                langIndex = DesignerHost.Project.LangIndex;

			// The previous picture is disposed first, so if the lookup below finds nothing the
			// button ends with no picture rather than a stale one.
			if(_surfaceImage != null)
			{
				_surfaceImage.Dispose();
				_surfaceImage = null;
			}       
			
			Prop_StaticPicture_2 picture;
			// State 0 shows the off picture and every other state the on picture.
			if(_stateIndex == 0)
				picture = _propOffPicture;
			else
				picture = _propOnPicture;

			if(picture.ImageID != null)
			{
				ImageManager imgMgr = (ImageManager)DesignerHost.Project.GetManager("ImageManager");
				ImageItem imgItem = imgMgr.GetImageItem(picture.ImageID); 

				if(imgItem == null)
					return;

				if(imgItem.Image.RawFormat.Guid == ImageFormat.Wmf.Guid)
				{
				}
				else
				{
					// The converted image is cloned so the cache holds its own copy that can be
					// disposed without touching the image manager's item.
					_surfaceImage = (Image)imgItem.ConvertImage(ColorType).Clone();
                    if (picture.UseTransparent)
						((Bitmap)_surfaceImage).MakeTransparent(ImageProcess.ColorConvert(picture.TransparentColor, ColorType));
				}
			}   
		}
		
		/// <summary>
		/// Draws one state's text over the whole control area, using the text and font stored for
		/// the project's current language index, or index 0 when no designer host is attached.
		/// </summary>
		private void DrawText(Graphics g, Prop_Text text, Point origin)
		{
			if(text.BackTransparent == false)
			{
				Brush bgBrush = new SolidBrush(ImageProcess.ColorConvert(text.BackColor, ColorType));
				g.FillRectangle(bgBrush, origin.X, origin.Y, Width, Height); 
				bgBrush.Dispose();
			}
				     
			int langIndex = 0;
			if(DesignerHost != null)
				langIndex = DesignerHost.Project.LangIndex;

			string content = text.Text[langIndex];
			Font font = _propFonts.Fonts[langIndex];
			ContentAlignment align = _propFonts.Align;             
			Rectangle rect = new Rectangle(origin.X, origin.Y, Width, Height);
			
			// The shadow is drawn first at the shadow offset so the real text lands on top of it;
			// offsets of 2 and 3 move the shadow rectangle 2 pixels right and 3 down.
			if(_propShadow.IsUse)
			{
				Rectangle shadowRect = new Rectangle(rect.Left + _propShadow.Offset_X, rect.Top + _propShadow.Offset_Y, rect.Width, rect.Height);
				PartPainter.DrawText(g, content, font, shadowRect, align, _propShadow.ShadowColor, ColorType);
			}
			PartPainter.DrawText(g, content, font, rect, align, text.ForeColor, ColorType);
		}
		
		/// <summary>
		/// Without a cached picture nothing is drawn. Otherwise the picture is scaled into the full
		/// control rectangle, except in Stretch mode, where it keeps its own size and is centred:
		/// for a 100-pixel-wide control and a 40-pixel-wide image, X becomes origin.X + 50 - 20 =
		/// origin.X + 30.
		/// </summary>
		public void DrawImageSurface(Graphics g, Point origin)
		{			
			Rectangle dstRect = new Rectangle(origin.X, origin.Y, Width, Height);
			if(_surfaceImage == null)
				return;
			   
			Prop_StaticPicture_2 spic;
			if(_stateIndex == 0)
				spic = PropOffPicture;
			else
				spic = PropOnPicture;

			Rectangle srcRect = new Rectangle(0, 0, _surfaceImage.Width, _surfaceImage.Height);
			if(spic.SizeMode == SizeModes.Stretch)
			{
				dstRect.X = origin.X + Width/2 - _surfaceImage.Width/2;
				dstRect.Y = origin.Y + Height/2 - _surfaceImage.Height/2;
				dstRect.Width = _surfaceImage.Width;
				dstRect.Height = _surfaceImage.Height;
			}
			
			// High-quality pixel offset is used only for this draw and the previous mode is put
			// back, so later drawing on the same Graphics is unaffected.
			PixelOffsetMode oldMode = g.PixelOffsetMode;
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			g.DrawImage(_surfaceImage, dstRect, srcRect, GraphicsUnit.Pixel);
			g.PixelOffsetMode = oldMode;
		}

		/// <summary>
		/// Clamps the index, e.g. -3 becomes 0 and 5 becomes 1; it does not repaint or rebuild the
		/// cached picture.
		/// </summary>
		public override void SetState(int index)
		{
			if(index < 0)
				index = 0;
			else if(index > 1)
				index = 1;
			_stateIndex = index;
		}
        
		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			Point origin = new Point(0, 0);
			
			// Surface type 0 draws no fill; any other type fills the control with the first on or
			// off colour for the current state.
			if(_propSurface.SurfaceType > 0)
			{        
                Color surfaceColor;
                if(_stateIndex == 0)
                    surfaceColor = ImageProcess.ColorConvert(PropSurface.OffColor[0], ColorType);
				else
                    surfaceColor = ImageProcess.ColorConvert(PropSurface.OnColor[0], ColorType);
				Brush surfaceBrush = new SolidBrush(surfaceColor);
				g.FillRectangle(surfaceBrush, new Rectangle(origin, _Size));
				surfaceBrush.Dispose();
			}
			
			DrawImageSurface(g, origin);
			
			Color[] selectColors;
			if(_stateIndex != 0)
			{
				DrawText(g, _propOnText, origin);
				// The state's colour array is copied before being converted for the border so the
				// stored colours stay unchanged.
				selectColors = new Color[PropSurface.OnColor.Length];
				PropSurface.OnColor.CopyTo(selectColors, 0);
				for(int i=0; i<selectColors.Length; i++)
					selectColors[i] = ImageProcess.ColorConvert(selectColors[i], ColorType);
			}
			else
			{
				DrawText(g, _propOffText, origin);
				selectColors = new Color[PropSurface.OffColor.Length];  
				PropSurface.OffColor.CopyTo(selectColors, 0);
				for(int i=0; i<selectColors.Length; i++)
					selectColors[i] = ImageProcess.ColorConvert(selectColors[i], ColorType);
			}   
				
			// A border is drawn for any non-zero surface type, and for type 0 only when there is
			// no picture. In that last case it is drawn only outside runtime, so a bare type-0
			// button stays visible while designing but draws no border at runtime.
			if(_propSurface.SurfaceType != 0 || _surfaceImage == null)
			{
				if(_propSurface.SurfaceType == 0 && _surfaceImage == null && e.DrawMode == DrawMode.Runtime)
					return;
				
				// Any non-zero state is drawn as pressed.
				bool isPush = Convert.ToBoolean(_stateIndex);
				DrawButtonBorder.DrawBorder(g, _propSurface.SurfaceType, new Rectangle(origin, _Size), isPush, selectColors);
			}
		}
       
		public override void FreeResource()
		{
			if(_surfaceImage != null)
			{
				_surfaceImage.Dispose();
				_surfaceImage = null;
			}            
            // Releasing resources also puts the surface back to button state 0.
            PropSurface.ButtonState = 0;
			base.FreeResource();
		}   

		public override void Refresh()
		{
			// The picture is rebuilt before the base refresh, so a state set by SetState appears
			// once Refresh runs.
			UpdateImage();
			base.Refresh();
		}

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			// The picture is rebuilt only if one was cached, so a button without a picture skips
			// the lookup.
			if(_surfaceImage != null)
			{
				UpdateImage();
			}
			// Stored colours are converted in place to the new colour type, so this change is kept
			// in the property objects and saved with them.
			_propShadow.ShadowColor = ImageProcess.ColorConvert(_propShadow.ShadowColor, ColorType);
			_propSurface.BackColor = ImageProcess.ColorConvert(_propSurface.BackColor, ColorType);
			// Both surface colour arrays are converted in one loop running over OffColor's length.
			for(int i=0; i<_propSurface.OffColor.Length; i++)
			{
				_propSurface.OffColor[i] = ImageProcess.ColorConvert(_propSurface.OffColor[i], ColorType);
				_propSurface.OnColor[i] = ImageProcess.ColorConvert(_propSurface.OnColor[i], ColorType); 
			}
			_propOnText.BackColor = ImageProcess.ColorConvert(_propOnText.BackColor, ColorType);
			_propOnText.ForeColor = ImageProcess.ColorConvert(_propOnText.ForeColor, ColorType);
			_propOffText.BackColor = ImageProcess.ColorConvert(_propOffText.BackColor, ColorType);
			_propOffText.ForeColor = ImageProcess.ColorConvert(_propOffText.ForeColor, ColorType);
		}

		/// <summary>
		/// A new language slot copies the reference language's font size and style under the given
		/// font name, along with both state texts; with a negative reference index it gets a
		/// 12-point font in that font name and the texts are left as they are.
		/// </summary>
		protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage(newIndex, refIndex, fontName);
			if(refIndex >= 0)
			{
				_propFonts.Fonts[newIndex] = new Font(fontName, _propFonts.Fonts[refIndex].Size, _propFonts.Fonts[refIndex].Style);
				_propOnText.Text[newIndex] = _propOnText.Text[refIndex];
				_propOffText.Text[newIndex] = _propOffText.Text[refIndex];
			}
			else
			{
				_propFonts.Fonts[newIndex] = new Font(fontName, 12);
			}
		}    


		/// <summary>
		/// Adds the IDs of both state pictures when set; if both use the same image, its ID is
		/// added twice.
		/// </summary>
		public override void GetRefImageID(ArrayList output)
		{
			base.GetRefImageID(output);
			if(_propOffPicture.ImageID != null)
				output.Add(_propOffPicture.ImageID);
			if(_propOnPicture.ImageID != null)
				output.Add(_propOnPicture.ImageID);
		}

		public override string GetHint()
		{
			return "PhoneButton";
		}
	}
}
