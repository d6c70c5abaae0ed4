using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using Landmark.Domain.MainModule.Entities;
using BelmeTroEntity = Landmark.Domain.MainModule.Entities.BelmeTro;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroProvider;
using Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroValidation;
using Pria241 = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria_2_4_1;
using Xunit;

namespace Landmark.Tests.ERecording
{
    /// <summary>
    /// The GSCCCA plug-in as the eRecording worker loads it, against an ASMX-like endpoint on the
    /// loopback made here; every call is logged through the worker's kind of logger.
    /// </summary>
    public class GSCCCAClientTests
    {
        const string Package = "6f1c7a52-0d7e-4b55-9a55-3f3b6b3c2a10";
        const string Filing = "0b9f9d0e-8a44-4c6e-b1a8-6d0d3c0f7e21";

        // a PRIA 2.4 reply as a recording service sends it: a mortgage volume, keys and the parties
        static readonly string PriaReply =
            "<RESPONSE_GROUP PRIAVersionIdentifier=\"2.4.2\"><RESPONSE>" +
            "<KEY _Name=\"CountyID\" _Value=\"060\" /><STATUS _Condition=\"Success\" _Description=\"RECEIVED\" />" +
            "<RESPONSE_DATA><PACKAGE _Identifier=\"" + Package + "\">" +
            "<PRIA_DOCUMENT _UniqueIdentifier=\"" + Filing + "\" _Code=\"WD\" RecordableDocumentType=\"WarrantyDeed\" DocumentNonRecordableIndicator=\"N\">" +
            "<GRANTOR _UnparsedName=\"JOHN SMITH\" NonPersonEntityIndicator=\"N\" /><GRANTEE _UnparsedName=\"FIRST BANK\" NonPersonEntityIndicator=\"Y\" />" +
            "<PARTIES><_RETURN_TO_PARTY _UnparsedName=\"LAW OFFICE\" _City=\"ATLANTA\" /></PARTIES>" +
            "<RECORDING_ENDORSEMENT _Volume=\"123\" _VolumeType=\"Mortgage\" _RecordedDateTime=\"2020-01-02T10:30:00\"><_VOLUME_PAGE _NumberIdentifier=\"45\" />" +
            "<_FEES _TotalAmount=\"25\"><_RECORDING_FEE RecordingEndorsementFeeSequenceIdentifier=\"1\" RecordingEndorsementFeeDescription=\"Recording\" RecordingEndorsementFeeAmount=\"25\" /></_FEES>" +
            "</RECORDING_ENDORSEMENT></PRIA_DOCUMENT></PACKAGE></RESPONSE_DATA></RESPONSE></RESPONSE_GROUP>";

        /// <summary>An HTTP listener on a free loopback port answering each SOAP operation (a soap:Fault result with HTTP 500, as ASMX does); stopped on dispose.</summary>
        sealed class LoopbackService : IDisposable
        {
            static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
            static readonly XNamespace Tempuri = "http://tempuri.org/";
            readonly HttpListener _listener = new HttpListener();
            readonly Task _serving;
            volatile bool _closed;
            public readonly List<XElement> Requests = new List<XElement>();
            public readonly string Endpoint;

            public LoopbackService(Func<string, object> result)
            {
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                var port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                Endpoint = $"http://127.0.0.1:{port}/REService.asmx";
                _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                _listener.Start();
                _serving = Task.Run(() =>
                {
                    try
                    {
                        while (!_closed)
                            Answer(_listener.GetContext(), result);
                    }
                    catch (Exception) when (_closed)
                    {
                    }
                });
            }

