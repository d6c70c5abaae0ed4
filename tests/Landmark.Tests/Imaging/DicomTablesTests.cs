using App.Text;
using ImageGear.Core;
using ImageGear.Formats.DICOM;
using Xunit;

namespace Landmark.Tests.Imaging
{
    public class DicomTablesTests
    {
        [Fact]
        public void IsCriticalTag_ListsPixelLayoutTagsOnly()
        {
            Assert.True(CriticalTagRegistry.IsCriticalTag(ImGearDICOMTagsIDs.PixelData));
            Assert.True(CriticalTagRegistry.IsCriticalTag(ImGearDICOMTagsIDs.BitsStored));
            // (0010,0010) Patient's Name does not affect decoding.
            Assert.False(CriticalTagRegistry.IsCriticalTag((ImGearDICOMTagsIDs)0x00100010));
        }

        [Fact]
        public void ModalityTransformClone_CopiesLutAndKeepsMissingLutNull()
        {
            var transform = new ImGearModalityTransform { LUT = new ImGearLUT(4) };
            transform.LUT.Table[1] = 7;

            ImGearModalityTransform copy = transform.Clone();
            copy.LUT.Table[1] = 9;

            Assert.Equal(7, transform.LUT.Table[1]);
            Assert.Equal(1.0, copy.Rescale.Slope);
            Assert.Null(new ImGearModalityTransform().Clone().LUT);
        }
    }
}
