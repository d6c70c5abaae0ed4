// Stand-in for the ImageGear toolkit's file-format API (namespace ImageGear.Formats): the filter list,
// format registration and loading/saving of documents and pages. TIFF reading and writing hand on to
// BitMiracle.LibTiff.NET, PNG, JPEG and BMP reading to System.Drawing; only the members the program
// and the toolkit parts call.
using System.Collections.Generic;
using System.IO;
using BitMiracle.LibTiff.Classic;
using ImageGear.Core;

namespace ImageGear.Formats
{
    public interface IImGearFormat
    {
        bool Detect(Stream stream);
        ImGearDocument LoadDocument(Stream stream, int firstPage, int pageCount);
        void SavePages(IList<ImGearPage> pages, Stream stream, ImGearSavingFormats format);
    }

    /// <summary>Options of a save; the TIFF filter needs none beyond the saving format.</summary>
    public class ImGearSaveOptions
    {
    }

    /// <summary>TIF_G4 has the value of the client's SaveFormat.TIFG4: the viewer's despeckle compares the two.</summary>
    public enum ImGearSavingFormats
    {
        TIF_G3 = 1, TIF_G4 = 7, imGearSaveTIFFG4 = 7, BINARY_TIFF = 7, FORMAT_BINARY_TIFF = 7,
        TIF_LZW = 3, Tiff = 3, imGearSaveTIFF = 3, TIF_JPG = 0x90014, Pdf = 0x100,
    }

    public enum ImGearSavingModes { OVERWRITE = 0, Default = 0, ImGear = 0, imGearSaveSingle = 0 }

    public static class ImGearCommonFormats
    {
        public static void Initialize() { ImGearFileFormats.Register<TiffFormat>(); ImGearFileFormats.Register<BitmapFormat>(); }
    }

    public static class ImGearAdvancedFormats
    {
        public static void Initialize() { ImGearFileFormats.Register<TiffFormat>(); ImGearFileFormats.Register<BitmapFormat>(); }
    }

    /// <summary>No camera raw filter is part of this stand-in; TIFF-based raw files go through the TIFF filter.</summary>
    public static class ImGearCameraRawFormats
    {
        public static void Initialize() { }
    }

    /// <summary>A filter that knows its format by the first bytes but neither reads nor writes it here.</summary>
    internal sealed class SignatureOnlyFormat : IImGearFormat
    {
        private readonly string name;
        private readonly byte[] signature;

        internal SignatureOnlyFormat(string name, string signature)
        {
            this.name = name;
            this.signature = System.Text.Encoding.ASCII.GetBytes(signature);
        }

        public bool Detect(Stream stream)
        {
            var head = new byte[signature.Length];
            return stream.Read(head, 0, head.Length) == head.Length && System.Linq.Enumerable.SequenceEqual(head, signature);
        }

        public ImGearDocument LoadDocument(Stream stream, int firstPage, int pageCount)
        {
            ImGearException.ThrowError(ImGearErrorCodes.UnsupportedFormat, name + " documents are not read by this stand-in.");
            return null;
        }

        public void SavePages(IList<ImGearPage> pages, Stream stream, ImGearSavingFormats format)
            => ImGearException.ThrowError(ImGearErrorCodes.UnsupportedFormat, name + " documents are not written by this stand-in.");
    }

    public static class ImGearFileFormats
    {
        public static List<IImGearFormat> Filters { get; } = new List<IImGearFormat>();

        public static ImGearDocument LoadDocument(Stream stream) => LoadDocument(stream, 0, -1);

        /// <summary>Loads pageCount pages from firstPage on; -1 loads all remaining pages.</summary>
        public static ImGearDocument LoadDocument(Stream stream, int firstPage, int pageCount)
            => FindFilter(stream).LoadDocument(stream, firstPage, pageCount);

        /// <summary>Counts the pages and leaves the stream where it was, for the load that follows.</summary>
        public static int GetPageCount(Stream stream)
        {
            long position = stream.Position;
            int count = LoadDocument(stream).Pages.Count;
            stream.Position = position;
            return count;
        }

        public static void SavePage(ImGearPage page, Stream stream, int pageIndex, ImGearSavingModes savingMode, ImGearSavingFormats format)
            => Save(new[] { page }, stream, format);

        public static void SaveDocument(ImGearDocument document, Stream stream, int pageIndex, ImGearSavingModes savingMode, ImGearSavingFormats format, ImGearSaveOptions options)
            => Save(document.Pages, stream, format);

