/*
 * Implements a two-state switch component bound to a read bit tag and a write bit tag, with
 * separate text, picture and colors for its on and off states. SetState keeps _stateIndex at 0 or
 * 1, and that index decides which set of properties UpdateImage, DrawImageSurface and Paint use.
 * Refresh and color-depth changes call UpdateImage, which caches the chosen picture in
 * _surfaceImage; Paint then draws the background, that image, the text and the border, in that
 * order. Saving writes format 2001, and loading also accepts the older single-font layout of 2000
 * and below. The cached image belongs to this instance and is released by Dispose, FreeResource or
 * the next UpdateImage.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.Component
{
	public class SF_BitSwitch : SF_Component, IAttributeXml
	{
		private const int VERSION = 1000;

		Prop_ButtonSurface _propSurface;
		public Prop_ButtonSurface PropSurface { get { return _propSurface; } }

		Prop_MultiFont _propFonts;
		public Prop_MultiFont PropFonts { get { return _propFonts; } }

		Prop_Tag _propReadTag;
		public Prop_Tag PropReadTag
		{
			get { return _propReadTag; }
			set { _propReadTag = value; }
		}

		Prop_Tag _propWriteTag;
		public Prop_Tag PropWriteTag
		{
			get { return _propWriteTag; }
			set { _propWriteTag = value; }
		}

		Prop_Shadow _propShadow;
		public Prop_Shadow PropShadow
		{
			get { return _propShadow; }
			set { _propShadow = value; }
		}
		
		BitSwitchType _propSwitchType;
		public BitSwitchType PropSwitchType
		{
			get { return _propSwitchType; }
			set { _propSwitchType = value; }
		}

		Prop_Text _propOnText;
		public Prop_Text PropOnText
		{
			get { return _propOnText; }
			set { _propOnText = value; }
		}

		Prop_Text _propOffText;
		public Prop_Text PropOffText
		{
			get { return _propOffText; }
			set { _propOffText = value; }
		}

		Prop_StaticPicture_2 _propOnPicture;
		public Prop_StaticPicture_2 PropOnPicture
		{
			get { return _propOnPicture; }
			set { _propOnPicture = value; }
		}

		Prop_StaticPicture_2 _propOffPicture;
		public Prop_StaticPicture_2 PropOffPicture
		{
			get { return _propOffPicture; }
			set { _propOffPicture = value; }
		}

		/// <summary>
		/// Holds a converted clone of the current state's picture. It is null when there is no
		/// picture or the picture is a WMF, and in that case DrawImageSurface draws nothing.
		/// </summary>
		Image _surfaceImage;
		/// <summary>
		/// 0 selects the off properties and any other value the on properties; SetState keeps it at
		/// 0 or 1.
		/// </summary>
		int _stateIndex;

		public SF_BitSwitch()
		{
			// 屬性預設值
			_propSwitchType = BitSwitchType.SetOn;
			_propShadow = new Prop_Shadow();
			// Both tags accept only bit variables, matching the two states of the switch.
			_propWriteTag = new Prop_Tag(SupportDataTypes.Bit);
			_propReadTag = new Prop_Tag(SupportDataTypes.Bit);
			_propFonts = new Prop_MultiFont();
			_propSurface = new Prop_ButtonSurface();
			_propOnText = new Prop_Text();
			_propOffText = new Prop_Text();
			_propOnPicture = new Prop_StaticPicture_2();
			_propOffPicture = new Prop_StaticPicture_2();

			// Every language slot starts with the same default text, so a project with several
			// languages shows "On" and "Off" in each of them.
			for (int i = 0; i < _propOnText.Text.Length; i++)
				_propOnText.Text[i] = "On";

			for (int i = 0; i < _propOffText.Text.Length; i++)
				_propOffText.Text[i] = "Off";

			// These event keys are looked up again by name in OnLoadFromStream, so they must match
			// the strings used there.
			PropEventTable.AddEvent("MouseDown", new Prop_Event("MouseDown"));
			PropEventTable.AddEvent("MouseUp", new Prop_Event("MouseUp"));
			PropEventTable.AddEvent("OnMacro", new Prop_Event("OnMacro"));
			PropEventTable.AddEvent("OffMacro", new Prop_Event("OffMacro"));

			// Any nonzero SurfaceType makes Paint fill the background with the state color and
			// draw a border.
			_propSurface.SurfaceType = 3;

		}

		public override string GetDefaultName()
		{
			return "BitSwitch";
		}

		public override void Dispose()
		{
			if (_surfaceImage != null)
				_surfaceImage.Dispose();

			_surfaceImage = null;

			base.Dispose();
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);

			// The format number is written after the base data. The loader treats 2000 and below
			// as the old single-font layout, so 2001 marks the per-language font layout written
			// below.
			writer.Write(2001);
			writer.Write((int)_propSwitchType);

			// Tags are saved by GUID, and the order of the writes below must match the reads in
			// OnLoadFromStream.
			writer.Write(_propReadTag.ID);
			writer.Write(_propWriteTag.ID);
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

			_propSwitchType = (BitSwitchType)reader.ReadInt32();

			_propReadTag.ID = (Guid)reader.ReadGuid();
			_propWriteTag.ID = (Guid)reader.ReadGuid();
			_propSurface.LoadFromStream(reader, args);

			// Old files stored a single Prop_Font; FromPropFont spreads it into the per-language
			// font set.
			if (version <= 2000)
			{
				LanguageManager language = (LanguageManager)args.Project.GetManager("LanguageManager");
				Prop_Font tempFont = new Prop_Font();
				tempFont.LoadFromStream(reader, args);
				_propFonts.FromPropFont(tempFont);
			}
			else
				_propFonts.LoadFromStream(reader, args);

			_propShadow.LoadFromStream(reader, args);
			_propOnText.LoadFromStream(reader, args);
			_propOffText.LoadFromStream(reader, args);
			_propOnPicture.LoadFromStream(reader, args);
			_propOffPicture.LoadFromStream(reader, args);

			// After the base load, the names of both mouse events are set back to their lookup
			// keys.
			PropEventTable.GetEvent("MouseDown").Name = "MouseDown";
			PropEventTable.GetEvent("MouseUp").Name = "MouseUp";
		}

		/// <summary>
		/// Returns the embedded XML resource under that exact name, or null if the assembly has no
		/// such resource; the caller owns the stream.
		/// </summary>
		public Stream GetXml()
		{
			return this.GetType().Assembly.GetManifestResourceStream(
					"Vallera.DalmeRio.Component.SF_BitSwitch.ButtonXml.xml");
		}
		/// <summary>
		/// Disposes the old cache, then looks up the current state's picture through the
		/// ImageManager and caches a clone converted to ColorType. DesignerHost must be set
		/// whenever ImageID is not null. A missing image item or a WMF image leaves the cache null.
		/// </summary>
		private void UpdateImage()
		{
			int lang = 0;
			if (DesignerHost != null)
				lang = DesignerHost.Project.LangIndex;

			if (_surfaceImage != null)
			{
				_surfaceImage.Dispose();
				_surfaceImage = null;
			}

			Prop_StaticPicture_2 picture;

			if (_stateIndex == 0)
				picture = _propOffPicture;
			else
				picture = _propOnPicture;

			if (picture.ImageID != null)
			{
				ImageManager imageManager = (ImageManager)DesignerHost.Project.GetManager("ImageManager");
				ImageItem item = imageManager.GetImageItem(picture.ImageID);

				if (item == null)
					return;

				if (item.Image.RawFormat.Guid != ImageFormat.Wmf.Guid)
				{
					// The clone is the copy that this component disposes later, apart from the
					// image the manager holds.
					_surfaceImage = (Image)item.ConvertImage(ColorType).Clone();
					if (picture.UseTransparent)
						((Bitmap)_surfaceImage).MakeTransparent(ImageProcess.ColorConvert(picture.TransparentColor, ColorType));
				}
			}
		}
		/// <summary>
		/// Fills the whole component area with the text's back color unless it is transparent, then
		/// draws the current language's text. The shadow copy is drawn first at the shadow offset,
		/// so the main text lands on top; with an offset of (2,2) the shadow rectangle starts at
		/// origin plus (2,2).
		/// </summary>
		private void DrawText(Graphics g, Prop_Text text, Point origin)
		{
			int lang = 0;
			Font font;
			ContentAlignment align;
			Brush brush;

			if (!text.BackTransparent)
			{
				brush = new SolidBrush(ImageProcess.ColorConvert(text.BackColor, ColorType));
				g.FillRectangle(brush,
					origin.X, origin.Y, Width, Height);
				brush.Dispose();
			}

			if (DesignerHost != null)
				lang = DesignerHost.Project.LangIndex;

			// Text and fonts are both arrays indexed by language, and without a designer host the
			// code falls back to index 0.
			String message = text.Text[lang];
			font = _propFonts.Fonts[lang];
			align = _propFonts.Align;
			Rectangle rect = new Rectangle(origin.X, origin.Y, Width, Height);

			// 陰影
			if (_propShadow.IsUse)
			{
				Rectangle shadowRect = new Rectangle(rect.Left + _propShadow.Offset_X,
					rect.Top + _propShadow.Offset_Y, rect.Width, rect.Height);
				PartPainter.DrawText(g, message, font, shadowRect, align,
					_propShadow.ShadowColor, ColorType);
			}
			PartPainter.DrawText(g, message, font, rect, align, text.ForeColor, ColorType);
		}

		/// <summary>
		/// In Normal size mode the image is centered at its natural size: with Width 100 and an
		/// image 40 wide, dest.X = 0 + 50 - 20 = 30. Every other mode stretches it over the full
		/// Width by Height.
		/// </summary>
		public void DrawImageSurface(Graphics g, Point origin)
		{
			Rectangle dest = new Rectangle(origin.X, origin.Y, Width, Height);

			if (_surfaceImage == null)
				return;
			Prop_StaticPicture_2 image;
			if (_stateIndex == 0)
				image = PropOffPicture;
			else
				image = PropOnPicture;

			Rectangle src = new Rectangle(0, 0, _surfaceImage.Width, _surfaceImage.Height);
			if (image.SizeMode == SizeModes.Normal)
			{
				dest.X = origin.X + Width / 2 - _surfaceImage.Width / 2;
				dest.Y = origin.Y + Height / 2 - _surfaceImage.Height / 2;
				dest.Width = _surfaceImage.Width;
				dest.Height = _surfaceImage.Height;
			}

			// The previous pixel offset mode is restored afterwards, so later drawing on the same
			// Graphics is not affected.
			PixelOffsetMode old = g.PixelOffsetMode;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.DrawImage(_surfaceImage, dest, src, GraphicsUnit.Pixel);
			g.PixelOffsetMode = old;
		}

		/// <summary>
		/// Clamps any index to the two states: -3 becomes 0 and 5 becomes 1.
		/// </summary>
		public override void SetState(int index)
		{
			if (index < 0)
				index = 0;
			else if (index > 1)
				index = 1;

			_stateIndex = index;
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			Point origin = new Point(0, 0);
			Color background;
			Brush brush;

			// 背景
			if (_propSurface.SurfaceType > 0)
			{
				// The background uses only the first entry of the state's color array.
				if (_stateIndex != 0)
					background = ImageProcess.ColorConvert(
						PropSurface.OnColor[0], ColorType);
				else
					background = ImageProcess.ColorConvert(
						PropSurface.OffColor[0], ColorType);

				brush = new SolidBrush(background);
				g.FillRectangle(brush, new Rectangle(origin, _Size));
				brush.Dispose();
			}

			// 繪圖片表面
			DrawImageSurface(g, origin);

			// 繪字形
			if (_stateIndex != 0)
			{
				DrawText(g, _propOnText, origin);

				// The colors are converted in a copy, so drawing never changes the stored OnColor
				// values.
				Color[] on = new Color[PropSurface.OnColor.Length];
				PropSurface.OnColor.CopyTo(on, 0);
				for (int i = 0; i < on.Length; i++)
					on[i] = ImageProcess.ColorConvert(on[i], ColorType);
				// 邊緣
				if (_propSurface.SurfaceType != 0 || _surfaceImage == null)
				{
					// With SurfaceType 0 and no image, Runtime mode draws no border and leaves
					// Paint, while design mode still draws one so the control stays visible.
					if (_propSurface.SurfaceType == 0 && _surfaceImage == null && e.DrawMode == DrawMode.Runtime)
						return;
					// Convert.ToBoolean(_stateIndex) is true in this branch, so the border is
					// drawn in its on state.
					DrawButtonBorder.DrawBorder(g, _propSurface.SurfaceType,
						new Rectangle(origin, _Size), Convert.ToBoolean(_stateIndex), on);
				}
			}
			else
			{
				DrawText(g, _propOffText, origin);

				Color[] off = new Color[PropSurface.OffColor.Length];
				PropSurface.OffColor.CopyTo(off, 0);
				for (int i = 0; i < off.Length; i++)
					off[i] = ImageProcess.ColorConvert(off[i], ColorType);
				// 邊緣
				if (_propSurface.SurfaceType != 0 || _surfaceImage == null)
				{
					if (_propSurface.SurfaceType == 0 && _surfaceImage == null && e.DrawMode == DrawMode.Runtime)
						return;
					DrawButtonBorder.DrawBorder(g, _propSurface.SurfaceType,
						new Rectangle(origin, _Size), Convert.ToBoolean(_stateIndex), off);
				}
			}
		}

		/// <summary>
		/// Frees the cached image and resets ButtonState; a later Refresh rebuilds the image
		/// through UpdateImage.
		/// </summary>
		public override void FreeResource()
		{
			if (_surfaceImage != null)
			{
				_surfaceImage.Dispose();
				_surfaceImage = null;
			}

			PropSurface.ButtonState = 0;

			base.FreeResource();
		}

		public override void Refresh()
		{
			// The image is rebuilt before the base refresh, so repainting uses the current
			// picture.
			UpdateImage();
			base.Refresh();
		}

		/// <summary>
		/// Converts the stored colors in place to the new ColorType and rebuilds the cached image
		/// only if one existed. The loop uses OffColor's length for both arrays, so OnColor must be
		/// at least as long.
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();

			// 更新圖片
			if (_surfaceImage != null)
				UpdateImage();

			_propShadow.ShadowColor = ImageProcess.ColorConvert(_propShadow.ShadowColor, ColorType);

			_propSurface.BackColor = ImageProcess.ColorConvert(_propSurface.BackColor, ColorType);
			for (int i = 0; i < _propSurface.OffColor.Length; i++)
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
		/// Applies named values from the table. Text values are copied into every language slot,
		/// and colors are parsed as hexadecimal ARGB; for example "FFFF0000" gives -65536, which is
		/// opaque red. Keys not listed are left to the base call.
		/// </summary>
		public override void SetProperty(Hashtable table)
		{
			base.SetProperty(table);

			foreach (String name in table.Keys)
			{
				switch (name)
				{
					case "SwitchType":
						_propSwitchType =
							(BitSwitchType)Convert.ToInt32(table[name]);
						break;
					case "Off_Text":
						for (int i = 0; i < PropOffText.Text.Length; i++)
							PropOffText.Text[i] = (String)table[name];
						break;
					case "Off_ForeColor":
						PropOffText.ForeColor =
							Color.FromArgb(Convert.ToInt32((String)table[name], 16));
						break;
					case "Off_BackColor":
						PropOffText.BackColor =
							Color.FromArgb(Convert.ToInt32((String)table[name], 16));
						break;
					case "On_Text":
						for (int i = 0; i < PropOnText.Text.Length; i++)
							PropOnText.Text[i] = (String)table[name];
						break;
					case "On_ForeColor":
						PropOnText.ForeColor =
							Color.FromArgb(Convert.ToInt32((String)table[name], 16));
						break;
					case "On_BackColor":
						PropOnText.BackColor =
							Color.FromArgb(Convert.ToInt32((String)table[name], 16));
						break;
				}
			}
		}

		/// <summary>
		/// A Read request adds only the read tag, a Write request only the write tag, and any other
		/// type adds both.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag(type, output);

			if (type != EnumerateTagType.Write)
				output.Add(_propReadTag.ID);
			if (type != EnumerateTagType.Read)
				output.Add(_propWriteTag.ID);
		}

		/// <summary>
		/// Only variable searches are handled. The search value is compared with each tag GUID as a
		/// string, and a match is labeled with resource string "1" for the read tag or "2" for the
		/// write tag.
		/// </summary>
		public override void Search(SearchArgument e, ArrayList outputList)
		{
			base.Search(e, outputList);
			if (e.Type != SearchType.Variable)
				return;

			IResourceService rs =
				(IResourceService)ServiceManager.GetService("ResourceService");

			System.Resources.ResourceManager lang =
				rs.CreateResourceManager("Search.Component.SF_BitSwitch");

			if (_propReadTag.ID.ToString() == e.Value)
				outputList.Add(new SearchResultItem(this, Name, "",
					lang.GetString("1")));

			if (_propWriteTag.ID.ToString() == e.Value)
				outputList.Add(new SearchResultItem(this, Name, "",
					lang.GetString("2")));

			lang.ReleaseAllResources();
		}

		/// <summary>
		/// With a valid refIndex, the new language copies that language's font size, style and both
		/// texts under the new font name. A negative refIndex gives a 12-point font and leaves the
		/// texts unchanged.
		/// </summary>
		protected override void OnCreateLanguage(int newIndex, int refIndex, String fontName)
		{
			base.OnCreateLanguage(newIndex, refIndex, fontName);

			if (refIndex >= 0)
			{
				_propFonts.Fonts[newIndex] = new Font(fontName, _propFonts.Fonts[refIndex].Size,
					_propFonts.Fonts[refIndex].Style);
				_propOnText.Text[newIndex] = _propOnText.Text[refIndex];
				_propOffText.Text[newIndex] = _propOffText.Text[refIndex];
			}
			else
			{
				_propFonts.Fonts[newIndex] = new Font(fontName, 12.0f);
			}
		}

		/// <summary>
		/// Only pictures with an ImageID set are listed, the off picture first.
		/// </summary>
		public override void GetRefImageID(ArrayList output)
		{
			base.GetRefImageID(output);

			if (_propOffPicture.ImageID != null)
				output.Add(_propOffPicture.ImageID);
			if (_propOnPicture.ImageID != null)
				output.Add(_propOnPicture.ImageID);
		}

		/// <summary>
		/// Returns two lines that name the read and write variables, leaving a name blank when it
		/// cannot be found. Without a designer host it returns an empty string.
		/// </summary>
		public override String GetHint()
		{
			String hint = "";
			if (DesignerHost != null)
			{
				VariableManager manager = (VariableManager)DesignerHost.Project.GetManager("VariableManager");
				Variable v = manager.GetVariable(_propReadTag.ID);
				if (v != null)
					hint = "Read: " + v.Name;
				else
					hint = "Read: ";

				v = manager.GetVariable(_propWriteTag.ID);
				if (v != null)
					hint += "\r\nWrite: " + v.Name;
				else
					hint += "\r\nWrite: ";
			}
			return hint;
		}
	}
}
