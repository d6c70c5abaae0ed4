using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    /// <summary>
    /// This class contains functions used to convert a standard truecolor image into a 1 bit
    /// black and white image (bitonal).
    /// </summary>
    public static class BitonalConverter
    {
        /// <summary>
        /// Converts a bitonal image to a 32bit ARGB based image
        /// </summary>
        /// <param name="original">A Bitmap object containing the source image.</param>
        /// <returns>a Bitmap object containing a 1:1 RGB representation of the original bitonal image</returns>
        public static Bitmap ConvertToRGB(Bitmap original)
        {
            Bitmap bmp = null;
            // Drawing a 1-bit or indexed image onto a 32bpp ARGB canvas gives a bitmap that
            // Graphics and LockBits can work with directly.
            bmp = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
            bmp.SetResolution(original.HorizontalResolution, original.VerticalResolution);

            using (Graphics gx = Graphics.FromImage(bmp))
            {
                gx.DrawImageUnscaled(original, 0, 0);
            }
            return bmp;
        }

        /// <summary>
        /// Converts a truecolor image to a bitonal image.  This function uses pure logic to determine the threshold cutoff.
        /// </summary>
        /// <param name="original">A Bitmap object containing the source image.</param>
        /// <returns>a Bitmap object containing the converted bitonal image.</returns>
        public static Bitmap ConvertToBitonal(Bitmap original)
        {
            System.Drawing.Bitmap source = null;
            System.Drawing.Imaging.BitmapData SourceBitmapData;
            int ByteCount;
            byte[] Pixels;

            // If original bitmap is not already in 32 BPP, ARGB format, then convert
            if (original.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                // Non-32bpp input is redrawn into a temporary ARGB copy so the loop can read 4
                // bytes per pixel at a fixed layout.
                source = new System.Drawing.Bitmap(original.Width, original.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                source.SetResolution(original.HorizontalResolution, original.VerticalResolution);
                using (System.Drawing.Graphics gx = System.Drawing.Graphics.FromImage(source))
                {
                    gx.DrawImageUnscaled(original, 0, 0);
                }
            }
            else
            {
                source = original;
            }

            // Lock source bitmap in memory
            SourceBitmapData = source.LockBits(new System.Drawing.Rectangle(0, 0, source.Width, source.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Copy image data to binary array
            ByteCount = SourceBitmapData.Stride * SourceBitmapData.Height;
            Pixels = new byte[ByteCount];
            // The whole source, including stride padding, is copied out so the bitmap can be
            // unlocked before the slow per-pixel loop.
            System.Runtime.InteropServices.Marshal.Copy(SourceBitmapData.Scan0, Pixels, 0, ByteCount);

            // Unlock source bitmap
            source.UnlockBits(SourceBitmapData);

            // Create destination bitmap
            System.Drawing.Bitmap Dest = new System.Drawing.Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            Dest.SetResolution(original.HorizontalResolution, original.VerticalResolution);

            // Lock destination bitmap in memory
            System.Drawing.Imaging.BitmapData DestBitmapData = Dest.LockBits(new System.Drawing.Rectangle(0, 0, Dest.Width, Dest.Height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);

            // Create destination buffer
            ByteCount = DestBitmapData.Stride * DestBitmapData.Height;
            byte[] Result = new byte[ByteCount];

            // Iterate source bitmap pixels
            int SourceIndex = 0;
            int DestIndex = 0;
            int p = 0;
            byte result = 0;
            int nMask = 128;

            int nHeight = source.Height;
            int nWidth = source.Width;
            // Threshold on the sum of blue, green and red, range 0 to 765: a pixel with each
            // channel at 168 (sum 504) turns white, at 166 (498) black. Alpha is ignored.
            int nLum = 500;
            for (int y = 0; y < nHeight; y++)
            {
                // Rows start at stride offsets because both buffers are padded to 4-byte
                // boundaries per row.
                SourceIndex = y * SourceBitmapData.Stride;
                DestIndex = y * DestBitmapData.Stride;
                result = 0x0;
                nMask = 128;
                for (int x = 0; x < nWidth; x++)
                {
                    // Bytes in a 32bpp ARGB buffer run blue, green, red, alpha; only the first
                    // three are summed.
                    p = Pixels[SourceIndex] +
                    Pixels[SourceIndex + 1] +
                    Pixels[SourceIndex + 2];

                    if (p > nLum)
                        result += (byte)nMask;
                    if (nMask == 1)
                    {
                        Result[DestIndex] = result;
                        DestIndex++;
                        result = 0x0;
                        nMask = 128;
                    }
                    else
                    {

                        nMask = nMask >> 1;
                    }

                    SourceIndex += 4;
                }

                // Flushes a partly filled last byte when the width is not a multiple of 8, leaving
                // its unused low bits zero.
                if (nMask != 128)
                    Result[DestIndex] = result;
            }

            // Copy binary data to destination bitmap
            Marshal.Copy(Result, 0, DestBitmapData.Scan0, ByteCount);

            // Unlock destination bitmap
            Dest.UnlockBits(DestBitmapData);

            // Dispose of source if not originally supplied bitmap
            if (source != original)
                source.Dispose();

            // Return
            return (Dest);
        }
    }
}
