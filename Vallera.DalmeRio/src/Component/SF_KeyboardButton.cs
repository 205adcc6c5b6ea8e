/*
 * A design-time keyboard button. It holds property objects for button data, four value-keyed
 * states, surface, font and shadow. It saves and loads them in one fixed order and paints itself
 * from them. SetState sets the index that Paint uses. Any nonzero index selects the "on" colors
 * and border, and an in-range index also picks which state's image and text are drawn.
 * OnDisplayColorDepthChanged rewrites the stored colors for the current ColorType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio;


namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// This is private object to record button information.
    /// </summary>
    public class SF_KeyboardButton : SF_Component, IAttributeXml
    {
        public SF_KeyboardButton()
        {
            // The property objects must exist before InitialData runs, because it writes defaults
            // straight into them.
            _propKeyboardButton = new Prop_KeyboardButton();
            _propState = new Prop_State_2();
            _propSurface = new Prop_ButtonSurface();
            _propFont = new Prop_MultiFont();
            _propShadow = new Prop_Shadow();

            // MouseDown and MouseUp are the two events offered for this button in the event table.
            PropEventTable.AddEvent("MouseDown", new Prop_Event("MouseDown"));
            PropEventTable.AddEvent("MouseUp", new Prop_Event("MouseUp"));

            InitialData();
        }

        #region SaveToStream / LoadFromStream

        Prop_KeyboardButton _propKeyboardButton;
        public Prop_KeyboardButton PropKeyboardButton
        {
            get { return _propKeyboardButton; }
            set { _propKeyboardButton = value; }
        }

        Prop_State_2 _propState;
        public Prop_State_2 PropState
        {
            get { return _propState; }
            set { _propState = value; }
        }

        /// <summary>
        /// There is no setter, so the surface object created in the constructor stays the same for
        /// the component's life.
        /// </summary>
        Prop_ButtonSurface _propSurface;
        public Prop_ButtonSurface PropSurface
        {
            get { return _propSurface; }
        }

        Prop_MultiFont _propFont;
        public Prop_MultiFont PropFont
        {
            get { return _propFont; }
            set { _propFont = value; }
        }

        Prop_Shadow _propShadow;
        public Prop_Shadow PropShadow
        {
            get { return _propShadow; }
            set { _propShadow = value; }
        }


        /// <summary>
        /// if out editor create new item.
        /// </summary>
        private void InitialData()
        {
            _propKeyboardButton.SetValue(4);
            _propState.StateFormat = StateFormats.Value;
            // Creates four states, each matching exactly one value: for example, state 2 has
            // MinValue 2 and MaxValue 2. Text is black on white, the image transparent color is
            // black, and every text slot starts empty.
            for (int state = 0; state < 4; state++)
            {
                Prop_StateItem_2 item = new Prop_StateItem_2();
                item.MinValue = (uint)state;
                item.MaxValue = (uint)state;
                item.Text.ForeColor = Color.FromArgb(0, 0, 0);
                item.Text.BackColor = Color.FromArgb(255, 255, 255);
                item.Image.TransparentColor = Color.FromArgb(0, 0, 0);
                for (int n = 0; n < item.Text.Text.Length; n++)
                {
                    item.Text.Text[n] = "";
                }
                _propState.States.Add(item);
            }

            // A nonzero surface type makes Paint fill the background and draw a border for a new
            // button.
            _propSurface.SurfaceType = 3;
        }
        #endregion

        private void DrawImage(Graphics g, Rectangle rect, Prop_Image_2 image)
        {
            // Nothing is drawn when the first image ID is null or when the image manager has no
            // item for it.
            if (image.ImageID[0] == null)
            {
                return;
            }

            Vallera.DalmeRio.Project.ImageManager imgMgr = (Vallera.DalmeRio.Project.ImageManager)this.DesignerHost.Project.GetManager("ImageManager");
            ImageItem item = imgMgr.GetImageItem(image.ImageID[0]);
            if (item == null)
            {
                return;
            }

            //需複製一分來使用，不能從ImageManager直接指標拿來用
            //不然做MakeTransparent時，做出來結果會不對，因為影響到
            //ImageManager裡面的圖
            Image img = (Image)item.Image.Clone();

            if (image.UseTransparent)
            {
                ((Bitmap)img).MakeTransparent(ImageProcess.ColorConvert(image.TransparentColor, this.ColorType));
            }

            // By default the image is stretched over the whole rect. Only Normal mode shrinks the
            // target to the image's own size, centered on the component.
            Rectangle screenRect = new Rectangle(rect.Location, rect.Size);
            Rectangle imageRect = new Rectangle(0, 0, img.Width, img.Height);

            if (image.SizeMode == SizeModes.Normal)
            {
                // Centering uses the component's Width and Height. For example, with a 100x40
                // button, a 20x20 image and rect at 0,0: X = 0 + 50 - 10 = 40, Y = 0 + 20 - 10 =
                // 10.
                screenRect.X = rect.X + this.Width / 2 - img.Width / 2;
                screenRect.Y = rect.Y + this.Height / 2 - img.Height / 2;
                screenRect.Width = img.Width;
                screenRect.Height = img.Height;
            }

            //畫圖會做質變所以設為HighQuality會比較漂亮些
            System.Drawing.Drawing2D.PixelOffsetMode oldPixelMode = g.PixelOffsetMode;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.DrawImage(img, screenRect, imageRect, GraphicsUnit.Pixel);
            // The old pixel offset mode is put back, so later drawing on the same Graphics is not
            // affected.
            g.PixelOffsetMode = oldPixelMode;
        }

        private void DrawText(Graphics g, Rectangle rect, Prop_Text text)
        {
            // Only the first font and, below, only the first text entry are used for drawing.
            System.Drawing.Font f = _propFont.Fonts[0];
            System.Drawing.ContentAlignment align = _propFont.Align;

            if (text.BackTransparent == false)
            {
                Brush bk = new SolidBrush(ImageProcess.ColorConvert(text.BackColor, this.ColorType));
                g.FillRectangle(bk, rect);
                bk.Dispose();
            }

            //Draw Shadow of Text.
            if (_propShadow.IsUse)
            {
                // The shadow is the same text moved by Offset_X and Offset_Y. It is drawn first so
                // the main text, drawn next, lies on top of it.
                Point shadowLoc = new Point(rect.X + _propShadow.Offset_X, rect.Y + _propShadow.Offset_Y);
                Size shadowSize = rect.Size;
                Rectangle shadowRect = new Rectangle(shadowLoc, shadowSize);

                PartPainter.DrawText(g, text.Text[0], f, shadowRect, align, _propShadow.ShadowColor, this.ColorType);
            }

            //Draw Text of Text.
            PartPainter.DrawText(g, text.Text[0], f, rect, align, text.ForeColor, this.ColorType);
        }

        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            // Base data comes first, then the version number 1000, then the five property blocks.
            // OnLoadFromStream reads them in exactly this order, so any change here must be made
            // there too, or saved files will load wrongly.
            base.OnSaveToStream(writer, args);

            //version 
            writer.Write(1000);

            //button data
            _propKeyboardButton.SaveToStream(writer, args);

            //state
            _propState.SaveToStream(writer, args);

            //button surface
            _propSurface.SaveToStream(writer, args);

            //font
            _propFont.SaveToStream(writer, args);

            //shadow
            _propShadow.SaveToStream(writer, args);
        }

        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);

            //version
            reader.ReadInt32();

            //button data
            _propKeyboardButton.LoadFromStream(reader, args);

            //state
            _propState.LoadFromStream(reader, args);


            //button surface
            _propSurface.LoadFromStream(reader, args);
            
            //font
            _propFont.LoadFromStream(reader, args);

            //shadow
            _propShadow.LoadFromStream(reader, args);
        }

        public override string GetDefaultName()
        {
            return "KeyboardButton";
        }

		public override void SetState(int index)
		{
			// Paint treats 0 as "off" and any other value as "on". Indexes outside the state list
			// still count as "on" for colors and border.
			_stateIndex = index;
		}

        int _stateIndex;
		public override void Paint(DrawingEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
            Color[] colorArr = null;
            Point pos = new Point(0, 0);
            Size size = new Size(this.Width, this.Height);
            Rectangle rect = new Rectangle (pos, size);

            //draw surface 
            if (_propSurface.SurfaceType > 0)
            {
                //draw user's background color
                Color backClr = Color.Empty; 
                if (_stateIndex != 0)
                {
                    backClr = ImageProcess.ColorConvert(_propSurface.OnColor[0], this.ColorType);
                }
                else
                {
                    backClr = ImageProcess.ColorConvert(_propSurface.OffColor[0], this.ColorType);
                }
                Brush backBrush = new SolidBrush(backClr);
                g.FillRectangle(backBrush, rect);
                backBrush.Dispose();
            }




            //draw image and text
            int stateIdx = (_propKeyboardButton.Type != ButtonStateTypes.Single && _stateIndex >= 0 && _stateIndex < _propState.States.Count) ? _stateIndex : 0;
            Prop_StateItem_2 state = (Prop_StateItem_2)_propState.States[stateIdx];
            DrawImage(g, rect, state.Image);
            DrawText(g, rect, state.Text);

			//draw border
            if (_stateIndex != 0)
            {
                // The colors are copied so the conversion below changes only the copy passed to
                // the border, not the stored property colors.
                colorArr = new Color[_propSurface.OnColor.Length];
                _propSurface.OnColor.CopyTo(colorArr, 0);
            }
            else
            {
                colorArr = new Color[_propSurface.OffColor.Length];
                _propSurface.OffColor.CopyTo(colorArr, 0);
            }
            for (int i = 0; i < colorArr.Length; i++)
            {
                colorArr[i] = ImageProcess.ColorConvert(colorArr[i], this.ColorType);
            }

            //如果此按鈕不是Transparent
            if (_propSurface.SurfaceType != 0)
            {
                // Convert.ToBoolean maps any nonzero state index to true, which is the pressed
                // ("on") look of the border.
                DrawButtonBorder.DrawBorder(g, _propSurface.SurfaceType, rect, System.Convert.ToBoolean(_stateIndex), colorArr);
            }

        }

        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();

            // Stored colors are overwritten in place with their form for the current ColorType, so
            // later conversions start from already-converted values.
            _propShadow.ShadowColor= ImageProcess.ColorConvert(_propShadow.ShadowColor, this.ColorType);

            _propSurface.BackColor = ImageProcess.ColorConvert(_propSurface.BackColor, this.ColorType);
            // The loop bound comes from OffColor but also indexes OnColor, so OnColor must be at
            // least as long as OffColor.
            for (int i = 0; i < _propSurface.OffColor.Length; i++)
            {
                _propSurface.OffColor[i] = ImageProcess.ColorConvert(_propSurface.OffColor[i], this.ColorType);
                _propSurface.OnColor[i] = ImageProcess.ColorConvert(_propSurface.OnColor[i], this.ColorType);
            }

            foreach (Prop_StateItem_2 item in _propState.States)
            {
                item.Text.BackColor = ImageProcess.ColorConvert(item.Text.BackColor, this.ColorType);
                item.Text.ForeColor = ImageProcess.ColorConvert(item.Text.ForeColor, this.ColorType);
                item.Image.TransparentColor = ImageProcess.ColorConvert(item.Image.TransparentColor, this.ColorType);
            }
        }

        #region IAttributeXml 成員
        public System.IO.Stream GetXml()
        {
            // Returns the embedded XML resource stream. GetManifestResourceStream gives null if no
            // resource has this name.
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_KeyboardButton.KeyboardButtonXml.xml");
        }

        #endregion
    }
}
