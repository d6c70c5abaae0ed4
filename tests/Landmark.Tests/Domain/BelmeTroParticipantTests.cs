using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class BelmeTroParticipantTests
    {
        [Fact]
        public void VendorDocumentIds_MatchWholeIdsWhateverTheirCaseAndSpacing()
        {
            var participant = new BelmeTroParticipant { VenderDocumentIds = "12|1, AB7|3" };

            Assert.False(participant.IsLinkedToDoc(new Document { BelmeTroVendorDocumentId = "2" }));
            Assert.True(participant.IsLinkedToDoc(new Document { BelmeTroVendorDocumentId = "ab7" }));
            Assert.Equal(3, participant.SeqPosForDoc(new Document { BelmeTroVendorDocumentId = "AB7" }));
        }
    }
}
