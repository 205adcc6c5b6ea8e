/*
 * Stores a font and a content alignment, converts the alignment to StringFormat settings for text
 * drawing, and persists both as a version int, the font and the alignment as an int.
 */
using System;
using System.Drawing;

namespace Vallera.DalmeRio.Property{
    [Serializable()]
	public class Prop_Font:IPersistentObject{
		/// <summary>
		/// Every new instance starts out referencing this one shared Font object.
		/// </summary>
		private static Font _DefaultFont=new Font("Tahoma",12f);
		public Font Font=_DefaultFont;
		public ContentAlignment Align=ContentAlignment.MiddleCenter;

		public Prop_Font(){
		}

        /// <summary>
        /// The row of the alignment sets LineAlignment and the column sets Alignment, mapping
        /// Top/Left to Near, Middle/Center to Center and Bottom/Right to Far. For example,
        /// BottomLeft gives Alignment Near and LineAlignment Far. A value outside the nine cases
        /// leaves format unchanged.
        /// </summary>
        public void AlignToStringFormat(StringFormat format){

            switch (this.Align)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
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
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
            
            }
        }

		#region IPersistentObject Members

		/// <summary>
		/// Reads in the exact order SaveToStream writes: version, font, then alignment.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args) {
			int version=reader.ReadInt32();
			this.Font=reader.ReadFont();
			this.Align=(ContentAlignment)reader.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args) {
			// Writes 2000 as the version marker that LoadFromStream reads first.
			writer.Write(2000);		//EXE Version
			writer.Write(this.Font);
			writer.Write((int)Align);
		}
        #endregion
    }
}
