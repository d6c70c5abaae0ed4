using System.Drawing;
using System.IO;
using ImageGear.Formats;
using Landmark.Domain.MainModule.Entities;
using Landmark.Tests.Utility;
using Xunit;
using LandmarkTiff = Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.Tiff;

namespace Landmark.Tests.Imaging
{
    public class ImageViewerLoadTests
    {
        public ImageViewerLoadTests()
        {
            ImGearCommonFormats.Initialize();
            ImGearAdvancedFormats.Initialize();
        }

        [Fact]
        public void OpenFile_LoadsEveryPageAfterCountingThem()
        {
            // as ViewModelImageViewer.LoadFile reads a file
            using (var stream = new MemoryStream(TiffImagingTests.MakePage(64, 40, 2)))
            {
                int numPages = ImGearFileFormats.GetPageCount(stream);
                var doc = ImGearFileFormats.LoadDocument(stream, 0, numPages);

                Assert.Equal(2, doc.Pages.Count);
            }
        }

        [Fact]
        public void GreyPageConvertedForBlackAndWhite_LoadsAsOneBitPage()
        {
            using (var grey = new Bitmap(30, 20))
            using (var ms = new MemoryStream())
            {
                grey.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // 017 hands the 1-bit conversion back as PNG bytes
                var doc = ImGearFileFormats.LoadDocument(LandmarkTiff.Get1BitTif(new MemoryStream(ms.ToArray())), 0, -1);

                Assert.Equal(30, Assert.Single(doc.Pages).DIB.Width);
            }
        }

        [Fact]
        public void BlackAndWhiteSaveFormat_PassesDespecklesGroup4Test()
        {
            // ViewModelImageViewer saves black and white as TIF_G4; DespeckleImage runs when that equals SaveFormat.TIFG4
            Assert.Equal((int)SaveFormat.TIFG4, (int)ImGearSavingFormats.TIF_G4);
        }
    }
}
