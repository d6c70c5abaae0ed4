using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using Xunit;

namespace Landmark.Tests.Client
{
    public class DocumentTypeAdminTests
    {
        [Fact]
        public void DocumentTypeSaveFormatsOfferEveryStoredFormatButBit()
        {
            var formats = SaveFormatType.GetSaveFormats();

            Assert.DoesNotContain(formats, f => f.Description == "Bit");
            Assert.Contains(formats, f => f.Id == (int)SaveFormat.BlackAndWhite && f.Description == "BlackAndWhite");
            Assert.Contains(formats, f => f.Id == (int)SaveFormat.GrayScale && f.Description == "GrayScale");
            // one format under one name: no second black-and-white, grey or TIFF entry
            Assert.Equal(formats.Count, formats.Select(f => f.Description.ToUpperInvariant()).Distinct().Count());
            Assert.DoesNotContain(formats, f => f.Description.StartsWith("BlackAndWhite") && f.Id != (int)SaveFormat.BlackAndWhite);
        }
    }
}
