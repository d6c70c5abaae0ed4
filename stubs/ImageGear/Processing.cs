// Stand-in for the ImageGear toolkit's raster processing API (namespace ImageGear.Processing): merging
// one page into another, reducing a page to fewer bits (threshold, ordered dither, error diffusion),
// colour-space conversion, skew detection, deskew and despeckle. Only the members the program calls.
using System;
using System.Collections.Generic;
using ImageGear.Core;

namespace ImageGear.Processing
{
    public enum ImGearMergeModes { ILOGBCopyMerge = 1, imGearMergeOver = 1 }

    /// <summary>Threshold methods cut at a grey level; the dither and diffusion methods spread the error (1-bit results only).</summary>
    public enum ImGearReductionMethods
    {
        Simple = 0, THRESHOLD = 0, MONO_THRESHOLD = 0, ImGearReductionCustom = 0,
        Bitonal = 1, ImGearReductionBitonal = 1, AdaptiveThreshold = 1,
        ImGearReductionDiffusion = 2, imGearReductionMethodOptimizedPaletteForStaticImages = 3, ImGearReductionAdaptiveColor = 3,
        OrderedDither4x4 = 4,
    }

    public enum ImGearBitonalReductionModes { BlackAndWhite = 1, ImGearBitonalReductionThreshold = 1, imGearBitonalReductionGreyscaleErrorDiffusion = 2 }

    public class ImGearBitonalReductionOptions
    {
        public ImGearBitonalReductionModes Mode { get; set; } = ImGearBitonalReductionModes.BlackAndWhite;
        /// <summary>Grey level (0 to 255) below which a pixel turns black.</summary>
        public int Threshold { get; set; } = 128;
    }

    public class ImGearDiffuseReductionOptions
    {
        public int Threshold { get; set; } = 128;
    }

    public class ImGearReductionOptions
    {
        public ImGearBitonalReductionOptions Bitonal { get; } = new ImGearBitonalReductionOptions();
        public ImGearDiffuseReductionOptions Diffuse { get; } = new ImGearDiffuseReductionOptions();
    }

    public static class ImGearRasterProcessing
    {
        /// <summary>Copies source into target with its top-left corner at (x, y); parts outside target are cut off.</summary>
        public static void Merge(ImGearRasterPage target, ImGearRasterPage source, int x, int y, ImGearMergeModes mode)
        {
            ImGearDIB to = target.DIB, from = source.DIB;
            for (int row = 0; row < from.Height; row++)
            {
                int ty = row + y;
                if (ty < 0 || ty >= to.Height) continue;
                for (int column = 0; column < from.Width; column++)
                {
                    int tx = column + x;
                    if (tx < 0 || tx >= to.Width) continue;
                    from.GetRgb(column, row, out int r, out int g, out int b);
                    to.SetRgb(tx, ty, r, g, b);
                }
            }
        }

        public static void Reduce(ImGearRasterPage page, ImGearColorSpace colorSpace, int[] channelDepths)
            => Reduce(page, colorSpace, channelDepths, ImGearReductionMethods.Simple, null);

        public static void Reduce(ImGearRasterPage page, ImGearColorSpace colorSpace, int[] channelDepths, ImGearReductionMethods method)
            => Reduce(page, colorSpace, channelDepths, method, null);

        /// <summary>
        /// Replaces the page's pixels by the same image in the given depth: 1 bit (black below the
        /// threshold, or dithered / diffused by the method), else 8-bit grey for one channel (the
        /// stand-in keeps 2- to 8-bit grey as 8 bits) or 24-bit colour for three.
        /// </summary>
        public static void Reduce(ImGearRasterPage page, ImGearColorSpace colorSpace, int[] channelDepths, ImGearReductionMethods method, ImGearReductionOptions options)
        {
            ImGearDIB from = page.DIB;
            int[] depths = channelDepths.Length == 1 && channelDepths[0] > 1 ? new[] { 8 } : channelDepths;
            var reduced = new ImGearRasterPage(from.Width, from.Height, colorSpace, depths, true).DIB;
            reduced.ImageResolution = from.ImageResolution;
            int threshold = options == null ? 128 : method == ImGearReductionMethods.ImGearReductionDiffusion ? options.Diffuse.Threshold : options.Bitonal.Threshold;
            bool bitonal = depths.Length == 1 && depths[0] == 1;
            var error = new double[from.Width + 2];
            var nextError = new double[from.Width + 2];
            for (int y = 0; y < from.Height; y++)
            {
                for (int x = 0; x < from.Width; x++)
                {
                    from.GetRgb(x, y, out int r, out int g, out int b);
                    if (!bitonal) { reduced.SetRgb(x, y, r, g, b); continue; }
                    double grey = (r * 299 + g * 587 + b * 114) / 1000.0;
                    int cut = threshold;
                    if (method == ImGearReductionMethods.OrderedDither4x4) cut = (Bayer4[y % 4, x % 4] * 16 + 8);
                    else if (method == ImGearReductionMethods.ImGearReductionDiffusion) grey += error[x + 1];
                    int v = grey < cut ? 0 : 255;
                    if (method == ImGearReductionMethods.ImGearReductionDiffusion)
                    {
                        double e = grey - v;
                        error[x + 2] += e * 7 / 16; nextError[x] += e * 3 / 16; nextError[x + 1] += e * 5 / 16; nextError[x + 2] += e / 16;
                    }
                    reduced.SetRgb(x, y, v, v, v);
                }
                double[] swap = error; error = nextError; nextError = swap;
                Array.Clear(nextError, 0, nextError.Length);
            }
            page.DIB = reduced;
        }

