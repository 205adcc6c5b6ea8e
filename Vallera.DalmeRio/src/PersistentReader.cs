/*
 * BinaryReader extended with readers for drawing values, GUIDs and length-prefixed images. ReadTo
 * hands the reader to an IPersistentObject so it can load itself. Each method consumes fields in a
 * fixed order, so the data must have been written in that same order and width.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// 有效序列化的讀取者
    /// </summary>
    public class PersistentReader:BinaryReader 
    {
        public PersistentReader(Stream stream)
            : base(stream)
        { 

        }
        public PersistentReader(Stream stream,System.Text.Encoding encoding)
            :base (stream,encoding)
        { }
         /// <summary>
       /// 讀取顏色物件
       /// </summary>
       /// <returns></returns>
        public Color ReadColor()
        {
            // Reads one Int32 and treats it as a packed ARGB value.
            return System.Drawing.Color.FromArgb(this.ReadInt32());
        }
        /// <summary>
        /// 讀取字型
        /// </summary>
        /// <returns></returns>
        public Font ReadFont()
        {
            // Layout is a length-prefixed string for the family name, a Single for the size and an
            // Int32 for the style flags.
            string name = this.ReadString();
            float size = this.ReadSingle();
            FontStyle style = (FontStyle)(this.ReadInt32());

            return new Font(name,size,style);
        }
         /// <summary>
       /// 讀取點
       /// </summary>
       /// <returns></returns>
        public Point ReadPoint()
        {
            // C# evaluates arguments left to right, so the first Int32 is X and the second is Y;
            // the same holds for the other pair and rectangle readers.
            return new Point(ReadInt32(), ReadInt32());
        }

        /// <summary>
        /// 讀取PointF
        /// </summary>
        /// <returns></returns>
        public PointF ReadPointF()
        {
            return new PointF(ReadSingle(), ReadSingle());
        }

         /// <summary>
       /// 讀取寬度與高度
       /// </summary>
       /// <returns></returns>
        public Size ReadSize()
        {
            return new Size(ReadInt32(), ReadInt32());
        }

         /// <summary>
       /// 讀取寬度與高度
       /// </summary>
       /// <returns></returns>
        public SizeF ReadSizeF()
        {
            return new SizeF(ReadSingle(), ReadSingle());
        }
        /// <summary>
       /// 讀取矩形
       /// </summary>
       /// <returns></returns>
        public Rectangle ReadRectangle()
        {
            // Order is X, Y, width, height.
            return new Rectangle(this.ReadInt32(), this.ReadInt32(), this.ReadInt32(), this.ReadInt32());
        }

        /// <summary>
        /// 讀取矩形
        /// </summary>
        /// <returns></returns>
        public RectangleF ReadRectangleF()
        {
            return new RectangleF(this.ReadSingle(), this.ReadSingle(), this.ReadSingle(), this.ReadSingle());
        }

        /// <summary>
       /// 讀取Guid
       /// </summary>
       /// <returns></returns>
        public Guid ReadGuid()
        {
            // Consumes exactly 16 bytes; if fewer remain in the stream, the Guid constructor
            // throws.
            return new Guid(ReadBytes(16));
        }
       /// <summary>
       /// 讀取一個圖形，先讀取圖形長度，然後讀取圖形內容
       /// </summary>
       /// <returns></returns>
       public Image ReadImage()
       {
           // An image record is an Int64 byte count followed by that many bytes, and a count of 0
           // yields null; for example, a count of 2048 reads the next 2048 bytes as image data.
           long length = ReadInt64();
           if (length == 0)
               return null;
           // The MemoryStream is left open because GDI+ needs the source stream for the life of an
           // image created from it.
           MemoryStream stream = new MemoryStream(ReadBytes((int)length));


           return Image.FromStream(stream);
       }
       public Image ReadImage(ref Stream stream)
       {
           long length = ReadInt64();
           if (length == 0)
               return null;
           MemoryStream ms = new MemoryStream(ReadBytes((int)length));
           // Hands the buffer stream to the caller, who can keep it alongside the image or close
           // it later.
           stream = ms;

           return Image.FromStream(ms);
       }
       /// <summary>
       /// 取出物件的所需參數，並要求物件進行載入
       /// </summary>
       /// <param name="instance"></param>
       /// <param name="arg"></param>
       public void ReadTo(IPersistentObject instance, PersistentArgs arg)
       {
           instance.LoadFromStream(this, arg);
       }


    }
}
