using System.Collections.Generic;
using System.IO;
using BitMiracle.LibTiff.Classic;
using ImageGear.Formats;
using Landmark.Infrastructure.CrossCutting.Annotate;
using Landmark.Tests.Utility;
using Xunit;

namespace Landmark.Tests.Annotate
{
    public class TextToTiffTests
    {
        private static int[] StampedSize(string text)
        {
            var settings = new SortedList<string, string> { { "P_Text", text } };
            byte[] stamped = new TextToTiff().Stamp(TiffImagingTests.MakePage(300, 100), settings);
            using (var page = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("p", "r", new MemoryStream(stamped), new TiffStream()))
                return new[]
                {
                    page.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(), page.GetField(TiffTag.IMAGELENGTH)[0].ToInt(),
                    page.GetField(TiffTag.COMPRESSION)[0].ToInt()
                };
        }

        [Fact]
        public void Stamp_AddsABandALineAndSavesAsGroup3ByDefault()
        {
            int[] one = StampedSize("RECORDED");
            int[] two = StampedSize("RECORDED||BOOK 12 PAGE 3");

            Assert.Equal(300, one[0]);
            Assert.True(one[1] > 100);
            Assert.Equal(2 * (one[1] - 100), two[1] - 100);
            Assert.Equal((int)Compression.CCITTFAX3, one[2]);
        }

        [Fact]
        public void Stamp_WithBlankTextLeavesThePageAsItWas()
        {
            byte[] input = TiffImagingTests.MakePage(320, 100);
            var settings = new SortedList<string, string> { { "P_Text", "" } };
            byte[] stamped = new TextToTiff().Stamp(input, settings);
            byte[] unstamped;   // the same page written by the toolkit without any mark
            using (var ms = new MemoryStream())
            {
                ImGearFileFormats.SavePage(TextToTiff.GetImage(input), ms, 0, ImGearSavingModes.OVERWRITE, ImGearSavingFormats.TIF_G3);
                unstamped = ms.ToArray();
            }

            using (var page = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("p", "r", new MemoryStream(stamped), new TiffStream()))
            using (var want = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("w", "r", new MemoryStream(unstamped), new TiffStream()))
            {
                Assert.Equal(100, page.GetField(TiffTag.IMAGELENGTH)[0].ToInt());
                var row = new byte[page.ScanlineSize()];
                var wantRow = new byte[want.ScanlineSize()];
                for (int y = 0; y < 100; y++)
                {
                    page.ReadScanline(row, y);
                    want.ReadScanline(wantRow, y);
                    Assert.Equal(wantRow, row);
                }
            }
        }
    }
}
