/*
 * A push-button component that shows an off or on look chosen by a stored state index, where 0
 * means off and any other value means on. Drawing uses a picture cache in _surfaceImage.
 * UpdateImage builds that cache from the project's image manager, and only Refresh or a
 * colour-depth change calls it. Paint then fills the surface, draws the cached picture, the
 * state's text with an optional shadow, and a border. All property objects are saved after the
 * base component in a fixed order, and loading reads them back in that same order.
 */
namespace Vallera.DalmeRio.Component
{
    using Vallera.DalmeRio;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Property;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;

    /// <summary>
    /// Class SF_ConnectButton.
    /// </summary>
    /// <remarks>This class contains the entire code as blue prints that are used to create contact push  button icon in the canvas.</remarks>
    public class SF_ConnectButton : SF_Component, IAttributeXml
    {
        /// <summary>
        /// Each state-dependent pair (text, picture) has one object for the off state and one for
        /// the on state; Paint and UpdateImage pick between them with _stateIndex.
        /// </summary>
        private Prop_ButtonSurface _propSurface;
        private Prop_MultiFont _propFonts;
        private Prop_Shadow _propShadow;
        private Prop_Text _propOnText;
        private Prop_Text _propOffText;
        private Prop_StaticPicture_2 _propOnPicture;
        private Prop_StaticPicture_2 _propOffPicture;
        private Prop_ConnectButton _propConnectButton;
        /// <summary>
        /// 表面渲染图片
        /// </summary>
        private Image _surfaceImage;
        /// <summary>
        /// 状态序号
        /// </summary>
        private int _stateIndex;

        /// <summary>
        /// SF_ConnectButton constructor is used to initialize the property forms and property values
        /// </summary>
        public SF_ConnectButton()
        {
            // Every property object is created here, so the getters and the persistence methods
            // never meet a null field unless a setter later assigns one.
            _propShadow = new Prop_Shadow();
            _propFonts = new Prop_MultiFont();
            _propSurface = new Prop_ButtonSurface();
            _propOnText = new Prop_Text();
            _propOffText = new Prop_Text();
            _propOnPicture = new Prop_StaticPicture_2();
            _propOffPicture = new Prop_StaticPicture_2();

            // Each language slot of both captions gets the same placeholder, so DrawText never
            // indexes a null string for any language.
            for (int i = 0; i < _propOnText.Text.Length; i++)
            {
                _propOnText.Text[i] = "Text";
            }
            for (int j = 0; j < _propOffText.Text.Length; j++)
            {
                _propOffText.Text[j] = "Text";
            }
            // A surface type of 3 is above zero, so Paint fills the background and draws a border
            // by default; 0 means no surface.
            _propSurface.SurfaceType = 3;

            _propConnectButton = new Prop_ConnectButton();
            // These two event entries are looked up by name again in OnLoadFromStream, so removing
            // them here would make that lookup fail after load.
            this.PropEventTable.AddEvent("MouseDown", new Prop_Event("MouseDown"));
            this.PropEventTable.AddEvent("MouseUp", new Prop_Event("MouseUp"));
        }

        /// <summary>
        /// 表面属性
        /// </summary>
        public Prop_ButtonSurface PropSurface
        {
            get { return _propSurface; }
        }
        /// <summary>
        /// 字体色彩
        /// </summary>
        public Prop_MultiFont PropFonts
        {
            get { return _propFonts; }
        }
        /// <summary>
        /// 阴影属性
        /// </summary>
        public Prop_Shadow PropShadow
        {
            get { return _propShadow; }
            set { _propShadow = value; }
        }
        /// <summary>
        /// 开标签属性
        /// </summary>
        public Prop_Text PropOnText
        {
            get { return _propOnText; }
            set { _propOnText = value; }
        }
        /// <summary>
        /// 关标签属性
        /// </summary>
        public Prop_Text PropOffText
        {
            get { return _propOffText; }
            set { _propOffText = value; }
        }
        /// <summary>
        /// 开状态静态图片属性
        /// </summary>
        public Prop_StaticPicture_2 PropOnPicture
        {
            get { return _propOnPicture; }
            set { _propOnPicture = value; }
        }
        /// <summary>
        /// 关状态静态图片属性
        /// </summary>
        public Prop_StaticPicture_2 PropOffPicture
        {
            get { return _propOffPicture; }
            set { _propOffPicture = value; }
        }
        /// <summary>
        /// 连接属性
        /// </summary>
        public Prop_ConnectButton PropConnectButton
        {
            get { return _propConnectButton; }
            set { _propConnectButton = value; }
        }

