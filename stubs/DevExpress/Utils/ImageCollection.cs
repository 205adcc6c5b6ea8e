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

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(this); }
            set
            {
                images.Clear();
                if (value != null)
                    foreach (Image image in value.Images)
                        AddImage(image);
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
