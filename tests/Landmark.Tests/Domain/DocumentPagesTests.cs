using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class DocumentPagesTests
    {
        [Fact]
        public void TransferFormAndPurePages_AreFoundByTheirStoredKind()
        {
            var doc = new Document();
            doc.DocumentImages.Add(new DocumentImage { ImageType = "normal", ImageSequence = 1 });
            doc.DocumentImages.Add(new DocumentImage { ImageType = "transferform", ImageSequence = 1 });
            doc.DocumentImages.Add(new DocumentImage { ImageType = "originalpure", ImageSequence = 1 });

            Assert.Single(doc.NormalImages);
            Assert.Single(doc.TransferFormImages);
            Assert.Single(doc.OriginalPureImages);
        }
    }
}
