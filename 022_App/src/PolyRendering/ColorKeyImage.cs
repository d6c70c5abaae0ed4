/*
 * Makes the pixels of an Image control's bitmap that match a key color fully transparent.
 * ApplyTransparency reads the control's BitmapSource, picks a converter by pixel format, and puts
 * the converted bitmap back into the control. Each converter walks the rows from the bottom up,
 * compares each pixel's blue, green and red bytes with the key while ignoring alpha, and writes
 * Pbgra32 rows into a WriteableBitmap that is frozen before it is returned.
 */
namespace PolyRendering
{
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Media;
   using System.Windows.Media.Imaging;

   /// <summary> Replaces a key color of a displayed image with transparent pixels. </summary>
   internal class ColorKeyImage
   {
      /// <summary>
      /// The control whose Source is read and then replaced by the converted bitmap.
      /// </summary>
      private Image image;
      /// <summary>
      /// Only the R, G and B channels of this key are compared; its alpha plays no part in
      /// matching.
      /// </summary>
      private Color transparentColor;

      /// <summary> Initializes a new instance of the ColorKeyImage class. </summary>
      /// <param name="image"> Image control. </param>
      /// <param name="transparentColor"> Color for transparency. </param>
      public ColorKeyImage(Image image, Color transparentColor)
      {
         this.image = image;
         this.transparentColor = transparentColor;
      }

      /// <summary>
      /// Replaces the transparency color in the source of the image control.
      /// </summary>
      /// <returns>
      /// True if the image source was converted; otherwise false.
      /// </returns>
      public bool ApplyTransparency()
      {
         BitmapSource source;
         // A control with no source, or with a source that is not a BitmapSource, is left
         // unchanged and reports false.
         if ((source = this.image.Source as BitmapSource) == null)
            return false;

         BitmapSource converted;
         // Bgr24, Rgb24 and Bgr32 share one converter, which reads the channel order from the
         // format; any other format is left untouched.
         if (source.Format == PixelFormats.Indexed8)
            converted = ConvertIndexed8(source);
         else if (source.Format == PixelFormats.Bgr24)
            converted = ConvertRgb(source);
         else if (source.Format == PixelFormats.Rgb24)
            converted = ConvertRgb(source);
         else if (source.Format == PixelFormats.Bgr32)
            converted = ConvertRgb(source);
         else if (source.Format == PixelFormats.Pbgra32)
            converted = ConvertPbgra32(source);
         else
         {
            return false;
         }

         if (converted != null)
         {
            // The new bitmap is assigned between BeginInit and EndInit, so the control takes the
            // swap as one initialization step.
            this.image.BeginInit();
            this.image.Source = converted;
            this.image.EndInit();
            return true;
         }

         return false;
      }

      /// <summary>
      /// Expands palette indices through the source palette into Pbgra32 pixels, one byte per
      /// source pixel.
      /// </summary>
      private BitmapSource ConvertIndexed8(BitmapSource source)
      {
         int height = source.PixelHeight;
         int width = source.PixelWidth;
         // Rounds the row width up to a multiple of 32 bits; a width of 10 gives (80 + 31) & ~31 =
         // 96 bits, which is 12 bytes.
         int stride = ((width * 8 + 31) & ~31) >> 3;
         byte[] indexRow = new byte[stride];
         byte[] pixelRow = new byte[width * 4];
         BitmapPalette palette = source.Palette;
         // Starts at the bottom row; since each row is read and written at the same Y, the order
         // does not change the result.
         Int32Rect rect = new Int32Rect(0, height - 1, width, 1);
         WriteableBitmap target = new WriteableBitmap(width, height, source.DpiX, source.DpiY, PixelFormats.Pbgra32, null);
         for (int y = 0; y < height; y++)
         {
            source.CopyPixels(rect, indexRow, stride, 0);
            for (int x = 0; x < width; x++)
            {
               Color color = palette.Colors[indexRow[x]];
               // A match sets all four bytes to zero, which in premultiplied Pbgra32 is a fully
               // transparent pixel.
               if (color.R == this.transparentColor.R)
                  if (color.G == this.transparentColor.G)
                     if (color.B == this.transparentColor.B)
                     {
                        color.R = 0;
                        color.G = 0;
                        color.B = 0;
                        color.A = 0;
                     }

               // Pbgra32 stores each pixel as B, G, R, A in memory.
               int offset = x * 4;
               pixelRow[offset] = color.B;
               pixelRow[offset + 1] = color.G;
               pixelRow[offset + 2] = color.R;
               pixelRow[offset + 3] = color.A;
            }

            target.WritePixels(rect, pixelRow, width * 4, 0);
            rect.Y -= 1;
         }

         // Freezing makes the bitmap read-only before it goes to the control.
         target.Freeze();
         return target;
      }

