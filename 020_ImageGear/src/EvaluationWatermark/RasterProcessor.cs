/*
 * Stamps a watermark page onto a target raster page, changing the target's pixels in place.
 * RenderRaster converts the watermark to the target's color space and channel depths, then copies
 * every watermark pixel that does not match the transparent color. CopyPixels instead writes the
 * target's darkest or brightest value for each non-transparent three-channel watermark pixel,
 * using the brightest where the pixel matches the highlight color. Both paths clip the watermark
 * to the target with GetBounds. Packed targets go through RenderBitonal; all others go through
 * RenderToArray, which picks a routine by the element type of the target's sample array.
 */
namespace EvaluationWatermark
{
  using ImageGear.Core;
  using ImageGear.Processing;
  using System;
  internal static class RasterProcessor
  {
    /// <summary>
    /// Mutates both pages: watermarkPage is converted in place to the target's format, and the
    /// target then receives the converted samples. The caller's transparentColor is left untouched
    /// because only a clone is converted.
    /// </summary>
    internal static void RenderRaster(ImGearRasterPage targetPage, ImGearRasterPage watermarkPage, ImGearPixel transparentColor, ImGearPoint position)
    {
      ImGearPixel transparent = null;
      ImGearChannelStatistics statistics = default(ImGearChannelStatistics);
      if (transparentColor == null)
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042809));
      }
      if (watermarkPage == null)
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042808));
      }
      // The transparent color is compared channel by channel against watermark samples, so both
      // must have the same channel count.
      if (watermarkPage.DIB.ChannelCount != transparentColor.ChannelCount)
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042815));
      }
      // ConvertPage converts this pixel along with the page, so cloning keeps the caller's pixel
      // in its original format.
      transparent = transparentColor.Clone();
      // Masking with 255 drops every bit above the low byte of the identifier, so only the base
      // color space value is compared.
      ImGearColorSpace colorSpace = new ImGearColorSpace((targetPage.DIB.ColorSpace.Value & (ImGearColorSpaceIDs)255));
      if ((colorSpace.Value == ImGearColorSpaceIDs.RGB)||(colorSpace.Value == ImGearColorSpaceIDs.I))
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042814));
        return;
      }
      // After this call the watermark samples and the transparent pixel share the target's format,
      // so the copy routines can compare and copy samples directly.
      ConvertPage(watermarkPage, colorSpace, targetPage.DIB.ChannelDepths, transparent);
      // These zero extremes are passed on, but the copy routines that RenderToArray picks for this
      // path do not read them.
      statistics = default(ImGearChannelStatistics);
      statistics.Min64 = 0L;
      statistics.Max64 = 0L;
      // A null highlight color is passed; the copy routines take no highlight.
      RenderPixels(targetPage, watermarkPage, position, transparent, null, statistics);
    }
    /// <summary>
    /// Unlike RenderRaster, the watermark is not converted. Each watermark pixel becomes either the
    /// target's minimum or maximum value, so the target must be RGB or I.
    /// </summary>
    internal static void CopyPixels(ImGearRasterPage targetPage, ImGearRasterPage watermarkPage, ImGearPixel transparentColor, ImGearPixel highlightColor, ImGearPoint position)
    {
      ImGearChannelStatistics statistics = default(ImGearChannelStatistics);
      if (transparentColor == null)
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042809));
      }
      if (highlightColor == null)
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042813));
      }
      if (watermarkPage == null)
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042808));
      }
      // The threshold and bitonal routines compare channels 0, 1 and 2 by fixed index, so the
      // watermark and both colors must have exactly three channels.
      if ((watermarkPage.DIB.ChannelCount != 3)||(watermarkPage.DIB.ChannelCount != transparentColor.ChannelCount)||(watermarkPage.DIB.ChannelCount != highlightColor.ChannelCount))
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042812));
      }
      ImGearColorSpaceIDs colorSpace = ((targetPage.DIB.ColorSpace.Value & (ImGearColorSpaceIDs)255));
      if ((colorSpace != ImGearColorSpaceIDs.RGB)&&(colorSpace != ImGearColorSpaceIDs.I))
      {
        ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, StringDecoder.Decode(2034042755));
        return;
      }
      // These extremes are the two values written into the target: Min64 for ordinary pixels and
      // Max64 for highlight pixels.
      statistics = GetPageStatistics(targetPage);
      // Packed targets hold bits rather than whole samples, so they need the bit-setting routine.
      if ((targetPage.DIB as ႳႳႳ.PackedDib) != null)
      {
        RenderBitonal(targetPage, watermarkPage, position, transparentColor, highlightColor, statistics);
      }
      else
      {
        RenderPixels(targetPage, watermarkPage, position, transparentColor, highlightColor, statistics);
      }
    }
    /// <summary>
    /// Derives the full value range from the first channel's depth. For example, 8-bit unsigned
    /// gives 0 to 255, and 16-bit signed gives -32768 to 32767. Packed DIBs always yield 0 to 1.
    /// </summary>
    private static ImGearChannelStatistics GetDepthStatistics(ImGearDIB dib)
    {
      ImGearChannelStatistics statistics = default(ImGearChannelStatistics);
      if ((dib as ႳႳႳ.PackedDib) != null)
      {
        statistics.Min64 = 0L;
        statistics.Max64 = 1L;
        return statistics;
      }
      int depth = dib.ChannelDepths[0];
      if (dib.Signed)
      {
        statistics.Min64 = (long) (-(int) Math.Pow(2, depth - 1));
        statistics.Max64 = (long) ((int) Math.Pow(2, depth - 1) - 1);
      }
      else
      {
        statistics.Min64 = 0L;
        statistics.Max64 = (long) ((int) Math.Pow(2, depth) - 1);
      }
      return statistics;
    }
    /// <summary>
    /// Chooses the target's extremes in this order: DICOM display settings for depths of 8 bits or
    /// more, then the palette for RGB pages that have one, then the plain depth range.
    /// </summary>
    private static ImGearChannelStatistics GetPageStatistics(ImGearRasterPage page)
    {
      ImGearChannelStatistics statistics = default(ImGearChannelStatistics);
      statistics.Min64 = 0L;
      statistics.Max64 = 0L;
      ImGearColorSpaceIDs colorSpace = (page.DIB.ColorSpace.Value & (ImGearColorSpaceIDs)255);
      if ((page.DICOMDisplaySettings != null)&&(page.DIB.ChannelDepths[0] > 7))
      {
        IImGearDICOMDisplaySettings settings = page.DICOMDisplaySettings;
        // When no summary LUT exists, it is built on a clone so the page's own display settings
        // are not modified.
        if (page.DICOMDisplaySettings.DisplaySummaryLUT == null)
        {
          settings = page.DICOMDisplaySettings.Clone();
          settings.BuildSummaryLUT(page.DIB);
        }
        statistics = settings.DisplaySummaryLUT.ToChannelStatistics();
      }
      else if ((page.DIB.Palette != null)&&(colorSpace == ImGearColorSpaceIDs.RGB))
      {
        // Only palette entries reachable at the current depth are scanned. A 4-bit page with a
        // 256-entry palette scans 16 entries; an 8-bit page with the same palette scans 256. The
        // result holds palette indices, not intensities.
        statistics = GetPaletteStatistics(page.DIB.Palette, (int) Math.Min((double) page.DIB.Palette.Length, Math.Pow(2, page.DIB.ChannelDepths[0])));
      }
      else
      {
        statistics = GetDepthStatistics(page.DIB);
      }
      return statistics;
    }
    /// <summary>
    /// For each clipped row, the target row is unpacked into rowBits and each non-transparent
    /// pixel's bit is set or cleared. The bits are then packed again and the result is stored as a
    /// new raster for that row.
    /// </summary>
    private static void RenderBitonal(ImGearRasterPage targetPage, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor, ImGearPixel highlightColor, ImGearChannelStatistics statistics)
    {
      ႳႳႳ.PackedDib packedDib = (targetPage.DIB as ႳႳႳ.PackedDib);
      int targetChannels = targetPage.DIB.ChannelDepths.Length;
      int watermarkChannels = watermarkPage.DIB.ChannelCount;
      ImGearRectangle bounds = GetBounds(watermarkPage.DIB, position, targetPage.DIB);
      // One bit per pixel rounded up to whole bytes; a width of 10 gives 2 bytes.
      int rowLength = (targetPage.DIB.Width + 7) / 8;
      byte[] rowBits = new byte[rowLength];
      int[] packedRow = ႳႭႤ.RasterBuffers.CreateRow(targetPage.DIB.Width);
      for (int row = bounds.Top; row < bounds.Bottom; row++)
      {
        ImGearArrayRef targetRaster = targetPage.DIB.GetRaster(position.Y + row);
        ႳႭႤ.RasterBuffers.UnpackRow((int[]) targetRaster.Content, rowBits, targetRaster.Offset, rowBits.Length);
        ImGearArrayRef watermarkRaster = watermarkPage.DIB.GetRaster(row);
        byte[] watermarkBytes = (watermarkRaster.Content as byte[]);
        // column advances through watermark samples by the watermark's channel count, while
        // targetColumn advances by the target's channel count.
        for (int column = bounds.Left, targetColumn = 0; column < bounds.Right; column += watermarkChannels, targetColumn += targetChannels)
        {
          int index = watermarkRaster.Offset + column;
          bool isTransparent = ((transparentColor[0] == watermarkBytes[index])&&(transparentColor[1] == watermarkBytes[index + 1])&&(transparentColor[2] == watermarkBytes[index + 2]));
          if (!isTransparent)
          {
            bool isHighlight = ((highlightColor[0] == watermarkBytes[index])&&(highlightColor[1] == watermarkBytes[index + 1])&&(highlightColor[2] == watermarkBytes[index + 2]));
            // Bits are stored most significant first within each byte. For X + targetColumn = 9,
            // the pixel lands in byte 1, bit 6.
            int byteIndex = (position.X + targetColumn) / 8;
            int bitIndex = 7 - (position.X + targetColumn) % 8;
            long value = isHighlight ? statistics.Max64 : statistics.Min64;
            // Any positive extreme sets the bit; zero or a negative value clears it. For a packed
            // target the statistics are 0 and 1, so highlight pixels set the bit and all other
            // pixels clear it.
            if (value > 0L)
            {
              rowBits[byteIndex] |= (byte) (1 << bitIndex);
            }
            else
            {
              rowBits[byteIndex] &= (byte) ~(1 << bitIndex);
            }
          }
        }
        ႳႭႤ.RasterBuffers.PackRow(rowBits, 0, packedRow, targetPage.DIB.Width);
        // The rebuilt row replaces the stored raster entry instead of being written into the
        // existing one.
        packedDib.Rasters[position.Y + row] = ႳႭႤ.RasterBuffers.CreateRaster(packedRow);
      }
    }
    /// <summary>
    /// Passes the array behind row 0 as the whole image buffer. The routines below index it by row
    /// times stride, so they rely on all rows sharing that array.
    /// </summary>
    private static void RenderPixels(ImGearRasterPage targetPage, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor, ImGearPixel highlightColor, ImGearChannelStatistics statistics)
    {
      RenderToArray(targetPage.DIB.GetRaster(0).Content, targetPage.DIB, watermarkPage, position, transparentColor, highlightColor, statistics);
    }
    /// <summary>
    /// Integer luminance whose weights sum to 256, so the shift by 8 divides by 256. White (255,
    /// 255, 255) gives (255 × 256) &gt;&gt; 8 = 255.
    /// </summary>
    private static int Luminance(byte red, byte green, byte blue)
    {
      return (red * 77 + green * 151 + blue * 28) >> 8;
    }
    /// <summary>
    /// Returns the indices of the darkest and brightest of the first count entries. Strict
    /// comparisons keep the earliest index on ties, and a count of zero leaves both indices at 0.
    /// </summary>
    private static ImGearChannelStatistics GetPaletteStatistics(ImGearRGBQuad[] palette, int count)
    {
      int darkest = 0;
      int brightest = 0;
      for (int index = 0; index < count; index++)
      {
        ImGearRGBQuad entry = palette[index];
        if (Luminance(entry.Red, entry.Green, entry.Blue) > Luminance(palette[brightest].Red, palette[brightest].Green, palette[brightest].Blue))
        {
          brightest = index;
        }
        if (Luminance(entry.Red, entry.Green, entry.Blue) < Luminance(palette[darkest].Red, palette[darkest].Green, palette[darkest].Blue))
        {
          darkest = index;
        }
      }
      ImGearChannelStatistics statistics = default(ImGearChannelStatistics);
      statistics.Min = darkest;
      statistics.Max64 = brightest;
      return statistics;
    }
    /// <summary>
    /// Converts the color space only when it differs. It then trims channelDepths to the page's
    /// channel count after conversion; for example, {8,8,8} becomes {8} for a one-channel page.
    /// channelDepths needs at least that many entries, or Array.Copy throws.
    /// </summary>
    private static void ConvertColorSpace(ImGearRasterPage page, ImGearColorSpace colorSpace, int[] channelDepths)
    {
      if (((page.DIB.ColorSpace.Value != colorSpace.Value)))
      {
        ImGearRasterProcessing.ConvertColorSpace(page, colorSpace);
      }
      int[] depths = channelDepths;
      int channelCount = page.DIB.ChannelDepths.Length;
      int[] copiedDepths = new int[channelCount];
      Array.Copy(depths, copiedDepths, copiedDepths.Length);
      depths = copiedDepths;
      if (!DepthsEqual(page.DIB.ChannelDepths, depths))
      {
        ImGearRasterProcessing.ChangeChannelDepths(page, depths);
      }
    }
    private static void ConvertPage(ImGearRasterPage page, ImGearColorSpace colorSpace, int[] channelDepths, ImGearPixel pixel)
    {
      // The watermark's format before conversion is recorded so the pixel can later be converted
      // from that old format to the new one.
      ImGearColorSpace originalColorSpace = page.DIB.ColorSpace;
      int[] originalDepths = new int[page.DIB.ChannelDepths.Length];
      Array.Copy(page.DIB.ChannelDepths, originalDepths, originalDepths.Length);
      // Changes the page in place; the pixel conversion below depends on the page already having
      // its new format.
      ConvertColorSpace(page, colorSpace, channelDepths);
      if (pixel != null)
      {
        ImGearRasterProcessing.ConvertPixelFormat(pixel, originalColorSpace, originalDepths, null, page);
      }
    }
    /// <summary>
    /// Returns false if either array is null, including when both are null. Otherwise it compares
    /// lengths first, then elements in order.
    /// </summary>
    private static bool DepthsEqual(int[] first, int[] second)
    {
      bool equal = false;
      equal = ((first != null)&&(second != null));
      if (equal)
      {
        equal = (first.Length == second.Length);
        if (equal)
        {
          for (int index = 0; index < first.Length; index++)
          {
            if (first[index] != second[index])
            {
              equal = false;
              break;
            }
          }
        }
      }
      return equal;
    }
    /// <summary>
    /// Computes the part of the watermark that lands inside the target, in watermark coordinates.
    /// Top and Bottom are rows; Right is measured in samples. For example, a target width of 100, X
    /// = 90, a watermark width of 20 and 3 channels give a width of 10 and Right = 30.
    /// </summary>
    private static ImGearRectangle GetBounds(ImGearDIB watermarkDib, ImGearPoint position, ImGearDIB targetDib)
    {
      ImGearRectangle bounds = default(ImGearRectangle);
      // A negative Y places watermark rows above the target, so those rows are skipped.
      bounds.Top = (position.Y < 0) ? -position.Y : 0;
      bounds.Bottom = Math.Min(targetDib.Height - position.Y, watermarkDib.Height);
      bounds.Left = (position.X < 0) ? -position.X : (0);
      int width = Math.Min(targetDib.Width - position.X, watermarkDib.Width);
      bounds.Right = width * watermarkDib.ChannelCount;
      return bounds;
    }
    /// <summary>
    /// Returns true only when the point lies beyond both the bottom and the right edge. A point
    /// past only one edge returns false.
    /// </summary>
    private static bool IsOutside(ImGearPoint position, ImGearDIB dib)
    {
      if (((position.Y <= dib.Height)))
      {
        return false;
      }
      return (position.X > dib.Width);
    }
    /// <summary>
    /// Copies each non-transparent watermark pixel's samples into the byte buffer. With a null
    /// transparentColor, no pixel counts as transparent and every clipped pixel is copied.
    /// </summary>
    private static void CopyBytePixels(byte[] target, ImGearDIB targetDib, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor)
    {
      int targetChannels = targetDib.ChannelDepths.Length;
      int watermarkChannels = watermarkPage.DIB.ChannelCount;
      ImGearRectangle bounds = GetBounds(watermarkPage.DIB, position, targetDib);
      int stride = ႳႳႠ.StrideCalculator.GetStride(targetDib.Width, targetDib.ChannelCount, targetDib.BitsPerChannel);
      for (int row = bounds.Top; row < bounds.Bottom; row++)
      {
        ImGearArrayRef watermarkRaster = watermarkPage.DIB.GetRaster(row);
        byte[] watermarkSamples = (watermarkRaster.Content as byte[]);
        // The target offset starts from the row's stride offset plus the pixel offset. For
        // example, stride 300, Y = 10, row = 2, X = 5 and 3 channels give 12 × 300 + 15 = 3615.
        int rowStart = (position.Y + row) * stride + (position.X) * targetChannels;
        for (int column = bounds.Left, targetColumn = 0; column < bounds.Right; column += watermarkChannels, targetColumn += targetChannels)
        {
          bool isTransparent = (transparentColor != null);
          // The loop stops at the first channel that differs, leaving isTransparent false.
          for (int channel = 0; (isTransparent && channel < transparentColor.ChannelCount); channel++)
          {
            isTransparent = (transparentColor[channel] == watermarkSamples[watermarkRaster.Offset + column + channel]);
          }
          if (!isTransparent)
          {
            // Copies watermarkChannels samples, so the target needs at least that many channels
            // per pixel at this offset.
            System.Array.Copy(watermarkRaster.Content, watermarkRaster.Offset + column, target, rowStart + targetColumn, watermarkChannels);
          }
        }
      }
    }
    private static void RenderToArray(Array target, ImGearDIB targetDib, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor, ImGearPixel highlightColor, ImGearChannelStatistics statistics)
    {
      if (IsOutside(position, targetDib))
      {
        return;
      }
      ImGearColorSpaceIDs colorSpace = (targetDib.ColorSpace.Value & (ImGearColorSpaceIDs)255);
      if (((target.GetValue(0) is byte)))
      {
        byte[] bytes = (target as byte[]);
        switch (colorSpace)
        {
          case ImGearColorSpaceIDs.I:
          case ImGearColorSpaceIDs.RGB:
            // The extremes are narrowed to the buffer's element type, so they must fit in a byte
            // to keep their meaning.
            ThresholdBytes(bytes, targetDib, watermarkPage, position, transparentColor, highlightColor, (byte) statistics.Min64, (byte) statistics.Max64);
            break;
          default:
            CopyBytePixels(bytes, targetDib, watermarkPage, position, transparentColor);
            break;
        }
      }
      else if (target.GetValue(0) is short)
      {
        short[] shorts = (target as short[]);
        if (colorSpace == ImGearColorSpaceIDs.I)
        {
          ThresholdInt16(shorts, targetDib, watermarkPage, position, transparentColor, highlightColor, (short) statistics.Min64, (short) statistics.Max64);
        }
        else
        {
          CopyInt16Pixels(shorts, targetDib, watermarkPage, position, transparentColor);
        }
      }
      else if (target.GetValue(0) is int)
      {
        int[] ints = (target as int[]);
        if (colorSpace == ImGearColorSpaceIDs.I)
        {
          ThresholdInt32(ints, targetDib, watermarkPage, position, transparentColor, highlightColor, (int) statistics.Min64, (int) statistics.Max64);
        }
        else
        {
          CopyInt32Pixels(ints, targetDib, watermarkPage, position, transparentColor);
        }
      }
    }
    /// <summary>
    /// Same copy as CopyBytePixels, except that both the watermark samples and the target samples
    /// are 16-bit.
    /// </summary>
    private static void CopyInt16Pixels(short[] target, ImGearDIB targetDib, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor)
    {
      int targetChannels = targetDib.ChannelDepths.Length;
      int watermarkChannels = watermarkPage.DIB.ChannelCount;
      ImGearRectangle bounds = GetBounds(watermarkPage.DIB, position, targetDib);
      int stride = ႳႳႠ.StrideCalculator.GetStride(targetDib.Width, targetDib.ChannelCount, targetDib.BitsPerChannel);
      for (int row = bounds.Top; row < bounds.Bottom; row++)
      {
        ImGearArrayRef watermarkRaster = watermarkPage.DIB.GetRaster(row);
        short[] watermarkSamples = (watermarkRaster.Content as short[]);
        int rowStart = (position.Y + row) * stride + (position.X) * targetChannels;
        for (int column = bounds.Left, targetColumn = 0; column < bounds.Right; column += watermarkChannels, targetColumn += targetChannels)
        {
          bool isTransparent = (transparentColor != null);
          for (int channel = 0; (isTransparent && channel < transparentColor.ChannelCount); channel++)
          {
            isTransparent = (transparentColor[channel] == watermarkSamples[watermarkRaster.Offset + column + channel]);
          }
          if (!isTransparent)
          {
            System.Array.Copy(watermarkRaster.Content, watermarkRaster.Offset + column, target, rowStart + targetColumn, watermarkChannels);
          }
        }
      }
    }
    /// <summary>
    /// Same copy as CopyBytePixels, except that both the watermark samples and the target samples
    /// are 32-bit.
    /// </summary>
    private static void CopyInt32Pixels(int[] target, ImGearDIB targetDib, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor)
    {
      int targetChannels = targetDib.ChannelDepths.Length;
      int watermarkChannels = watermarkPage.DIB.ChannelCount;
      ImGearRectangle bounds = GetBounds(watermarkPage.DIB, position, targetDib);
      int stride = ႳႳႠ.StrideCalculator.GetStride(targetDib.Width, targetDib.ChannelCount, targetDib.BitsPerChannel);
      for (int row = bounds.Top; row < bounds.Bottom; row++)
      {
        ImGearArrayRef watermarkRaster = watermarkPage.DIB.GetRaster(row);
        int[] watermarkSamples = (watermarkRaster.Content as int[]);
        int rowStart = (position.Y + row) * stride + (position.X) * targetChannels;
        for (int column = bounds.Left, targetColumn = 0; column < bounds.Right; column += watermarkChannels, targetColumn += targetChannels)
        {
          bool isTransparent = (transparentColor != null);
          for (int channel = 0; (isTransparent && channel < transparentColor.ChannelCount); channel++)
          {
            isTransparent = (transparentColor[channel] == watermarkSamples[watermarkRaster.Offset + column + channel]);
          }
          if (!isTransparent)
          {
            System.Array.Copy(watermarkRaster.Content, watermarkRaster.Offset + column, target, rowStart + targetColumn, watermarkChannels);
          }
        }
      }
    }
    /// <summary>
    /// Writes one sample per non-transparent pixel: maxValue where the pixel matches
    /// highlightColor, minValue otherwise. For a multi-channel target only the first sample of each
    /// pixel is written.
    /// </summary>
    private static void ThresholdBytes(byte[] target, ImGearDIB targetDib, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor, ImGearPixel highlightColor, byte minValue, byte maxValue)
    {
      int targetChannels = targetDib.ChannelDepths.Length;
      int watermarkChannels = watermarkPage.DIB.ChannelCount;
      ImGearRectangle bounds = GetBounds(watermarkPage.DIB, position, targetDib);
      int stride = ႳႳႠ.StrideCalculator.GetStride(targetDib.Width, targetDib.ChannelCount, targetDib.BitsPerChannel);
      for (int row = bounds.Top; row < bounds.Bottom; row++)
      {
        ImGearArrayRef watermarkRaster = watermarkPage.DIB.GetRaster(row);
        byte[] watermarkBytes = (watermarkRaster.Content as byte[]);
        int rowStart = (position.Y + row) * stride + (position.X) * targetChannels;
        for (int column = bounds.Left, targetColumn = 0; column < bounds.Right; column += watermarkChannels, targetColumn += targetChannels)
        {
          // All three channels must match for a pixel to be transparent; a single differing
          // channel makes it drawn.
          bool isTransparent = ((transparentColor[0] == watermarkBytes[watermarkRaster.Offset + column + 0])&&(transparentColor[1] == watermarkBytes[watermarkRaster.Offset + column + 1])&&(transparentColor[2] == watermarkBytes[watermarkRaster.Offset + column + 2]));
          if (!isTransparent)
          {
            bool isHighlight = ((highlightColor[0] == watermarkBytes[watermarkRaster.Offset + column + 0])&&(highlightColor[1] == watermarkBytes[watermarkRaster.Offset + column + 1])&&(highlightColor[2] == watermarkBytes[watermarkRaster.Offset + column + 2]));
            if (isHighlight)
            {
              target[rowStart + targetColumn] = maxValue;
            }
            else
            {
              target[rowStart + targetColumn] = minValue;
            }
          }
        }
      }
    }
    /// <summary>
    /// Same thresholding as ThresholdBytes, writing 16-bit values. The watermark is still read as
    /// bytes, matching the three-channel byte data that CopyPixels expects.
    /// </summary>
    private static void ThresholdInt16(short[] target, ImGearDIB targetDib, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor, ImGearPixel highlightColor, short minValue, short maxValue)
    {
      int targetChannels = targetDib.ChannelDepths.Length;
      int watermarkChannels = watermarkPage.DIB.ChannelCount;
      ImGearRectangle bounds = GetBounds(watermarkPage.DIB, position, targetDib);
      int stride = ႳႳႠ.StrideCalculator.GetStride(targetDib.Width, targetDib.ChannelCount, targetDib.BitsPerChannel);
      for (int row = bounds.Top; row < bounds.Bottom; row++)
      {
        ImGearArrayRef watermarkRaster = watermarkPage.DIB.GetRaster(row);
        byte[] watermarkBytes = (watermarkRaster.Content as byte[]);
        int rowStart = (position.Y + row) * stride + (position.X) * targetChannels;
        for (int column = bounds.Left, targetColumn = 0; column < bounds.Right; column += watermarkChannels, targetColumn += targetChannels)
        {
          bool isTransparent = ((transparentColor[0] == watermarkBytes[watermarkRaster.Offset + column + 0])&&(transparentColor[1] == watermarkBytes[watermarkRaster.Offset + column + 1])&&(transparentColor[2] == watermarkBytes[watermarkRaster.Offset + column + 2]));
          if (!isTransparent)
          {
            bool isHighlight = ((highlightColor[0] == watermarkBytes[watermarkRaster.Offset + column + 0])&&(highlightColor[1] == watermarkBytes[watermarkRaster.Offset + column + 1])&&(highlightColor[2] == watermarkBytes[watermarkRaster.Offset + column + 2]));
            if (isHighlight)
            {
              target[rowStart + targetColumn] = maxValue;
            }
            else
            {
              target[rowStart + targetColumn] = minValue;
            }
          }
        }
      }
    }
    /// <summary>
    /// Same thresholding as ThresholdBytes, writing 32-bit values and reading the watermark as
    /// bytes.
    /// </summary>
    private static void ThresholdInt32(int[] target, ImGearDIB targetDib, ImGearRasterPage watermarkPage, ImGearPoint position, ImGearPixel transparentColor, ImGearPixel highlightColor, int minValue, int maxValue)
    {
      int targetChannels = targetDib.ChannelDepths.Length;
      int watermarkChannels = watermarkPage.DIB.ChannelCount;
      ImGearRectangle bounds = GetBounds(watermarkPage.DIB, position, targetDib);
      int stride = ႳႳႠ.StrideCalculator.GetStride(targetDib.Width, targetDib.ChannelCount, targetDib.BitsPerChannel);
      for (int row = bounds.Top; row < bounds.Bottom; row++)
      {
        ImGearArrayRef watermarkRaster = watermarkPage.DIB.GetRaster(row);
        byte[] watermarkBytes = (watermarkRaster.Content as byte[]);
        int rowStart = (position.Y + row) * stride + (position.X) * targetChannels;
        for (int column = bounds.Left, targetColumn = 0; column < bounds.Right; column += watermarkChannels, targetColumn += targetChannels)
        {
          bool isTransparent = ((transparentColor[0] == watermarkBytes[watermarkRaster.Offset + column + 0])&&(transparentColor[1] == watermarkBytes[watermarkRaster.Offset + column + 1])&&(transparentColor[2] == watermarkBytes[watermarkRaster.Offset + column + 2]));
          if (!isTransparent)
          {
            bool isHighlight = ((highlightColor[0] == watermarkBytes[watermarkRaster.Offset + column + 0])&&(highlightColor[1] == watermarkBytes[watermarkRaster.Offset + column + 1])&&(highlightColor[2] == watermarkBytes[watermarkRaster.Offset + column + 2]));
            if (isHighlight)
            {
              target[rowStart + targetColumn] = maxValue;
            }
            else
            {
              target[rowStart + targetColumn] = minValue;
            }
          }
        }
      }
    }
  }
}
