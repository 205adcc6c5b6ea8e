/*
 * Holds ten fonts and one content alignment, fills them from a single font or a Prop_Font, and
 * turns the alignment into StringFormat settings. It saves them as a 2000 marker, a font count,
 * the fonts and the alignment, and reads them back in the same order.
 */
using System.Drawing;

namespace Vallera.DalmeRio.Property
{
    public class Prop_MultiFont : IPersistentObject
    {
        /// <summary>
        /// Every slot starts as the same static default Font object, which all instances share
        /// until a slot is replaced.
        /// </summary>
        public Prop_MultiFont()
        {
            for (int i = 0; i < Fonts.Length; i++)
                Fonts[i] = _DefaultFont;
        }

        static Font _DefaultFont = new Font("新細明體", 12.0f);

        public Font[] Fonts = new Font[10];
        public ContentAlignment Align = ContentAlignment.MiddleCenter;

        public void SetAllFont(Font f)
        {
            for (int i = 0; i < Fonts.Length; i++)
                Fonts[i] = f;
        }

        public void SetAllFont(Font f, ContentAlignment align)
        {
            for (int i = 0; i < Fonts.Length; i++)
                Fonts[i] = f;
            Align = align;
        }

        /// <summary>
        /// Copies the one font of the Prop_Font into all slots and takes its alignment.
        /// </summary>
        public void FromPropFont(Prop_Font f)
        {
            for (int i = 0; i < Fonts.Length; i++)
                Fonts[i] = f.Font;
            Align = f.Align ;
        }

        /// <summary>
        /// The horizontal part of the alignment (Left, Center, Right) sets Alignment, and the
        /// vertical part (Top, Middle, Bottom) sets LineAlignment, as Near, Center or Far. A value
        /// outside these nine cases leaves format unchanged.
        /// </summary>
        public void AlignToStringFormat(StringFormat format)
        {
            switch (Align)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter :
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter :
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }
        }

        #region IPersistentObject 成員

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {            
            // The leading marker is read and ignored.
            reader.ReadInt32();
            int count = reader.ReadInt32();
            // Every stored font is read to keep the stream in step, but only the first
            // Fonts.Length are kept. For example, a count of 12 drops fonts 10 and 11, and a count
            // of 4 leaves slots 4–9 unchanged.
            for (int i = 0; i < count; i++)
            {
                Font f = reader.ReadFont();
                if (i < Fonts.Length)
                    Fonts[i] = f;
            }
            Align = (ContentAlignment)reader.ReadInt32();
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            // Writing Fonts.Length lets loading know how many fonts follow.
            writer.Write(Fonts.Length);
            for (int i = 0; i < Fonts.Length; i++)
                writer.Write(Fonts[i]);
            writer.Write((int)Align);
        }

        #endregion
    }
}