        /// <summary>The file-dialog filter for the saving format.</summary>
        public static string GetSavingFilter(ImGearSavingFormats format)
            => format == ImGearSavingFormats.Pdf ? "PDF files (*.pdf)|*.pdf" : "TIFF files (*.tif;*.tiff)|*.tif;*.tiff";

        /// <summary>The page as a 24-bit System.Drawing bitmap.</summary>
        public static System.Drawing.Bitmap ExportPageToBitmap(ImGearPage page) => page.DIB.ToBitmap();

        private static void Save(IList<ImGearPage> pages, Stream stream, ImGearSavingFormats format)
        {
            if (format == ImGearSavingFormats.Pdf)
                ImGearException.ThrowError(ImGearErrorCodes.UnsupportedFormat, "PDF documents are not written by this stand-in.");
            foreach (IImGearFormat filter in Filters)
            {
                if (filter is TiffFormat)
                {
                    filter.SavePages(pages, stream, format);
                    return;
                }
            }
            ImGearException.ThrowError(ImGearErrorCodes.UnsupportedFormat, "No filter is registered for the saving format " + format + ".");
        }

        /// <summary>Adds the filter once, however often the formats are initialized.</summary>
        internal static void Register<T>() where T : IImGearFormat, new()
        {
            foreach (IImGearFormat filter in Filters)
                if (filter is T) return;
            Filters.Add(new T());
        }

        private static IImGearFormat FindFilter(Stream stream)
        {
            foreach (IImGearFormat filter in Filters)
            {
                long position = stream.Position;
                bool found = filter.Detect(stream);
                stream.Position = position;
                if (found) return filter;
            }
            ImGearException.ThrowError(ImGearErrorCodes.UnsupportedFormat, "The stream holds no format a registered filter reads.");
            return null;
        }
    }

    /// <summary>The TIFF filter: bitonal, 8-bit grey/palette and 24-bit RGB pages through LibTiff.</summary>
    internal sealed class TiffFormat : IImGearFormat
    {
        public bool Detect(Stream stream)
        {
            var head = new byte[4];
            if (stream.Read(head, 0, 4) < 4) return false;
            return (head[0] == 'I' && head[1] == 'I' && head[2] == 42 && head[3] == 0)
                || (head[0] == 'M' && head[1] == 'M' && head[2] == 0 && head[3] == 42);
        }

        public ImGearDocument LoadDocument(Stream stream, int firstPage, int pageCount)
        {
            var document = new ImGearDocument { Metadata = new ImGearMetadataTree(ImGearMetadataFormats.TIF) };
            using (Tiff tiff = Tiff.ClientOpen("stream", "r", stream, new KeepOpenStream()))
            {
                if (tiff == null) ImGearException.ThrowError(ImGearErrorCodes.UnsupportedFormat, "The TIFF stream cannot be read.");
                int index = 0;
                do
                {
                    if (index >= firstPage && (pageCount < 0 || index < firstPage + pageCount))
                        document.Pages.Add(ReadPage(tiff));
                    index++;
                } while (tiff.ReadDirectory());
            }
            return document;
        }