      private BitmapSource ConvertPbgra32(BitmapSource source)
      {
         int height = source.PixelHeight;
         int width = source.PixelWidth;
         int stride = width * 4;
         byte[] row = new byte[stride];
         Int32Rect rect = new Int32Rect(0, height - 1, width, 1);
         // The copy is made from the source, and rows are then read back from that copy and
         // rewritten in place.
         WriteableBitmap target = new WriteableBitmap(source);
         for (int y = 0; y < height; y++)
         {
            target.CopyPixels(rect, row, stride, 0);
            for (int x = 0; x < width; x++)
            {
               // In Pbgra32 memory these three bytes are B, G, R, and they are compared against B,
               // G, R in that order.
               byte first = row[x * 4];
               byte second = row[(x * 4) + 1];
               byte third = row[(x * 4) + 2];
               if (first == this.transparentColor.B)
                  if (second == this.transparentColor.G)
                     if (third == this.transparentColor.R)
                     {
                        row[x * 4] = 0;
                        row[(x * 4) + 1] = 0;
                        row[(x * 4) + 2] = 0;
                        row[(x * 4) + 3] = 0;
                        continue;
                     }

               row[x * 4] = first;
               row[(x * 4) + 1] = second;
               row[(x * 4) + 2] = third;
               // Every pixel that is not the key is written fully opaque.
               row[(x * 4) + 3] = 0xFF;
            }

            target.WritePixels(rect, row, stride, 0);
            rect.Y -= 1;
         }

         target.Freeze();
         return target;
      }

      private BitmapSource ConvertRgb(BitmapSource source)
      {
         int height = source.PixelHeight;
         int width = source.PixelWidth;
         int bitsPerPixel = source.Format.BitsPerPixel;
         int bytesPerPixel = bitsPerPixel / 8;
         // With 24 bits per pixel and width 10 the stride is (240 + 31) & ~31 = 256 bits, 32
         // bytes; with 32 bits it is 40 bytes.
         int stride = ((width * bitsPerPixel + 31) & ~31) >> 3;
         byte[] sourceRow = new byte[stride];
         byte[] targetRow = new byte[width * 4];
         Int32Rect rect = new Int32Rect(0, height - 1, width, 1);
         WriteableBitmap target = new WriteableBitmap(width, height, source.DpiX, source.DpiY, PixelFormats.Pbgra32, null);
         for (int y = 0; y < height; y++)
         {
            source.CopyPixels(rect, sourceRow, stride, 0);
            for (int x = 0; x < width; x++)
            {
               // For Bgr32, bytesPerPixel is 4 and the fourth byte of each pixel is never read.
               int sourceOffset = x * bytesPerPixel;
               int targetOffset = x * 4;
               // Rgb24 keeps red first, so blue sits at offset 2 and red at offset 0; for the
               // other two formats the order is B, G, R.
               int blueIndex = source.Format == PixelFormats.Rgb24 ? 2 : 0;
               byte first = sourceRow[sourceOffset + blueIndex];
               byte second = sourceRow[sourceOffset + 1];
               byte third = sourceRow[sourceOffset + 2 - blueIndex];
               if (first == this.transparentColor.B)
                  if (second == this.transparentColor.G)
                     if (third == this.transparentColor.R)
                     {
                        targetRow[targetOffset] = 0;
                        targetRow[targetOffset + 1] = 0;
                        targetRow[targetOffset + 2] = 0;
                        targetRow[targetOffset + 3] = 0;
                        continue;
                     }

               // The bytes are held in B, G, R order for every source format, matching the
               // Pbgra32 target.
               targetRow[targetOffset] = first;
               targetRow[targetOffset + 1] = second;
               targetRow[targetOffset + 2] = third;
               targetRow[targetOffset + 3] = 0xFF;
            }

            target.WritePixels(rect, targetRow, 4 * width, 0);
            rect.Y -= 1;
         }

         target.Freeze();
         return target;
      }
   }
}
