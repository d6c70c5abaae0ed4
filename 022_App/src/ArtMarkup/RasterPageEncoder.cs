using System.IO;
using ImageGear.Core;
using ImageGear.Formats;

namespace ArtMarkup
{
    /// <summary>
    /// Encodes a raster page into file bytes a WPF BitmapImage decodes (MarkRendererBase2.GetPageStream):
    /// an LZW TIFF written through the registered TIFF filter. Written for this build from its callers.
    /// </summary>
    internal class RasterPageEncoder
    {
        public RasterPageEncoder(ImGearRasterPage page)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ImGearFileFormats.SavePage(page, stream, 0, ImGearSavingModes.OVERWRITE, ImGearSavingFormats.TIF_LZW);
                Content = stream.ToArray();
            }
        }

        public byte[] Content { get; private set; }
    }
}
