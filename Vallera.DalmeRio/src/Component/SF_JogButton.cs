/*
 * A two-state jog button component: it keeps surface, font, shadow, text and picture properties
 * for an on and an off state, plus a function property carrying read and write tags, and paints
 * itself from whichever state is current. SetState stores the state index that Paint, UpdateImage
 * and DrawImageSurface read to choose on or off colors, text and picture. Refresh rebuilds the
 * cached surface image from the project's image manager before repainting, and FreeResource and
 * Dispose release it. Saving writes a format number and then each property group in a fixed order,
 * and loading reads them back in that order, with a branch for the older single-font layout.
 * Search, EnumerateTag, GetHint and GetRefImageID expose the tag and image IDs to project-wide
 * tools.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
    public class SF_JogButton : SF_Component, IAttributeXml
    {
        const int VERSION = 1000;

        #region property
        Prop_ButtonSurface _propSurface;
        public Prop_ButtonSurface PropSurface
        {
            get { return _propSurface; }
        }

        private Prop_MultiFont _propFonts;
        public Prop_MultiFont PropFonts
        {
            get { return _propFonts; }
        }

        private Prop_Shadow _propShadow;
        public Prop_Shadow PropShadow
        {
            get { return _propShadow; }
            set { _propShadow = value; }
        }

        private Prop_Text _propOnText;
        public Prop_Text PropOnText
        {
            get { return _propOnText; }
            set { _propOnText = value; }
        }

        private Prop_Text _propOffText;
        public Prop_Text PropOffText
        {
            get { return _propOffText; }
            set { _propOffText = value; }
        }

        private Prop_StaticPicture_2 _propOnPicture;
        public Prop_StaticPicture_2 PropOnPicture
        {
            get { return _propOnPicture; }
            set { _propOnPicture = value; }
        }

        private Prop_StaticPicture_2 _propOffPicture;
        public Prop_StaticPicture_2 PropOffPicture
        {
            get { return _propOffPicture; }
            set { _propOffPicture = value; }
        }

        private JogButtonProperties _propFunction;
        public JogButtonProperties PropFunction
        {
            get { return _propFunction; }
            set { _propFunction = value; }
        }
        #endregion

        /// <summary>
        /// Cached picture for the state that was current at the last UpdateImage; it stays null
        /// when there is no designer host, no image ID, no matching image item, or the image is a
        /// WMF. This component owns it and disposes it on rebuild, FreeResource and Dispose.
        /// </summary>
        private Image _surfaceImage;
        /// <summary>
        /// Zero selects the off properties; any other value selects the on properties.
        /// </summary>
        private int _stateIndex;

        public SF_JogButton()
        {
            _propShadow = new Prop_Shadow();
            _propFonts = new Prop_MultiFont();
            _propSurface = new Prop_ButtonSurface();
            _propOnText = new Prop_Text();
            _propOffText = new Prop_Text();
            _propOnPicture = new Prop_StaticPicture_2();
            _propOffPicture = new Prop_StaticPicture_2();

            // Each element of Text is one language slot, so every language starts with the same
            // default caption.
            for (int index = 0; index < _propOnText.Text.Length; ++index)
                _propOnText.Text[index] = "Text";
            for (int index = 0; index < _propOffText.Text.Length; ++index)
                _propOffText.Text[index] = "Text";

            // Any nonzero surface type makes Paint fill the background and draw a border.
            _propSurface.SurfaceType = 3;
            _propFunction = new JogButtonProperties();

            // Both events are registered here because OnLoadFromStream looks them up by these keys
            // after loading.
            PropEventTable.AddEvent("MouseDown", new Prop_Event("MouseDown"));
            PropEventTable.AddEvent("MouseUp", new Prop_Event("MouseUp"));
        }

        public override string GetDefaultName()
        {
            return "JogButton";
        }

        public override void Dispose()
        {
            if (_surfaceImage != null)
                _surfaceImage.Dispose();
            _surfaceImage = null;
            base.Dispose();
        }

        #region save_load
        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream(writer, args);
            // Format number read back in OnLoadFromStream, where values up to 2000 mean the older
            // single-font layout, so it must stay above 2000; the writes below must keep the same
            // order as the reads there.
            writer.Write(2001);
            _propSurface.SaveToStream(writer, args);
            _propFonts.SaveToStream(writer, args);
            _propShadow.SaveToStream(writer, args);
            _propOnText.SaveToStream(writer, args);
            _propOffText.SaveToStream(writer, args);
            _propOnPicture.SaveToStream(writer, args);
            _propOffPicture.SaveToStream(writer, args);
            _propFunction.SaveToStream(writer, args);
        }

        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            Int32 version = reader.ReadInt32();
            _propSurface.LoadFromStream(reader, args);
            if (version <= 2000)
            {
                // 舊版的字型性質
                Prop_Font font = new Prop_Font();
                font.LoadFromStream(reader, args);
                _propFonts.FromPropFont(font);
            }
            else
            {
                // 新版的多語系字型性質
                _propFonts.LoadFromStream(reader, args);
            }
            _propShadow.LoadFromStream(reader, args);
            _propOnText.LoadFromStream(reader, args);
            _propOffText.LoadFromStream(reader, args);
            _propOnPicture.LoadFromStream(reader, args);
            _propOffPicture.LoadFromStream(reader, args);
            _propFunction.LoadFromStream(reader, args);
            // Sets the names back to the fixed keys after loading; this relies on the constructor
            // having added both events.
            PropEventTable.GetEvent("MouseDown").Name = "MouseDown";
            PropEventTable.GetEvent("MouseUp").Name = "MouseUp";
        }
        #endregion

        public Stream GetXml()
        {
            // Embedded resource stream; GetManifestResourceStream returns null if no resource has
            // this name.
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_JogButton.ButtonXml.xml");
        }

        /// <summary>
        /// 調整surface image。
        /// </summary>
        private void UpdateImage()
        {
            // 判斷是 designer 或 runtime
            if (DesignerHost != null)
            {
                int languageIndex = DesignerHost.Project.LangIndex;
            }
            // The old image is disposed first, so each call leaves at most one cached image, or
            // none if it returns early below.
            if (_surfaceImage != null)
            {
                _surfaceImage.Dispose();
                _surfaceImage = null;
            }
            Prop_StaticPicture_2 picture = (_stateIndex == 0 ? _propOffPicture : _propOnPicture);
            // At runtime, with no designer host, the cache stays null and only colors, text and
            // border are painted.
            if (picture.ImageID == null || DesignerHost == null)
            {
                return;
            }
            // 讀取當時透碼狀態
            ImageManager imageManager = (ImageManager)DesignerHost.Project.GetManager("ImageManager");
            ImageItem image = imageManager.GetImageItem(picture.ImageID);

            if (image == null)
            {
                return;
            }

            // WMF images are skipped and leave the cache null; other images are converted to the
            // current color type and cloned so the cache has its own copy to dispose.
            if (image.Image.RawFormat.Guid != System.Drawing.Imaging.ImageFormat.Wmf.Guid)
            {
                _surfaceImage = (Image)(image.ConvertImage(ColorType).Clone());
                if (picture.UseTransparent)
                    ((Bitmap)_surfaceImage).MakeTransparent(ImageProcess.ColorConvert(picture.TransparentColor, ColorType));
            }
        }

        private int GetLanguageIndex()
        {
            // With no designer host, the first language slot is used.
            if (DesignerHost != null)
                return DesignerHost.Project.LangIndex;
            return 0;
        }

        private void DrawText(Graphics g, Prop_Text text, Point origin)
        {
            int languageIndex = GetLanguageIndex();
            // Unless transparent, the whole control area is filled with the text's back color
            // before the string is drawn.
            if (text.BackTransparent == false)
            {
                Brush brush = new SolidBrush(ImageProcess.ColorConvert(text.BackColor, ColorType));
                g.FillRectangle(brush, origin.X, origin.Y, Width, Height);
                brush.Dispose();
            }
            //draw string
            String s = text.Text[languageIndex];
            Rectangle rect = new Rectangle(origin.X, origin.Y, Width, Height);
            if (_propShadow.IsUse == true)
            {
                // The shadow is drawn first at the shadow offset so the main text lands on top;
                // for example, offsets 2 and 3 at origin (0,0) give a rectangle starting at (2,3)
                // with the control's size.
                Rectangle shadowRect = new Rectangle(rect.Left + _propShadow.Offset_X, rect.Top + _propShadow.Offset_Y, rect.Width, rect.Height);
                PartPainter.DrawText(g, s, _propFonts.Fonts[languageIndex], shadowRect, _propFonts.Align, _propShadow.ShadowColor, ColorType);
            }
            PartPainter.DrawText(g, s, _propFonts.Fonts[languageIndex], rect, _propFonts.Align, text.ForeColor, ColorType);
        }

        public void DrawImageSurface(Graphics g, Point origin)
        {
            // Defaults to the whole control, so the image is stretched to fit unless the size mode
            // is Normal.
            Rectangle rectTo = new Rectangle(origin.X, origin.Y, Width, Height);
            if (_surfaceImage == null)
                return;

            Prop_StaticPicture_2 picture = (_stateIndex == 0 ? PropOffPicture : PropOnPicture);

            Rectangle rectFrom = new Rectangle(0, 0, _surfaceImage.Width, _surfaceImage.Height);
            // Normal mode centers the image at its own size using integer division: a 100x40
            // control with a 60x20 image at origin (0,0) gives X = 50 - 30 = 20 and Y = 20 - 10 =
            // 10.
            if (picture.SizeMode == SizeModes.Normal)
            {
                rectTo.X = origin.X + Width / 2 - _surfaceImage.Width / 2;
                rectTo.Y = origin.Y + Height / 2 - _surfaceImage.Height / 2;
                rectTo.Width = _surfaceImage.Width;
                rectTo.Height = _surfaceImage.Height;
            }

            // The caller's PixelOffsetMode is saved and put back, so the Graphics object leaves
            // this method with its settings unchanged.
            PixelOffsetMode p = g.PixelOffsetMode;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.DrawImage(_surfaceImage, rectTo, rectFrom, GraphicsUnit.Pixel);
            g.PixelOffsetMode = p;
        }

        /// <summary>
        /// Only stores the index; the cached picture is rebuilt from it on the next Refresh, so
        /// until then Paint uses the new state's colors and text with the picture chosen at the
        /// last UpdateImage.
        /// </summary>
        public override void SetState(int index)
        {
            _stateIndex = index;
        }

        public override void Paint(DrawingEventArgs e)
        {
            Graphics g = e.Graphics;
            Point origin = new Point(0, 0);
            // The background is filled with the first entry of the OnColor or OffColor array for
            // the current state.
            if (_propSurface.SurfaceType > 0)
            {
                Color fillColor;
                if (_stateIndex != 0)
                    fillColor = ImageProcess.ColorConvert(PropSurface.OnColor[0], ColorType);
                else
                    fillColor = ImageProcess.ColorConvert(PropSurface.OffColor[0], ColorType);
                Brush brush = new SolidBrush(fillColor);
                g.FillRectangle(brush, new Rectangle(origin, _Size));
                brush.Dispose();
            }
            //image surface
            DrawImageSurface(g, origin);
            // text
            Color[] color;
            // Text is drawn after the image; the color array is a converted copy, so the arrays
            // stored in PropSurface are not changed by painting.
            if (_stateIndex != 0)
            {
                DrawText(g, _propOnText, origin);
                color = new Color[PropSurface.OnColor.Length];
                PropSurface.OnColor.CopyTo(color, 0);
                for (int index = 0; index < color.Length; ++index)
                    color[index] = ImageProcess.ColorConvert(color[index], ColorType);
            }
            else
            {
                DrawText(g, _propOffText, origin);
                color = new Color[PropSurface.OffColor.Length];
                PropSurface.OffColor.CopyTo(color, 0);
                for (int index = 0; index < color.Length; ++index)
                    color[index] = ImageProcess.ColorConvert(color[index], ColorType);
            }
            // With surface type 0 and a cached image, no border is drawn. With surface type 0 and
            // no image, the border is drawn only outside runtime mode, and a nonzero state index
            // makes Convert.ToBoolean pass true.
            if (_propSurface.SurfaceType != 0 || _surfaceImage == null)
            {
                if (_propSurface.SurfaceType == 0 && _surfaceImage == null && e.DrawMode == DrawMode.Runtime)
                    return;
                DrawButtonBorder.DrawBorder(g, _propSurface.SurfaceType, new Rectangle(origin, _Size), Convert.ToBoolean(_stateIndex), color);
            }
        }

        public override void FreeResource()
        {
            if (_surfaceImage != null)
            {
                _surfaceImage.Dispose();
                _surfaceImage = null;
            }
            // Also returns the button to the off state.
            PropSurface.ButtonState = 0;
            _stateIndex = 0;
            base.FreeResource();
        }

        public override void Refresh()
        {
            UpdateImage();
            base.Refresh();
        }

        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();
            // The image is rebuilt only if one was cached. The stored colors are then converted in
            // place, and the loop uses OffColor.Length for both arrays, so OnColor must be at
            // least that long.
            if (_surfaceImage != null)
                UpdateImage();
            _propShadow.ShadowColor = ImageProcess.ColorConvert(_propShadow.ShadowColor, ColorType);
            _propSurface.BackColor = ImageProcess.ColorConvert(_propSurface.BackColor, ColorType);
            for (int index = 0; index < _propSurface.OffColor.Length; ++index)
            {
                _propSurface.OffColor[index] = ImageProcess.ColorConvert(_propSurface.OffColor[index], ColorType);
                _propSurface.OnColor[index] = ImageProcess.ColorConvert(_propSurface.OnColor[index], ColorType);
            }
            _propOnText.BackColor = ImageProcess.ColorConvert(_propOnText.BackColor, ColorType);
            _propOnText.ForeColor = ImageProcess.ColorConvert(_propOnText.ForeColor, ColorType);
            _propOffText.BackColor = ImageProcess.ColorConvert(_propOffText.BackColor, ColorType);
            _propOffText.ForeColor = ImageProcess.ColorConvert(_propOffText.ForeColor, ColorType);
        }

        #region SetProperty

        // 設定屬性
        public override void SetProperty(Hashtable table)
        {
            base.SetProperty(table);
            // Keys other than the six below are ignored. Color values are hex strings passed to
            // Color.FromArgb as ARGB: "FF0000FF" gives alpha FF and blue FF, while a six-digit
            // "FF0000" gives red FF with alpha 0. A non-hex string makes Convert.ToInt32 throw.
            foreach (String key in table.Keys)
            {				
                switch(key)
                {
                    case "Off_Text":					
                        // The one text value is copied into every language slot.
                        for ( int i = 0 ; i < PropOffText.Text.Length ; i++)
                        {
                            PropOffText.Text[i] =(String)table[key];
                        }									
                        break;

                    case "Off_ForeColor":
                        PropOffText.ForeColor = Color.FromArgb(System.Convert.ToInt32((String)table[key], 16));
                        break;

                    case "Off_BackColor":
                        PropOffText.BackColor = Color.FromArgb(System.Convert.ToInt32((String)table[key], 16));
                        break;

                    case "On_Text":					
                        for ( int i = 0 ; i < PropOnText.Text.Length ; i++)
                        {
                            PropOnText.Text[i] =(String)table[key];
                        }					
                        break;
					
                    case "On_ForeColor":
                        PropOnText.ForeColor = Color.FromArgb(System.Convert.ToInt32((String)table[key], 16));
                        break;

                    case "On_BackColor":
                        PropOnText.BackColor = Color.FromArgb(System.Convert.ToInt32((String)table[key], 16));
                        break;
                }
            }
        }
        #endregion

        public override void EnumerateTag(Vallera.DalmeRio.EnumerateTagType type, System.Collections.ArrayList output)
        {
            base.EnumerateTag(type, output);
            // The read tag ID is added first, then the write tag ID.
            output.Add(_propFunction.PropReadTag.ID);
            output.Add(_propFunction.PropWriteTag.ID);
        }

        public override  void Search(SearchArgument e, ArrayList outputList)
        {
            base.Search(e, outputList);
            // Only variable searches are answered here; the base class handles the other search
            // types first.
            if (e.Type != SearchType.Variable)
            {
                return;
            }
			
            IResourceService resourceService = (IResourceService)Vallera.DalmeRio.Service.ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager resources=resourceService.CreateResourceManager("Search.Component.SF_JogButton");
				
            /* 搜尋Read位址 */
            if (_propFunction.PropReadTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resources.GetString("1")));
            }
            /* 搜尋Write位址 */ 
            if (_propFunction.PropWriteTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resources.GetString("2")));
            }

            // The resource manager is released once both comparisons have been made.
            resources.ReleaseAllResources();
        }

        protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
        {
            base.OnCreateLanguage(newIndex, refIndex, fontName);
            // A new language copies the font size, style and both texts from the reference
            // language but uses the given font name; with a negative refIndex only a 12-point font
            // is set and the text slots keep their current values.
            if (refIndex >= 0)
            {
                PropFonts.Fonts[newIndex] = new Font(fontName, PropFonts.Fonts[refIndex].Size, PropFonts.Fonts[refIndex].Style);
                _propOnText.Text[newIndex] = _propOnText.Text[refIndex];
                _propOffText.Text[newIndex] = _propOffText.Text[refIndex];
            }
            else
            {
                PropFonts.Fonts[newIndex] = new Font(fontName, 12);
            }
        }

        public override void GetRefImageID(ArrayList output)
        {
            base.GetRefImageID(output);
            // Null IDs are skipped; the off picture is listed before the on picture, and an ID
            // used by both is added twice.
            if (_propOffPicture.ImageID != null)
                output.Add(_propOffPicture.ImageID);
            if (_propOnPicture.ImageID != null)
                output.Add(_propOnPicture.ImageID);
        }

        public override string GetHint()
        {
            string retval = "";
            // Without a designer host the hint is empty; otherwise it has a Read line and a Write
            // line, each left without a name when the variable manager has no variable for that
            // tag ID.
            if (DesignerHost != null)
            {
                Vallera.DalmeRio.Project.F7000.VariableManager VarManager = (Vallera.DalmeRio.Project.F7000.VariableManager)DesignerHost.Project.GetManager("VariableManager");
                Vallera.DalmeRio.Project.F7000.Variable rv = VarManager.GetVariable(_propFunction.PropReadTag.ID);
                if (rv != null)
                    retval = "Read: " + rv.Name;
                else
                    retval = "Read: ";
                Vallera.DalmeRio.Project.F7000.Variable wv = VarManager.GetVariable(_propFunction.PropWriteTag.ID);
                if (wv != null)
                    retval += "\r\nWrite: " + wv.Name;
                else
                    retval += "\r\nWrite: ";
            }
            return retval;
        }
    }
}
