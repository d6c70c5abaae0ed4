// Stand-in for Aspose.PDF (Aspose.Pdf, Aspose.Pdf.Devices), which is not served here: a paid
// library that needs its licence file. It holds only the members the project calls. No licence
// ships with the source, so License.SetLicense refuses every licence and the rendering behind it
// never runs here.
using System;
using System.IO;

namespace Aspose.Pdf
{
    public class License
    {
        public void SetLicense(string licenseName)
        {
            throw new InvalidOperationException("Aspose.Pdf: the licence '" + licenseName + "' is not installed.");
        }
    }

    public class PageCollection
    {
        public int Count { get; internal set; }
    }

    public class Document
    {
        public Document(Stream input) { throw new NotSupportedException("Aspose.Pdf stand-in: reading PDF is not available."); }

        public Document(string fileName) : this(File.OpenRead(fileName)) { }

        public PageCollection Pages { get; } = new PageCollection();
    }
}

namespace Aspose.Pdf.Devices
{
    public enum CompressionType { LZW, CCITT4 }
    public enum ColorDepth { Default, Format1bpp }
    public enum ShapeType { None, Landscape, Portrait }

    public class Resolution
    {
        public Resolution(int value) { Value = value; }

        public int Value { get; }
    }

    public class TiffSettings
    {
        public CompressionType Compression { get; set; }
        public ColorDepth Depth { get; set; }
        public ShapeType Shape { get; set; }
        public bool SkipBlankPages { get; set; }
    }

    public class TiffDevice
    {
        public TiffDevice(Resolution resolution, TiffSettings settings) { }

        public void Process(Document document, int fromPage, int toPage, Stream output) { throw new NotSupportedException("Aspose.Pdf stand-in: rendering is not available."); }

        public void Process(Document document, int fromPage, int toPage, string outputFile) { throw new NotSupportedException("Aspose.Pdf stand-in: rendering is not available."); }
    }
}
