// Stand-in for DevExpress DevExpress.Utils.ImageCollection, written from this project's callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>A list of pictures of one size, filled from a form resource.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly List<Image> images = new List<Image>();
        private Size imageSize = new Size(16, 16);
        private Color transparentColor = Color.Empty;

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        /// <summary>Colour made transparent in pictures added afterwards.</summary>
        public Color TransparentColor
        {
            get { return transparentColor; }
            set { transparentColor = value; }
        }

        public List<Image> Images
        {
            get { return images; }
        }

        /// <summary>The pictures as one strip, cut into ImageSize pieces when set.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get
            {
                if (images.Count == 0)
                    return new ImageCollectionStreamer(null);
                Bitmap strip = new Bitmap(imageSize.Width * images.Count, imageSize.Height);
                using (Graphics g = Graphics.FromImage(strip))
                    for (int i = 0; i < images.Count; i++)
                        g.DrawImage(images[i], new Rectangle(i * imageSize.Width, 0, imageSize.Width, imageSize.Height));
                return new ImageCollectionStreamer(strip);
            }
            set
            {
                images.Clear();
                Image strip = value == null ? null : value.Strip;
                if (strip == null || imageSize.Width <= 0)
                    return;
                for (int x = 0; x + imageSize.Width <= strip.Width; x += imageSize.Width)
                {
                    Bitmap piece = new Bitmap(imageSize.Width, imageSize.Height);
                    using (Graphics g = Graphics.FromImage(piece))
                        g.DrawImage(strip, new Rectangle(0, 0, imageSize.Width, imageSize.Height), new Rectangle(x, 0, imageSize.Width, imageSize.Height), GraphicsUnit.Pixel);
                    AddImage(piece);
                }
            }
        }

        public void AddImage(Image image)
        {
            if (image != null && !transparentColor.IsEmpty && transparentColor.A != 0)
            {
                Bitmap bitmap = new Bitmap(image);
                bitmap.MakeTransparent(transparentColor);
                image = bitmap;
            }
            images.Add(image);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
