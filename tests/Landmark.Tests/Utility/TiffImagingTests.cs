using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using BitMiracle.LibTiff.Classic;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Xunit;

namespace Landmark.Tests.Utility
{
    public class TiffImagingTests
    {
        // A bilevel page with a black bar, as libtiff writes it (MINISWHITE: 1 is black).
        internal static byte[] MakePage(int width, int height, int pages = 1, double dpi = 200)
        {
            using (var ms = new MemoryStream())
            {
                using (var tif = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("t", "w", ms, new TiffStream()))
                {
                    for (int p = 0; p < pages; p++)
                    {
                        tif.SetField(TiffTag.IMAGEWIDTH, width);
                        tif.SetField(TiffTag.IMAGELENGTH, height);
                        tif.SetField(TiffTag.BITSPERSAMPLE, 1);
                        tif.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                        tif.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
                        tif.SetField(TiffTag.COMPRESSION, Compression.NONE);
                        tif.SetField(TiffTag.XRESOLUTION, dpi);
                        tif.SetField(TiffTag.YRESOLUTION, dpi);
                        tif.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                        var row = new byte[(width + 7) / 8];
                        for (int y = 0; y < height; y++)
                        {
                            for (int i = 0; i < row.Length; i++)
                                row[i] = (byte)(y % 10 < 3 + p ? 0xF0 : 0);
                            tif.WriteScanline(row, y);
                        }
                        tif.WriteDirectory();
                    }
                }
                return ms.ToArray();
            }
        }

        [Fact]
        public void SinglePageFromMultiPage_SplitsEachPageAndReencodesAsFax()
        {
            byte[] doc = MakePage(64, 40, 2);
            Assert.Equal(2, TiffUtility.GetNumberOfPages(doc));

            List<byte[]> pages = TiffUtility.SinglePageFromMultiPage(doc, 0);

            Assert.Equal(2, pages.Count);
            using (var page = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("p", "r", new MemoryStream(pages[1]), new TiffStream()))
            {
                Assert.Equal(1, page.NumberOfDirectories());
                Assert.Equal(Compression.CCITTFAX3, (Compression)page.GetField(TiffTag.COMPRESSION)[0].ToInt());
                Assert.Equal(40, page.GetField(TiffTag.IMAGELENGTH)[0].ToInt());
                var row = new byte[8];
                for (int y = 0; y <= 3; y++) // fax pages are read row by row from the top
                    page.ReadScanline(row, y);
                Assert.Equal(0xF0, row[0]); // page 2's bar is four rows deep, page 1's three
            }
        }

        [Fact]
        public void Shrink1bppBmp_KeepsAStripeInItsPlace()
        {
            // 64 x 8, the first 16 columns set and the rest clear; halved to 32 x 4
            var source = new Bitmap(64, 8, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            var data = source.LockBits(new Rectangle(0, 0, 64, 8), System.Drawing.Imaging.ImageLockMode.WriteOnly, source.PixelFormat);
            for (int y = 0; y < 8; y++)
                for (int i = 0; i < 8; i++)
                    Marshal.WriteByte(data.Scan0, y * data.Stride + i, (byte)(i < 2 ? 0xFF : 0));
            source.UnlockBits(data);
            var target = new Bitmap(32, 4, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);

            Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.Tiff.Shrink1bppBmp(source, target, 0, 0, 64, 8);

            data = target.LockBits(new Rectangle(0, 0, 32, 4), System.Drawing.Imaging.ImageLockMode.ReadOnly, target.PixelFormat);
            for (int y = 0; y < 4; y++)
                for (int i = 0; i < 4; i++)
                    Assert.Equal(i == 0 ? 0xFF : 0, Marshal.ReadByte(data.Scan0, y * data.Stride + i));
            target.UnlockBits(data);
        }

        [Fact]
        public void TiffPdfWriter_EncodesRowsThatAFaxDecoderReadsBack()
        {
            const int width = 200, height = 12;
            var bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            bitmap.SetResolution(200, 200);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 3, 2, 150, 4);   // long black run, make-up code
                g.FillRectangle(Brushes.Black, 190, 8, 7, 3);
            }
            var pdf = new MemoryStream();
            var writer = new TiffPdfWriter(pdf);
            writer.WriteBeginDocument(1);
            writer.WriteImagePages(bitmap);
            writer.WriteEndDocument();

            string text = Encoding.GetEncoding("ISO-8859-1").GetString(pdf.ToArray());
            int start = text.IndexOf("stream", text.IndexOf("/CCITTFaxDecode")) + "stream".Length;
            while (text[start] == '\r' || text[start] == '\n') start++;
            byte[] fax = Encoding.GetEncoding("ISO-8859-1").GetBytes(text.Substring(start, text.IndexOf("endstream", start) - start));

            var tiff = new MemoryStream();
            using (var t = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("f", "w", tiff, new TiffStream()))
            {
                t.SetField(TiffTag.IMAGEWIDTH, width);
                t.SetField(TiffTag.IMAGELENGTH, height);
                t.SetField(TiffTag.BITSPERSAMPLE, 1);
                t.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
                t.SetField(TiffTag.COMPRESSION, Compression.CCITTRLE);
                t.SetField(TiffTag.ROWSPERSTRIP, height);
                t.WriteRawStrip(0, fax, fax.Length);
            }
            using (var t = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("f", "r", new MemoryStream(tiff.ToArray()), new TiffStream()))
            {
                var row = new byte[t.ScanlineSize()];
                for (int y = 0; y < height; y++)
                {
                    t.ReadScanline(row, y);
                    for (int x = 0; x < width; x++)
                    {
                        bool black = (row[x / 8] & (0x80 >> (x % 8))) != 0;
                        Assert.True(black == (bitmap.GetPixel(x, y).R < 128), $"pixel {x},{y}");
                    }
                }
            }
        }
    }
}