        private static readonly int[,] Bayer4 = { { 0, 8, 2, 10 }, { 12, 4, 14, 6 }, { 3, 11, 1, 9 }, { 15, 7, 13, 5 } };

        /// <summary>Converts the page to the colour space: RGB and BGR give 24-bit colour, grey 8-bit, I 1-bit.</summary>
        public static void ConvertColorSpace(ImGearRasterPage page, ImGearColorSpace colorSpace)
        {
            int[] depths = colorSpace.Value == ImGearColorSpaceIDs.I ? new[] { 1 } : colorSpace.Value == ImGearColorSpaceIDs.Gy ? new[] { 8 } : new[] { 8, 8, 8 };
            Reduce(page, new ImGearColorSpace(depths.Length == 3 ? ImGearColorSpaceIDs.RGB : colorSpace.Value), depths);
        }

        /// <summary>
        /// Converts a pixel to the page's format. Pixels here are handed to the page as red, green
        /// and blue and turned into the page's depth when written, so the pixel stays as it is.
        /// </summary>
        public static void ConvertPixelFormat(ImGearPixel pixel, ImGearColorSpace colorSpace, int[] channelDepths, object options, ImGearPage page)
        {
        }

        /// <summary>
        /// The angle in degrees (clockwise, -10 to 10 in tenths) by which ImGearProcessing.Rotate
        /// straightens the page: the one whose dark pixels fall into the sharpest rows.
        /// </summary>
        public static double FindSkewAngle(ImGearRasterPage page)
        {
            ImGearDIB dib = page.DIB;
            var points = new List<int[]>();
            int step = Math.Max(1, (int)Math.Sqrt((double)dib.Width * dib.Height / 200000));
            for (int y = 0; y < dib.Height; y += step)
                for (int x = 0; x < dib.Width; x += step)
                {
                    dib.GetRgb(x, y, out int r, out int g, out int b);
                    if (r + g + b < 384) points.Add(new[] { x, y });
                }
            if (points.Count == 0) return 0;
            double best = 0, bestScore = double.MinValue;
            var rows = new Dictionary<int, int>();
            for (int tenth = -100; tenth <= 100; tenth++)
            {
                double radians = tenth / 10.0 * Math.PI / 180, sin = Math.Sin(radians), cos = Math.Cos(radians);
                rows.Clear();
                foreach (int[] p in points)
                {
                    int row = (int)Math.Round((p[0] * sin + p[1] * cos) / step);
                    rows.TryGetValue(row, out int count);
                    rows[row] = count + 1;
                }
                double score = 0;
                foreach (int count in rows.Values) score += (double)count * count;
                if (score > bestScore) { bestScore = score; best = tenth / 10.0; }
            }
            return best;
        }

        /// <summary>Straightens the page by the angle FindSkewAngle finds.</summary>
        public static void Deskew(ImGearRasterPage page, double background, ImGearRotationModes mode, object options)
            => ImGearProcessing.Rotate(page, FindSkewAngle(page), mode, options);

        /// <summary>Median filter over a width x height window: lone dark or light specks take the colour round them.</summary>
        public static void Despeckle(ImGearPage page, int width, int height)
        {
            ImGearDIB from = page.DIB;
            ImGearDIB to = from.Copy();
            var window = new List<int>();
            for (int y = 0; y < from.Height; y++)
                for (int x = 0; x < from.Width; x++)
                {
                    window.Clear();
                    for (int dy = -height / 2; dy <= height / 2; dy++)
                        for (int dx = -width / 2; dx <= width / 2; dx++)
                        {
                            int sx = x + dx, sy = y + dy;
                            if (sx < 0 || sy < 0 || sx >= from.Width || sy >= from.Height) continue;
                            from.GetRgb(sx, sy, out int r, out int g, out int b);
                            window.Add(r << 16 | g << 8 | b);
                        }
                    window.Sort((a, c) => Grey(a).CompareTo(Grey(c)));
                    int m = window[window.Count / 2];
                    to.SetRgb(x, y, m >> 16 & 255, m >> 8 & 255, m & 255);
                }
            page.DIB = to;
        }

        private static int Grey(int rgb) => ((rgb >> 16 & 255) * 299 + (rgb >> 8 & 255) * 587 + (rgb & 255) * 114) / 1000;
    }
}
