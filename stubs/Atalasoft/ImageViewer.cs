// Stand-in for the Atalasoft DotImage members the desk client's image viewer calls when it turns a
// PDF into a TIFF (Atalasoft.Imaging, .Codec, .Codec.Pdf): the pixel format of an image, a source of
// page images, the multi-page TIFF save with a per-page compression choice, and the PDF page source.
// PdfImageSource reads and renders PDF pages with the served package Docnet.Core (PDFium).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;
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
        private readonly byte[] _pdf;

        public PdfImageSource(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            _pdf = ms.ToArray();
        }

        public int Resolution { get; set; }
        public RenderSettings RenderSettings { get; set; }

        /// <summary>Each page rendered on white, one at a time; a page is released when the next is asked for.</summary>
        public override IEnumerable<AtalaImage> Images
        {
            get
            {
                // PDF pages are measured at 72 points an inch.
                using (IDocReader doc = DocLib.Instance.GetDocReader(_pdf, new PageDimensions(Resolution / 72.0)))
                    for (int i = 0; i < doc.GetPageCount(); i++)
                        using (AtalaImage image = Render(doc, i))
                            yield return image;
            }
        }

        private AtalaImage Render(IDocReader doc, int index)
        {
            bool annotations = RenderSettings == null || RenderSettings.AnnotationSettings == AnnotationRenderSettings.RenderAll;
            using (IPageReader page = doc.GetPageReader(index))
            using (var bgra = new Bitmap(page.GetPageWidth(), page.GetPageHeight(), System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                BitmapData data = bgra.LockBits(new Rectangle(0, 0, bgra.Width, bgra.Height), ImageLockMode.WriteOnly, bgra.PixelFormat);
                byte[] pixels = page.GetImage(annotations ? RenderFlags.RenderAnnotations : 0);
                Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                bgra.UnlockBits(data);

                // PDFium leaves the unpainted page transparent.
                var white = new Bitmap(bgra.Width, bgra.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                white.SetResolution(Resolution, Resolution);
                using (Graphics g = Graphics.FromImage(white))
                {
                    g.Clear(Color.White);
                    g.DrawImage(bgra, new Rectangle(0, 0, bgra.Width, bgra.Height));
                }
                return new AtalaImage(white, true);
            }
        }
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
