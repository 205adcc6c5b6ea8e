// Stand-in for DevExpress DevExpress.Utils.ImageCollectionStreamer, written from this project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace DevExpress.Utils
{
    /// <summary>
    /// The pictures of an image collection as a form resource stores them: one strip of pictures
    /// side by side. In a .resx it is written as the base64 text of the strip (PNG), or empty for none.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ImageCollectionStreamer.Converter))]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(Image strip)
        {
            Strip = strip;
        }

        /// <summary>All pictures side by side, or null.</summary>
        internal Image Strip { get; private set; }

        /// <summary>Reads the streamer from the base64 text of a strip picture.</summary>
        public class Converter : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                string text = value as string;
                if (text == null)
                    return base.ConvertFrom(context, culture, value);
                text = text.Trim();
                if (text.Length == 0)
                    return new ImageCollectionStreamer(null);
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(text)))
                    return new ImageCollectionStreamer(new Bitmap(Image.FromStream(stream)));
            }
        }
    }
}
