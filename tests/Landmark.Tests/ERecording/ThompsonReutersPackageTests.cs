using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Landmark.Tests.ERecording.AfterTheDataTests", "Landmark.Tests")]

namespace Landmark.Tests.ERecording
{
    // On Mono, which has no PresentationCore, a BenchmarkBelmeTro parse fails to load
    // BelmeTroImagePage, and from then on EF can no longer read the entities assembly's
    // types, unless it already has. So this collection runs after all the others: last in
    // order, and after the parallel ones as it disables parallelization.
    [CollectionDefinition("AfterTheDataTests", DisableParallelization = true)]
    public class AfterTheDataTests : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "AfterTheDataTests");
        }
    }

    [Collection("AfterTheDataTests")]
    public class ThompsonReutersPackageTests
    {
        private const string Recordation =
            "<DOCUMENT_RECORDATION PackagerNum=\"PK-77\">" +
            "<PRIA_DOCUMENT _Code=\"DEED\" _Type=\"Warranty Deed\">" +
            "<GRANTOR _UnparsedName=\"SMITH JOHN\" NonPersonEntityIndicator=\"N\" />" +
            "<GRANTEE _UnparsedName=\"ACME LLC\" NonPersonEntityIndicator=\"Y\" />" +
            "<PARTIES><_PREPARED_BY_PARTY _UnparsedName=\"AGENT7\" /></PARTIES>" +
            "</PRIA_DOCUMENT>" +
            "</DOCUMENT_RECORDATION>";

        private static T Read<T>(string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        [Fact]
        public void VendorPackage_BecomesStandardRequestGroup()
        {
            var recordation = Read<DOCUMENT_RECORDATION>(Recordation);

            var group = Read<PRIA_REQUEST_GROUP_Type>(StandardBelmeTro.ConvertThompsonReutersXmlToLandmarkXml(recordation));

            Assert.Equal("PK-77", recordation.PackagerNum);
            Assert.Equal("AGENT7", group.SUBMITTING_PARTY[0].LoginAccountIdentifier);
            var document = Assert.Single(group.REQUEST[0].PRIA_REQUEST[0].PACKAGE[0].PRIA_DOCUMENT);
            Assert.Equal("DEED", document._Code);
            Assert.Equal("1", document.RecordableDocumentSequenceIdentifier);
            Assert.Equal("Warranty Deed", document.RecordableDocumentTypeOtherDescription);
            Assert.Equal("SMITH JOHN", Assert.Single(document.GRANTOR)._UnparsedName);
            Assert.Equal("Y", Assert.Single(document.GRANTEE).NonPersonEntityIndicator);
        }

        [Fact]
        public void VendorPackagerNumber_BecomesTheCrossReference()
        {
            var group = Read<PRIA_REQUEST_GROUP_Type>(StandardBelmeTro.ConvertThompsonReutersXmlToLandmarkXml(Read<DOCUMENT_RECORDATION>(Recordation)));

            Assert.Equal("PK-77", StandardBelmeTro.GetCrossRefNumFromRequestGroup(group));
        }

        [Fact]
        public void BenchmarkPayments_KeepTheSubmittedPaymentType()
        {
            var order = BenchmarkBelmeTro.CreateNewFromXML(
                "<PRIA_REQUEST><PAYMENT MinAmount=\"12.50\" PaymentType=\"ESCROW\" /></PRIA_REQUEST>", null);

            Assert.Equal("ESCROW", Assert.Single(order.Payments).PaymentType);
        }
    }
}
