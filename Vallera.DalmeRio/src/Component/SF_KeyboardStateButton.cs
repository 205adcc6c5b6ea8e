/*
 * Designer component for a keyboard state button with four predefined states. The constructor
 * creates the property objects, registers MouseDown and MouseUp events and fills defaults. Paint
 * fills the surface with the on or off color chosen by the index set through SetState, draws the
 * first state's image and text, then the border. Saving writes a 1001 version stamp and the
 * property objects in fixed order; loading an older stream rebuilds the keyboard-state property
 * from the legacy keyboard-button property. OnDisplayColorDepthChanged reconverts every stored
 * color to the current color type.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
    public class SF_KeyboardStateButton : SF_Component, IAttributeXml
    {
        /// <summary>
        /// Saved last and loaded only from streams at version 1001 or later; otherwise rebuilt from
        /// _propKeyboardButton.
        /// </summary>
        private Prop_KeyBoardStateButton _propKeyboardStateButton = null;
        /// <summary>
        /// Still saved and loaded at every version, and the only source for the fallback values
        /// when an older stream is loaded.
        /// </summary>
        private Prop_KeyboardButton _propKeyboardButton;//for version 1000以下的compatible用
        private Prop_State_2 _propState = null;
        private Prop_ButtonSurface _propSurface = null;
        private Prop_MultiFont _propFont = null;
        private Prop_Shadow _propShadow = null;
        /// <summary>
        /// Zero means off: Paint picks OffColor and passes false to the border; any other value
        /// picks OnColor and passes true.
        /// </summary>
        private int _stateIndex = 0;
        //============================
        // Constructed Function
        //============================
        public SF_KeyboardStateButton()
            : base()
        {
            _propKeyboardStateButton = new Prop_KeyBoardStateButton();
            _propKeyboardButton = new Prop_KeyboardButton();
            _propState = new Prop_State_2();
            _propSurface = new Prop_ButtonSurface();
            _propFont = new Prop_MultiFont();
            _propShadow = new Prop_Shadow();
            this.PropEventTable.AddEvent("MouseDown", new Prop_Event("MouseDown"));
            this.PropEventTable.AddEvent("MouseUp", new Prop_Event("MouseUp"));
            InitialData();
        }
        //============================
        // Properties
        //============================
        public Prop_KeyBoardStateButton PropKeyBoardStateButton
        {
            get { return _propKeyboardStateButton; }
            set { _propKeyboardStateButton = value; }
        }
        public Prop_KeyboardButton PropKeyboardButton
        {
            get { return _propKeyboardButton; }
            set { _propKeyboardButton = value; }
        }
        public Prop_State_2 PropState
        {
            get { return _propState; }
            set { _propState = value; }
        }
        public Prop_ButtonSurface PropSurface
        {
            get { return _propSurface; }
        }
        public Prop_MultiFont PropFont
        {
            get { return _propFont; }
            set { _propFont = value; }
        }
        public Prop_Shadow PropShadow
        {
            get { return _propShadow; }
            set { _propShadow = value; }
        }
        private void InitialData()
        {
            _propKeyboardButton.SetValue(4);
            _propState.StateFormat = StateFormats.Boolean;
            // Creates four states whose MinValue and MaxValue are equal, so state i covers exactly
            // value i (0, 1, 2, 3).
            for (int i = 0; i < 4; i++)
            {
                Prop_StateItem_2 finalstate = new Prop_StateItem_2();
                finalstate.MinValue = (uint)i;
                finalstate.MaxValue = (uint)i;
                finalstate.Text.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                finalstate.Text.BackColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
                finalstate.Image.TransparentColor = Color.FromArgb(0x0, 0x0, 0x0);
                // Clears every entry of the text array, so all four states start with empty
                // strings.
                for (int j = 0; j < finalstate.Text.Text.Length; j++)
                {
                    finalstate.Text.Text[j] = "";
                }
                _propState.States.Add(finalstate);
            }
            // A non-zero surface type makes Paint fill the surface and draw the border by default.
            _propSurface.SurfaceType = 3;
        }
        private void DrawImage(Graphics g, Rectangle rect, Prop_Image_2 image)
        {
            // Only the first image slot is used; drawing is skipped when it is empty or the
            // project's ImageManager has no such item.
            if (image.ImageID[0] == null)
                return;
            ImageManager imageManager = (ImageManager)base.DesignerHost.Project.GetManager("ImageManager");
            ImageItem imageitem = imageManager.GetImageItem(image.ImageID[0]);
            if (imageitem == null)
                return;
            // Works on a clone so MakeTransparent changes a copy, not the image held by the
            // ImageManager.
            Image im = (Image)imageitem.Image.Clone();

            if (image.UseTransparent)
            {
                ((Bitmap)im).MakeTransparent(ImageProcess.ColorConvert(image.TransparentColor, this.ColorType));
            }
            Rectangle drawRect = new Rectangle(rect.Location, rect.Size);
            Rectangle srcRect = new Rectangle(0, 0, im.Width, im.Height);
            // Normal mode draws the image at natural size centered on the control; e.g. a 100x40
            // control, a 20x10 image and rect at 0,0 give drawRect (40, 15, 20, 10). Other modes
            // stretch the image into rect.
            if (image.SizeMode == SizeModes.Normal)
            {
                drawRect.X = rect.X + (this.Width / 2) - (im.Width / 2);
                drawRect.Y = rect.Y + (this.Height / 2) - (im.Height / 2);
                drawRect.Width = im.Width;
                drawRect.Height = im.Height;
            }

            // The previous PixelOffsetMode is restored after drawing, so later drawing on g is
            // unaffected.
            PixelOffsetMode LastCOmpositing = g.PixelOffsetMode;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.DrawImage(im, drawRect, srcRect, GraphicsUnit.Pixel);
            g.PixelOffsetMode = LastCOmpositing;
        }
        private void DrawText(Graphics g, Rectangle rect, Prop_Text text)
        {
            // Only the first font and, below, the first text entry are drawn.
            Font font = _propFont.Fonts[0];
            ContentAlignment align = _propFont.Align;
            if (!text.BackTransparent)
            {
                Brush brush = new SolidBrush(ImageProcess.ColorConvert(text.BackColor, this.ColorType));
                g.FillRectangle(brush, rect);
                brush.Dispose();
            }
            // The shadow is drawn first at the offset position, so the main text paints over it.
            if (_propShadow.IsUse == true)
            {
                Point pos = new Point(rect.X + _propShadow.Offset_X, rect.Y + _propShadow.Offset_Y);
                Size size = rect.Size;
                Rectangle shadowRect = new Rectangle(pos, size);
                PartPainter.DrawText(g, text.Text[0], font, shadowRect, align, _propShadow.ShadowColor, base.ColorType);
            }
            PartPainter.DrawText(g, text.Text[0], font, rect, align, text.ForeColor, base.ColorType);
        }

        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream(writer, args);
            // Version stamp; the order of the property writes below must match OnLoadFromStream.
            writer.Write(1001);
            _propKeyboardButton.SaveToStream(writer, args);
            _propState.SaveToStream(writer, args);
            _propSurface.SaveToStream(writer, args);
            _propFont.SaveToStream(writer, args);
            _propShadow.SaveToStream(writer, args);
            _propKeyboardStateButton.SaveToStream(writer, args);
        }

        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            int version = reader.ReadInt32();
            _propKeyboardButton.LoadFromStream(reader, args);
            _propState.LoadFromStream(reader, args);
            _propSurface.LoadFromStream(reader, args);
            _propFont.LoadFromStream(reader, args);
            _propShadow.LoadFromStream(reader, args);
            // Streams older than 1001 lack this block, so Type is copied from the legacy property
            // and StateCount is the length of its ButtonCode array.
            if (version >= 1001)
            {
                _propKeyboardStateButton.LoadFromStream(reader, args);
            }
            else
            {
                _propKeyboardStateButton = new Prop_KeyBoardStateButton();
                _propKeyboardStateButton.Type = _propKeyboardButton.Type;
                _propKeyboardStateButton.StateCount = _propKeyboardButton.ButtonCode.Length;
            }
        }

        public override string GetDefaultName()
        {
            return "KeyboardStateButton";
        }
        /// <summary>
        /// Only stores the index; no repaint is triggered here.
        /// </summary>
        public override void SetState(int index)
        {
            _stateIndex = index;
        }
        public override void Paint(DrawingEventArgs e)
        {
            Graphics g = e.Graphics;
            Color[] surfaceColor = null;
            Point p = new Point(0, 0);
            System.Drawing.Size size = new System.Drawing.Size(this.Width, this.Height);
            Rectangle rect = new Rectangle(p, size);
            //Draw Button Surface
            if (_propSurface.SurfaceType > 0)
            {
                Color c = Color.Empty;
                if (_stateIndex != 0)
                {
                    c = ImageProcess.ColorConvert(_propSurface.OnColor[0], this.ColorType);
                }
                else
                {
                    c = ImageProcess.ColorConvert(_propSurface.OffColor[0], this.ColorType);
                }
                Brush br = new SolidBrush(c);
                g.FillRectangle(br, rect);
                br.Dispose();
            }
            // Only state 0's image and text are drawn whatever _stateIndex is; the index changes
            // only the surface fill and border.
            Prop_StateItem_2 stateItem = (Prop_StateItem_2)_propState.States[0];
            DrawImage(g, rect, stateItem.Image);
            DrawText(g, rect, stateItem.Text);

            // Copies the colors so the display conversion below does not change the stored surface
            // colors.
            if (_stateIndex != 0)
            {
                surfaceColor = new Color[_propSurface.OnColor.Length];
                _propSurface.OnColor.CopyTo(surfaceColor, 0);
            }
            else
            {
                surfaceColor = new Color[_propSurface.OffColor.Length];
                _propSurface.OffColor.CopyTo(surfaceColor, 0);
            }
            for (int j = 0; j < surfaceColor.Length; j++)
            {
                surfaceColor[j] = ImageProcess.ColorConvert(surfaceColor[j], this.ColorType);
            }
            if (_propSurface.SurfaceType != 0)
            {
                DrawButtonBorder.DrawBorder(g, _propSurface.SurfaceType, rect, Convert.ToBoolean(_stateIndex), surfaceColor);
            }
        }
        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();
            // Unlike Paint, this converts the stored colors in place; the loop runs over
            // OffColor's length and indexes OnColor with the same index.
            _propShadow.ShadowColor = ImageProcess.ColorConvert(_propShadow.ShadowColor, this.ColorType);
            _propSurface.BackColor = ImageProcess.ColorConvert(_propSurface.BackColor, this.ColorType);
            for (int i = 0; i < _propSurface.OffColor.Length; i++)
            {
                _propSurface.OffColor[i] = ImageProcess.ColorConvert(_propSurface.OffColor[i], this.ColorType);
                _propSurface.OnColor[i] = ImageProcess.ColorConvert(_propSurface.OnColor[i], this.ColorType);
            }

            foreach (Prop_StateItem_2 si in _propState.States)
            {
                si.Text.BackColor = ImageProcess.ColorConvert(si.Text.BackColor, this.ColorType);
                si.Text.ForeColor = ImageProcess.ColorConvert(si.Text.ForeColor, this.ColorType);
                si.Image.TransparentColor = ImageProcess.ColorConvert(si.Image.TransparentColor, this.ColorType);
            }
        }

        public Stream GetXml()
        {
            // GetManifestResourceStream returns null when no resource has this name.
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_KeyboardStateButton.KeyboardStateButtonXml.xml");
        }
    }                                
}
