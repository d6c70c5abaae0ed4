using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Xunit;

namespace Landmark.Tests.Utility
{
    public class SerializerTests
    {
        public class Fee
        {
            public string Code { get; set; }
            public decimal Amount { get; set; }
        }

        public class FeeCopy
        {
            public string Code { get; set; }
        }

        [Fact]
        public void SerializeResponse_RoundTripsAndBadXmlGivesDefault()
        {
            string xml = Serializer.SerializeResponse(new Fee { Code = "REC", Amount = 12.50m }, typeof(Fee));

            Fee back = Serializer.DeserializeResponse<Fee>(xml);

            Assert.Equal("REC", back.Code);
            Assert.Equal(12.50m, back.Amount);
            Assert.Null(Serializer.DeserializeResponse<Fee>("<Fee><Amount>x</Amount>"));
            Assert.Null(Serializer.DeserializeResponse<Fee>("  "));
        }

        [Fact]
        public void TransformOneClassToAnother_OnlyWhenTheRootMatches()
        {
            Assert.Null(Serializer.TransformOneClassToAnother<FeeCopy, Fee>(new Fee { Code = "A" }));
        }
    }

    public class AnnotateStampTests
    {
        [Fact]
        public void Stamp_AddsABandPerLineAndRemoveStampTakesItOff()
        {
            byte[] page = TiffImagingTests.MakePage(300, 100);
            var settings = new SortedList<string, string>
            {
                { "P_Text", "RECORDED||BOOK 12 PAGE 3" },
                { "P_AddWhiteSpace", "true" },
                { "SaveFormat", "1" }, // LZW: Mono's GDI+ has no CCITT encoder
            };
            var stamper = new AnnotateStamp();

            byte[] stamped = stamper.Stamp(page, settings);
            byte[] restored = stamper.RemoveStamp(stamped, settings);

            using (var s = new System.Drawing.Bitmap(new System.IO.MemoryStream(stamped)))
                Assert.Equal(100 + 2 * 55, s.Height);
            using (var r = new System.Drawing.Bitmap(new System.IO.MemoryStream(restored)))
                Assert.Equal(100, r.Height);
        }

        [Fact]
        public void GetStampImage_AFourLetterWordIsDrawnAsText()
        {
            byte[] page = TiffImagingTests.MakePage(300, 100);
            // "PAID" is also valid base64, but its bytes are no picture
            var settings = new SortedList<string, string> { { "Text", "PAID" } };

            StampImage stamp = AnnotateStamp.GetStampImage(page, settings);

            Assert.Equal(300, stamp.Width);
            Assert.Equal(55, stamp.Height);
        }
    }
}
