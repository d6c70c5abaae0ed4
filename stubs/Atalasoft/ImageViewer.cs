// Stand-in for the Atalasoft DotImage members the desk client's image viewer calls when it turns a
// PDF into a TIFF (Atalasoft.Imaging, .Codec, .Codec.Pdf): the pixel format of an image, a source of
// page images, the multi-page TIFF save with a per-page compression choice, and the PDF page source.
// Rendering PDF pages is not part of this stand-in (no served package does it here): opening a
// PdfImageSource throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using LT = BitMiracle.LibTiff.Classic;

namespace Atalasoft.Imaging
{
    public enum PixelFormat { Pixel1bppIndexed = 1, Pixel8bppGrayscale = 8, Pixel24bppBgr = 24 }

    public partial class AtalaImage
    {
        /// <summary>Images here hold 24-bit pixels; one read from a 1-bit source reports 1 bit.</summary>
        public PixelFormat PixelFormat => Bitonal ? PixelFormat.Pixel1bppIndexed : PixelFormat.Pixel24bppBgr;
    }
}

namespace Atalasoft.Imaging.ImageSources
{
    /// <summary>A sequence of page images.</summary>
    public abstract class ImageSource : IDisposable
    {
        public abstract IEnumerable<AtalaImage> Images { get; }

        public virtual void Dispose() { }
    }
}

namespace Atalasoft.Imaging.Codec.Pdf
{
    public enum AnnotationRenderSettings { RenderAll = 0, RenderNone = 1 }

    public class RenderSettings
    {
        public AnnotationRenderSettings AnnotationSettings { get; set; }
    }

    /// <summary>The pages of a PDF as images at Resolution dots per inch.</summary>
    public class PdfImageSource : Atalasoft.Imaging.ImageSources.ImageSource
    {
        public PdfImageSource(Stream stream)
        {
            throw new NotSupportedException("Rendering PDF pages is not part of the Atalasoft stand-in.");
        }

        public int Resolution { get; set; }
        public RenderSettings RenderSettings { get; set; }
        public override IEnumerable<AtalaImage> Images { get { yield break; } }
    }
}

namespace Atalasoft.Imaging.Codec
{
    public class TiffCodecCompression
    {
        public TiffCodecCompression(TiffCompression compression) { Compression = compression; }

        public TiffCompression Compression { get; private set; }
    }

    /// <summary>Raised for each page before it is written; the handler sets the page's compression.</summary>
    public class EncoderCompressionEventArgs : EventArgs
    {
        public EncoderCompressionEventArgs(AtalaImage image, TiffCodecCompression compression) { Image = image; Compression = compression; }

        public AtalaImage Image { get; private set; }
        public TiffCodecCompression Compression { get; set; }
    }

    public delegate void EncoderCompressionEventHandler(object sender, EncoderCompressionEventArgs e);

    public partial class TiffEncoder
    {
        /// <summary>JPEG quality (0 to 100) of pages written with JPEG compression.</summary>
        public int JpegQuality { get; set; } = 75;

        public event EncoderCompressionEventHandler SetEncoderCompression;

        /// <summary>Writes every image of the source as one page of a TIFF, each with the compression the event hands back.</summary>
        public void Save(Stream stream, Atalasoft.Imaging.ImageSources.ImageSource source, object progress)
        {
            using (LT.Tiff tif = LT.Tiff.ClientOpen("pages", "w", stream, new LT.TiffStream()))
                foreach (AtalaImage image in source.Images)
                {
                    var e = new EncoderCompressionEventArgs(image, new TiffCodecCompression(Compression));
                    SetEncoderCompression?.Invoke(this, e);
                    Compression = e.Compression.Compression;
                    WritePage(tif, image);
                }
        }

        private LT.Compression ToLibTiff(TiffCompression compression, bool bitonal)
        {
            switch (compression)
            {
                case TiffCompression.Group3FaxEncoding: return LT.Compression.CCITTFAX3;
                case TiffCompression.Group4FaxEncoding: return LT.Compression.CCITTFAX4;
                case TiffCompression.Deflate: return LT.Compression.ADOBE_DEFLATE;
                case TiffCompression.JpegCompression: return bitonal ? LT.Compression.CCITTFAX4 : LT.Compression.JPEG;
                default: return LT.Compression.LZW;
            }
        }
    }
}
