using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Landmark.Application.Services.Assessor.KCAssessor;
using Landmark.Application.Services.Assessor.TylerEagleAssessor;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Xunit;

namespace Landmark.Tests.Plugins
{
    public class AssessorProviderTests
    {
        private static Setting Setting(string key, string value)
        {
            var setting = Landmark.Domain.MainModule.Entities.Setting.CreateNew();
            setting.SettingKey = key;
            setting.SettingValue = value;
            return setting;
        }

        // No service listens on port 1 of this machine, so every call fails at the connection.
        private static AssessorRepositorySetting Settings(string share) => new AssessorRepositorySetting(new[]
        {
            Setting("AssessorEndpoint", "http://localhost:1/assessor"), Setting("AssessorFileShare", share),
            Setting("AssessorUsername", "clerk"), Setting("AssessorPassword", "pw"),
            Setting("AssessorServiceId", "12"), Setting("AssessorToken", "")
        });

        [Fact]
        public void Submit_WritesTheDocumentXmlBeforeTheServiceCall_AndReportsTheFailedCall()
        {
            var share = Path.Combine(Path.GetTempPath(), "assessor-" + Guid.NewGuid().ToString("N"));
            var assessor = new TylerEagleAssessor();
            assessor.Init(Settings(share));

            var response = assessor.Submit(new SubmitRequest
            {
                DocumentId = 7, DocType = "DEED - WARRANTY", ClerkFileNumber = "2024-000123",
                GranteeNames = new[] { "SMITH JOHN", "SMITH MARY" }, GrantorNames = new[] { "JONES BOB" },
                Book = "100", Page = "25", RecordDate = new DateTime(2024, 3, 1), DocumentFee = 10.5m,
                DocumentImages = new[]
                {
                    new SubmitRequestDocumentImage { DocumentImageId = 41, ImageType = 1 },
                    new SubmitRequestDocumentImage { DocumentImageId = 42, ImageType = 1 }
                }
            });

            Assert.True(response.HasError);
            // The declaration says UTF-16 while the file is written as UTF-8, so it is read as text.
            var document = XDocument.Parse(File.ReadAllText(Path.Combine(share, "Requests", "7.xml"))).Root;
            Assert.Equal(XName.Get("Document", "DocumentNotification"), document.Name);
            Assert.Equal("DEED_WARRANTY", document.Element("DocType").Value);
            Assert.Equal("41_1,42_1", document.Element("InternalId").Value);
            Assert.Equal("2024-000123", document.Element("ExternalId").Value);
            Assert.Equal(new[] { "SMITH JOHN", "SMITH MARY" }, document.Elements("Grantee").Select(x => x.Value));
            Assert.Equal("100", document.Element("BookPage").Element("book").Value);
            Directory.Delete(share, true);
        }

        [Fact]
        public void ParcelLookup_UnreachableAssessor_GivesOneErrorNamingTheParcel()
        {
            var assessor = new KCAssessor();
            assessor.Init(Settings(Path.GetTempPath()));

            var response = assessor.GetParcelInfo(new ParcelLookupRequest { ParcelId = "1234567890", SaleDate = new DateTime(2024, 3, 1) });

            Assert.False(response.ParcelNotFound);
            var error = Assert.Single(response.Errors);
            Assert.StartsWith("The Assessor lookup for parcel: 1234567890 resulted in the following error: ", error);
            Assert.EndsWith(".", error);
            Assert.False(error.EndsWith(".."));
        }
    }
}
