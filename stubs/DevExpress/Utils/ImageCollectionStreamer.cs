// Stand-in for DevExpress DevExpress.Utils.ImageCollectionStreamer, written from this project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>The pictures of an image collection as a form resource stores them.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        private readonly List<Image> images = new List<Image>();

        public ImageCollectionStreamer()
        {
        }

        public ImageCollectionStreamer(ImageCollection collection)
        {
            images.AddRange(collection.Images);
        }

        internal List<Image> Images
        {
            get { return images; }
        }
    }
}