        /// <summary>
        /// The write order must match the read order in OnLoadFromStream exactly, because the
        /// stream carries no field names, only values in sequence.
        /// </summary>
        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream(writer, args);

            // Tag 2001 marks the layout with a multi-font block; the loader treats tag 2000 as the
            // layout that stored a single font instead.
            writer.Write(2001);
            _propSurface.SaveToStream(writer, args);
            _propFonts.SaveToStream(writer, args);
            _propShadow.SaveToStream(writer, args);
            _propOnText.SaveToStream(writer, args);
            _propOffText.SaveToStream(writer, args);
            _propOnPicture.SaveToStream(writer, args);
            _propOffPicture.SaveToStream(writer, args);
            _propConnectButton.SaveToStream(writer, args);
        }

        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            int chunkType = reader.ReadInt32();

            _propSurface.LoadFromStream(reader, args);
            // For a 2000 chunk the font block is a single Prop_Font, so it is read into a
            // temporary and turned into the multi-font property; any other tag reads the
            // multi-font block directly.
            if (chunkType == 2000)
            {
                Prop_Font font = new Prop_Font();

                font.LoadFromStream(reader, args);
                _propFonts.FromPropFont(font);
            }
            else
                _propFonts.LoadFromStream(reader, args);

            _propShadow.LoadFromStream(reader, args);
            _propOnText.LoadFromStream(reader, args);
            _propOffText.LoadFromStream(reader, args);
            _propOnPicture.LoadFromStream(reader, args);
            _propOffPicture.LoadFromStream(reader, args);
            _propConnectButton.LoadFromStream(reader, args);

