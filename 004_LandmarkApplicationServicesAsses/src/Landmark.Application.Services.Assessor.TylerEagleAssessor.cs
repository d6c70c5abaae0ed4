/*
 * Builds an XML Document from a submit request, saves that XML under a file share, sends it to a
 * SOAP service over a WCF channel and saves the id that comes back. Init must run before Submit,
 * because the settings supply the file share, endpoint, service id and credentials. Submit runs
 * these steps in order: serialize, save the request file, open a channel, call putDocument, save
 * the response file, then close the channel. Failures inside that try become an error response.
 * Document and BookPage set the XML shape, and IDocumentNotificationService defines the remote
 * RPC/encoded operation.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Infrastructure.Services;


namespace Landmark.Application.Services.Assessor.TylerEagleAssessor
{
    public class TylerEagleAssessor : IAssessorProviderRepository
    {
        /// <summary>
        /// Stays null until Init runs, so every member that reads settings needs Init first.
        /// </summary>
        private AssessorRepositorySetting _settings;
        public TylerEagleAssessor()
        {

        }

        public AssessorRepositorySetting Settings
        {
            get
            {
                return _settings;
            }
        }

        public void Init(AssessorRepositorySetting settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Returns null for a null request. The request file is written before the try, so a
        /// failing disk write throws to the caller instead of becoming an error response.
        /// </summary>
        public SubmitResponse Submit(SubmitRequest request)
        {
            SubmitResponse response = null;
            if (request != null)
            {
                var xml = SubmitRequestToDocumentXML(request);
                SaveRequestXml(request.DocumentId, xml);

                IDocumentNotificationService channelFactory = null;
                try
                {
                    // Each call makes a new factory for the configured endpoint and one channel
                    // from it.
                    channelFactory = GetChannelFactory().CreateChannel();
                    // Arguments go in order as in1..in4: service id, document XML, username,
                    // password. The return value is the service's own document id.
                    var tylerDocId = channelFactory.putDocument(_settings.ServiceId, xml, _settings.Username, _settings.Password);
                    // A response file is only written once putDocument has returned.
                    SaveServiceResponse(request.DocumentId, tylerDocId);
                    response = new SubmitResponse { AssessorDocumentId = tylerDocId };
                    ((System.ServiceModel.ICommunicationObject)channelFactory).Close();
                }
                catch (Exception e)
                {
                    // The channel is null if CreateChannel itself threw. Abort is used because
                    // Close on a faulted WCF channel can throw again.
                    if (channelFactory != null)
                    {
                        ((System.ServiceModel.ICommunicationObject)channelFactory).Abort();
                    }
                    // ToString keeps the exception type, message and stack trace for the caller.
                    response = new SubmitResponse { HasError = true, ErrorDescription = e.ToString() };
                }
            }
            return response;
        }

        public string RemoveSpecialCharacters(string str)
        {
            // Runs of any other characters become a single underscore, so "Deed of Trust" gives
            // "Deed_of_Trust" and "A&B--C" gives "A_B_C". A null str makes Regex.Replace throw.
            return Regex.Replace(str, "[^a-zA-Z0-9_.]+", "_", RegexOptions.Compiled);
        }

        private System.ServiceModel.ChannelFactory<IDocumentNotificationService> GetChannelFactory()
        {
            return ServiceUtilities.GetChannelFactory<IDocumentNotificationService>(_settings.Endpoint,5);
        }

        private string SubmitRequestToDocumentXML(SubmitRequest request)
        {
            // RecordDate fills both DocumentDate and FilingDate.
            var document = new Document
            {
                BookPage = new BookPage() { book = request.Book, page = request.Page },
                DocType = RemoveSpecialCharacters(request.DocType),
                Grantees = request.GranteeNames,
                Grantors = request.GrantorNames,
                ExternalId = request.ClerkFileNumber,
                DocumentDate = request.RecordDate,
                FilingDate = request.RecordDate,
                DocumentFee = request.DocumentFee
            };
            if (request.DocumentImages != null && request.DocumentImages.Count() > 0)
            {
                foreach (var image in request.DocumentImages)
                {

                    // Builds a comma-separated list. Images (12, "TIF") and (13, "PDF") give
                    // "12_TIF,13_PDF". With no images InternalId stays null, and the serializer
                    // then writes no InternalId element.
                    if (!string.IsNullOrEmpty(document.InternalId))
                    {
                        document.InternalId += ",";
                    }
                    document.InternalId += string.Format("{0}_{1}", image.DocumentImageId, image.ImageType);
                }
            }
            // The root element takes the DocumentNotification namespace from XmlRoot, and its
            // children are unqualified.
            return Serialize(document);
        }

        private void SaveRequestXml(long docId, string requestXml)
        {
            var directory = _settings.FileShare;
            if (string.IsNullOrEmpty(directory))
            {
                // Used when the settings give no file share.
                directory = @"c:\LandmarkAssessorService\XML";
            }
            directory = Path.Combine(directory, "Requests");
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            // The file is named by document id, so resubmitting the same id overwrites the earlier
            // request.
            var xmlFile = Path.Combine(directory, $"{docId}.xml");
            File.WriteAllText(xmlFile, requestXml);
        }

        private void SaveServiceResponse(long docId, string serviceResponse)
        {
            var directory = _settings.FileShare;
            if (string.IsNullOrEmpty(directory))
            {
                directory = @"c:\LandmarkAssessorService\XML";
            }
            directory = Path.Combine(directory, "Responses");
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            // Saved as .txt because the service returns a plain id string, not XML.
            var xmlFile = Path.Combine(directory, $"{docId}.txt");
            File.WriteAllText(xmlFile, serviceResponse);
        }

        public T Deserialize<T>(string xmlText)
        {
            using (StringReader stringReader = new StringReader(xmlText))
            {
                var serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(stringReader);
            }
        }

        /// <summary>
        /// XmlSerializer.CanDeserialize only checks that the reader sits on the root element the
        /// type expects; it does not check the rest of the XML.
        /// </summary>
        public bool CanDeserialize<T>(string xmlText)
        {
            bool canDeserialize = false;
            using (TextReader textReader = new StringReader(xmlText))
            {
                using (var xmlReader = XmlReader.Create(textReader))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    canDeserialize = serializer.CanDeserialize(xmlReader);
                }
            }
            return canDeserialize;
        }

        public string Serialize<T>(T dataToSerialize, XmlSerializerNamespaces namespaces = null)
        {
            var stringwriter = string.Empty;
            using (var stringWriter = new StringWriter())
            {
                var serializer = new XmlSerializer(typeof(T));
                // Passing namespaces lets the caller control the prefix declarations that the
                // serializer writes on the root.
                if (namespaces != null)
                {
                    serializer.Serialize(stringWriter, dataToSerialize, namespaces);
                }
                else
                {
                    serializer.Serialize(stringWriter, dataToSerialize);
                }
                stringwriter = stringWriter.ToString();
            }
            return stringwriter;
        }

        public ParcelLookupResponse GetParcelInfo(ParcelLookupRequest request)
        {
            // This provider has no parcel lookup, so callers get NotSupportedException.
            throw new NotSupportedException();
        }
    }



    /// <summary>
    /// Wraps a Document as a child element in the DocumentNotification namespace.
    /// </summary>
    public class Submission
    {
        [XmlElement(Namespace = "DocumentNotification")]
        public Document Document { get; set; }
    }


    [XmlRoot(Namespace = "DocumentNotification")]
    public class Document
    {
        [XmlElement(Namespace = "")]
        public string ExternalId { get; set; }
        [XmlElement(Namespace = "")]
        public string InternalId { get; set; }
        [XmlElement(Namespace = "")]
        public string DocType { get; set; }
        [XmlElement(Namespace = "")]
        public DateTime FilingDate { get; set; }

        /// <summary>
        /// Arrays serialize as repeated Grantee elements with no wrapper element, and a null array
        /// writes none.
        /// </summary>
        [XmlElement(ElementName = "Grantee", Namespace = "")]
        public string[] Grantees { get; set; }
        [XmlElement(ElementName = "Grantor", Namespace = "")]
        public string[] Grantors { get; set; }
        [XmlElement(Namespace = "")]
        public DateTime DocumentDate { get; set; }

        [XmlElement(Namespace = "")]
        public BookPage BookPage { get; set; }

        [XmlElement(Namespace = "")]
        public decimal DocumentFee { get; set; }
    }

    /// <summary>
    /// The lowercase property names become the element names book and page inside BookPage.
    /// </summary>
    public class BookPage
    {
        public string book { get; set; }
        public string page { get; set; }
    }

    [System.ServiceModel.ServiceContractAttribute(Namespace = "urn:DocumentNotificationService", Name = "DocumentNotificationServicePortType")]
    public interface IDocumentNotificationService
    {
        /// <summary>
        /// Empty Action and ReplyAction, with RPC/encoded formatting, match the service's SOAP
        /// style. The reply value is read from its "result" element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "", Name = "putDocument", ReplyAction = "")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style = System.ServiceModel.OperationFormatStyle.Rpc, Use = System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        string putDocument(string in1, string in2, string in3, string in4);
    }
}
