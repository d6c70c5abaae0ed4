using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BitMiracle.LibTiff.Classic;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Tests.Utility;
using Xunit;

namespace Landmark.Tests.Imaging
{
    public class TiffMergeAndPdfTests
    {
        // The test page re-written with the given compression (as scanned or exported pages are).
        static byte[] Compressed(Compression compression)
        {
            byte[] plain = TiffImagingTests.MakePage(64, 40);
            using (var src = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("s", "r", new MemoryStream(plain), new TiffStream()))
            using (var ms = new MemoryStream())
            {
                using (var tif = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("t", "w", ms, new TiffStream()))
                {
                    foreach (var tag in new[] { TiffTag.IMAGEWIDTH, TiffTag.IMAGELENGTH, TiffTag.BITSPERSAMPLE, TiffTag.SAMPLESPERPIXEL, TiffTag.PHOTOMETRIC })
                        tif.SetField(tag, src.GetField(tag)[0].ToInt());
                    tif.SetField(TiffTag.COMPRESSION, compression);
                    tif.SetField(TiffTag.ROWSPERSTRIP, 40);
                    var row = new byte[8];
                    for (int y = 0; y < 40; y++)
                    {
                        src.ReadScanline(row, y);
                        tif.WriteScanline(row, y);
                    }
                    tif.WriteDirectory();
                }
                return ms.ToArray();
            }
        }

        [Fact]
        public void MergeTiffs_Group4AndLzwPagesReadBack()
        {
            byte[] merged = TiffUtility.MergeTiffs(new List<byte[]> { Compressed(Compression.CCITTFAX4), Compressed(Compression.LZW) });

            using (var tif = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("m", "r", new MemoryStream(merged), new TiffStream()))
            {
                Assert.Equal(2, tif.NumberOfDirectories());
                var expected = new[] { Compression.CCITTFAX4, Compression.LZW };
                for (short d = 0; d < 2; d++)
                {
                    tif.SetDirectory(d);
                    Assert.Equal(expected[d], (Compression)tif.GetField(TiffTag.COMPRESSION)[0].ToInt());
                    var row = new byte[8];
                    for (int y = 0; y < 40; y++)
                    {
                        Assert.True(tif.ReadScanline(row, y));
                        Assert.Equal(y % 10 < 3 ? 0xF0 : 0, row[0]);
                    }
                }
            }
        }

        [Fact]
        public void TiffToPdf_PageSizeFollowsTheImageDpi()
        {
            // a letter page scanned at 300 dpi: 8.5 x 11 inches, 612 x 792 points
            byte[] page = TiffImagingTests.MakePage(2550, 3300, dpi: 300);
            var pdf = new MemoryStream();

            TiffPdfWriter.TiffToPdf(page, pdf);

            string text = Encoding.GetEncoding("ISO-8859-1").GetString(pdf.ToArray());
            Assert.Matches(new Regex(@"/MediaBox\s*\[\s*0 0 612 792\s*\]"), text);
        }
    }
}