            // After the base load has restored the event table, both entries get their names set
            // again, which also requires that both keys exist in the table.
            PropEventTable.GetEvent("MouseDown").Name = "MouseDown";
            PropEventTable.GetEvent("MouseUp").Name = "MouseUp";
        }
        /// <summary>
        /// Updates the state of the image.
        /// </summary>
        private void UpdateImage()
        {
            if (DesignerHost != null)
            {
                int langIndex = DesignerHost.Project.LangIndex;
            }
            // The previous cached bitmap is released before a new one is built, so repeated
            // refreshes do not keep old images alive.
            if (_surfaceImage != null)
            {
                _surfaceImage.Dispose();
                _surfaceImage = null;
            }
            // The picture follows the current state: index 0 takes the off picture, any other
            // index the on picture.
            Prop_StaticPicture_2 prop_StaticPicture_ = ((_stateIndex == 0) ? _propOffPicture : _propOnPicture);
            // Without a designer host or an image ID the cache stays null, and DrawImageSurface
            // then draws nothing.
            if (prop_StaticPicture_.ImageID != null && DesignerHost != null)
            {
                ImageManager imageManager = (ImageManager)DesignerHost.Project.GetManager("ImageManager");
                ImageItem imageItem = imageManager.GetImageItem(prop_StaticPicture_.ImageID);
                // An ID that the image manager no longer knows leaves the cache empty instead of
                // failing.
                if (imageItem == null)
                {
                    return;
                }
                // WMF images are skipped and leave the cache null. Other images are converted to
                // the component's colour type and cloned, so this component owns and disposes its
                // own copy.
                if (imageItem.Image.RawFormat.Guid != ImageFormat.Wmf.Guid)
                {
                    _surfaceImage = (Image)imageItem.ConvertImage(base.ColorType).Clone();
                    // The transparent key colour is converted to the same colour type as the
                    // bitmap, so it matches the converted pixel values.
                    if (prop_StaticPicture_.UseTransparent)
                    {
                        ((Bitmap)_surfaceImage).MakeTransparent(ImageProcess.ColorConvert(prop_StaticPicture_.TransparentColor, base.ColorType));
                    }
                }
            }
        }
        /// <summary>
        /// 取得语言下标
        /// </summary>
        /// <returns></returns>
        private int GetLanguageIndex()
        {
            // Falls back to language 0 when no designer host is attached, so drawing still works
            // outside a project.
            if (DesignerHost != null)
            {
                return DesignerHost.Project.LangIndex;
            }
            return 0;
        }
        /// <summary>
        /// Draws the specified text on the canvas.
        /// </summary>
        /// <param name="graph">Graphical Textual Output on the canvas.</param>
        /// <param name="text">text content.</param>
        /// <param name="origin">The origin points of the text located on the canvas.</param>
        private void DrawText(Graphics graph, Prop_Text text, Point origin)
        {
            // The background is filled first, then the shadow, then the text, so the text always
            // lies on top of its shadow.
            Brush brush;
            int langIndex = GetLanguageIndex();
            if (!text.BackTransparent)
            {
                brush = new SolidBrush(ImageProcess.ColorConvert(text.BackColor, base.ColorType));
                graph.FillRectangle(brush, origin.X, origin.Y, Width, Height);
                brush.Dispose();
            }
            // The language index selects both the caption and its font, so the Text and Fonts
            // arrays must each have an entry at that index.
            string str = text.Text[langIndex];
            Rectangle layoutRectangle = new Rectangle(origin.X, origin.Y, Width, Height);
            if (_propShadow.IsUse)
            {
                // The shadow is the same text in a copy of the layout box shifted by the shadow
                // offset; for example, offsets 2 and 3 at origin (0,0) draw it at (2,3) with the
                // same size.
                Rectangle rectangle2 = new Rectangle(layoutRectangle.Left + _propShadow.Offset_X, layoutRectangle.Top + _propShadow.Offset_Y, layoutRectangle.Width, layoutRectangle.Height);
                PartPainter.DrawText(graph, str, _propFonts.Fonts[langIndex], rectangle2, _propFonts.Align, _propShadow.ShadowColor, base.ColorType);
            }
            PartPainter.DrawText(graph, str, _propFonts.Fonts[langIndex], layoutRectangle, _propFonts.Align, text.ForeColor, base.ColorType);
        }
        /// <summary>
        /// Draw the image surface to contact push button.
        /// </summary>
        /// <param name="graph">Graphical Surface on the canvas.</param>
        /// <param name="origin">The origin points of the first colour and second colour.</param>
        public void DrawImageSurface(Graphics graph, Point origin)
        {
            // Returns without drawing when no picture has been cached, which happens until Refresh
            // has run UpdateImage.
            Rectangle rectangle = new Rectangle(origin.X, origin.Y, Width, Height);
            if (_surfaceImage == null)
            {
                return;
            }
            Prop_StaticPicture_2 propPicture = ((_stateIndex == 0) ? PropOffPicture : PropOnPicture);
            Rectangle srcRect = new Rectangle(0, 0, _surfaceImage.Width, _surfaceImage.Height);
            // In Normal mode the image keeps its own size and is centred: with a width of 100 and
            // an image 40 wide, X = 0 + 50 - 20 = 30. Every other mode stretches the image to the
            // full component.
            if (propPicture.SizeMode == SizeModes.Normal)
            {
                rectangle.X = origin.X + Width / 2 - _surfaceImage.Width / 2;
                rectangle.Y = origin.Y + Height / 2 - _surfaceImage.Height / 2;
                rectangle.Width = _surfaceImage.Width;
                rectangle.Height = _surfaceImage.Height;
            }
            // The caller's pixel offset mode is saved and restored, so the high-quality setting
            // applies only to this one image draw.
            PixelOffsetMode pixelOffsetMode = graph.PixelOffsetMode;
            graph.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graph.DrawImage(_surfaceImage, rectangle, srcRect, GraphicsUnit.Pixel);
            graph.PixelOffsetMode = pixelOffsetMode;
        }

        /// <summary>
        /// Sets the ontology of the state index to the front.
        /// </summary>
        /// <param name="index">The state index value.</param>
        public override void SetState(int index)
        {
            // Only the index is stored; the cached picture is not rebuilt here, so the previous
            // state's picture stays in use until the next Refresh.
            _stateIndex = index;
        }
        /// <summary>
        /// 取得默认名称
        /// </summary>
        /// <returns></returns>
        public override string GetDefaultName()
        {
            return "ConnectButton";
        }

        /// <summary>
        /// Stack instantiation and deallocation of newly initialized Picture memory.
        /// </summary>
        public override void Dispose()
        {
            // The cached bitmap belongs to this component and must be released before the base
            // cleanup runs.
            if (_surfaceImage != null)
            {
                _surfaceImage.Dispose();
            }
            _surfaceImage = null;
            base.Dispose();
        }
        /// <summary>
        /// Event after connect button style drawing on the canvas.
        /// </summary>
        /// <param name="e">Drawing Even Tty.</param>
        public override void Paint(DrawingEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Point origin = new Point(0, 0);
            // Any surface type above zero fills the whole component with the first colour of the
            // state's colour array.
            if (_propSurface.SurfaceType > 0)//不为无表面
            {
                Color color;
                if (_stateIndex != 0)
                {
                    color = ImageProcess.ColorConvert(PropSurface.OnColor[0], base.ColorType);
                }
                else
                {
                    color = ImageProcess.ColorConvert(PropSurface.OffColor[0], base.ColorType);
                }
                Brush brush = new SolidBrush(color);
                graphics.FillRectangle(brush, new Rectangle(origin, _Size));
                brush.Dispose();
            }
            DrawImageSurface(graphics, origin);
            Color[] borderColors;
            // The state selects both the caption and the border colours. The colours are copied
            // into a new array before conversion, so the stored OnColor and OffColor values are
            // left unchanged.
            if (_stateIndex == 0)
            {
                this.DrawText(graphics, _propOffText, origin);
                borderColors = new Color[this.PropSurface.OffColor.Length];
                this.PropSurface.OffColor.CopyTo(borderColors, 0);
                for (int i = 0; i < borderColors.Length; i++)
                {
                    borderColors[i] = ImageProcess.ColorConvert(borderColors[i], base.ColorType);
                }
            }
            else
            {
                this.DrawText(graphics, _propOnText, origin);
                borderColors = new Color[this.PropSurface.OnColor.Length];
                this.PropSurface.OnColor.CopyTo(borderColors, 0);
                for (int j = 0; j < borderColors.Length; j++)
                {
                    borderColors[j] = ImageProcess.ColorConvert(borderColors[j], base.ColorType);
                }
            }
            // The border is skipped only when the surface type is 0 and a picture is cached, so a
            // picture-only button is drawn without a frame.
            if (_propSurface.SurfaceType != 0 || _surfaceImage == null)
            {
                // Convert.ToBoolean turns any non-zero state index into true, which the border
                // painter receives as the on state.
                DrawButtonBorder.DrawBorder(graphics, _propSurface.SurfaceType, new Rectangle(origin, _Size), Convert.ToBoolean(_stateIndex), borderColors);
            }
        }

        public override void FreeResource()
        {
            if (_surfaceImage != null)
            {
                _surfaceImage.Dispose();
                _surfaceImage = null;
            }
            // Freeing resources also returns the button to its off state, so the next Paint shows
            // the off look.
            PropSurface.ButtonState = 0;
            _stateIndex = 0;
            base.FreeResource();
        }

        public override void Refresh()
        {
            // The picture cache is rebuilt before the base refresh, so the cached image is current
            // when the component is redrawn.
            UpdateImage();
            base.Refresh();
        }

        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();
            // The picture is rebuilt only if one was already cached, since its colours depend on
            // the new colour type.
            if (_surfaceImage != null)
            {
                UpdateImage();
            }
            // Unlike Paint, these conversions overwrite the stored colours in place, so each call
            // converts the values that are already stored.
            _propShadow.ShadowColor = ImageProcess.ColorConvert(_propShadow.ShadowColor, base.ColorType);
            _propSurface.BackColor = ImageProcess.ColorConvert(_propSurface.BackColor, base.ColorType);
            // OffColor's length drives both arrays, which requires OnColor to have at least as
            // many entries.
            for (int i = 0; i < _propSurface.OffColor.Length; i++)
            {
                _propSurface.OffColor[i] = ImageProcess.ColorConvert(_propSurface.OffColor[i], base.ColorType);
                _propSurface.OnColor[i] = ImageProcess.ColorConvert(_propSurface.OnColor[i], base.ColorType);
            }
            _propOnText.BackColor = ImageProcess.ColorConvert(_propOnText.BackColor, base.ColorType);
            _propOnText.ForeColor = ImageProcess.ColorConvert(_propOnText.ForeColor, base.ColorType);
            _propOffText.BackColor = ImageProcess.ColorConvert(_propOffText.BackColor, base.ColorType);
            _propOffText.ForeColor = ImageProcess.ColorConvert(_propOffText.ForeColor, base.ColorType);
        }
        /// <summary>
        /// set the font property in the right hand side property window.
        /// </summary>
        /// <param name="table">The values of the font properties that has beensetting up.</param>
        public override void SetProperty(Hashtable table)
        {
            base.SetProperty(table);
            // After the base class has handled the table, only the six keys below are applied
            // here; any other key is ignored.
            foreach (string current in table.Keys)
            {
                switch (current)
                {
                    // A single string from the table replaces the caption in every language slot.
                    case "Off_Text":
                        for (int langIndex = 0; langIndex < PropOffText.Text.Length; langIndex++)
                        {
                            PropOffText.Text[langIndex] = (string)table[current];
                        }
                        break;
                    case "Off_ForeColor":
                        // The value is parsed as hex ARGB; for example, "FFFF0000" becomes opaque
                        // red. A string that is not hex throws a FormatException.
                        PropOffText.ForeColor = Color.FromArgb(Convert.ToInt32((string)table[current], 0x10));
                        break;
                    case "Off_BackColor":
                        PropOffText.BackColor = Color.FromArgb(Convert.ToInt32((string)table[current], 0x10));
                        break;
                    case "On_Text":
                        for (int langIndex = 0; langIndex < PropOnText.Text.Length; langIndex++)
                        {
                            PropOnText.Text[langIndex] = (string)table[current];
                        }
                        break;
                    case "On_ForeColor":
                        PropOnText.ForeColor = Color.FromArgb(Convert.ToInt32((string)table[current], 0x10));
                        break;
                    case "On_BackColor":
                        PropOnText.BackColor = Color.FromArgb(Convert.ToInt32((string)table[current], 0x10));
                        break;
                }
            }
        }

        /// <summary>
        /// A new language slot copies the size and style of the reference language's font with the
        /// new face name, along with both captions. With no reference, it gets a 12-point font and
        /// its captions stay as they were.
        /// </summary>
        protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
        {
            base.OnCreateLanguage(newIndex, refIndex, fontName);
            if (refIndex >= 0)
            {
                _propFonts.Fonts[newIndex] = new Font(fontName, _propFonts.Fonts[refIndex].Size, _propFonts.Fonts[refIndex].Style);
                _propOnText.Text[newIndex] = _propOnText.Text[refIndex];
                _propOffText.Text[newIndex] = _propOffText.Text[refIndex];
            }
            else
                _propFonts.Fonts[newIndex] = new Font(fontName, 12F);
        }

        /// <summary>
        /// Returns the embedded resource stream, or null if no resource has that name; the caller
        /// is responsible for disposing the stream.
        /// </summary>
        public Stream GetXml()
        {
            return base.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_ConnectButton.ConnectButtonXml.xml");
        }

        /// <summary>
        /// Adds the off and on picture IDs after the base IDs; an ID used by both pictures is added
        /// twice.
        /// </summary>
        public override void GetRefImageID(ArrayList output)
        {
            base.GetRefImageID(output);
            if (_propOffPicture.ImageID != null)
                output.Add(_propOffPicture.ImageID);
            if (_propOnPicture.ImageID != null)
                output.Add(_propOnPicture.ImageID);
        }
    }
}
