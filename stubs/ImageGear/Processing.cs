// Stand-in for the ImageGear toolkit's raster processing API (namespace ImageGear.Processing): merging
// one page into another and reducing a page to fewer bits. Only the members the program calls.
using ImageGear.Core;

namespace ImageGear.Processing
{
    public enum ImGearMergeModes { ILOGBCopyMerge = 1 }

    public enum ImGearReductionMethods { Bitonal = 1 }

    public enum ImGearBitonalReductionModes { BlackAndWhite = 1 }

    public class ImGearBitonalReductionOptions
    {
        public ImGearBitonalReductionModes Mode { get; set; } = ImGearBitonalReductionModes.BlackAndWhite;
    }

    public class ImGearReductionOptions
    {
        public ImGearBitonalReductionOptions Bitonal { get; } = new ImGearBitonalReductionOptions();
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

        /// <summary>Replaces the page's pixels by the same image in the given colour space and depths (1-bit: black where darker than mid grey).</summary>
        public static void Reduce(ImGearRasterPage page, ImGearColorSpace colorSpace, int[] channelDepths, ImGearReductionMethods method, ImGearReductionOptions options)
        {
            ImGearDIB from = page.DIB;
            var reduced = new ImGearRasterPage(from.Width, from.Height, colorSpace, channelDepths, true).DIB;
            reduced.ImageResolution = from.ImageResolution;
            for (int y = 0; y < from.Height; y++)
                for (int x = 0; x < from.Width; x++)
                {
                    from.GetRgb(x, y, out int r, out int g, out int b);
                    reduced.SetRgb(x, y, r, g, b);
                }
            page.DIB = reduced;
        }
    }
}
