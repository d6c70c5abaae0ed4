using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using NewVision = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.NewVision;
using Pria24 = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.pria24;
using Pria242 = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242;
using Xunit;

namespace Landmark.Tests.ERecording
{
    public class PackageTests
    {
        [Fact]
        public void Version241_WritesDocumentNamesAndDateOnlyExecution()
        {
            var package = new Package(SaveFormat.BlackAndWhite);
            var document = package.AddDocument("LIS", "Fulton", "GA", new DateTime(2020, 1, 2, 15, 30, 0));
            document.AddName("John", "Q", "Smith", true, BelmeTroEnums.eNameType.Grantor);
            document.AddName("Mary", "", "Jones", true, BelmeTroEnums.eNameType.Grantee);

            var xml = package.ToPriaString_Version_2_4_1();
            Pria24.PRIA_DOCUMENT_Type read;
            using (var reader = new StringReader(xml))
                read = (Pria24.PRIA_DOCUMENT_Type)new XmlSerializer(typeof(Pria24.PRIA_DOCUMENT_Type)).Deserialize(reader);

            Assert.Equal("LIS", read._Code);
            Assert.Equal("2.4.1", read.PRIAVersionIdentifier);
            Assert.Equal("COURT CASE DOCUMENT", read.RecordableDocumentTypeOtherDescription);
            Assert.Equal("2020-01-02", read.EXECUTION._Date);
            Assert.Equal("Fulton", read.EXECUTION._City);
            Assert.Equal("Smith", Assert.Single(read.GRANTOR)._LastName);
            Assert.Equal("Jones", Assert.Single(read.GRANTEE)._LastName);
        }

        [Fact]
        public void Version242_IsLabelled242AndKeepsAccentedTextThroughItsClassRoundTrip()
        {
            var package = new Package(SaveFormat.BlackAndWhite);
            package.AddDocument("LIS", "Doña Ana", "NM", new DateTime(2020, 1, 2));

            Pria242.PRIA_DOCUMENT_Type read;
            using (var reader = new StringReader(package.ToPriaString_Version_2_4_2()))
                read = (Pria242.PRIA_DOCUMENT_Type)new XmlSerializer(typeof(Pria242.PRIA_DOCUMENT_Type)).Deserialize(reader);
            Assert.Equal("2.4.2", read.PRIAVersionIdentifier);

            var toClass = typeof(Package).GetMethod("ToClass_Version_2_4_2", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            var roundTrip = (Pria242.PRIA_DOCUMENT_Type)toClass.Invoke(package, null);
            Assert.Equal("Doña Ana", roundTrip.EXECUTION._City);
        }

        [Fact]
        public void Version12_WritesEachDocumentWithItsNamesAndFiles()
        {
            var package = new Package(SaveFormat.BlackAndWhite);
            var document = package.AddDocument("DEED", "Fulton", "GA", new DateTime(2020, 1, 2));
            document.AddName("John", "Q", "Smith", true, BelmeTroEnums.eNameType.Grantor);
            document.AddFile(new byte[] { 37, 80, 68, 70 }, BelmeTroEnums.eFileType.PDF);
            package.AddDocument("LIS", "Fulton", "GA", new DateTime(2020, 1, 3));

            var xml = new XmlDocument();
            xml.LoadXml(package.ToPriaString_Version_1_2());

            Assert.Equal(2, xml.GetElementsByTagName("PRIA_DOCUMENT").Count);
            Assert.Equal("Smith", ((XmlElement)xml.GetElementsByTagName("GRANTOR")[0]).GetAttribute("_LastName"));
            Assert.Equal("JVBERg==", xml.GetElementsByTagName("DOCUMENT")[0].InnerText);
        }

        [Fact]
        public void Version20_GivesEachEmbeddedFileItsMimeType()
        {
            var package = new Package(SaveFormat.BlackAndWhite);
            package.AddDocument("DEED", "Fulton", "GA", DateTime.Today).AddFile(new byte[] { 37, 80, 68, 70 }, BelmeTroEnums.eFileType.PDF);

            var xml = new XmlDocument();
            xml.LoadXml(package.Create20Package());

            Assert.Equal("application/pdf", xml.GetElementsByTagName("EMBEDDED_FILE")[0].Attributes["_MIMEType"].Value);
        }

        [Fact]
        public void AddFile_KeepsTheCallersPdfAndStoresItsExactBytes()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, new byte[] { 37, 80, 68, 70 });
            try
            {
                var document = new Package(SaveFormat.BlackAndWhite).AddDocument("DEED", "Fulton", "GA", DateTime.Today);
                document.AddFile(path, DateTime.Now, 0);

                Assert.True(File.Exists(path));
                Assert.Equal(new byte[] { 37, 80, 68, 70 }, Assert.Single(document.Files).File());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NewVisionResponse_ReadsThePaymentReferenceAsSent()
        {
            const string response = "<RESPONSE_GROUP xmlns=\"http://www.pria.us\" PRIAVersionID=\"2.0\"><RESPONSE><PRIA_RESPONSE><PACKAGE>" +
                "<PAYMENT _PaymentType=\"OnAccount\" PaymentReferenceIdentifier=\"{0}\" /></PACKAGE></PRIA_RESPONSE></RESPONSE></RESPONSE_GROUP>";
            // the reference Package writes, a check number and a reference that is not a number
            foreach (var reference in new[] { "0000", "104512", "CHK-88" })
            {
                NewVision.RESPONSE_GROUP read;
                using (var reader = new StringReader(string.Format(response, reference)))
                    read = (NewVision.RESPONSE_GROUP)new XmlSerializer(typeof(NewVision.RESPONSE_GROUP)).Deserialize(reader);

                Assert.Equal(reference, Convert.ToString(read.RESPONSE.PRIA_RESPONSE.PACKAGE.PAYMENT.PaymentReferenceIdentifier));
            }
        }
    }
}
