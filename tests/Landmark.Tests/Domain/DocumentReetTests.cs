using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class DocumentReetTests
    {
        [Fact]
        public void ExciseAmounts_ComeFromTheFeeLines_RoundedByTheFeeRule()
        {
            var legal = new DocumentLegal { Week = "100000", DocFeeCrossRefLookup = System.Guid.NewGuid() };
            var fee = new DocumentFee { DocLegalCrossRefLookup = legal.DocFeeCrossRefLookup };
            fee.DocumentFeeDisbursements.Add(new DocumentFeeDisbursement { VariableName = " StateCIP1 ", OverridenAmount = 1280.005m });
            fee.DocumentFeeDisbursements.Add(new DocumentFeeDisbursement { VariableName = "citytaxrate", OverridenAmount = 0.25m });
            var doc = new Document { Consideration1 = 400000m };
            doc.DocumentLegals.Add(legal);
            doc.DocumentFees.Add(fee);

            Assert.Equal(1280.00m, doc.GetStateReet());
            doc.RoundingRule = 1;
            Assert.Equal(1280.01m, doc.GetStateReet());
            // the local rate applies to the sale price of the fee's parcel, not the document's consideration
            Assert.Equal(250.00m, doc.GetLocalReet());
            Assert.False(doc.IsMultiLocETax());
        }
    }
}