        private static ImGearPage ReadPage(Tiff tiff)
        {
            int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
            int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
            int bits = tiff.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToInt();
            int samples = tiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt();
            FieldValue[] field = tiff.GetField(TiffTag.PHOTOMETRIC);
            Photometric photometric = field == null ? Photometric.MINISWHITE : (Photometric)field[0].ToInt();

            ImGearRasterPage page;
            if (bits == 1 && samples == 1)
                page = new ImGearRasterPage(width, height, new ImGearColorSpace(ImGearColorSpaceIDs.I), new[] { 1 }, true);
            else if (bits == 8 && samples == 1)
                page = new ImGearRasterPage(width, height, new ImGearColorSpace(photometric == Photometric.PALETTE ? ImGearColorSpaceIDs.I : ImGearColorSpaceIDs.Gy), new[] { 8 }, true);
            else if (bits == 8 && samples == 3 && photometric == Photometric.RGB)
                page = new ImGearRasterPage(width, height, new ImGearColorSpace(ImGearColorSpaceIDs.RGB), new[] { 8, 8, 8 }, true);
            else
            {
                ImGearException.ThrowError(ImGearErrorCodes.UnsupportedFormat, "TIFF pages of " + samples + " x " + bits + " bits are not read.");
                return null;
            }

            ImGearDIB dib = page.DIB;
            int stride = dib.Stride;
            var row = new byte[tiff.ScanlineSize()];
            for (int y = 0; y < height; y++)
            {
                tiff.ReadScanline(row, y);
                Buffer(row, dib.Data, y * stride, stride, bits == 1 ? photometric == Photometric.MINISBLACK : photometric == Photometric.MINISWHITE);
            }
            if (photometric == Photometric.PALETTE)
            {
                FieldValue[] map = tiff.GetField(TiffTag.COLORMAP);
                short[] red = map[0].ToShortArray(), green = map[1].ToShortArray(), blue = map[2].ToShortArray();
                dib.Palette = new ImGearRGBQuad[red.Length];
                for (int i = 0; i < red.Length; i++)
                    dib.Palette[i] = new ImGearRGBQuad((red[i] >> 8) & 0xFF, (green[i] >> 8) & 0xFF, (blue[i] >> 8) & 0xFF);
            }
            FieldValue[] orientation = tiff.GetField(TiffTag.ORIENTATION);
            if (orientation != null) page.Orientation.Value = (ImGearOrientationModes)orientation[0].ToInt();
            FieldValue[] xres = tiff.GetField(TiffTag.XRESOLUTION), yres = tiff.GetField(TiffTag.YRESOLUTION);
            if (xres != null && yres != null)
                dib.ImageResolution = new ImGearResolution((int)(xres[0].ToFloat() + 0.5f), 1, (int)(yres[0].ToFloat() + 0.5f), 1, ImGearResolutionUnits.INCHES);
            return page;
        }

        private static void Buffer(byte[] source, byte[] target, int offset, int count, bool invert)
        {
            for (int i = 0; i < count; i++) target[offset + i] = invert ? (byte)~source[i] : source[i];
        }

        public void SavePages(IList<ImGearPage> pages, Stream stream, ImGearSavingFormats format)
        {
            Compression compression = format == ImGearSavingFormats.TIF_G3 ? Compression.CCITTFAX3
                : format == ImGearSavingFormats.TIF_G4 ? Compression.CCITTFAX4
                : format == ImGearSavingFormats.TIF_JPG ? Compression.JPEG : Compression.LZW;
            foreach (ImGearPage page in pages)
                if (compression != Compression.LZW && compression != Compression.JPEG && page.DIB.BitDepth != 1)
                    ImGearException.ThrowError(ImGearErrorCodes.InvalidArg, "Fax compression needs 1-bit pages, a page has " + page.DIB.BitDepth + " bits.");

            stream.SetLength(0);
            using (Tiff tiff = Tiff.ClientOpen("stream", "w", stream, new KeepOpenStream()))
            {
                foreach (ImGearPage page in pages)
                    WritePage(tiff, page.DIB, compression);
            }
            stream.Flush();
        }

        private static void WritePage(Tiff tiff, ImGearDIB dib, Compression compression)
        {
            tiff.SetField(TiffTag.IMAGEWIDTH, dib.Width);
            tiff.SetField(TiffTag.IMAGELENGTH, dib.Height);
            tiff.SetField(TiffTag.BITSPERSAMPLE, dib.BitsPerChannel);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, dib.ChannelCount);
            tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            tiff.SetField(TiffTag.ROWSPERSTRIP, dib.Height);
            tiff.SetField(TiffTag.COMPRESSION, compression);
            tiff.SetField(TiffTag.PHOTOMETRIC, dib.BitDepth == 1 ? Photometric.MINISWHITE
                : dib.ChannelCount == 3 ? Photometric.RGB : dib.Palette != null ? Photometric.PALETTE : Photometric.MINISBLACK);
            if (dib.BitDepth == 8 && dib.Palette != null)
            {
                var red = new short[256]; var green = new short[256]; var blue = new short[256];
                for (int i = 0; i < dib.Palette.Length && i < 256; i++)
                {
                    red[i] = (short)(dib.Palette[i].Red * 257); green[i] = (short)(dib.Palette[i].Green * 257); blue[i] = (short)(dib.Palette[i].Blue * 257);
                }
                tiff.SetField(TiffTag.COLORMAP, red, green, blue);
            }
            ImGearResolution resolution = dib.ImageResolution;
            tiff.SetField(TiffTag.XRESOLUTION, (float)resolution.XNumerator / resolution.XDenominator);
            tiff.SetField(TiffTag.YRESOLUTION, (float)resolution.YNumerator / resolution.YDenominator);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, resolution.Units == ImGearResolutionUnits.CENTIMETERS ? ResUnit.CENTIMETER : ResUnit.INCH);

