// Stand-in for the ABCpdf 11 PDF library (WebSupergoo.ABCpdf11), which is not served here.
// It holds only the members the project calls. The library needs its redistribution licence,
// and no licence ships with the source: InstallRedistributionLicense refuses every key, so the
// PDF work behind it never runs here.
using System;
using System.Drawing;
using System.IO;

namespace WebSupergoo.ABCpdf11
{
    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message) { }
    }

    public static class XSettings
    {
        public static void InstallRedistributionLicense(string license)
        {
            throw new LicenseException("ABCpdf: the redistribution licence is not installed.");
        }
    }

    public class XRect
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public string String { get; set; }
    }

    public class XImage : IDisposable
    {
        public double Width { get; private set; }
        public double Height { get; private set; }
        public double HRes { get; private set; }
        public double VRes { get; private set; }

        public void SetData(byte[] data)
        {
            using (var image = Image.FromStream(new MemoryStream(data)))
            {
                Width = image.Width;
                Height = image.Height;
                HRes = image.HorizontalResolution;
                VRes = image.VerticalResolution;
            }
        }

        public void Dispose() { }
    }

    public class XRendering
    {
        public enum Compression { CCITT4, G4 }
        public enum ColorSpaceType { Bitmap1, Gray }

        public bool UseEmbeddedHalftone { get; set; }
        public double DotsPerInch { get; set; }
        public double DotsPerInchX { get; set; }
        public double DotsPerInchY { get; set; }
        public int SaveQuality { get; set; }
        public string DefaultHalftone { get; set; }
        public Compression SaveCompression { get; set; }
        public ColorSpaceType ColorSpace { get; set; }
        public int BitsPerChannel { get; set; }
        public bool DrawAnnotations { get; set; }
        public bool SaveAppend { get; set; }

        public void Save(string name, Stream stream)
        {
            throw new NotSupportedException("ABCpdf stand-in: PDF rendering is not available.");
        }
    }

    public class Doc : IDisposable
    {
        public XRect Rect { get; } = new XRect();
        public XRect MediaBox { get; } = new XRect();
        public XRect CropBox { get; } = new XRect();
        public XRect Pos { get; } = new XRect();
        public XRendering Rendering { get; } = new XRendering();
        public int Page { get; set; }
        public int PageNumber { get; set; }
        public int PageCount { get; private set; }

        public void Read(string path) { Read(File.ReadAllBytes(path)); }

        public void Read(byte[] data)
        {
            throw new NotSupportedException("ABCpdf stand-in: reading PDF is not available.");
        }

        public int AddPage() { return ++PageCount; }

        public void AddImage(XImage image) { throw new NotSupportedException("ABCpdf stand-in: PDF writing is not available."); }

        public void AddImageData(byte[] data) { throw new NotSupportedException("ABCpdf stand-in: PDF writing is not available."); }

        public void AddImageBitmap(Bitmap bitmap, bool transparent) { throw new NotSupportedException("ABCpdf stand-in: PDF writing is not available."); }

        public byte[] GetData() { throw new NotSupportedException("ABCpdf stand-in: PDF writing is not available."); }

        public void Clear() { PageCount = 0; }

        public void Dispose() { }
    }
}
