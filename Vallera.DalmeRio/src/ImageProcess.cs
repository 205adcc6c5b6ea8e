/*
 * Static image helpers for drawing and storage. DrawTranslucent paints an image with its alpha
 * scaled. The ColorConvert overloads reduce a whole bitmap or a single colour to a coarser
 * palette, using the RColor, GColor and BColor tables for 8-bit colour and GrayTable for 4-bit
 * grey. The bitmap converters read and write raw 32-bit ARGB pixels through locked memory.
 * CalculateMD5 turns an image or stream into a hex digest, and ImageCompare checks two bitmaps for
 * equal size, format and pixels.
 */
using System;
using System.Drawing;
using System.IO;
using DevExpress.XtraEditors;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace Vallera.DalmeRio
{ 
	/// <summary>
	/// 提供圖像處理函式
	/// </summary>
	public class ImageProcess
	{
		private ImageProcess()
		{
		}

        /// <summary>
        /// The matrix leaves red, green and blue unchanged and multiplies each pixel's alpha by
        /// OpacityValue, so 0.5 draws an opaque pixel at half opacity and 1 draws the image as it
        /// is; the image keeps its own size at (x, y).
        /// </summary>
        public static void DrawTranslucent(Graphics g, Image image, int x, int y, float OpacityValue)
        {
            //宣告色調矩陣
            float[][] ptsArray =
			{ 
	 			new float[]{ 1, 0, 0, 0, 0 },
	 			new float[]{ 0, 1, 0, 0, 0 },
				new float[]{ 0, 0, 1, 0, 0 },
				new float[]{ 0, 0, 0, OpacityValue, 0 },
				new float[]{ 0, 0, 0, 0, 1 }
			};
            //定義色彩調整類別，設定類別的ColorMatrix 屬性為color matrix
            ColorMatrix clrMatrix = new ColorMatrix(ptsArray);

            //設定影像屬性
            ImageAttributes imgAttributes = new ImageAttributes();
            //設定物件為色彩矩陣
            imgAttributes.SetColorMatrix(clrMatrix);
            //依原始圖片比率,使用定義的影像屬性,繪製real影像
            g.DrawImage(image, new Rectangle(x, y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttributes);
        }

        /// <summary>
        /// Red and green are cut to 8 levels by value / 32, which maps 0–255 to index 0–7; for
        /// example, 200 becomes RColor[6] = 223.
        /// </summary>
        static int[] RColor = { 0, 63, 95, 127, 159, 190, 223, 255 };
        static int[] GColor = { 0, 63, 95, 127, 159, 190, 223, 255 };
        /// <summary>
        /// Blue has only 4 levels, indexed by value / 64, so 200 becomes BColor[3] = 255; 8 × 8 × 4
        /// levels gives 256 colours in all.
        /// </summary>
        static int[] BColor = { 0, 111, 174, 255 };
        /// <summary>
        /// Sixteen grey levels 17 apart, indexed by a 0–255 luminance divided by 16.
        /// </summary>
        static int[] GrayTable = { 0, 17, 34, 51,
						68, 85, 102,119,
						136,153,170,187,
						204,221,238, 255};
        /// <summary>
        /// 轉換影像成指定色階
        /// </summary>
        /// <param name="srcBmp">來源影像</param>
        /// <param name="type">色彩深度</param>
        /// <returns>轉換後之影像</returns>
        public static Bitmap ColorConvert(Bitmap srcBmp, ColorDepth type)
        {
            // The 16-, 24- and 32-bit depths all become a plain 32bpp ARGB copy; only 8-bit colour
            // and 4-bit grey change pixel values.
            switch (type)
            {
                case ColorDepth.Color_16:
                case ColorDepth.Color_24:
                case ColorDepth.Color_32:
                    return Convert_16bit(srcBmp);
                case ColorDepth.Color_8:
                    return Convert_256(srcBmp);
                case ColorDepth.Gray_4:
                    return Convert_Gray16(srcBmp);
            }
            // A depth not listed above returns null instead of a bitmap.
            return null;
        }

        /// <summary>
        /// 轉換影像成指定色階
        /// </summary>
        /// <param name="srcBmp">來源影像</param>
        /// <param name="type">色彩深度</param>
        /// <returns>轉換後之影像</returns>
        public static Bitmap ColorConvert(Bitmap srcBmp, HmiColorType type)
        {
            switch (type)
            {
                case HmiColorType.Color_16:
                case HmiColorType.Color_24:
                case HmiColorType.Color_32:
                    return Convert_16bit(srcBmp);
                case HmiColorType.Color_8:
                    return Convert_256(srcBmp);
                case HmiColorType.Gray_4:
                    return Convert_Gray16(srcBmp);
            }
            // For HmiColorType this includes Gray_8, which only the single-colour overload
            // handles.
            return null;
        }

        /// <summary>
        /// Drawing the source onto a new 32bpp ARGB bitmap of the same size yields a copy in that
        /// format, and the source is left untouched.
        /// </summary>
        private static Bitmap Convert_16bit(Bitmap srcBmp)
        {
            Bitmap bmp = new Bitmap(srcBmp.Width, srcBmp.Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            g.DrawImage(srcBmp, new Rectangle(0, 0, bmp.Width, bmp.Height), new Rectangle(0, 0, srcBmp.Width, srcBmp.Height), GraphicsUnit.Pixel);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Maps each pixel through the 8-bit tables; for example, (R, G, B) = (150, 100, 30)
        /// becomes (159, 127, 0), with alpha kept as read.
        /// </summary>
        private unsafe static Bitmap Convert_256(Bitmap srcBmp)
        {
            Bitmap bmp = new Bitmap(srcBmp.Width, srcBmp.Height, PixelFormat.Format32bppArgb);            
            // Locking both bitmaps as Format32bppArgb makes each pixel one int with B, G, R, A
            // from the low byte up, whatever the source's own format. Rows of 32-bit pixels carry
            // no padding, so walking width × height ints in one run covers the whole image.
            BitmapData src = srcBmp.LockBits(new Rectangle(0, 0, srcBmp.Width, srcBmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData desc = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                IntPtr srcPtr = src.Scan0;
                IntPtr descPtr = desc.Scan0;

                int* srcP = (int*)srcPtr.ToPointer();
                int* descP = (int*)descPtr.ToPointer();

                int r, g, b, a, ret;

                for (int y = 0; y < srcBmp.Height; y++)
                {
                    for (int x = 0; x < srcBmp.Width; x++)
                    {
                        b = *srcP & 0xFF;
                        g = ((*srcP) >> 8) & 0xFF;
                        r = ((*srcP) >> 16) & 0xFF;
                        a = ((*srcP) >> 24) & 0xFF;

                        r = RColor[r / 32];
                        g = GColor[g / 32];
                        b = BColor[b / 64];

                        ret = b | (g << 8) | (r << 16) | (a << 24);

                        *descP = ret;

                        // The pointers are advanced by one pixel using pointer arithmetic, which
                        // works for any address width.
                        srcP++;
                        descP++;
                    }
                }
            }
            finally
            {
                // Unlocking in finally releases both bitmaps even if the loop throws, and it
                // happens before bmp is returned so the written pixels are committed.
                srcBmp.UnlockBits(src);
                bmp.UnlockBits(desc);
            }
            return bmp;
        }

        /// <summary>
        /// Uses the same locked-pixel walk as Convert_256, but each pixel becomes a grey from
        /// GrayTable while its alpha is kept.
        /// </summary>
        private unsafe static Bitmap Convert_Gray16(Bitmap srcBmp)
        {
            Bitmap bmp = new Bitmap(srcBmp.Width, srcBmp.Height, PixelFormat.Format32bppArgb);
            BitmapData src = srcBmp.LockBits(new Rectangle(0, 0, srcBmp.Width, srcBmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData desc = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                IntPtr srcPtr = src.Scan0;
                IntPtr descPtr = desc.Scan0;

                int* srcP = (int*)srcPtr.ToPointer();
                int* descP = (int*)descPtr.ToPointer();

                int r, g, b, a, ret, gray;

                for (int y = 0; y < srcBmp.Height; y++)
                {
                    for (int x = 0; x < srcBmp.Width; x++)
                    {
                        b = *srcP & 0xFF;
                        g = ((*srcP) >> 8) & 0xFF;
                        r = ((*srcP) >> 16) & 0xFF;
                        a = ((*srcP) >> 24) & 0xFF;

                        // The weights 77, 151 and 28 sum to 256, so the result stays in 0–255 and
                        // ret / 16 is always a valid index; for example, (100, 150, 50) gives
                        // 31750 / 256 = 124, index 7, grey 119.
                        ret = ((r * 77) + (g * 151) + (b * 28)) / 256;
                        gray = GrayTable[ret / 16];

                        r = gray;
                        g = gray;
                        b = gray;

                        ret = b | (g << 8) | (r << 16) | (a << 24);

                        *descP = ret;

                        srcP++;
                        descP++;
                    }
                }
            }
            finally
            {
                srcBmp.UnlockBits(src);
                bmp.UnlockBits(desc);
            }
            return bmp;
        }
        /// <summary>
        /// 取得與指定色彩深度最近似的色彩
        /// </summary>
        /// <param name="color"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static Color ColorConvert(Color color, ColorDepth depth)
        {
            // Depths without a case below, including the 16-, 24- and 32-bit ones, return the
            // colour unchanged.
            Color converted = color;
            int r, g, b, t;
            switch (depth)
            {
                case ColorDepth.Color_8:
                    r = RColor[color.R / 32];
                    g = GColor[color.G / 32];
                    b = BColor[color.B / 64];
                    // Unlike the bitmap converters, which keep each pixel's alpha, these
                    // single-colour results are always fully opaque.
                    converted = Color.FromArgb(255, r, g, b);
                    break;
                case ColorDepth.Gray_4:
                    t = ((color.R * 77) + (color.G * 151) + (color.B * 28)) / 256;
                    r = GrayTable[t / 16];
                    g = r;
                    b = r;
                    converted = Color.FromArgb(255, r, g, b);
                    break;
            }
            return converted;
        }
        /// <summary>
        /// 取得與指定色彩深度最近似的色彩
        /// </summary>
        /// <param name="color"></param>
        /// <param name="colorType"></param>
        /// <returns></returns>
        public static Color ColorConvert(Color color, HmiColorType colorType)
        {
            Color converted = color;
            int r, g, b, t;
            switch (colorType)
            {
                case HmiColorType.Color_16:
                    converted = color;
                    break;
                case HmiColorType.Color_8:
                    r = RColor[color.R / 32];
                    g = GColor[color.G / 32];
                    b = BColor[color.B / 64];
                    converted = Color.FromArgb(255, r, g, b);
                    break;
                case HmiColorType.Gray_4:
                    t = ((color.R * 77) + (color.G * 151) + (color.B * 28)) / 256;
                    r = GrayTable[t / 16];
                    g = r;
                    b = r;
                    converted = Color.FromArgb(255, r, g, b);
                    break;
                // Gray_8 uses the same luminance without the 16-level table, so it keeps all 256
                // grey values.
                case HmiColorType.Gray_8:
                    t = ((color.R * 77) + (color.G * 151) + (color.B * 28)) / 256;
                    r = t;
                    g = r;
                    b = r;
                    converted = Color.FromArgb(255, r, g, b);
                    break;
            }
            return converted;
        }

        /// <summary>
        /// 計算指定資料流之MD5
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static string CalculateMD5(Image image)
        {
            // The image is hashed as it is saved in its own format, as PersistentWriter writes it.
            MemoryStream stream = new MemoryStream();
            image.Save(stream, image.RawFormat);
            return CalculateMD5(stream);
        }

        public static string CalculateMD5(Stream stream)
        {
            // Rewinding to the start makes the hash cover the whole stream; after Save in the
            // image overload, the position would otherwise sit at the end.
            stream.Position = 0;
            byte[] md5Data = MD5.Create().ComputeHash(stream);
            String result = "";
            for (int i = 0; i < md5Data.Length; i++)
            {
                // Each of MD5's 16 bytes becomes two uppercase hex digits, so the result is always
                // 32 characters.
                result += md5Data[i].ToString("X2");
            }
            return result;
        }
        /// <summary>
        /// 比較兩張影像
        /// </summary>
        /// <param name="image1"></param>
        /// <param name="image2"></param>
        /// <returns></returns>
        public static bool ImageCompare(Bitmap image1, Bitmap image2)
        {
            // Size and pixel format are compared first, then every pixel's colour.
            if (image1.Width != image2.Width) return false;
            if (image1.Height != image2.Height) return false;
            if (image1.PixelFormat != image2.PixelFormat) return false;
            // GetPixel is called for each pixel, so the cost grows with width × height; ToArgb
            // compares alpha as well as colour.
            for (int y = 0; y < image1.Height; y++)
                for (int x = 0; x < image1.Width; x++)
                    if (image1.GetPixel(x, y).ToArgb() != image2.GetPixel(x, y).ToArgb()) return false;
            return true;
        }
    }
}
