using System.Collections.Generic;
using System.IO;
using BitMiracle.LibTiff.Classic;
using Landmark.Infrastructure.CrossCutting.Annotate;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Tests.Utility;
using Xunit;

namespace Landmark.Tests.Annotate
{
    // Stamp and RemoveStamp declare a WPF BitmapFrame local, so Mono cannot compile them
    // without PresentationCore; the tag writer and the settings rules run here.
    public class AtalaStampTests
    {
        [Fact]
        public void ModifyTiffTags_WritesTheDocumentTagsIntoTheReencodedPage()
        {
            byte[] page = TiffImagingTests.MakePage(64, 20);   // black bar in rows y % 10 < 3
            var settings = new SortedList<string, string> { { "SaveFormat", "1" } };

            byte[] tagged = AtalaStamp.ModifyTiffTags(page, settings, new TalnofenTiffTags("2013-421", "Clerk", "0", "2"));

            using (var t = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("r", "r", new MemoryStream(tagged), new TiffStream()))
            {
                Assert.Equal(Compression.LZW, (Compression)t.GetField(TiffTag.COMPRESSION)[0].ToInt());
                Assert.Equal("2013-421", t.GetField(TiffTag.DOCUMENTNAME)[0].ToString());
                Assert.Equal("Clerk", t.GetField(TiffTag.ARTIST)[0].ToString());
                Assert.Equal(20, t.GetField(TiffTag.IMAGELENGTH)[0].ToInt());
                var row = new byte[t.ScanlineSize()];
                t.ReadScanline(row, 0);
                Assert.Equal(0xF0, row[0]);
            }
        }

        [Fact]
        public void GetAnnotationTextDirection_UnknownValueFallsBackBySide()
        {
            var stamp = new AtalaStamp();
            var left = new SortedList<string, string> { { "P_PageSideToApplyAnnotation", "LEFT" }, { "P_AnnotationTextDirection", "SIDEWAYS" } };
            var top = new SortedList<string, string> { { "P_PageSideToApplyAnnotation", "TOP" }, { "P_AnnotationTextDirection", "SIDEWAYS" } };

            Assert.Equal(TextDirection.TOTHERIGHT, stamp.GetAnnotationTextDirection(left));
            Assert.Equal(TextDirection.NORMAL, stamp.GetAnnotationTextDirection(top));
        }
    }
}
