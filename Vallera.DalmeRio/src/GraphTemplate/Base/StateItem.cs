using System;
using System.Drawing;
using System.IO;

namespace Vallera.DalmeRio.GraphTemplate.Base
{
    /// <summary>
    /// One state picture of a template: name, state value, transparency, the image with its MD5
    /// and the stream the image was decoded from (kept open for the image's lifetime).
    /// </summary>
    public class StateItem : ICloneable
    {
        public string Name = "";
        public int StateValue;
        public bool UseTransparent;
        public Color TransparentColor = Color.White;
        public string ImageMD5;
        public Image Image;
        public Stream Stream;

        public StateItem()
        {
        }

        #region ICloneable 成员
        /// <summary>
        /// Copies the fields; the image and its stream are shared with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