            private void Answer(HttpListenerContext context, Func<string, object> result)
            {
                var operation = context.Request.Headers["SOAPAction"].Trim('"').Substring(Tempuri.NamespaceName.Length);
                using (var reader = new StreamReader(context.Request.InputStream))
                    lock (Requests) Requests.Add(XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().Single());
                var value = result(operation);
                bool fault = (value as XElement)?.Name == Soap + "Fault";
                var reply = new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                    fault ? value : new XElement(Tempuri + (operation + "Response"), new XElement(Tempuri + (operation + "Result"), value)))));
                context.Response.StatusCode = fault ? 500 : 200;
                var bytes = System.Text.Encoding.UTF8.GetBytes(reply.ToString());
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }

            public void Dispose()
            {
                _closed = true;
                _listener.Close();
                _serving.Wait(TimeSpan.FromSeconds(5));
            }
        }

        static GSCCCABelmeTroProviderRepository Provider(LoopbackService service, List<GSCCCALog> logs)
        {
            var provider = new GSCCCABelmeTroProviderRepository();
            provider.Init(new BelmeTroProviderRepositorySetting(new[]
            {
                new Setting { SettingKey = "BelmeTroProviderEndpoint", SettingValue = service.Endpoint },
                new Setting { SettingKey = "BelmeTroProviderUsername", SettingValue = "clerk" },
                new Setting { SettingKey = "BelmeTroProviderPassword", SettingValue = "secret" },
            }), log => { logs.Add(log); log.Id = logs.Count; });
            return provider;
        }

        [Fact]
        public void PendingPackage_ComesBackAsTheRequestGroupTheWorkerSubmits_WithItsKeysAndParties()
        {
            var logs = new List<GSCCCALog>();
            using (var service = new LoopbackService(operation => PriaReply))
            {
                var xml = Provider(service, logs).GetPendingPackage(Package, out var logId);

                var request = Assert.Single(service.Requests);
                Assert.Equal("GetPendingPackage", request.Name.LocalName);
                Assert.Equal(new[] { "clerk", "secret", Package }, request.Elements().Select(x => x.Value));
                var log = Assert.Single(logs);
                Assert.Equal(logId, log.Id);
                Assert.Equal("REService.asmx.GetPendingPackage", log.EndPoint);
                Assert.Equal("RECEIVED", log.ResponseStatus);
                Assert.Equal(Package, log.PackageGUID);
                Assert.Equal(Filing, log.FilingID);

                // read as SubmitPackage reads it: the package id is the cross reference
                var group = (Pria241.REQUEST_GROUP)new XmlSerializer(typeof(Pria241.REQUEST_GROUP)).Deserialize(new StringReader(xml));
                Assert.Equal(Package, group.REQUEST[0].PRIA_REQUEST[0]._Identifier);
                Assert.Equal("GSCCCA", group.SUBMITTING_PARTY[0].LoginAccountIdentifier);
                Assert.Contains("<KEY _Name=\"CountyID\" _Value=\"060\" />", xml);
                Assert.Contains("<_RETURN_TO_PARTY _UnparsedName=\"LAW OFFICE\" _City=\"ATLANTA\" />", xml);
                Assert.Contains("_VolumeType=\"Mortgage\"", xml);
            }
        }

        [Fact]
        public void PendingIds_Accept_Reject_PT61_AndParticipantCheck_EachReachTheServiceAndAreLogged()
        {
            var logs = new List<GSCCCALog>();
            var results = new Dictionary<string, object>
            {
                ["GetPendingPackages"] = new[] { Package, Filing }.Select(id => new XElement(XName.Get("string", "http://tempuri.org/"), id)),
                ["GetPendingPackage"] = PriaReply,
                ["AcceptPackage"] = PriaReply.Replace("RECEIVED", "ACCEPTED"),
                ["RejectPackage"] = PriaReply.Replace("RECEIVED", "REJECTED"),
                ["ValidatePT61Status"] = new[] { new XElement(XName.Get("Valid", "http://tempuri.org/"), "true"), new XElement(XName.Get("Book", "http://tempuri.org/"), "77") },
                ["QueryParticipantID"] = "false",
            };
            using (var service = new LoopbackService(operation => results[operation]))
            {
                var provider = Provider(service, logs);
                var belmeTro = new BelmeTroEntity { Id = 5, OrderId = 9 };

                Assert.Equal(new[] { Package, Filing }, provider.GetPendingPackageIDs());
                provider.GetPendingPackage(Package, out _);
                // the accept takes the package from the logged GetPendingPackage reply and adds the recorded endorsement
                var response = new BelmeTroResponse
                {
                    BelmeTro = belmeTro, VendorId = Package, PackageXML = logs[1].XMLResponse,
                    Documents = new List<BelmeTroResponseDocument> { new BelmeTroResponseDocument { VendorId = Filing, Book = "900", Page = "12", ClerkFileNumber = "2020-1",
                        NormalImageBytes = new byte[] { 1, 2 }, Fees = new List<BelmeTroResponseDocumentFee>() } },
                };
                Assert.True(provider.AcceptPendingPackage(response, out var accepted));
                Assert.Equal("ACCEPTED", accepted.Description);
                Assert.True(provider.RejectPendingPackage(Package, new[] { "illegible" }, belmeTro, out var rejected));
                Assert.Equal("REJECTED", rejected.Description);
                var pt61 = provider.GetPT61Status("044-2020-000123", belmeTro);
                Assert.True(pt61.Valid);
                Assert.Equal("77", pt61.Book);
                var validator = new GSCCCABelmeTroValidationProviderRepository();
                validator.Init(new BelmeTroValidationSetting(new[] { new Setting { SettingKey = "BelmeTroValidationEndpoint", SettingValue = service.Endpoint } }));
                var order = Order.CreateNew();
                order.BelmeTroParticipants.Add(new BelmeTroParticipant { ReferenceNumber = "P-17", ParticipantType = "Filer" });
                Assert.False(validator.ValidateParticipants(belmeTro, order, log => logs.Add(log)));

                Assert.Equal(new[] { "REService.asmx.GetPendingPackages", "REService.asmx.GetPendingPackage", "REService.asmx.AcceptPackage", "REService.asmx.RejectPackage",
                    "REService.asmx.ValidatePT61Status", "QueryService.asmx.QueryParticipantID" }, logs.Select(l => l.EndPoint));
                // the log screen finds its rows by the call's date
                Assert.All(logs, l => Assert.False(l.APICallDate == null || string.IsNullOrEmpty(l.XMLRequest) || string.IsNullOrEmpty(l.XMLResponse)));
                Assert.Equal(new[] { "RECEIVED", "RECEIVED", "ACCEPTED", "REJECTED", "RECEIVED", "RECEIVED" }, logs.Select(l => l.ResponseStatus));
                Assert.Equal(5, logs[2].BelmeTroId);
                var sent = service.Requests[2].Element(XName.Get("packageXML", "http://tempuri.org/")).Value;
                Assert.Contains("_Volume=\"900\"", sent);
                Assert.Contains("<_VOLUME_PAGE _NumberIdentifier=\"12\" />", sent);
                Assert.Contains("_InstrumentNumberIdentifier=\"2020-1\"", sent);
                // the document goes back with its type and parties
                Assert.Contains("RecordableDocumentType=\"WarrantyDeed\"", sent);
                Assert.Contains("<GRANTOR _UnparsedName=\"JOHN SMITH\"", sent);
                Assert.Contains("<GRANTEE _UnparsedName=\"FIRST BANK\"", sent);
                Assert.Equal("illegible", service.Requests[3].Element(XName.Get("rejectionReasons", "http://tempuri.org/")).Value);
                Assert.Equal(new[] { "P-17", "Filer" }, service.Requests[5].Elements().Select(x => x.Value));
            }
        }

        [Fact]
        public void FailureStatus_IsNoAcceptance_AndASoapFaultIsLoggedByItsText()
        {
            var logs = new List<GSCCCALog>();
            var failure = PriaReply.Replace("_Condition=\"Success\" _Description=\"RECEIVED\"", "_Condition=\"Failure\" _Description=\"Package is not pending\"");
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            using (var service = new LoopbackService(operation => operation == "RejectPackage"
                ? new XElement(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", "Package not found")) : (object)failure))
            {
                var provider = Provider(service, logs);

                var response = new BelmeTroResponse { VendorId = Package, Documents = new List<BelmeTroResponseDocument>() };
                Assert.False(provider.AcceptPendingPackage(response, out var accepted));
                Assert.True(accepted.Warning);
                Assert.Equal("Package is not pending", accepted.Description);
                Assert.Equal("Package is not pending", logs.Last().ResponseStatus);

                Assert.ThrowsAny<Exception>(() => provider.RejectPendingPackage(Package, new[] { "illegible" }, null, out _));
                Assert.Equal("Package not found", logs.Last().ResponseStatus);
            }
        }
    }
}
