/*
 * Converts a bitmap to a reduced-colour indexed image: 8-bit for Color_8 and Gray_4, 1-bit for
 * Mono_1. Quantize(Bitmap, type) builds the palette for the type and a Hashtable from each palette
 * Color to its byte index. It locks the source as 24bpp RGB, creates and locks an indexed output,
 * and runs the matching pixel loop. It then unlocks both and attaches the palette. The pixel loops
 * read the shared _colorTable and colorIndexTable fields, which each call rebuilds. The stream
 * overloads wrap this with decoding, saving and disposal.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.IO;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio
{
    internal class ImageQuantize
    {
        private Color[] _colorTable;
        private Hashtable colorIndexTable;
        /// <summary>
        /// ColorPalette has no public constructor, so a palette is taken from a throwaway 1x1
        /// indexed bitmap: 2 entries for 1bpp and 256 for 8bpp.
        /// </summary>
        private ColorPalette GetPalette(HmiColorType type)
        {
            Bitmap bmp;

            if (type == HmiColorType.Mono_1)
                bmp = new Bitmap(1, 1, PixelFormat.Format1bppIndexed);
            else
                bmp = new Bitmap(1, 1, PixelFormat.Format8bppIndexed);

            ColorPalette palette = bmp.Palette;
            bmp.Dispose();

            return palette;
        }

        /// <summary>
        /// 8 red levels × 8 green levels × 4 blue levels give exactly the 256 entries of the
        /// Color_8 palette.
        /// </summary>
        private static int[] RColor = new int[] { 0, 63, 95, 127, 159, 190, 223, 255 };
        private static int[] GColor = new int[] { 0, 63, 95, 127, 159, 190, 223, 255 };
        private static int[] BColor = new int[] { 0, 111, 174, 255 };
        private static int[] GrayTable = new int[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88, 0x99, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF };

        public ImageQuantize()
        {
        }

        /// <summary>
        /// For Color_8 a palette index packs red in bits 7–5, green in bits 4–2 and blue in bits
        /// 1–0, e.g. index 182 (10110110) is red level 5 (190), green 5 (190), blue 2 (174). Gray_4
        /// gives 16 even grey steps and Mono_1 gives black then white.
        /// </summary>
        private Color[] BuildPalette(HmiColorType type)
        {
            Color[] rc = null;
            if (type == HmiColorType.Color_8)
            {
                rc = new Color[256];
                for (int i = 0; i < rc.Length; i++)
                    rc[i] = Color.FromArgb(RColor[(i >> 5) & 7]
                                        , GColor[(i >> 2) & 7]
                                        , BColor[(i) & 3]);
            }
            else if (type == HmiColorType.Gray_4)
            {
                rc = new Color[16];
                for (int i = 0; i < rc.Length; i++)
                    rc[i] = Color.FromArgb(GrayTable[i], GrayTable[i], GrayTable[i]);
            }
            else if (type == HmiColorType.Mono_1)
            {
                rc = new Color[2];
                rc[0] = Color.Black;
                rc[1] = Color.White;
            }

            return rc;
        }

        /// <summary>
        /// Convert 24BPP Color to 1BPP Monochrome
        /// </summary>
        /// <param name="srcData"></param>
        /// <param name="outData"></param>
        private unsafe void Quantize_ColorMono(BitmapData srcData, BitmapData outData)
        {
            IntPtr ptrSrc = srcData.Scan0;
            IntPtr ptrOut = outData.Scan0;

            byte* pSrc = (byte*)ptrSrc.ToPointer();
            byte* pOut = (byte*)ptrOut.ToPointer();
            byte* pOutCur = (byte*)ptrOut.ToPointer();

            byte data = 0;
            int mask = 0;
            byte r, g, b;
            int scanWidth = srcData.Stride;

            for (int y = 0; y < srcData.Height; y++)
            {
                pOutCur = pOut;
                mask = 0;
                data = 0;

                // Source rows are 24bpp in B, G, R byte order, walked 3 bytes at a time across the
                // stride.
                for (int i = 0; i + 2 < scanWidth; i += 3)
                {
                    b = pSrc[i];
                    g = pSrc[i + 1];
                    r = pSrc[i + 2];

                    if (r != 0 || b != 0 || g != 0)
                    {
                        data |= (byte)(1 << (7 - mask));
                    }

                    *pOutCur = data;

                    mask++;
                    if (mask >= 8)
                    {
                        pOutCur++;
                        mask = 0;
                        data = 0;
                    }
                }

                pSrc += srcData.Stride;
                pOut += outData.Stride;
            }
        }

        private unsafe void Quantize_Color256(BitmapData srcData, BitmapData outData)
        {
            IntPtr ptrSrc = srcData.Scan0;
            IntPtr ptrOut = outData.Scan0;

            byte* pSrc = (byte*)ptrSrc.ToPointer();
            byte* pOut = (byte*)ptrOut.ToPointer();
            byte* pOutCur = (byte*)ptrOut.ToPointer();

            byte r, g, b;
            int scanWidth = srcData.Stride;

            for (int y = 0; y < srcData.Height; y++)
            {
                pOutCur = pOut;
                for (int i = 0; i + 2 < scanWidth; i += 3)
                {
                    b = pSrc[i];
                    g = pSrc[i + 1];
                    r = pSrc[i + 2];

                    // The top 3 bits of red and green and the top 2 of blue pick the levels, e.g.
                    // r=200, g=100, b=30 give 223, 127, 0, which is palette index (6<<5)|(3<<2)|0
                    // = 204.
                    Color c = Color.FromArgb(RColor[r >> 5], GColor[g >> 5], BColor[b >> 6]);
                    *pOutCur = (byte)(colorIndexTable[c]);
                    pOutCur++;
                }

                pSrc += srcData.Stride;
                pOut += outData.Stride;
            }
        }

        private unsafe void Quantize_Gray16(BitmapData srcData, BitmapData outData)
        {
            IntPtr ptrSrc = srcData.Scan0;
            IntPtr ptrOut = outData.Scan0;

            byte* pSrc = (byte*)ptrSrc.ToPointer();
            byte* pOut = (byte*)ptrOut.ToPointer();
            byte* pOutCur = (byte*)ptrOut.ToPointer();

            byte r, g, b;
            int wc;
            int scanWidth = srcData.Stride;

            for (int y = 0; y < srcData.Height; y++)
            {
                pOutCur = pOut;
                for (int i = 0; i + 2 < scanWidth; i += 3)
                {
                    b = pSrc[i];
                    g = pSrc[i + 1];
                    r = pSrc[i + 2];
                    // The weights 77+151+28 sum to 256, so >>8 gives a 0–255 luminance and >>4 a
                    // 0–15 grey index, e.g. r=200, g=100, b=30 give 31340>>8 = 122, then 7, which
                    // is 0x77.
                    wc = (r * 77 + g * 151 + b * 28) >> 8;
                    wc = wc >> 4;

                    Color c = Color.FromArgb(GrayTable[wc], GrayTable[wc], GrayTable[wc]);
                    *pOutCur = (byte)(colorIndexTable[c]);
                    pOutCur++;
                }

                pSrc += srcData.Stride;
                pOut += outData.Stride;
            }
        }

        private unsafe void Quantize_Color24(BitmapData srcData, BitmapData outData)
        {
            IntPtr ptrSrc = srcData.Scan0;
            IntPtr ptrOut = outData.Scan0;

            byte* pSrc = (byte*)ptrSrc.ToPointer();
            byte* pOut = (byte*)ptrOut.ToPointer();
            byte* pOutCur = (byte*)ptrOut.ToPointer();

            int scanWidth = srcData.Stride;

            for (int y = 0; y < srcData.Height; y++)
            {
                pOutCur = pOut;
                for (int i = 0; i < scanWidth; i++)
                {
                    *pOutCur = pSrc[i];
                    pOutCur++;
                }

                pSrc += srcData.Stride;
                pOut += outData.Stride;
            }
        }

        public void Quantize(Stream source, HmiColorType type, Stream output, ImageFormat format)
        {
            // The decoded source and the quantized result are both disposed here once the result
            // has been saved.
            Bitmap bmpSrc = (Bitmap)Image.FromStream(source);
            Bitmap bmpOut = Quantize(bmpSrc, type);

            bmpOut.Save(output, format);
            bmpSrc.Dispose();
            bmpOut.Dispose();
        }

        /// <summary>
        /// Only the new output bitmap is disposed; the caller keeps ownership of source.
        /// </summary>
        public void Quantize(Bitmap source, HmiColorType type, Stream output, ImageFormat format)
        {
            Bitmap bmpOut = Quantize(source, type);

            bmpOut.Save(output, format);
            bmpOut.Dispose();
        }

        public Bitmap Quantize(Bitmap source, HmiColorType type)
        {
            Bitmap bmpSrc = source;
            Bitmap bmpOut = null;
            if (type == HmiColorType.Color_8 || type == HmiColorType.Gray_4 || type == HmiColorType.Color_4 || type == HmiColorType.Mono_1)
            {
                _colorTable = BuildPalette(type);
                // Colours made by Color.FromArgb compare equal by ARGB value, so the pixel loops'
                // freshly built colours find these keys.
                colorIndexTable = new Hashtable();
                int i;
                for (i = 0; i < _colorTable.Length; i++)
                    colorIndexTable.Add(_colorTable[i], (byte)(i));
            }

            Rectangle r = new Rectangle(0, 0, bmpSrc.Width, bmpSrc.Height);

            BitmapData srcData = bmpSrc.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

            BitmapData outData = null;

            if (type == HmiColorType.Color_8 || type == HmiColorType.Gray_4 || type == HmiColorType.Color_4)
            {
                bmpOut = new Bitmap(bmpSrc.Width, bmpSrc.Height, PixelFormat.Format8bppIndexed);
                outData = bmpOut.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            }
            else if (type == HmiColorType.Mono_1)
            {
                bmpOut = new Bitmap(bmpSrc.Width, bmpSrc.Height, PixelFormat.Format1bppIndexed);
                outData = bmpOut.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);
            }
            // The finally block unlocks both bitmaps even if a pixel loop throws.
            try
            {
                if (type == HmiColorType.Color_8)
                    Quantize_Color256(srcData, outData);
                else if (type == HmiColorType.Gray_4)
                    Quantize_Gray16(srcData, outData);
                else if (type == HmiColorType.Mono_1)
                    Quantize_ColorMono(srcData, outData);
            }
            finally
            {
                bmpSrc.UnlockBits(srcData);
                bmpOut.UnlockBits(outData);
            }

            if (type == HmiColorType.Color_8 || type == HmiColorType.Gray_4 || type == HmiColorType.Color_4 || type == HmiColorType.Mono_1)
            {
                // Bitmap.Palette returns a copy, so the entries are filled in that copy and then
                // assigned back. For Gray_4 only the first 16 of the 256 entries are overwritten.
                ColorPalette p = GetPalette(type);
                _colorTable.CopyTo(p.Entries, 0);
                bmpOut.Palette = p;
            }

            return bmpOut;
        }
    }
}