            var row = new byte[dib.Stride];
            for (int y = 0; y < dib.Height; y++)
            {
                System.Buffer.BlockCopy(dib.Data, y * dib.Stride, row, 0, row.Length);
                for (int x = 0; x < dib.Width; x++)
                    if (EvaluationHatch.IsMarked(x, y))
                    {
                        if (dib.BitDepth == 1) row[x / 8] |= (byte)(0x80 >> (x % 8));
                        else System.Array.Clear(row, x * dib.BitDepth / 8, dib.BitDepth / 8);
                    }
                tiff.WriteScanline(row, y);
            }
            tiff.WriteDirectory();
        }

        /// <summary>Leaves the caller's stream open when LibTiff closes the image.</summary>
        private sealed class KeepOpenStream : TiffStream
        {
            public override void Close(object clientData) { }
        }
    }

    /// <summary>The PNG, JPEG and BMP filter: one page read through System.Drawing, 1-bit pages kept 1-bit, others as 24-bit RGB.</summary>
    internal sealed class BitmapFormat : IImGearFormat
    {
        private static readonly byte[][] Signatures = { new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new byte[] { 0xFF, 0xD8, 0xFF }, new byte[] { (byte)'B', (byte)'M' } };

        public bool Detect(Stream stream)
        {
            var head = new byte[4];
            int read = stream.Read(head, 0, 4);
            foreach (byte[] signature in Signatures)
                if (read >= signature.Length && System.Linq.Enumerable.SequenceEqual(System.Linq.Enumerable.Take(head, signature.Length), signature))
                    return true;
            return false;
        }

        public ImGearDocument LoadDocument(Stream stream, int firstPage, int pageCount)
        {
            var document = new ImGearDocument { Metadata = new ImGearMetadataTree(ImGearMetadataFormats.UNKNOWN) };
            using (var image = new System.Drawing.Bitmap(stream))
            {
                if (firstPage > 0 || pageCount == 0) return document;
                bool bitonal = image.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed;
                var page = bitonal
                    ? new ImGearRasterPage(image.Width, image.Height, new ImGearColorSpace(ImGearColorSpaceIDs.I), new[] { 1 }, true)
                    : new ImGearRasterPage(image.Width, image.Height, new ImGearColorSpace(ImGearColorSpaceIDs.RGB), new[] { 8, 8, 8 }, true);
                page.DIB.CopyFrom(image);
                page.DIB.ImageResolution = new ImGearResolution((int)(image.HorizontalResolution + 0.5f), 1, (int)(image.VerticalResolution + 0.5f), 1, ImGearResolutionUnits.INCHES);
                document.Pages.Add(page);
            }
            return document;
        }

        public void SavePages(IList<ImGearPage> pages, Stream stream, ImGearSavingFormats format)
            => ImGearException.ThrowError(ImGearErrorCodes.UnsupportedFormat, "PNG, JPEG and BMP documents are not written by this stand-in.");
    }
}

namespace ImageGear.Formats.PDF
{
    /// <summary>PDF and PostScript filters: recognised by signature, not rendered here.</summary>
    public static class ImGearPDF
    {
        public static void Initialize() { }

        public static IImGearFormat CreatePDFFormat() => new SignatureOnlyFormat("PDF", "%PDF");

        public static IImGearFormat CreatePSFormat() => new SignatureOnlyFormat("PostScript", "%!PS");
    }
}

namespace ImageGear.Formats.Office
{
    /// <summary>A page of a Word document. Word documents are not read here, so such a page only holds the pixels it was made with.</summary>
    public class ImGearWordPage : ImGearPage
    {
        public ImGearWordPage(ImGearDIB dib) { DIB = dib; }

        public override ImGearPage Clone() => new ImGearWordPage(DIB.Copy());

        /// <summary>A raster page of the page's pixels at the given resolution (dots per inch).</summary>
        public ImGearPage Rasterize(int xResolution, int yResolution)
        {
            var page = new ImGearRasterPage(DIB.Copy());
            page.DIB.ImageResolution = new ImGearResolution(xResolution, 1, yResolution, 1, ImGearResolutionUnits.INCHES);
            return page;
        }
    }

    /// <summary>The Word filter: a DOCX (zip) document is recognised, not rendered here.</summary>
    public static class ImGearOffice
    {
        public static IImGearFormat CreateWordFormat() => new SignatureOnlyFormat("DOCX", "PK\u0003\u0004");
    }
}
