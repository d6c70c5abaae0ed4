// Stand-in for the parts of the ImageGear toolkit's core, display and processing API (namespaces
// ImageGear.Core, ImageGear.Display, ImageGear.Processing) that the desk client's image viewer calls:
// look-up tables, contrast settings, turning a page and resizing its canvas. Pixel work runs on the
// DIB's own pixels. Only the members the program calls.
using System;
using ImageGear.Core;

namespace ImageGear.Core
{
    /// <summary>A look-up table over every value of an input depth (2^inputDepth entries).</summary>
    public class ImGearFullLUT : ImGearLUT
    {
        public ImGearFullLUT(int inputDepth, bool inputSigned, int outputDepth, bool outputSigned) : base(1 << inputDepth)
        {
            OutputDepth = outputDepth;
        }

        public int OutputDepth { get; private set; }
    }

    public abstract class ImGearMultichannelLUT
    {
    }

    /// <summary>One table per colour channel.</summary>
    public class ImGearRGBLUT : ImGearMultichannelLUT
    {
        public ImGearLUT RedLUT { get; set; }
        public ImGearLUT GreenLUT { get; set; }
        public ImGearLUT BlueLUT { get; set; }
    }
}

namespace ImageGear.Display
{
    public interface IImGearContrastSettings
    {
        /// <summary>Added to each value, as a part of the full range (0 leaves the image as it is).</summary>
        double Brightness { get; set; }
        /// <summary>Multiplies the distance from mid grey (1 leaves the image as it is).</summary>
        double Contrast { get; set; }
        /// <summary>Gamma correction (1 leaves the image as it is).</summary>
        double Gamma { get; set; }
    }

    public class ImGearContrastSettings : IImGearContrastSettings
    {
        public double Brightness { get; set; }
        public double Contrast { get; set; } = 1;
        public double Gamma { get; set; } = 1;

        public static IImGearContrastSettings CreateDefault() => new ImGearContrastSettings();

        /// <summary>The output of one 8-bit value under these settings.</summary>
        internal static int Apply(IImGearContrastSettings settings, int value)
        {
            double v = value / 255.0;
            if (settings.Gamma > 0) v = Math.Pow(v, 1 / settings.Gamma);
            v = (v - 0.5) * settings.Contrast + 0.5 + settings.Brightness;
            return (int)Math.Round(Math.Max(0, Math.Min(1, v)) * 255);
        }
    }
}

namespace ImageGear.Processing
{
    /// <summary>Quarter turns clockwise.</summary>
    public enum ImGearRotationValues { VALUE_0 = 0, VALUE_90 = 1, VALUE_180 = 2, VALUE_270 = 3 }

    /// <summary>EXPAND grows the page to hold the whole turned image; Crop keeps the page size.</summary>
    public enum ImGearRotationModes { EXPAND = 0, Crop = 1 }

    public static class ImGearProcessing
    {
        /// <summary>Turns the page by quarter turns clockwise.</summary>
        public static void Rotate(ImGearPage page, ImGearRotationValues value)
        {
            for (int turn = 0; turn < ((int)value % 4 + 4) % 4; turn++)
            {
                ImGearDIB from = page.DIB;
                var to = new ImGearRasterPage(from.Height, from.Width, from.ColorSpace, (int[])from.ChannelDepths.Clone(), true).DIB;
                to.Palette = from.Palette;
                ImGearResolution r = from.ImageResolution;
                to.ImageResolution = new ImGearResolution(r.YNumerator, r.YDenominator, r.XNumerator, r.XDenominator, r.Units);
                for (int y = 0; y < from.Height; y++)
                    for (int x = 0; x < from.Width; x++)
                    {
                        from.GetRgb(x, y, out int red, out int green, out int blue);
                        to.SetRgb(from.Height - 1 - y, x, red, green, blue);
                    }
                page.DIB = to;
            }
        }

        /// <summary>Turns the page by angle degrees clockwise; uncovered pixels become white.</summary>
        public static void Rotate(ImGearPage page, double angle, ImGearRotationModes mode, object options)
        {
            if (angle == 0) return;
            ImGearDIB from = page.DIB;
            double radians = angle * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
            int width = from.Width, height = from.Height;
            if (mode == ImGearRotationModes.EXPAND)
            {
                width = (int)Math.Ceiling(Math.Abs(from.Width * cos) + Math.Abs(from.Height * sin));
                height = (int)Math.Ceiling(Math.Abs(from.Width * sin) + Math.Abs(from.Height * cos));
            }
            var to = new ImGearRasterPage(width, height, from.ColorSpace, (int[])from.ChannelDepths.Clone(), true).DIB;
            to.Palette = from.Palette; to.ImageResolution = from.ImageResolution;
            double cx = from.Width / 2.0, cy = from.Height / 2.0, tx = width / 2.0, ty = height / 2.0;
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    double dx = x - tx, dy = y - ty;
                    int sx = (int)Math.Round(dx * cos + dy * sin + cx), sy = (int)Math.Round(-dx * sin + dy * cos + cy);
                    int red = 255, green = 255, blue = 255;
                    if (sx >= 0 && sy >= 0 && sx < from.Width && sy < from.Height) from.GetRgb(sx, sy, out red, out green, out blue);
                    to.SetRgb(x, y, red, green, blue);
                }
            page.DIB = to;
        }

        /// <summary>Gives the page a new size with the image at (left, top); new pixels take the fill colour.</summary>
        public static void ResizeCanvas(ImGearPage page, int width, int height, int left, int top, ImGearPixel fill)
        {
            ImGearDIB from = page.DIB;
            var to = new ImGearRasterPage(width, height, from.ColorSpace, (int[])from.ChannelDepths.Clone(), true).DIB;
            to.Palette = from.Palette; to.ImageResolution = from.ImageResolution;
            int fr = fill == null ? 255 : fill[0], fg = fill == null || fill.ChannelCount < 3 ? fr : fill[1], fb = fill == null || fill.ChannelCount < 3 ? fr : fill[2];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int sx = x - left, sy = y - top;
                    if (sx >= 0 && sy >= 0 && sx < from.Width && sy < from.Height)
                    {
                        from.GetRgb(sx, sy, out int r, out int g, out int b);
                        to.SetRgb(x, y, r, g, b);
                    }
                    else to.SetRgb(x, y, fr, fg, fb);
                }
            page.DIB = to;
        }
    }
}
