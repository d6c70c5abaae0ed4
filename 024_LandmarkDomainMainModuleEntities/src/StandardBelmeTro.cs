/*
 * Turns a PRIA request-group XML string into a StandardBelmeTro order. CreateNewFromXML
 * deserializes the XML and copies the cross-reference, request keys and agent code onto a new
 * instance. It then walks every request, package and PRIA document, building one BelmeTroDocument
 * per PRIA document with names, parties, legals, doc-type field values, payments, notes and image
 * pages. The order's lists are shared by all documents, so they must exist before the walk starts.
 * An exception during parsing stops it and is stored in Errors instead of being rethrown, except
 * in the non-excise parcel step, which logs and continues. A second entry point converts a vendor
 * DOCUMENT_RECORDATION package into PRIA 2.4.1 XML that this parser reads, and the remaining
 * helpers serialize, deserialize, format and Base64-pack XML or files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria_2_4_1;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Windows.Media;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Each instance holds one parsed order, and all of its methods are static and receive the
    /// instance to fill, so a caller whose parse hit an exception still gets back the partly filled
    /// instance.
    /// </summary>
    public class StandardBelmeTro : IBelmeTroOrder
    {
        #region Private Members

        /// <summary>
        /// Filled from a request-level key and copied into the legal that every document of the
        /// order receives.
        /// </summary>
        private string _caseNumber;
        /// <summary>
        /// Stays null until the first error is recorded; every writer checks for null and creates
        /// the list itself.
        /// </summary>
        private List<IBelmeTroError> _errors;
        private string _maxAmount;
        private string _minAmount;
        private XmlNode _packageNode;
        private string _password;
        private string _paymentReferenceNumber;
        private string _paymentType;
        private string _reference;
        private string _status;
        private BelmeTroPackage _transaction;
        private string _url;
        private string _userName;
        /// <summary>
        /// Gets one entry per positive consideration amount across all non-excise documents of the
        /// order.
        /// </summary>
        private List<IBelmeTroPayment> _payments;
        private string _agentCode;
        private string _agentName;
        private string _agentAddress1;
        private string _agentAddress2;
        private string _agentCity;
        private string _agentState;
        private string _agentZip;
        /// <summary>
        /// Identifier of the first package found, read before any other parsing step.
        /// </summary>
        private string _crossRef;
        private string _source;
        private List<IBelmeTroDocument> _documents;
        /// <summary>
        /// Collects names from every document of the order, while each document keeps its own names
        /// in DirectNames.
        /// </summary>
        private List<IBelmeTroName> _grantors;
        private List<IBelmeTroName> _grantees;
        private List<IBelmeTroName> _returnParties;
        /// <summary>
        /// Holds the prepared-by parties of every document, tagged with their vendor document id,
        /// plus requesting-party entries added for the special agent code.
        /// </summary>
        private List<IBelmeTroName> _preparedParties;
        private List<IBelmeTroImagePage> _imagePage;
        private IBelmeTroPayment _payment;
        private List<IBelmeTroLegal> _legal;
        private List<IBelmeTroDocLink> _docLink;
        private byte[] _image;
        private string _reverseName;
        private string _fullName;
        /// <summary>
        /// Set only from the request-level parcel key and read only when building each document's
        /// legal; no public property exposes it.
        /// </summary>
        private string _parcelId;
        private string _legalDescription;
        private string _documentType;
        private DateTime? _submitDate;
        
        #endregion
        
        public bool AddPrePaymentSuspense { get; set; }
        
        /// <summary>
        /// Builds an order from PRIA XML without letting an exception from the parsing steps
        /// escape: any such exception becomes a BelmeTroErrors entry holding the message and stack
        /// trace, and the partly filled instance is returned. The documentTypes and setting
        /// arguments pass straight through to per-document processing.
        /// </summary>
        public static StandardBelmeTro CreateNewFromXML (string xml, BelmeTroProcess process, IEnumerable<DocumentType> documentTypes, Setting.Retriever setting)
        {
            var item = new StandardBelmeTro();
            try {
                // A deserialization failure lands in the catch below before the lists are created,
                // so such an item comes back with null Grantors, Documents and Payments besides
                // the error.
                var priaReq = GetPRIARequestGroupFromXML(xml);
                // Need to grab the item's crossref num from the pria package before doing anything
                item.CrossRef = GetCrossRefNumFromRequestGroup(priaReq);

                //Check for CaseNumber and ParcelId / Set as possible legals
                CheckForKeysFromTaxSmartBelmeTro(item, priaReq);
                //Set up the beggining stuff
                InitStandardBelmeTro(item);

                //Check for AgentCode
                CheckPRIARequestForAgentCode(priaReq, item);
                //Check for Original Submitter from GSCCCA Title Excise
                CheckForOrigSubmitterFromGSCCCA(item, priaReq);
                // By this point the agent code, payment type, case number and parcel id are set
                // and all order lists exist. The per-document steps rely on this: payments copy
                // PaymentType, legals copy the case number and parcel id, and note building checks
                // AgentCode.
                var requests = GetRequestsFromRequestGroup(priaReq);
                ProcessRequests(requests, item, documentTypes, setting);
            } catch(Exception ex) {
                var error = new BelmeTroErrors();
                var desc = "Exception = " + ex.Message + " Stack Trace = " + ex.StackTrace;
                error.ErrorDescription = desc;
                // Errors may already hold the agent-code error from CheckPRIARequestForAgentCode,
                // so an existing list is reused rather than replaced.
                if(item.Errors == null) {
                    item.Errors = new List<IBelmeTroError>();
                }
                item.Errors.Add(error);
            }
            // The same instance is returned in both cases; a non-null Errors list is what marks a
            // parse that failed or was incomplete.
            return item;
        }

        #region Properties

        public long belmeTroId { get; set; }

        public long OrderId { get; set; }

        public long AgentId { get; set; }

        /// <summary>
        /// Read from the first submitting party's login account. When it matches the special agent
        /// code, requesting parties become prepared parties and each document's notes gain fees,
        /// roles, names and a document count.
        /// </summary>
        public string AgentCode
        {
            get { return _agentCode; }
            set { _agentCode = value; }
        }

        public string AgentName
        {
            get { return _agentName; }
            set { _agentName = value; }
        }

        public string AgentAddress1
        {
            get { return _agentAddress1; }
            set { _agentAddress1 = value; }
        }

        public string AgentAddress2
        {
            get { return _agentAddress2; }
            set { _agentAddress2 = value; }
        }

        public string AgentCity
        {
            get { return _agentCity; }
            set { _agentCity = value; }
        }

        public string AgentState
        {
            get { return _agentState; }
            set { _agentState = value; }
        }

        public string AgentZip
        {
            get { return _agentZip; }
            set { _agentZip = value; }
        }

        /// <summary>
        /// Set from the first package identifier found; for XML produced by the
        /// DOCUMENT_RECORDATION converter below, that identifier is the vendor's packager number.
        /// </summary>
        public string CrossRef
        {
            get { return _crossRef; }
            set { _crossRef = value; }
        }

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Overwritten by each PRIA document processed, so after parsing it holds the code of the
        /// last document.
        /// </summary>
        public string DocumentType
        {
            get { return _documentType; }
            set { _documentType = value; }
        }

        public List<IBelmeTroDocument> Documents
        {
            get { return _documents; }
            set { _documents = value; }
        }

        public List<IBelmeTroPayment> Payments
        {
            get { return _payments; }
            set { _payments = value; }
        }

        public string CaseNumber
        {
            get { return _caseNumber; }
            set { _caseNumber = value; }
        }

        /// <summary>
        /// Null when nothing went wrong; the parsing steps create it on the first error.
        /// </summary>
        public List<IBelmeTroError> Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        public string MaxAmount
        {
            get { return _maxAmount; }
            set { _maxAmount = value; }
        }

        public string MinAmount
        {
            get { return _minAmount; }
            set { _minAmount = value; }
        }

        public XmlNode PackageNode
        {
            get { return _packageNode; }
            set { _packageNode = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string PaymentReferenceNumber
        {
            get { return _paymentReferenceNumber; }
            set { _paymentReferenceNumber = value; }
        }

        /// <summary>
        /// Copied into every payment created from a consideration amount, so it has to be set from
        /// the request keys before documents are processed.
        /// </summary>
        public string PaymentType
        {
            get { return _paymentType; }
            set { _paymentType = value; }
        }

        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public BelmeTroPackage Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Username
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public byte[] Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public string ReverseName
        {
            get { return _reverseName; }
            set { _reverseName = value; }
        }

        public List<IBelmeTroName> Grantors
        {
            get { return _grantors; }
            set { _grantors = value; }
        }

        public List<IBelmeTroName> Grantees
        {
            get { return _grantees; }
            set { _grantees = value; }
        }

        public List<IBelmeTroName> ReturnParties
        {
            get { return _returnParties; }
            set { _returnParties = value; }
        }

        public List<IBelmeTroName> PreparedParties
        {
            get { return _preparedParties; }
            set { _preparedParties = value; }
        }

        public IBelmeTroPayment Payment
        {
            get { return _payment; }
            set { _payment = value; }
        }

        public List<IBelmeTroImagePage> ImagePage
        {
            get { return _imagePage; }
            set { _imagePage = value; }
        }

        public List<IBelmeTroDocLink> DocLinks
        {
            get { return _docLink; }
            set { _docLink = value; }
        }

        public DateTime? SubmitDate
        {
            get { return _submitDate; }
            set { _submitDate = value; }
        }

        #endregion
        
        #region Document Processing
        /// <summary>
        /// Builds a PRIA 2.4.1 request group from a vendor recordation package and serializes it
        /// with SerializeResponseUtf8; a null package gives a null string. The submitting party's
        /// login account, which CheckPRIARequestForAgentCode later reads as the agent code, comes
        /// from the first document whose prepared-by party has a non-blank unparsed name, and is
        /// null when none has one.
        /// </summary>
        public static string ConvertThompsonReutersXmlToLandmarkXml(DOCUMENT_RECORDATION trPackage) {
            string xml = null;
            
            if(trPackage != null) {
                // PRIA_DOCUMENT itself must be non-null, because FirstOrDefault throws
                // ArgumentNullException on a null source; the null-conditional chain only covers a
                // missing match or missing parties on it.
                string parsedName = 
                    trPackage.PRIA_DOCUMENT.FirstOrDefault(x =>
                        !string.IsNullOrWhiteSpace(x.PARTIES?._PREPARED_BY_PARTY?._UnparsedName)                    
                    )?.PARTIES?._PREPARED_BY_PARTY?._UnparsedName;
                // The vendor's packager number is passed in as the cross-reference, and the
                // builder below places it on the package as its identifier.
                var crossRef = trPackage.PackagerNum;
                // The request array passed here always has exactly one element, because trPackage
                // is known to be non-null at this point.
                xml = SerializerExtensionMethods.SerializeResponseUtf8(new PRIA_REQUEST_GROUP_Type
                {
                    PRIAVersionIdentifier = "2.4.1",
                    SUBMITTING_PARTY = GetLandmarkSubmittingParty(parsedName),
                    REQUEST = GetLandmarkRequestForThompsonReutersDocumentRecordation(trPackage,crossRef)
                });
            }
            return xml;
        }
        
        /// <summary>
        /// Wraps the value in a single-element submitting-party array with only
        /// LoginAccountIdentifier set. A null or empty value yields a party that
        /// CheckPRIARequestForAgentCode treats as missing, so it records an error.
        /// </summary>
        public static PRIA_SUBMITTING_PARTY_Type[] GetLandmarkSubmittingParty(string agentCode) {
            PRIA_SUBMITTING_PARTY_Type[] newSubmittingParty = new PRIA_SUBMITTING_PARTY_Type[]
            {
                new Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242.PRIA_SUBMITTING_PARTY_Type
                {
                    LoginAccountIdentifier = agentCode
                }
                
            };
            return newSubmittingParty;
        }
        /// <summary>
        /// Maps each vendor document to a PRIA document inside one package whose identifier is the
        /// cross-reference, then wraps that package in one PRIA request and one outer request. For
        /// a null package the returned array still has one element, and that element is null.
        /// </summary>
        private static REQUEST_Type[] GetLandmarkRequestForThompsonReutersDocumentRecordation(DOCUMENT_RECORDATION trPackage, string crossRefNum) {
            REQUEST_Type request = null;
            if(trPackage != null) {
                List<PRIA_DOCUMENT_Type> documents = new List<PRIA_DOCUMENT_Type>();
                // Sequence identifiers are 1-based and follow input order: three vendor documents
                // get 1, 2 and 3.
                int docIndex = 0;
                foreach(DOCUMENT_RECORDATIONPRIA_DOCUMENT doc in trPackage.PRIA_DOCUMENT) {
                    docIndex++;
                   // Every document is typed Other, with the vendor's type text kept in the
                   // other-description and its code in _Code, which ProcessPRIADocument later uses
                   // to find the DocumentType. GRANTOR and GRANTEE must be non-null, because
                   // Select throws on a null source.
                   var priaDoc = new PRIA_DOCUMENT_Type()
                                       {
                                           _Code = doc._Code,
                                           RecordableDocumentSequenceIdentifier = docIndex.ToString(),
                                           RecordableDocumentType = "Other",
                                           RecordableDocumentTypeOtherDescription = doc._Type,
                                           DocumentNonRecordableIndicator = "N",
                                           PRIAVersionIdentifier = "2.4.1",
                                           GRANTOR = doc.GRANTOR.Select(x => new PRIA_GRANTOR_Type
                                                                             {
                                                                                 _UnparsedName = x._UnparsedName,
                                                                                 NonPersonEntityIndicator = x.NonPersonEntityIndicator
                                                                             }
                                                                           )
                                                        .ToArray(),
                                           GRANTEE = doc.GRANTEE.Select(x => new PRIA_GRANTEE_Type
                                                                                {
                                                                                    _UnparsedName = x._UnparsedName,
                                                                                    NonPersonEntityIndicator = x.NonPersonEntityIndicator
                                                                                }
                                                                           )
                                                        .ToArray(),
                                           EMBEDDED_FILE = new PRIA_EMBEDDED_FILE_Type[] {
                                                        new PRIA_EMBEDDED_FILE_Type() {
                                                            // One embedded file per document. Its Value is the
                                                            // vendor's document text unchanged, and
                                                            // ProcessPRIADocumentEmbeddedFiles decodes it with
                                                            // Convert.FromBase64String, so that text must
                                                            // already be Base64.
                                                            EmbeddedFileType = "Image",
                                                            EmbeddedFileName = doc?.EMBEDDED_FILE?._Name,
                                                            FileEncodingType = "Base64",
                                                            FileDescription = doc?.EMBEDDED_FILE?._Type,
                                                            DOCUMENT = new  Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.pria24.DOCUMENT_Type()
                                                                              {
                                                                                  DocumentNonRecordableIndicator = "N",
                                                                                  _Code = doc._Code,
                                                                                  _RecordableDocumentType = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.pria24.PRIA_RecordableDocumentTypeEnumerated.Other,
                                                                                  Value = doc?.EMBEDDED_FILE?.DOCUMENT
                                                                              }
                                                        }
                                           }

                       };
                    // The loan amount becomes a consideration amount; on the non-excise path it
                    // turns into a payment and Consideration1 when it parses above zero.
                    if(doc.CONSIDERATION != null) {
                        priaDoc.CONSIDERATION = new PRIA_CONSIDERATION_Type[] {
                            new PRIA_CONSIDERATION_Type() {
                                _Amount = doc.CONSIDERATION.OriginalLoanAmount
                            }
                        };
                    }
                    documents.Add(priaDoc);
                   
                }
                
                // The package identifier carries the cross-reference that
                // GetCrossRefNumFromRequestGroup reads back into CrossRef.
                PRIA_PACKAGE_Type packageType = new PRIA_PACKAGE_Type {
                    _Identifier = crossRefNum,
                    PRIA_DOCUMENT = documents.ToArray()
                    
                };
                var priaRequest = new PRIA_REQUEST_Type()
                {
                    PACKAGE = new PRIA_PACKAGE_Type[]{
                        packageType
                    }
                };
                // RequestDateTime uses DateTime.Now with the current culture's default format, so
                // the text depends on the machine's settings.
                request = new REQUEST_Type
                {
                    RequestDateTime = DateTime.Now.ToString(),
                    PRIA_REQUEST = new PRIA_REQUEST_Type[]
                    {
                        priaRequest
                    }
                };
            }
            return new[] { request };
        }
        
        /// <summary>
        /// Accepts the null that GetRequestsFromRequestGroup returns for a group without requests.
        /// Count() runs that lazy filter once, and the loop runs it again.
        /// </summary>
        private static void ProcessRequests (IEnumerable<REQUEST_Type> requests, StandardBelmeTro item, IEnumerable<DocumentType> documentTypes, Setting.Retriever setting)
        {
            if(requests != null && requests.Count() > 0){
                foreach(var request in requests){
                    ProcessRequest(request, item, documentTypes, setting);
                }
            }
        }
        
        /// <summary>
        /// Only the first PRIA_REQUEST of each request is read; any further entries in that array
        /// are ignored.
        /// </summary>
        private static void ProcessRequest (REQUEST_Type request, StandardBelmeTro item, IEnumerable<DocumentType> documentTypes, Setting.Retriever setting)
        {
            if(request.PRIA_REQUEST != null && request.PRIA_REQUEST.Length > 0){
                var priaReq = request.PRIA_REQUEST[0];
                if(priaReq.PACKAGE != null){
                    ProcessPackages(priaReq.PACKAGE, item, documentTypes, request, setting);
                }
            }
        }
        
        /// <summary>
        /// Processes every package in order, adding one BelmeTroDocument per PRIA document to the
        /// order, and the package comment becomes the starting Notes of each of its documents. The
        /// outer request is passed along because note building reads its keys and its first
        /// package.
        /// </summary>
        private static void ProcessPackages (IEnumerable<PRIA_PACKAGE_Type> packages, StandardBelmeTro item, IEnumerable<DocumentType> documentTypes, REQUEST_Type request, Setting.Retriever setting)
        {
            foreach(var package in packages){
                var comment = package._Comment;
                if(package.PRIA_DOCUMENT != null && package.PRIA_DOCUMENT.Count() > 0){
                    foreach(var pd in package.PRIA_DOCUMENT){
                        ProcessPRIADocument(pd, item, comment, documentTypes, request, setting);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads only the first PROPERTY and returns one entry per legal description in order, with
        /// null where a description has no parcel identification, so the list length equals the
        /// legal description count. Returns null, not an empty list, when there is no property or
        /// no legal description.
        /// </summary>
        private static List<string> GetParcelIdsFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            List<string> parcelIds = null;
            if(priaDocument.PROPERTY != null && priaDocument.PROPERTY.Count() > 0) {
                if(priaDocument.PROPERTY[0]._LEGAL_DESCRIPTION != null && priaDocument.PROPERTY[0]._LEGAL_DESCRIPTION.Count() > 0) {
                    parcelIds = priaDocument.PROPERTY[0]._LEGAL_DESCRIPTION.Select(
                                    x =>  x.PARCEL_IDENTIFICATION != null ? x.PARCEL_IDENTIFICATION._Identifier : null
                                            
                                ).ToList();
                }
            }
            return parcelIds;
        }
        
        /// <summary>
        /// True when any legal description of the first property has a parcel identification whose
        /// other-description equals segregatedparcel, ignoring case; false when the property or its
        /// legal descriptions are missing.
        /// </summary>
        private static bool PriaDocumentContainsSegregatedParcel (PRIA_DOCUMENT_Type priaDocument)
        {
            bool containsSegParcel = false;

            if(priaDocument.PROPERTY != null && priaDocument.PROPERTY.Count() > 0) {
                if(priaDocument.PROPERTY[0]._LEGAL_DESCRIPTION != null && priaDocument.PROPERTY[0]._LEGAL_DESCRIPTION.Count() > 0) {
                    containsSegParcel = priaDocument.PROPERTY[0]._LEGAL_DESCRIPTION.Any(x => string.Equals(x.PARCEL_IDENTIFICATION != null ? x.PARCEL_IDENTIFICATION._TypeOtherDescription : null, "segregatedparcel", StringComparison.CurrentCultureIgnoreCase));
                }
            }
            
            return containsSegParcel;
        }
        
        /// <summary>
        /// Matches signatories by organization name, ignoring case; a null or empty SIGNATORY gives
        /// false. The treasurer check below works the same way with a different name.
        /// </summary>
        private static bool PriaDocumentContainsAssessorSignOff (PRIA_DOCUMENT_Type priaDocument)
        {
            bool containsAssessorSignOff = false;
            
            if(priaDocument.SIGNATORY != null && priaDocument.SIGNATORY.Count() > 0) {
                containsAssessorSignOff = priaDocument.SIGNATORY.Any(x => string.Equals(x.OrganizationName, "Assessor", StringComparison.CurrentCultureIgnoreCase));
            }
            
            return containsAssessorSignOff;
        }
        
        private static bool PriaDocumentContainsTreasurerSignOff (PRIA_DOCUMENT_Type priaDocument)
        {
            bool containsTreasurerSignOff = false;
            
            if(priaDocument.SIGNATORY != null && priaDocument.SIGNATORY.Count() > 0) {
                containsTreasurerSignOff = priaDocument.SIGNATORY.Any(x => string.Equals(x.OrganizationName, "Treasurer", StringComparison.CurrentCultureIgnoreCase));
            }
            
            return containsTreasurerSignOff;
        }
        
        /// <summary>
        /// Reads the first taxable party's unparsed name. The ?[0] steps guard only null arrays; an
        /// empty TAXABLE_PARTY array throws IndexOutOfRangeException.
        /// </summary>
        private static string GetTaxNameFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument?.PARTIES?.TAXABLE_PARTY?[0]?._UnparsedName;
        }
        
        /// <summary>
        /// Always returns the four keys Street, City, State and Zip, with blank or missing parts
        /// stored as empty strings, so callers can index it without ContainsKey.
        /// </summary>
        private static Dictionary<string, string> GetTaxpayerAddressFromPriaDocument(PRIA_DOCUMENT_Type priaDocument)
        {
            var taxpayerAddress = new Dictionary<string, string>();

            var streetAddress = priaDocument?.PARTIES?.TAXABLE_PARTY?[0]?._StreetAddress;
            var city = priaDocument?.PARTIES?.TAXABLE_PARTY?[0]?._City;
            var state = priaDocument?.PARTIES?.TAXABLE_PARTY?[0]?._State;
            var postalCode = priaDocument?.PARTIES?.TAXABLE_PARTY?[0]?._PostalCode;

            taxpayerAddress.Add("Street", !string.IsNullOrWhiteSpace(streetAddress) ? streetAddress : string.Empty);
            taxpayerAddress.Add("City", !string.IsNullOrWhiteSpace(city) ? city : string.Empty);
            taxpayerAddress.Add("State", !string.IsNullOrWhiteSpace(state) ? state : string.Empty);
            taxpayerAddress.Add("Zip", !string.IsNullOrWhiteSpace(postalCode) ? postalCode : string.Empty);

            return taxpayerAddress;
        }
        
        /// <summary>
        /// Returns the five keys Street, Street2, City, State and Zip read from the first property,
        /// with a blank Street, City, State or Zip stored as an empty string.
        /// </summary>
        private static Dictionary<string, string> GetPropertyAddressFromPriaDocument(PRIA_DOCUMENT_Type priaDocument)
        {
            var propertyAddress = new Dictionary<string, string>();

            var streetAddress = priaDocument?.PROPERTY?[0]?._StreetAddress;
            var streetAddress2 = priaDocument?.PROPERTY?[0]?._StreetAddress2;
            var city = priaDocument?.PROPERTY?[0]?._City;
            var state = priaDocument?.PROPERTY?[0]?._State;
            var postalCode = priaDocument?.PROPERTY?[0]?._PostalCode;

            propertyAddress.Add("Street", !string.IsNullOrWhiteSpace(streetAddress) ? streetAddress : string.Empty);
            propertyAddress.Add("Street2", !string.IsNullOrWhiteSpace(streetAddress) ? streetAddress2 : string.Empty);
            propertyAddress.Add("City", !string.IsNullOrWhiteSpace(city) ? city : string.Empty);
            propertyAddress.Add("State", !string.IsNullOrWhiteSpace(state) ? state : string.Empty);
            propertyAddress.Add("Zip", !string.IsNullOrWhiteSpace(postalCode) ? postalCode : string.Empty);

            return propertyAddress;
        }
        
        /// <summary>
        /// Collects considerations whose other-description starts with assessedamount, ignoring
        /// case, and keys each amount by the text after the first pipe. AssessedAmount|12-345 with
        /// amount 250000 maps 12-345 to 250000, while AssessedAmount| with nothing after the pipe
        /// is skipped.
        /// </summary>
        private static Dictionary<string, string> GetAssessedAmountsFromPriaDocument(PRIA_DOCUMENT_Type priaDocument)
        {
            var assessedAmounts = new Dictionary<string, string>();

            if (priaDocument.CONSIDERATION != null)
            {
                var foundConsiderations = priaDocument.CONSIDERATION.Where(x => !string.IsNullOrWhiteSpace(x._TypeOtherDescription) && x._TypeOtherDescription.ToLower().StartsWith("assessedamount")).ToList();
                
                if(foundConsiderations != null && foundConsiderations.Count() > 0)
                {
                    foreach (var cons in foundConsiderations)
                    {
                        int idx = cons._TypeOtherDescription.IndexOf('|');

                        // idx > 0 requires a pipe that is not the first character, ++idx moves
                        // past the pipe, and the comparison then requires at least one character
                        // after it.
                        if (idx > 0 && ++idx < cons._TypeOtherDescription.Length)
                        {
                            var key = cons._TypeOtherDescription.Substring(idx);
                            var val = cons._Amount;

                            // Two considerations naming the same parcel make Add throw
                            // ArgumentException, which ends the order's processing in
                            // CreateNewFromXML's catch.
                            assessedAmounts.Add(key, val);
                        }
                    }
                }
            }

            return assessedAmounts;
        }
        
        /// <summary>
        /// Builds one line per key whose name, after NullSafeTrimToLower, is role and whose value
        /// is not empty. Role keys Buyer and Seller give Filer Role: Buyer and Filer Role: Seller,
        /// each ended by CRLF. Null or empty keys give an empty string.
        /// </summary>
        public static string GetFilerRole(PRIA_KEY_Type[] keys)
        {
            string filerRole = "";
            if (keys != null && keys.Length > 0)
            {
                foreach (PRIA_KEY_Type key in keys)
                {
                    if (key._Name.NullSafeTrimToLower() == "role" && !key._Value.IsEmpty())
                    {
                        filerRole += "Filer Role: " + key._Value.NullSafeTrim() + "\r\n";
                    }
                }
            }
            return filerRole;
        }

        /// <summary>
        /// Lists each consideration of type Other whose description starts with estimate as the
        /// description, a space and the amount, one per line; EstimatedFee with 25.00 gives
        /// EstimatedFee 25.00. ProcessPRIADocumentConsideration skips the same considerations, so
        /// estimates appear in notes but never become payments.
        /// </summary>
        public static string GetEstimatedFees (PRIA_DOCUMENT_Type priaDocument)
        {
            string fees = "";
            if (priaDocument != null)
            {
                if (priaDocument.CONSIDERATION != null)
                {
                    foreach (PRIA_CONSIDERATION_Type item in priaDocument.CONSIDERATION.Where(t => !t._TypeOtherDescription.IsEmpty() && t._Type == "Other" && t._TypeOtherDescription.NullSafeTrimToLower().StartsWith("estimate")).ToList<PRIA_CONSIDERATION_Type>())
                    {
                        fees += item._TypeOtherDescription + " " + item._Amount + "\r\n";
                    }
                }
            }
            return fees;
        }

        /// <summary>
        /// Splits the first property's LandUseComment on pipes and drops empty pieces, so 11||12|
        /// gives 11 and 12. Returns null when the comment is blank.
        /// </summary>
        private static List<string> GetLandUseCodesFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            List<string> codes = null;
            
            string landUse = priaDocument?.PROPERTY?[0]?.LandUseComment;
            
            if(!string.IsNullOrWhiteSpace(landUse)) {
                var landUseSplit = landUse.Split(new [] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                
                if(landUseSplit != null && landUseSplit.Count() > 0) {
                    codes = landUseSplit.ToList();
                }
            }
            return codes;
        }

        /// <summary>
        /// LandUseTypeOtherDescription is a comma-separated list whose pieces are trimmed before a
        /// case-insensitive compare, so CurrentUse, ForestLand matches both forestland and
        /// currentuse. The current-use, historic and mobile-home checks below use the same scheme
        /// with other words.
        /// </summary>
        private static bool PriaDocumentContainsForestLand (PRIA_DOCUMENT_Type priaDocument)
        {
            bool containsForestLand = false;
            
            string landUse = priaDocument?.PROPERTY?[0]?.LandUseTypeOtherDescription;

            if(!string.IsNullOrWhiteSpace(landUse)) {
                containsForestLand = landUse.Split(new [] { ',' }).Any(x => string.Equals(x.NullSafeTrim().TrimStart(), "forestland", StringComparison.CurrentCultureIgnoreCase));
            }
            
            return containsForestLand;
        }
        
        private static bool PriaDocumentContainsCurrentUse (PRIA_DOCUMENT_Type priaDocument)
        {
            bool containsCurrentUse = false;
            
            string landUse = priaDocument?.PROPERTY?[0]?.LandUseTypeOtherDescription;

            if(!string.IsNullOrWhiteSpace(landUse)) {
                containsCurrentUse = landUse.Split(new [] { ',' }).Any(x => string.Equals(x.NullSafeTrim().TrimStart(), "currentuse", StringComparison.CurrentCultureIgnoreCase));
            }
            
            return containsCurrentUse;
        }
        
        private static bool PriaDocumentContainsHistoric (PRIA_DOCUMENT_Type priaDocument)
        {
            bool containsHistoric = false;
            
            string landUse = priaDocument?.PROPERTY?[0]?.LandUseTypeOtherDescription;

            if(!string.IsNullOrWhiteSpace(landUse)) {
                containsHistoric = landUse.Split(new [] { ',' }).Any(x => string.Equals(x.NullSafeTrim().TrimStart(), "historic", StringComparison.CurrentCultureIgnoreCase));
            }
            
            return containsHistoric;
        }
        
        
        private static bool PriaDocumentContainsMobileHome (PRIA_DOCUMENT_Type priaDocument)
        {
            bool containsMobileHome = false;
            
            string landUse = priaDocument?.PROPERTY?[0]?.LandUseTypeOtherDescription;

            if(!string.IsNullOrWhiteSpace(landUse)) {
                containsMobileHome = landUse.Split(new [] { ',' }).Any(x => string.Equals(x.NullSafeTrim().TrimStart(), "mobilehome", StringComparison.CurrentCultureIgnoreCase));
            }
            
            return containsMobileHome;
        }
        
        /// <summary>
        /// Returns the code of the first associated document of the first recordable document, the
        /// same entry ProcessPRIADocumentDoclinks reads for instrument, book and page. An empty
        /// array at either level throws IndexOutOfRangeException.
        /// </summary>
        private static string GetConveyanceDocumentTypeCodeFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument.RECORDABLE_DOCUMENT?[0]?._ASSOCIATED_DOCUMENT?[0]?._Code;
        }
        
        /// <summary>
        /// A null CONSIDERATION array gives false through the ?? fallback.
        /// </summary>
        private static bool PriaDocumentHasPartialSale (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument.CONSIDERATION?.Any(x => string.Equals(x._TypeOtherDescription, "partialsaleprice", StringComparison.CurrentCultureIgnoreCase)) ?? false;
        }
        
        /// <summary>
        /// Returns the amount of the first consideration described as personaldeduction, ignoring
        /// case, or null when there is none or CONSIDERATION is null.
        /// </summary>
        private static string GetPersonalDeductionFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument.CONSIDERATION?.FirstOrDefault(x => string.Equals(x._TypeOtherDescription, "personaldeduction", StringComparison.CurrentCultureIgnoreCase))?._Amount;
        }

        /// <summary>
        /// The exemption remarks, claimed amount and Wac code readers all take the first exemption
        /// of the recording endorsement.
        /// </summary>
        private static string GetExemptionRemarksFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument.RECORDING_ENDORSEMENT?._EXEMPTIONS?[0]?._Description;
        }

        private static string GetExemptionClaimedFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument.RECORDING_ENDORSEMENT?._EXEMPTIONS?[0]?._Amount;
        }
        
        private static string GetWacCodeFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument.RECORDING_ENDORSEMENT?._EXEMPTIONS?[0]?._ID;
        }
        
        private static string GetAcknowledgementDateFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument.EXECUTION?._Date;
        }
        
        /// <summary>
        /// Takes the first consideration whose type is saleprice or whose other-description is
        /// partialsaleprice, whichever comes first in the array.
        /// </summary>
        private static string GetSalePriceFromPriaDocument (PRIA_DOCUMENT_Type priaDocument)
        {
            return priaDocument.CONSIDERATION?.FirstOrDefault(x => 
                       string.Equals(x._Type, "saleprice", StringComparison.CurrentCultureIgnoreCase) 
                       || string.Equals(x._TypeOtherDescription, "partialsaleprice", StringComparison.CurrentCultureIgnoreCase)
                   )?._Amount;
        }
        
        /// <summary>
        /// On the excise path, a grouped parcel field gets one new group dictionary per parcel id,
        /// null ids included, while an ungrouped field stores only the first id. It runs first in
        /// ProcessPRIADocumentDocTypeFields because later steps attach grouped values to the first
        /// group dictionary or to the one holding a matching parcel id.
        /// </summary>
        private static void ProcessPriaDocumentParcelIds (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var parcelIdsField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "documentlegal.parcelidj", StringComparison.CurrentCultureIgnoreCase));

            if(parcelIdsField != null) {
                List<string> parcelIds = GetParcelIdsFromPriaDocument(priaDocument);

                if(parcelIds != null && parcelIds.Count() > 0) {
                    // LegalGroup above zero marks a field that repeats per legal; a null
                    // LegalGroup counts as zero.
                    if(parcelIdsField.LegalGroup.GetValueOrDefault() > 0) {
                        foreach(string parcelId in parcelIds) {
                            var legalDict = new Dictionary<string, string>();
                            legalDict.Add(parcelIdsField.FieldName, parcelId);

                            belmeTroDocument.DictDocTypeGroupFieldValues.Add(legalDict);
                        }
                    } else {
                        // With three parcel ids only the first is kept here, whereas the
                        // non-excise path joins them all into one value.
                        belmeTroDocument.DictDocTypeFieldValues.Add(parcelIdsField.FieldName, parcelIds[0]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes True or False from bool.ToString. A grouped field goes into the first group
        /// dictionary, which is the first parcel's when parcel ids were stored, or a new one
        /// otherwise. The assessor and treasurer sign-off steps below follow the same pattern.
        /// </summary>
        private static void ProcessPriaDocumentSegregatedParcel (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var segregatedParcelField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_segregatedparcel", StringComparison.CurrentCultureIgnoreCase));
            
            if(segregatedParcelField != null) {
                var containsSegregatedParcel = PriaDocumentContainsSegregatedParcel(priaDocument);
                
                if(segregatedParcelField.LegalGroup.GetValueOrDefault() == 0) {
                    belmeTroDocument.DictDocTypeFieldValues.Add(segregatedParcelField.FieldName, containsSegregatedParcel.ToString());
                } else {
                    var legalDict = belmeTroDocument.DictDocTypeGroupFieldValues.FirstOrDefault();
                    
                    if(legalDict == null) {
                        legalDict = new Dictionary<string, string>();
                        belmeTroDocument.DictDocTypeGroupFieldValues.Add(legalDict);
                    }
                    
                    legalDict.Add(segregatedParcelField.FieldName, containsSegregatedParcel.ToString());
                }
            }
        }
        
        private static void ProcessPriaDocumentAssessorSignOff (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var assessorSignOffField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_assessorsignoff", StringComparison.CurrentCultureIgnoreCase));
            
            if(assessorSignOffField != null) {
                var containsAssessorSignOff = PriaDocumentContainsAssessorSignOff(priaDocument);
                
                if(assessorSignOffField.LegalGroup.GetValueOrDefault() == 0) {
                    belmeTroDocument.DictDocTypeFieldValues.Add(assessorSignOffField.FieldName, containsAssessorSignOff.ToString());
                } else {
                    var legalDict = belmeTroDocument.DictDocTypeGroupFieldValues.FirstOrDefault();
                    
                    if(legalDict == null) {
                        legalDict = new Dictionary<string, string>();
                        belmeTroDocument.DictDocTypeGroupFieldValues.Add(legalDict);
                    }
                    
                    legalDict.Add(assessorSignOffField.FieldName, containsAssessorSignOff.ToString());
                }
            }
        }
        
        private static void ProcessPriaDocumentTreasurerSignOff (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var treasurerSignOffField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_treasurersignoff", StringComparison.CurrentCultureIgnoreCase));

            if(treasurerSignOffField != null) {
                var containsTreasurerSignOff = PriaDocumentContainsTreasurerSignOff(priaDocument);

                if(treasurerSignOffField.LegalGroup.GetValueOrDefault() == 0) {
                    belmeTroDocument.DictDocTypeFieldValues.Add(treasurerSignOffField.FieldName, containsTreasurerSignOff.ToString());
                } else {
                    var legalDict = belmeTroDocument.DictDocTypeGroupFieldValues.FirstOrDefault();

                    if(legalDict == null) {
                        legalDict = new Dictionary<string, string>();
                        belmeTroDocument.DictDocTypeGroupFieldValues.Add(legalDict);
                    }

                    legalDict.Add(treasurerSignOffField.FieldName, containsTreasurerSignOff.ToString());
                }
            }
        }
        
        /// <summary>
        /// Adds the tax name only when the field exists and the first taxable party has a non-blank
        /// name.
        /// </summary>
        private static void ProcessPriaDocumentTaxName (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var taxNameField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_taxname", StringComparison.CurrentCultureIgnoreCase));

            if(taxNameField != null) {
                string taxName = GetTaxNameFromPriaDocument(priaDocument);

                if(!string.IsNullOrWhiteSpace(taxName)) {
                    belmeTroDocument.DictDocTypeFieldValues.Add(taxNameField.FieldName, taxName);
                }
            }
        }

        /// <summary>
        /// Skips all four fields when every address part is blank; otherwise each field is written
        /// only if the doc type has it and its part is non-blank. The variable named address2Field
        /// holds the tax city field.
        /// </summary>
        private static void ProcessPriaDocumentTaxpayerAddress(PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var address = GetTaxpayerAddressFromPriaDocument(priaDocument);

            if (address.Any(x => !string.IsNullOrWhiteSpace(x.Value)))
            {
                var address1Field = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_taxaddress1", StringComparison.CurrentCultureIgnoreCase));

                if (address1Field != null && !string.IsNullOrWhiteSpace(address["Street"]))
                {
                    belmeTroDocument.DictDocTypeFieldValues.Add(address1Field.FieldName, address["Street"]);
                }

                var address2Field = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_taxcity", StringComparison.CurrentCultureIgnoreCase));

                if (address2Field != null && !string.IsNullOrWhiteSpace(address["City"]))
                {
                    belmeTroDocument.DictDocTypeFieldValues.Add(address2Field.FieldName, address["City"]);
                }

                var stateField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_taxstate", StringComparison.CurrentCultureIgnoreCase));

                if (stateField != null && !string.IsNullOrWhiteSpace(address["State"]))
                {
                    belmeTroDocument.DictDocTypeFieldValues.Add(stateField.FieldName, address["State"]);
                }

                var zipField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_taxzip", StringComparison.CurrentCultureIgnoreCase));

                if (zipField != null && !string.IsNullOrWhiteSpace(address["Zip"]))
                {
                    belmeTroDocument.DictDocTypeFieldValues.Add(zipField.FieldName, address["Zip"]);
                }
            }
        }

        /// <summary>
        /// When the doc type has no second property address field, Street2 is appended to line one
        /// instead, so 12 Main St and Unit 4 give 12 Main St Unit 4. When both fields exist, the
        /// two lines are stored separately.
        /// </summary>
        private static void ProcessPriaDocumentPropertyAddress (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var address = GetPropertyAddressFromPriaDocument(priaDocument);

            if(address.Any(x => !string.IsNullOrWhiteSpace(x.Value)))
            {
                var address1Field = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_propertyaddress1", StringComparison.CurrentCultureIgnoreCase));
                var address2Field = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_propertyaddress2", StringComparison.CurrentCultureIgnoreCase));

                if(address1Field != null && !string.IsNullOrWhiteSpace(address["Street"]))
                {
                    var line1 = address["Street"];
                    
                    if(address2Field == null && !string.IsNullOrWhiteSpace(address["Street2"]))
                    {
                        line1 = address["Street"] + " " + address["Street2"]; 
                    }
                    
                    belmeTroDocument.DictDocTypeFieldValues.Add(address1Field.FieldName, line1.NullSafeTrim());
                }

                if(address2Field != null && !string.IsNullOrWhiteSpace(address["Street2"]))
                {
                    belmeTroDocument.DictDocTypeFieldValues.Add(address2Field.FieldName, address["Street2"]);
                }

                var cityField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_propertycity", StringComparison.CurrentCultureIgnoreCase));

                if (cityField != null && !string.IsNullOrWhiteSpace(address["City"]))
                {
                    belmeTroDocument.DictDocTypeFieldValues.Add(cityField.FieldName, address["City"]);
                }

                var stateField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_propertystate", StringComparison.CurrentCultureIgnoreCase));

                if (stateField != null && !string.IsNullOrWhiteSpace(address["State"]))
                {
                    belmeTroDocument.DictDocTypeFieldValues.Add(stateField.FieldName, address["State"]);
                }

                var zipField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_propertyzip", StringComparison.CurrentCultureIgnoreCase));

                if (zipField != null && !string.IsNullOrWhiteSpace(address["Zip"]))
                {
                    belmeTroDocument.DictDocTypeFieldValues.Add(zipField.FieldName, address["Zip"]);
                }
            }
        }

        /// <summary>
        /// An ungrouped sale price field takes only the first assessed amount. A grouped one places
        /// each amount in the group dictionary whose parcel id equals the amount's key, ignoring
        /// case, or in a new dictionary when none matches. Parcels A and B with amounts for A and C
        /// put A's amount beside parcel A and C's amount in a dictionary of its own.
        /// </summary>
        private static void ProcessPriaDocumentAssessedAmounts (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var assessedAmounts = GetAssessedAmountsFromPriaDocument(priaDocument);

            if(assessedAmounts.Count > 0) {
                var saleField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "documentlegal.saleprice", StringComparison.CurrentCultureIgnoreCase));

                if(saleField != null) {
                    if(saleField.LegalGroup.GetValueOrDefault() == 0) {
                        belmeTroDocument.DictDocTypeFieldValues.Add(saleField.FieldName, assessedAmounts.FirstOrDefault().Value.ToString());
                    } else {
                        foreach(var assessedAmount in assessedAmounts) {
                            //Look for a dictionary that contains our piece of info
                            var legalDict = belmeTroDocument.DictDocTypeGroupFieldValues.FirstOrDefault (x =>
                                x.ContainsKey("DocumentLegal.ParcelIdJ") &&
                                string.Equals(x["DocumentLegal.ParcelIdJ"], assessedAmount.Key, StringComparison.CurrentCultureIgnoreCase)
                            );
                            if(legalDict == null) {
                                legalDict = new Dictionary<string, string>();
                                belmeTroDocument.DictDocTypeGroupFieldValues.Add(legalDict);
                            }
                            legalDict.Add(saleField.FieldName, assessedAmount.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the codes joined by a double pipe, so 11 and 12 become 11||12. Nothing is written
        /// when there are no codes or the doc type lacks the field.
        /// </summary>
        private static void ProcessPriaDocumentLandUseCodes (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var landUseCodes = GetLandUseCodesFromPriaDocument(priaDocument);

            if (landUseCodes != null && landUseCodes.Count() > 0)
            {
                var landUseField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_landusecode", StringComparison.CurrentCultureIgnoreCase));

                if(landUseField != null) {
                    belmeTroDocument.DictDocTypeFieldValues.Add(landUseField.FieldName, string.Join("||", landUseCodes.ToArray()));
                }
            }
        }
        
        /// <summary>
        /// Writes True or False whenever the field exists, so a missing forestland entry is
        /// recorded as False. The current-use, historic and mobile-home steps below work the same
        /// way.
        /// </summary>
        private static void ProcessPriaDocumentForestLand (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var forestLandField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_forestland", StringComparison.CurrentCultureIgnoreCase));

            if(forestLandField != null) {
                var containsForestLand = PriaDocumentContainsForestLand(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(forestLandField.FieldName, containsForestLand.ToString());
            }
        }
        
        private static void ProcessPriaDocumentCurrentUse (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var currentUseField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_currentuse", StringComparison.CurrentCultureIgnoreCase));

            if(currentUseField != null) {
                var containsCurrentUse = PriaDocumentContainsCurrentUse(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(currentUseField.FieldName, containsCurrentUse.ToString());
            }
        }

        private static void ProcessPriaDocumentHistoric (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var historicField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_historicproperty", StringComparison.CurrentCultureIgnoreCase));

            if(historicField != null) {
                var containsHistoric = PriaDocumentContainsHistoric(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(historicField.FieldName, containsHistoric.ToString());
            }
        }
        
        private static void ProcessPriaDocumentMobileHome (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var mobileHomeField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_mobilehome", StringComparison.CurrentCultureIgnoreCase));

            if(mobileHomeField != null) {
                var containsMobileHome = PriaDocumentContainsMobileHome(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(mobileHomeField.FieldName, containsMobileHome.ToString());
            }
        }

        /// <summary>
        /// The value may be null when no associated document code exists, and the field is still
        /// added with it. The personal deduction, exemption, acknowledgement date and sale price
        /// steps below also add their field with a null value, unlike the tax name step.
        /// </summary>
        private static void ProcessPriaDocumentConveyanceDocumentType (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var conveyanceDocumentTypeField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_conveyancedocumenttype", StringComparison.CurrentCultureIgnoreCase));

            if(conveyanceDocumentTypeField != null) {
                var conveyanceDocumentType = GetConveyanceDocumentTypeCodeFromPriaDocument(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(conveyanceDocumentTypeField.FieldName, conveyanceDocumentType);
            }
        }
        
        private static void ProcessPriaDocumentPartialSale (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            // The field name is matched with the default ordinal comparison, so only a name stored
            // exactly as etax_partialsale matches; the exemption remarks and exemption claimed
            // lookups below compare the same way.
            var partialSaleField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_partialsale"));

            if(partialSaleField != null) {
                var hasPartialSale = PriaDocumentHasPartialSale(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(partialSaleField.FieldName, hasPartialSale.ToString());
            }
        }
        
        private static void ProcessPriaDocumentPersonalDeduction (PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            // The personal deduction amount is stored under the field named consideration3.
            var personalDeductionField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "consideration3", StringComparison.CurrentCultureIgnoreCase));

            if(personalDeductionField != null) {
                var personalDeduction = GetPersonalDeductionFromPriaDocument(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(personalDeductionField.FieldName, personalDeduction);
            }
        }
        
        private static void ProcessPriaDocumentExemptionRemarks ( PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var exemptionRemarksField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_exemptionremarks"));

            if(exemptionRemarksField != null) {
                var exemptionRemarks = GetExemptionRemarksFromPriaDocument(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(exemptionRemarksField.FieldName, exemptionRemarks);
            }
        }
        
        private static void ProcessPriaDocumentExemptionClaimed ( PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var exemptionClaimedField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_exemptionclaimed"));

            if(exemptionClaimedField != null) {
                var exemptionClaimed = GetExemptionClaimedFromPriaDocument(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(exemptionClaimedField.FieldName, exemptionClaimed);
            }
        }
        
        private static void ProcessPriaDocumentWacCode ( PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            // A non-blank Wac code also marks the document as tax exempt. The etax_taxexempt
            // field, when present, gets the lowercase string true, not the True produced by
            // bool.ToString in the other steps.
            var wacCodeField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "wac", StringComparison.CurrentCultureIgnoreCase));

            if(wacCodeField != null) {
                var wac = GetWacCodeFromPriaDocument(priaDocument);

                if(!string.IsNullOrWhiteSpace(wac)) {
                    belmeTroDocument.DictDocTypeFieldValues.Add(wacCodeField.FieldName, wac);

                    var taxExemptField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_taxexempt", StringComparison.CurrentCultureIgnoreCase));

                    if(taxExemptField != null) {
                        belmeTroDocument.DictDocTypeFieldValues.Add(taxExemptField.FieldName, "true");
                    }
                }
            }
        }
        
        private static void ProcessPriaDocumentAcknowledgementDate ( PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            var acknowledgementDateField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "acknowledgementdate", StringComparison.CurrentCultureIgnoreCase));

            if(acknowledgementDateField != null) {
                var acknowledgementDate = GetAcknowledgementDateFromPriaDocument(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(acknowledgementDateField.FieldName, acknowledgementDate);
            }
        }
        
        private static void ProcessPriaDocumentSalePrice ( PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields)
        {
            // The taxable selling price field receives whichever value
            // GetSalePriceFromPriaDocument picks, which may be a partial sale price.
            var salePriceField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "etax_taxablesellingprice", StringComparison.CurrentCultureIgnoreCase));

            if(salePriceField != null) {
                var salePrice = GetSalePriceFromPriaDocument(priaDocument);

                belmeTroDocument.DictDocTypeFieldValues.Add(salePriceField.FieldName, salePrice);
            }
        }

        /// <summary>
        /// Fills parcel ids for non-excise doc types, preferring the doc type's own parcelidj
        /// field, then parcelid. A grouped field gets one group dictionary per id. An ungrouped
        /// field gets all ids joined by a comma and a space and cut by Left(50), so 111-222 and
        /// 333-444 give 111-222, 333-444. Without such a field, the ids are stored against another
        /// document type, as described at the else branch.
        /// </summary>
        private static void ProcessPriaDocumentParcelIdsNonExcise(PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, List<DocumentTypeField> documentTypeFields, IEnumerable<DocumentType> documentTypes)
        {
            var parcelIdsField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "documentlegal.parcelidj", StringComparison.CurrentCultureIgnoreCase));
            if (parcelIdsField == null)
            {
                parcelIdsField = documentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "documentlegal.parcelid", StringComparison.CurrentCultureIgnoreCase));
            }


            if (parcelIdsField != null)
            {
                List<string> parcelIds = GetParcelIdsFromPriaDocument(priaDocument);

                if (parcelIds != null && parcelIds.Count() > 0)
                {
                    if (parcelIdsField.LegalGroup.GetValueOrDefault() > 0)
                    {
                        foreach (string parcelId in parcelIds)
                        {
                            var legalDict = new Dictionary<string, string>();
                            legalDict.Add(parcelIdsField.FieldName, parcelId);

                            belmeTroDocument.DictDocTypeGroupFieldValues.Add(legalDict);
                        }
                    }
                    else
                    {
                        string allparcels = "";
                        foreach (string parcelId in parcelIds)
                        {
                            if (!allparcels.IsEmpty())
                            {
                                allparcels += ", ";
                            }
                            allparcels += parcelId;
                        }
                        allparcels = allparcels.Left(50);
                        belmeTroDocument.DictDocTypeFieldValues.Add(parcelIdsField.FieldName, allparcels);
                    }
                }
            }
            else
            {
                // With no parcel field on this doc type, an active document type of category 6
                // that has a field starting with parcelid is used instead, preferring a type whose
                // only field is that one. Each parcel is stored under that type's field name with
                // the type's Id and the marker ^*$*^ in front, so type 42 and parcel 123 give
                // 42^*$*^123.
                DocumentType doctype = null;
                foreach (DocumentType item in documentTypes.Where(t => t.Active == true && t.Category == 6).ToList<DocumentType>())
                {
                    if (item.DocumentTypeFields.Count() == 1)
                    {
                        if (item.DocumentTypeFields.Any(t => t.FieldName.NullSafeTrimToLower().StartsWith("parcelid")))
                        {
                            doctype = item;
                            break;
                        }
                    }
                }
                if (doctype == null)
                {
                    // Second pass, reached only when no single-field type qualified: any active
                    // category 6 type with a parcelid field is accepted.
                    foreach (DocumentType item in documentTypes.Where(t => t.Active == true && t.Category == 6).ToList<DocumentType>())
                    {
                        if (item.DocumentTypeFields.Any(t => t.FieldName.NullSafeTrimToLower().StartsWith("parcelid")))
                        {
                            doctype = item;
                            break;
                        }
                    }
                }
                if (doctype != null)
                {
                    // If the chosen type's parcel field is named anything other than exactly
                    // parcelidj or parcelid, parcelIdsField stays null and the Add below throws.
                    // The caller's catch logs that, and the document keeps no parcel ids from this
                    // branch.
                    parcelIdsField = doctype.DocumentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "parcelidj", StringComparison.CurrentCultureIgnoreCase));
                    if (parcelIdsField == null)
                    {
                        parcelIdsField = doctype.DocumentTypeFields.FirstOrDefault(x => string.Equals(x.FieldName, "parcelid", StringComparison.CurrentCultureIgnoreCase));
                    }
                    List<string> parcelIds = GetParcelIdsFromPriaDocument(priaDocument);
                    if (parcelIds != null && parcelIds.Count() > 0)
                    {
                        foreach (string parcelId in parcelIds)
                        {
                            var legalDict = new Dictionary<string, string>();
                            legalDict.Add(parcelIdsField.FieldName, doctype.Id.ToString() + "^*$*^" + parcelId);

                            belmeTroDocument.DictDocTypeGroupFieldValues.Add(legalDict);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Non-excise entry point, called only when the ProcessPriaDocumentParcelIds setting is on.
        /// It creates the field dictionaries if they are missing, since InitBelmeTroDocument does
        /// not, finds the doc type by trimmed code, and leaves out the name, count and link fields
        /// before handing over.
        /// </summary>
        private static void ProcessPriaDocumentParcelIdsForNonExcise(PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, IEnumerable<DocumentType> documentTypes)
        {
            try
            {
                if (belmeTroDocument.DictDocTypeFieldValues == null)
                {
                    belmeTroDocument.DictDocTypeFieldValues = new Dictionary<string, string>();
                }
                if (belmeTroDocument.DictDocTypeGroupFieldValues == null)
                {
                    belmeTroDocument.DictDocTypeGroupFieldValues = new List<Dictionary<string, string>>();
                }
                // A null DocType, or a document type whose Code is null, throws here and is
                // handled by the catch below.
                DocumentType doctype = documentTypes.FirstOrDefault(t => t.Code.Trim() == belmeTroDocument.DocType.Trim());
                if (doctype != null && doctype.DocumentTypeFields != null && doctype.DocumentTypeFields.Count() > 0)
                {
                    if (!(string.Equals(doctype.ProgramControl, "excisetax", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        List<string> suppressFields = new List<string>() { "DirectNames", "ReverseNames", "NameCount", "PageCount", "DocLink", "DocLinks" };
                        List<DocumentTypeField> doctypefields = doctype.DocumentTypeFields.Where(x => !suppressFields.Contains(x.FieldName)).ToList();
                        ProcessPriaDocumentParcelIdsNonExcise(priaDocument, belmeTroDocument, doctypefields , documentTypes);
                    }
                }
            }
            catch(Exception exee)
            {
                // Every exception, including one from the logging call itself, is dropped after
                // logging. Parcel-id problems therefore never reach the order's Errors list, and
                // processing of the document continues.
                try
                {
                    TraceLogging.LogInfo("ProcessPriaDocumentParcelIdsForNonExcise: Exception = " + exee.ToString());
                }
                catch
                {

                }

            }
        }

        /// <summary>
        /// Excise path: replaces both field dictionaries with new empty ones, then runs the field
        /// steps only when the matching document type's ProgramControl is excisetax, ignoring case.
        /// The steps run in a fixed order, and parcel ids must come first so the grouped
        /// segregated-parcel, sign-off and assessed-amount values find the parcel dictionaries.
        /// </summary>
        private static void ProcessPRIADocumentDocTypeFields(PRIA_DOCUMENT_Type priaDocument, BelmeTroDocument belmeTroDocument, IEnumerable<DocumentType> documentTypes)
        {
            belmeTroDocument.DictDocTypeFieldValues = new Dictionary<string, string>();
            belmeTroDocument.DictDocTypeGroupFieldValues = new List<Dictionary<string, string>>();

            DocumentType doctype = documentTypes.FirstOrDefault(t => t.Code.Trim() == belmeTroDocument.DocType.Trim());
            if (doctype != null && doctype.DocumentTypeFields != null && doctype.DocumentTypeFields.Count() > 0)
            {
                if(string.Equals(doctype.ProgramControl, "excisetax", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The suppressed names are compared case-sensitively by List.Contains, so only
                    // fields spelled exactly as listed are filtered out.
                    List<string> suppressFields = new List<string>() { "DirectNames", "ReverseNames", "NameCount", "PageCount", "DocLink", "DocLinks" };
                    List<DocumentTypeField> doctypefields = doctype.DocumentTypeFields.Where(x => !suppressFields.Contains(x.FieldName)).ToList();
                    if (doctypefields.Count() > 0)
                    {
                        ProcessPriaDocumentParcelIds(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentSegregatedParcel(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentAssessorSignOff(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentTreasurerSignOff(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentTaxName(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentTaxpayerAddress(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentPropertyAddress(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentLandUseCodes(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentForestLand(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentCurrentUse(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentHistoric(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentMobileHome(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentConveyanceDocumentType(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentPartialSale(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentPersonalDeduction(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentExemptionRemarks(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentExemptionClaimed(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentWacCode(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentAcknowledgementDate(priaDocument, belmeTroDocument, doctypefields);
                        ProcessPriaDocumentSalePrice(priaDocument, belmeTroDocument, doctypefields);
                    }
                }
            }
        }

        /// <summary>
        /// Copies every document KEY into DictDocTypeFieldValues by name, and is how a miscdoctype
        /// value reaches GetMiscDocType. Repeated names are joined with ^$!$^, so Note=a and Note=b
        /// give a^$!$^b. A key overwrites any value the field steps wrote under the same name. When
        /// no field dictionary exists yet, the key dictionary itself becomes it.
        /// </summary>
        private static void ProcessPRIADocumentSpecialKEYs(PRIA_DOCUMENT_Type pd, BelmeTroDocument belmeTroDocument)
        {

            if (pd.KEY != null && pd.KEY.Count() > 0) 
            {
                Dictionary<string, string> dictKeys = new Dictionary<string, string>();
                foreach(PRIA_KEY_Type key in pd.KEY)
                {
                    // A KEY with a null name makes ContainsKey throw ArgumentNullException, which
                    // ends the order's processing in the outer catch.
                    if (dictKeys.ContainsKey(key._Name))
                    {
                        dictKeys[key._Name] = dictKeys[key._Name] + "^$!$^" + key._Value;
                    }
                    else
                    {
                        dictKeys.Add(key._Name, key._Value);
                    }
                }
                if (belmeTroDocument.DictDocTypeFieldValues == null)
                {
                    belmeTroDocument.DictDocTypeFieldValues = dictKeys;
                }
                else
                {
                    if(dictKeys != null)
                    {
                        foreach (KeyValuePair<string, string> keys in dictKeys)
                        {
                            if (!belmeTroDocument.DictDocTypeFieldValues.ContainsKey(keys.Key))
                            {
                                belmeTroDocument.DictDocTypeFieldValues.Add(keys.Key, keys.Value);
                            }
                            else
                            {
                                belmeTroDocument.DictDocTypeFieldValues[keys.Key] = keys.Value;
                            }
                        }
                    }
                }

            }

        }
        
        #endregion
        
        //PROCESSING PRIA DOCUMENT TAG
        private static void ProcessPRIADocument(PRIA_DOCUMENT_Type pd, StandardBelmeTro item, string comment, IEnumerable<DocumentType> documentTypes, REQUEST_Type request, Setting.Retriever setting)
        {
            // Builds one BelmeTroDocument in a fixed order: names, prepared and return parties,
            // the request-level legal, then doc-type fields on the excise path or parcel ids and
            // considerations otherwise, then doc links, document keys and images. Keys come after
            // the field steps so they can overwrite those values. Images come after keys because
            // the colour choice for a transfer form reads the miscdoctype key.
            var document = new BelmeTroDocument();
            InitBelmeTroDocument(document);
            document.Notes = !string.IsNullOrEmpty(comment) ? comment : string.Empty;
            
            var currentGrantorNames = new List<IBelmeTroName>();
            var currentGranteeNames = new List<IBelmeTroName>();
            
            // The order's DocumentType is overwritten for every document, and the document takes
            // the same code without trimming.
            item.DocumentType = pd._Code;
            document.DocType = item.DocumentType;
            
            var saveFormat = GetSaveFormatForDocumentType(document.DocType, documentTypes);
            
            document.VendorDocumentId = pd._UniqueIdentifier;
            document.Identifier = pd._ID;

            //Create the Grantors in the list of names (with no "sequences")
            ProcessPRIADocumentNames(pd, item, currentGrantorNames, currentGranteeNames);
            
            // The excise decision uses the first document type whose trimmed code equals the PRIA
            // _Code; when no type matches, the non-excise path is taken.
            var foundExciseDocumentType = string.Equals(documentTypes.FirstOrDefault(t => t.Code.Trim() == document.DocType)?.ProgramControl, "excisetax", StringComparison.CurrentCultureIgnoreCase);

            //Create the Docs Prepared By Parties
            ProcessPRIADocumentParties(pd.PARTIES, item, document.VendorDocumentId);

            //Legals for IDs and Case Nums
            ProcessLegalsForCaseNumberAndParcelId(item, document);


            if (foundExciseDocumentType == true)
            {
                ProcessPRIADocumentDocTypeFields(pd, document, documentTypes);
            }
            else
            {
                // On the non-excise path parcel ids are written only when the setting turns them
                // on, while considerations are processed either way.
                if (setting.ProcessPriaDocumentParcelIds)
                {
                    ProcessPriaDocumentParcelIdsForNonExcise(pd, document, documentTypes);
                }
                //Create the Considerations and Taxable Amounts
                ProcessPRIADocumentConsiderationFields(pd, document, item);
            }

            //Create the DocLinks
            ProcessPRIADocumentDoclinks(pd, document, item);
            
            ProcessPRIADocumentSpecialKEYs(pd, document);

            //Create the Embedded Files
            ProcessPRIADocumentEmbeddedFiles(pd.EMBEDDED_FILE, saveFormat, document, documentTypes, setting);

            //Create the Grantor/Grantee Notes
            string names = "";
            // The check is on the order-wide grantor list, but only this document's names are
            // added to DirectNames and counted in NameCount. The note lines built here are used
            // only for the special agent code below.
            if(item.Grantors != null && item.Grantors.Count() > 0){
                foreach(BelmeTroName grantor in currentGrantorNames)
                {
                    names += "Grantor: " + grantor.FullName + "\r\n";
                    document.DirectNames.Add(grantor);
                    document.NameCount++;
                }
                currentGrantorNames.Clear();
                currentGrantorNames = null;
            }
            
            if(item.Grantees != null && item.Grantees.Count() > 0){
                foreach(BelmeTroName grantee in currentGranteeNames)
                {
                    names += "Grantee: " + grantee.FullName + "\r\n";
                    document.ReverseNames.Add(grantee);
                    document.NameCount++;
                }
                currentGranteeNames.Clear();
                currentGranteeNames = null;
            }
            
            // For the special agent code checked here, the notes gain estimated fees, filer roles
            // from the outer request's keys, the grantor and grantee lines, the document type and
            // a document count.
            if (item.AgentCode.NullSafeTrimToLower() == "gsccca")
            {
                if (!document.Notes.IsEmpty())
                {
                    document.Notes += "\r\n";
                }
                document.Notes += GetEstimatedFees(pd);
                document.Notes += GetFilerRole(request.KEY);
                document.Notes += names;
                if (!pd._Code.IsEmpty())
                {
                    document.Notes += "DocType: " + pd._Code + "\r\n";
                }

                // Counts the documents of the first package of the first PRIA request whose
                // non-recordable indicator is not y, whichever package this document came from. A
                // package of three documents with one marked Y gives Total Docs in Package: 2.
                int numpages = request.PRIA_REQUEST[0].PACKAGE[0].PRIA_DOCUMENT.Where(t => t.DocumentNonRecordableIndicator.NullSafeTrimToLower() != "y").Count<PRIA_DOCUMENT_Type>();
                document.Notes += "Total Docs in Package: " + numpages + "\r\n";
            }

            // Only a y value, in either case, sets eCertification; any other value leaves the
            // document's default.
            if (pd.eCertification.NullSafeTrimToLower() == "y")
            {
                document.eCertification = true;
            }
        
            item.Documents.Add(document);
        }
        
        /// <summary>
        /// Starts from BlackAndWhite and takes the matching document type's DefaultSaveFormat cast
        /// to SaveFormat, so a null DefaultSaveFormat becomes the enum value 0. An empty code or no
        /// matching type keeps BlackAndWhite.
        /// </summary>
        private static SaveFormat GetSaveFormatForDocumentType (string documentTypeCode, IEnumerable<DocumentType> documentTypes)
        {
            var saveFormat = SaveFormat.BlackAndWhite;

            if(!string.IsNullOrEmpty(documentTypeCode)) {
                var documentType = documentTypes.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == documentTypeCode.NullSafeTrimToLower());
                if(documentType != null) {
                    saveFormat = (SaveFormat)documentType.DefaultSaveFormat.GetValueOrDefault();
                }
            }
            
            return saveFormat;
        }
        
        /// <summary>
        /// Grantors and grantees each go both into this document's lists and into the order-wide
        /// lists.
        /// </summary>
        private static void ProcessPRIADocumentNames (PRIA_DOCUMENT_Type pd, StandardBelmeTro item, List<IBelmeTroName> currentGrantorNames, List<IBelmeTroName> currentGranteeNames)
        {
            ProcessPRIADocumentGrantors(pd.GRANTOR, currentGrantorNames, item);
            ProcessPRIADocumentGrantees(pd.GRANTEE, currentGranteeNames, item);
        }
        
        /// <summary>
        /// A name comes from _UnparsedName or, when that is blank, from the parts as Last, First
        /// Middle, trimmed. Doe and Jane with a null middle name give Doe, Jane, while only a first
        /// name of Jane gives , Jane. Entries with no usable name are skipped.
        /// </summary>
        private static void ProcessPRIADocumentGrantors (IEnumerable<PRIA_GRANTOR_Type> grantors, List<IBelmeTroName> currentGrantorNames, StandardBelmeTro item)
        {
            if(grantors != null && grantors.Count() > 0){
                foreach(var pria in grantors){
                    string fullname = pria._UnparsedName;
                    List<string> sections = new List<string> { pria._LastName, pria._FirstName, pria._MiddleName };

                    if (string.IsNullOrWhiteSpace(fullname))
                    {
                        if (sections.Any(x => !string.IsNullOrWhiteSpace(x)))
                        {
                            fullname = pria._LastName + ", " + pria._FirstName + " " + pria._MiddleName;
                            fullname = fullname.Trim();
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(fullname))
                    {
                        var name = new Landmark.Domain.MainModule.Entities.BelmeTroName
                        {
                            FullName = fullname,
                            Identifier = pria._ID
                        };
                        name.FullName = name.FullName.NullSafeTrim();
                        // Contains relies on BelmeTroName equality. Duplicates are removed only if
                        // that type defines equality by value.
                        if (!currentGrantorNames.Contains(name))
                        {
                            currentGrantorNames.Add(name);
                        }

                        //Check to see if item already has the grantor, because the ProcessPRIADocumentGrantors method may be called twice and we don't 
                        //want to duplicate the grantors
                        if (!item.Grantors.Contains(name))
                        {
                            item.Grantors.Add(name);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds names the same way as for grantors, except the full name is not trimmed again
        /// afterwards, so an unparsed name keeps any surrounding spaces.
        /// </summary>
        private static void ProcessPRIADocumentGrantees (IEnumerable<PRIA_GRANTEE_Type> grantees, List<IBelmeTroName> currentGranteeNames, StandardBelmeTro item){
            if(grantees != null && grantees.Count() > 0){
                foreach(var pria in grantees){
                    string fullname = pria._UnparsedName;
                    List<string> sections = new List<string>{pria._LastName,pria._FirstName,pria._MiddleName };
                    if(string.IsNullOrWhiteSpace(fullname)){
                        if(sections.Any(x=> !string.IsNullOrWhiteSpace(x))){
                            fullname = pria._LastName + ", " + pria._FirstName + " " + pria._MiddleName;
                            fullname = fullname.Trim();
                        }
                    }
                    if(!string.IsNullOrWhiteSpace(fullname)){
                        var name = new BelmeTroName
                        {
                            FullName = fullname,
                            Identifier = pria._ID,
                        };
                        if (!currentGranteeNames.Contains(name))
                        {
                            currentGranteeNames.Add(name);
                        }
                        if (!item.Grantees.Contains(name))
                        {
                            item.Grantees.Add(name);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// A null PARTIES block adds no prepared or return parties for this document.
        /// </summary>
        private static void ProcessPRIADocumentParties (PRIA_PARTIES_Type parties, StandardBelmeTro item, string vendorDocumentId)
        {
            if(parties != null) {
                ProcessPreparedParties(parties._PREPARED_BY_PARTY, item, vendorDocumentId);
                ProcessReturnParties(parties._RETURN_TO_PARTY, item);
            }
        }
        
        /// <summary>
        /// Every prepared-by party is added to the order, tagged with the document's vendor id so
        /// it can be traced to its document. A sequence that is not a number becomes 0, because
        /// TryParse writes 0 on failure. The title description fills both Description and
        /// ParticipantType.
        /// </summary>
        private static void ProcessPreparedParties(IEnumerable<PRIA_PARTIES_PREPARED_BY_PARTY_Type> preparedParties, StandardBelmeTro item, string vendorDocumentId){
            if(preparedParties != null && preparedParties.Count() > 0){
                foreach(var preparedParty in preparedParties){
                    int seq = 0;
                    int.TryParse(preparedParty._SequenceIdentifier, out seq);
                    var preparedBy = new BelmeTroName
                    {
                        ParticipantId = preparedParty._ID,
                        Sequence = seq,
                        Description = preparedParty._TitleDescription,
                        FullName = preparedParty._UnparsedName,
                        ParticipantType = preparedParty._TitleDescription,
                        VendorDocumentId = vendorDocumentId
                    };
                    item.PreparedParties.Add(preparedBy);
                }
            }
        }
        
        /// <summary>
        /// Return-to parties are added to the order with address and phone but no vendor document
        /// id, and the same party appearing on several documents is added each time.
        /// </summary>
        private static void ProcessReturnParties(IEnumerable<PRIA_PARTIES_RETURN_TO_PARTY_Type> returnParties, StandardBelmeTro item){
            if(returnParties != null && returnParties.Count() > 0){
                foreach(var returnsParty in returnParties){
                    int seq = 0;
                    int.TryParse(returnsParty._SequenceIdentifier, out seq);
                    var returnTo = new BelmeTroName
                    {
                        FullName = returnsParty._UnparsedName,
                        Sequence = seq,
                        Address1 = returnsParty._StreetAddress,
                        Address2 = returnsParty._StreetAddress2,
                        City = returnsParty._City,
                        State = returnsParty._State,
                        Zip = returnsParty._PostalCode,
                        Phone = returnsParty._TelephoneNumber
                    };
                    item.ReturnParties.Add(returnTo);
                }
            }
        }
        
        /// <summary>
        /// Gives every document the same legal, holding the case number and parcel id from the
        /// request keys, when either is present. The new list replaces the empty one from
        /// InitBelmeTroDocument.
        /// </summary>
        private static void ProcessLegalsForCaseNumberAndParcelId(StandardBelmeTro item, BelmeTroDocument document){
            if(!item.CaseNumber.IsEmpty() || !item._parcelId.IsEmpty()){
                var docLegal = new BelmeTroLegal();
                docLegal.CaseNumber = item.CaseNumber;
                docLegal.ParcelId = item._parcelId;
                
                document.Legals = new List<IBelmeTroLegal>();
                document.Legals.Add(docLegal);
            }
        }
        
        /// <summary>
        /// Reads the first associated document of the first recordable document. A link is created
        /// only when its _Type is exactly ProcessFromFileLoad and at least one of instrument
        /// number, book and page is present.
        /// </summary>
        private static void ProcessPRIADocumentDoclinks(PRIA_DOCUMENT_Type pd, BelmeTroDocument document, StandardBelmeTro item)
        {
            var cfn = "";
            var book = "";
            var page = "";
            var liber = "";
            
            if(pd != null && pd.RECORDABLE_DOCUMENT != null && pd.RECORDABLE_DOCUMENT.Count() > 0 && pd.RECORDABLE_DOCUMENT[0] != null && pd.RECORDABLE_DOCUMENT[0]._ASSOCIATED_DOCUMENT != null && pd.RECORDABLE_DOCUMENT[0]._ASSOCIATED_DOCUMENT.Count() > 0 && pd.RECORDABLE_DOCUMENT[0]._ASSOCIATED_DOCUMENT[0] != null){
                liber = pd.RECORDABLE_DOCUMENT[0]._ASSOCIATED_DOCUMENT[0]._Type;
                cfn = pd.RECORDABLE_DOCUMENT[0]._ASSOCIATED_DOCUMENT[0]._InstrumentNumber;
                book = pd.RECORDABLE_DOCUMENT[0]._ASSOCIATED_DOCUMENT[0]._BookNumber;
                page = pd.RECORDABLE_DOCUMENT[0]._ASSOCIATED_DOCUMENT[0]._PageNumber;
            }
            
            if(liber == "ProcessFromFileLoad" && document != null)
            {
                if(!cfn.IsEmpty() || !book.IsEmpty() || !page.IsEmpty()){
                    var docLinks = new BelmeTroDocLink
                    {
                        CFN = cfn,
                        Book = book,
                        Page = page
                    };
                    if(document.DocLinks == null)
                    {
                        document.DocLinks = new List<IBelmeTroDocLink>();
                    }
                    document.DocLinks.Add(docLinks);
                }
            }
            
        }

        /// <summary>
        /// Runs on the non-excise path only: the mortgage loan amount goes to Consideration2, and
        /// the other considerations go to payments and Consideration1.
        /// </summary>
        private static void ProcessPRIADocumentConsiderationFields (PRIA_DOCUMENT_Type pd, BelmeTroDocument document, StandardBelmeTro item)
        {
            ProcessPRIADocumentMortgageConsideration(pd, document);
            ProcessPRIADocumentConsideration(pd, document, item);
        }
        
        /// <summary>
        /// An amount that does not parse stores 0, because TryParse sets its out value to 0 on
        /// failure.
        /// </summary>
        private static void ProcessPRIADocumentMortgageConsideration (PRIA_DOCUMENT_Type pd, BelmeTroDocument document)
        {
            if(pd.MORTGAGE_CONSIDERATION != null && !string.IsNullOrEmpty(pd.MORTGAGE_CONSIDERATION.OriginalLoanAmount)){
                var amount = 0.00M;
                decimal.TryParse(pd.MORTGAGE_CONSIDERATION.OriginalLoanAmount, out amount);
                document.Consideration2 = amount;
            }
        }
        
        /// <summary>
        /// Examines each consideration except estimates. A DocStampsTax or IntangibleTax of y adds
        /// a due note and clears the matching zero-out flag, n sets it, and a later consideration
        /// overrides an earlier one. Every amount above zero becomes a payment on the order, and
        /// Consideration1 keeps the last one: amounts 100, 0 and 250 give two payments and a
        /// Consideration1 of 250.
        /// </summary>
        private static void ProcessPRIADocumentConsideration (PRIA_DOCUMENT_Type pd, BelmeTroDocument document, StandardBelmeTro item)
        {
            var notes = string.Empty;
            BelmeTroPayment payment = null;
            
            if(pd.CONSIDERATION != null && pd.CONSIDERATION.Count() > 0){
                foreach(var considerationNumber in pd.CONSIDERATION)
                {
                    // Uses the same test as GetEstimatedFees, so estimated fees never become
                    // payments.
                    if(!(considerationNumber._Type == "Other" && considerationNumber._TypeOtherDescription.NullSafeTrimToLower().StartsWith("estimate")))
                    {

                        if (!string.IsNullOrEmpty(considerationNumber.DocStampsTax))
                        {
                            if (string.Compare(considerationNumber.DocStampsTax, "y", true) == 0)
                            {
                                notes += string.IsNullOrEmpty(notes) ? "DocStampsTax Due" : ", DocStampsTax Due";
                                document.ZeroOutDocStampsFees = false;
                            }
                            else if (string.Compare(considerationNumber.DocStampsTax, "n", true) == 0)
                            {
                                document.ZeroOutDocStampsFees = true;
                            }
                        }

                        if (!string.IsNullOrEmpty(considerationNumber.IntangibleTax))
                        {
                            if (string.Compare(considerationNumber.IntangibleTax, "y", true) == 0)
                            {
                                notes += string.IsNullOrEmpty(notes) ? "IntangibleTax Due" : ", IntangibleTax Due";
                                document.ZeroOutIntangibleTaxFees = false;
                            }

                            else if (string.Compare(considerationNumber.IntangibleTax, "n", true) == 0)
                            {
                                document.ZeroOutIntangibleTaxFees = true;
                            }
                        }

                        var amount = 0.00M;

                        // Zero, negative and unparsable amounts create no payment.
                        if (!string.IsNullOrEmpty(considerationNumber._Amount) && decimal.TryParse(considerationNumber._Amount, out amount) && amount > 0.00M)
                        {
                            // PaymentType comes from the request-level ._PaymentType key, or is
                            // empty when that key was absent.
                            var pay = new BelmeTroPayment
                            {
                                Amount = amount,
                                PaymentType = !string.IsNullOrEmpty(item.PaymentType) ? item.PaymentType : string.Empty
                            };

                            item.Payments.Add(pay);
                            payment = pay;
                        }
                    }
                    
                }
            }
            
            // Due notes are joined to existing notes with a comma, giving for example Package
            // note, DocStampsTax Due, IntangibleTax Due.
            if(!string.IsNullOrEmpty(notes)){
                document.Notes += string.IsNullOrEmpty(document.Notes) ? notes: ", " + notes;
            }
            
            // With no positive amount, Consideration1 is 0.
            document.Consideration1 = payment != null ? payment.Amount : 0.00M;
        }

        /// <summary>
        /// Returns the trimmed value of the first field-value key that is miscdoctype after
        /// NullSafeTrimToLower, or an empty string. A key copied by ProcessPRIADocumentSpecialKEYs
        /// can supply it.
        /// </summary>
        private static string GetMiscDocType(IBelmeTroDocument belmeTroDocument)
        {
            if (belmeTroDocument.DictDocTypeFieldValues != null && belmeTroDocument.DictDocTypeFieldValues.Count > 0) {
                foreach(KeyValuePair<string,string> kvp in belmeTroDocument.DictDocTypeFieldValues) {
                    if (kvp.Key.NullSafeTrimToLower() == "miscdoctype") {
                        return kvp.Value.NullSafeTrim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Looks up an active document type by the document's miscdoctype value, or by the
        /// BelmeTroDefaultMiscDocumentType setting when there is none. If an explicit value matches
        /// no active type, the setting is tried as well, so miscdoctype XYZ with no active XYZ type
        /// falls back to the setting's code. Null results when neither matches.
        /// </summary>
        private static DocumentType GetBelmeTroDefaultMiscDocumentType (IBelmeTroDocument belmeTroDocument, IEnumerable<DocumentType> documentTypes, Setting.Retriever setting)
        {
            DocumentType documentType = null;
            String miscDocType = GetMiscDocType(belmeTroDocument);
            var defaultDocTypeCode = miscDocType;
            if(miscDocType.IsEmpty()) {
                defaultDocTypeCode = setting.BelmeTroDefaultMiscDocumentType;
            }
            
            if(!string.IsNullOrWhiteSpace(defaultDocTypeCode)) {
                documentType = documentTypes.FirstOrDefault(x => x.Active == true && string.Equals(x.Code, defaultDocTypeCode, StringComparison.CurrentCultureIgnoreCase));
            }

            if (documentType == null && !miscDocType.IsEmpty())
            {
                defaultDocTypeCode = setting.BelmeTroDefaultMiscDocumentType;
                if (!string.IsNullOrWhiteSpace(defaultDocTypeCode))
                {
                    documentType = documentTypes.FirstOrDefault(x => x.Active == true && string.Equals(x.Code, defaultDocTypeCode, StringComparison.CurrentCultureIgnoreCase));
                }

            }
            return documentType;
        }
        
        /// <summary>
        /// Decodes each embedded file from Base64 and adds its pages to the document. A file counts
        /// as a transfer form only when there are two or more files and its DOCUMENT is marked
        /// non-recordable y. Transfer-form pages count toward TransferFormPageCount and all other
        /// pages toward PageCount.
        /// </summary>
        private static void ProcessPRIADocumentEmbeddedFiles (IEnumerable<PRIA_EMBEDDED_FILE_Type> embeddedFiles, SaveFormat saveFormat, BelmeTroDocument document, IEnumerable<DocumentType> documentTypes, Setting.Retriever setting)
        {
            // Count is null when embeddedFiles is null, and null > 0 is false, so a document
            // without files gets no pages.
            var embeddedFileCount = embeddedFiles?.Count();
            if(embeddedFileCount > 0)
            {
                foreach(var embeddedFile in embeddedFiles)
                {
                    var imageType = DocumentImageType.normal;
                    
                    if(embeddedFileCount > 1 && embeddedFile.DOCUMENT != null && !string.IsNullOrEmpty(embeddedFile.DOCUMENT.DocumentNonRecordableIndicator) && string.Compare(embeddedFile.DOCUMENT.DocumentNonRecordableIndicator, "y", true) == 0)
                    {
                        imageType = DocumentImageType.transferform;
                        // With several transfer forms, the last one's unique identifier is the one
                        // kept.
                        document.TransferTaxNumber = embeddedFile.DOCUMENT._UniqueIdentifier;
                    }
                    
                    // Value must be valid Base64, otherwise Convert.FromBase64String throws
                    // FormatException and the order's processing stops in the outer catch. A null
                    // DOCUMENT throws before that.
                    var bytes = Convert.FromBase64String(embeddedFile.DOCUMENT.Value);
                    var pixelFormat = Tiff.GetPixelFormat(bytes);
                    
                    var tiffSaveFormat = saveFormat;
                    
                    // A transfer form that is not black and white is saved in colour only when a
                    // misc document type is found, its DefaultSaveFormat is above zero, and the
                    // document carries its own miscdoctype key. A type found only through the
                    // setting keeps the document's save format.
                    if(imageType == DocumentImageType.transferform && pixelFormat != PixelFormats.BlackWhite)
                    {
                        var miscDocType = GetBelmeTroDefaultMiscDocumentType(document, documentTypes, setting);
                        if(miscDocType != null)
                        {
                            // docCount holds the type's DefaultSaveFormat, not a count; a null
                            // value fails the > 0 test.
                            var docCount = miscDocType.DefaultSaveFormat;
                            if(docCount > 0 && !GetMiscDocType(document).IsEmpty()) {
                                tiffSaveFormat = SaveFormat.Color;
                            }
                        }
                    }
                        
                    // Each item returned by Tiff.ToSinglePages becomes one image page, tagged with
                    // the file's image type and the pixel format read from the whole file.
                    foreach (var page in Tiff.ToSinglePages(bytes, (int)tiffSaveFormat))
                    {
                        var img = new BelmeTroImagePage();
                        img.Image = page;
                        img.ImageType = imageType;
                        img.ReceivedPixelFormat = pixelFormat;
                        
                        if(imageType == DocumentImageType.normal)
                        {
                            document.PageCount++;
                        }
                        else if (imageType == DocumentImageType.transferform)
                        {
                            document.TransferFormPageCount++;
                        }
                        
                        document.Images.Add(img);
                    }
                }
            }
        }
        
        /// <summary>
        /// Takes the agent code from the first submitting party's login account. When it is
        /// missing, an error is recorded and parsing carries on with AgentCode left null.
        /// </summary>
        private static void CheckPRIARequestForAgentCode(PRIA_REQUEST_GROUP_Type priaReq, StandardBelmeTro item){
            if(priaReq.SUBMITTING_PARTY != null && priaReq.SUBMITTING_PARTY.Length > 0 && !string.IsNullOrEmpty(priaReq.SUBMITTING_PARTY[0].LoginAccountIdentifier)){
                item.AgentCode = priaReq.SUBMITTING_PARTY[0].LoginAccountIdentifier;
            }else{
                var error = new BelmeTroErrors();
                error.ErrorDescription = "Unable to parse AgentCode from request.";
                if(item.Errors == null)
                    item.Errors = new List<IBelmeTroError>();
                item.Errors.Add(error);
            }
        }
        
        /// <summary>
        /// Returns a lazy filter that drops requests with null or empty PRIA_REQUEST arrays, or
        /// null when the group or its REQUEST array is null.
        /// </summary>
        private static IEnumerable<REQUEST_Type> GetRequestsFromRequestGroup(PRIA_REQUEST_GROUP_Type requestGroup){
            IEnumerable<REQUEST_Type> request = null;
            if(requestGroup != null && requestGroup.REQUEST != null){
                request = requestGroup.REQUEST.Where(x => 
                                                     x.PRIA_REQUEST != null &&
                                                     x.PRIA_REQUEST.Count() > 0);
            }
            return request;
        }
        
        
        
        /// <summary>
        /// Must run before any document, party or payment is added, since those steps add to these
        /// lists without null checks. Errors is left null and created on first use.
        /// </summary>
        private static void InitStandardBelmeTro(StandardBelmeTro item){
            item.Grantors = new List<IBelmeTroName>();
            item.Grantees = new List<IBelmeTroName>();
            item.Documents = new List<IBelmeTroDocument>();
            item.ReturnParties = new List<IBelmeTroName>();
            item.PreparedParties = new List<IBelmeTroName>();
            item.Payments = new List<IBelmeTroPayment>();
        }

        /// <summary>
        /// The field-value dictionaries are not created here: the excise and non-excise steps
        /// create them, and ProcessPRIADocumentSpecialKEYs handles a null one.
        /// </summary>
        private static void InitBelmeTroDocument(BelmeTroDocument document)
        {
            document.Images = new List<IBelmeTroImagePage>();
            document.Legals = new List<IBelmeTroLegal>();
            document.DocLinks = new List<IBelmeTroDocLink>();
            document.PageCount = 0;
            document.DirectNames = new List<IBelmeTroName>();
            document.ReverseNames = new List<IBelmeTroName>();
        }

        /// <summary>
        /// Deserializes into the REQUEST_GROUP shape, which pairs with the private
        /// GetCrossRefNumFromRequestGroup overload. Malformed XML surfaces as
        /// InvalidOperationException from XmlSerializer.
        /// </summary>
        private static REQUEST_GROUP GetRequestGroupFromXML (string xml)
        {
            var ser = new XmlSerializer(typeof(REQUEST_GROUP));
            REQUEST_GROUP record = null;
            
            using (TextReader reader = new StringReader(xml))
            {
                record = (REQUEST_GROUP)ser.Deserialize(reader);
            }
            
            return record;
        }

        /// <summary>
        /// The PRIA request-group counterpart used by CreateNewFromXML. A null string throws
        /// ArgumentNullException from StringReader, and CreateNewFromXML's catch records it.
        /// </summary>
        private static PRIA_REQUEST_GROUP_Type GetPRIARequestGroupFromXML (string xml)
        {
            var ser = new XmlSerializer(typeof(PRIA_REQUEST_GROUP_Type));
            PRIA_REQUEST_GROUP_Type record = null;
            
            using (TextReader reader = new StringReader(xml))
            {
                record = (PRIA_REQUEST_GROUP_Type)ser.Deserialize(reader);
            }
            
            return record;
        }
        
        /// <summary>
        /// Returns the first package identifier of a request's first PRIA request that has a
        /// package. The break leaves only the inner loop, so with two requests whose packages are
        /// P1 and P2 the result is P2; with no package at all the result is null.
        /// </summary>
        public static string GetCrossRefNumFromRequestGroup (PRIA_REQUEST_GROUP_Type reqGrp)
        {
            string retVal = null;
            
            IEnumerable<REQUEST_Type> requests = reqGrp.REQUEST.Where(req => req.PRIA_REQUEST.Count() >= 1);

            if(requests != null && requests.Count() > 0)
            {
                
                foreach (REQUEST_Type r in requests)
                {
                    if (r.PRIA_REQUEST != null)
                    {
                        IEnumerable<PRIA_REQUEST_Type> preReq = r.PRIA_REQUEST.Where(pr => pr.PACKAGE.Count() >= 1);

                        if (preReq != null && preReq.Count() > 0)
                        {
                            foreach (PRIA_REQUEST_Type prt in preReq)
                            {
                                if (prt.PACKAGE != null && prt.PACKAGE.Length > 0)
                                {
                                    retVal = prt.PACKAGE[0]._Identifier;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same search over the REQUEST_GROUP shape, taking the first package that has documents
        /// and a non-null identifier. As above, the last request that yields one decides the
        /// result.
        /// </summary>
        private static string GetCrossRefNumFromRequestGroup(REQUEST_GROUP reqGrp)
        {
            string retVal = null;

            IEnumerable<REQUEST_GROUPREQUEST> requests = reqGrp.REQUEST.Where(req => req.PRIA_REQUEST.Count() >= 1);

            if (requests != null && requests.Count() > 0)
            {

                foreach (REQUEST_GROUPREQUEST r in requests)
                {
                    if (r.PRIA_REQUEST != null)
                    {
                        IEnumerable<REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGE> preReq = r.PRIA_REQUEST.Where(pr => pr.PRIA_DOCUMENT.Count() >= 1);

                        if (preReq != null && preReq.Count() > 0)
                        {
                            foreach (REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGE prt in preReq)
                            {
                                if (prt._Identifier != null)
                                {
                                    retVal = prt._Identifier.ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Reads case number, parcel id and payment type from the first request's keys named
        /// ._CaseNumber, ._ParcelID and ._PaymentType, matching names without regard to case and
        /// ignoring blank values. If no case number was found there, the first PRIA request's keys
        /// are searched for ._CaseNumber as a fallback.
        /// </summary>
        private static void CheckForKeysFromTaxSmartBelmeTro(StandardBelmeTro item, PRIA_REQUEST_GROUP_Type priaReq)
        {
            if (priaReq != null && priaReq.REQUEST != null && priaReq.REQUEST.Length > 0 && priaReq.REQUEST[0].KEY != null && priaReq.REQUEST[0].KEY.Length > 0)
            {
                PRIA_KEY_Type caseNumberKey = (from x in priaReq.REQUEST[0].KEY.ToList<PRIA_KEY_Type>()
                                              where string.Equals(x._Name, "._CaseNumber", StringComparison.CurrentCultureIgnoreCase)
                                              select x).FirstOrDefault<PRIA_KEY_Type>();
                PRIA_KEY_Type parcelIdKey = (from x in priaReq.REQUEST[0].KEY.ToList<PRIA_KEY_Type>()
                                              where string.Equals(x._Name, "._ParcelID", StringComparison.CurrentCultureIgnoreCase)
                                              select x).FirstOrDefault<PRIA_KEY_Type>();
                PRIA_KEY_Type paymentTypeKey = (from x in priaReq.REQUEST[0].KEY.ToList<PRIA_KEY_Type>()
                                              where string.Equals(x._Name, "._PaymentType", StringComparison.CurrentCultureIgnoreCase)
                                              select x).FirstOrDefault<PRIA_KEY_Type>();
                if (caseNumberKey != null && !string.IsNullOrWhiteSpace(caseNumberKey._Value))
                {
                    item.CaseNumber = caseNumberKey._Value;
                }
                if (parcelIdKey != null && !string.IsNullOrWhiteSpace(parcelIdKey._Value))
                {
                    // Written to the private field because no property exposes it;
                    // ProcessLegalsForCaseNumberAndParcelId reads it for every document.
                    item._parcelId = parcelIdKey._Value;
                }
                if (paymentTypeKey != null && !string.IsNullOrWhiteSpace(paymentTypeKey._Value))
                {
                    item.PaymentType = paymentTypeKey._Value;
                }
            }

            // The null-conditional chain yields null when an array along the way is null, and null
            // > 0 is false. An empty REQUEST or PRIA_REQUEST array still throws
            // IndexOutOfRangeException, since ?[0] guards only null.
            var reqLen = priaReq?.REQUEST?[0]?.PRIA_REQUEST?[0]?.KEY?.Length;
            if(reqLen > 0 && string.IsNullOrWhiteSpace(item.CaseNumber))
            {
                var checkPriaForCaseId = priaReq.REQUEST[0].PRIA_REQUEST[0].KEY.FirstOrDefault(x =>
                                                                                                string.Equals(x._Name, "._CaseNumber", StringComparison.CurrentCultureIgnoreCase)
                                                                                               );
                if(checkPriaForCaseId != null && !string.IsNullOrWhiteSpace(checkPriaForCaseId._Value))
                {
                    item.CaseNumber = checkPriaForCaseId._Value;
                }
            }

        }

        /// <summary>
        /// Needs AgentCode set and PreparedParties created first, so it runs after
        /// CheckPRIARequestForAgentCode and InitStandardBelmeTro. For the special agent code, every
        /// requesting party becomes a prepared party described as orig_submitter, with its name in
        /// both CompanyName and FullName.
        /// </summary>
        private static void CheckForOrigSubmitterFromGSCCCA(StandardBelmeTro item, PRIA_REQUEST_GROUP_Type priaReq)
        {
            if(item == null || item.AgentCode.NullSafeTrimToUpper() != "GSCCCA")
            {
                return;
            }
            if (priaReq != null && priaReq.REQUESTING_PARTY != null && priaReq.REQUESTING_PARTY.Length > 0)
            {
                foreach(PRIA_REQUESTING_PARTY_Type priaRequestParty in priaReq.REQUESTING_PARTY)
                {
                    item.PreparedParties.Add(
                        new BelmeTroName()
                        {
                            Description = "orig_submitter",
                            ParticipantId = priaRequestParty._Country,
                            CompanyName = priaRequestParty._Name,
                            FullName = priaRequestParty._Name,
                            Address1 = priaRequestParty._StreetAddress,
                            Address2 = priaRequestParty._StreetAddress2,
                            City = priaRequestParty._City,
                            State = priaRequestParty._State,
                            Zip = priaRequestParty._PostalCode
                        }
                        );
                }
            }

        }

        /// <summary>
        /// Returns a reader already moved to the first node. Fragment conformance lets the text
        /// hold several top-level elements or bare text, and whitespace and comments are skipped.
        /// </summary>
        private static XmlReader ToXmlReader (string value)
        {
            var settings = new XmlReaderSettings
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                IgnoreWhitespace = true,
                IgnoreComments = true,
            };

            var reader = XmlReader.Create(new StringReader(value), settings);
            reader.Read();

            return reader;
        }

        private static string pria12Grantor (string grantor)
        {
            return "";
        }

        /// <summary>
        /// An empty array returns default(T), which is null for reference types, while a null array
        /// throws NullReferenceException at the length check.
        /// </summary>
        public static T FromByteArray <T>(byte[] bytes)
        {
            if (bytes.Length == 0)
                return default(T);

            var serializer = new XmlSerializer(typeof(T));

            using (MemoryStream mStream = new MemoryStream(bytes))
            {
                using (XmlTextReader reader = new XmlTextReader(mStream))
                {
                    // With no resolver, the reader does not load external resources referenced by
                    // the XML.
                    reader.XmlResolver = null;
                    return (T)serializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Same as FromByteArray but for text: empty text returns default(T), and null text throws
        /// NullReferenceException at the length check.
        /// </summary>
        public static T FromString <T>(string contents)
        {
            if (contents.Length == 0)
                return default(T);

            var serializer = new XmlSerializer(typeof(T));

            // The text is read directly as characters, so no encoding step alters it before parsing.
            using (StringReader sReader = new StringReader(contents))
            {
                using (XmlTextReader reader = new XmlTextReader(sReader))
                {
                    reader.XmlResolver = null;
                    return (T)serializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Loads the text into an XmlDocument, which throws XmlException when it is not
        /// well-formed, and writes it back indented into a string.
        /// </summary>
        public static string FormatXml(string inputXml)
        {
            var sb = new StringBuilder();
            var doc = new XmlDocument();
            
            doc.LoadXml(inputXml);

            using (StringWriter sw = new StringWriter(sb))
            {
                using (XmlTextWriter tx = new XmlTextWriter(sw))
                {
                    tx.Formatting = Formatting.Indented;
                    doc.Save(tx);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// The serializer is built for the declared type T, whereas AsString uses the runtime type.
        /// A derived object passed as its base type therefore serializes here only when that
        /// derived type is made known to the serializer, for example with XmlInclude.
        /// </summary>
        public static string AsUTF8String<T>(T document)
        {
            var ser = new XmlSerializer(typeof(T));

            using (var stream = new MemoryStream())
            {
                ser.Serialize(stream, document);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Uses the object's runtime type, so a null document throws NullReferenceException. The
        /// null encoding makes XmlTextWriter write UTF-8 and omit the encoding attribute from the
        /// declaration, and the output is indented.
        /// </summary>
        public static byte [] AsByteArray<T>(T document)
        {
            var ser = new XmlSerializer(document.GetType());

            using (var stream = new MemoryStream())
            {
                using (XmlTextWriter xtw = new XmlTextWriter(stream, null))
                {
                    xtw.Formatting = Formatting.Indented;

                    ser.Serialize(xtw, document);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Uses the same UTF-8 writer as AsByteArray without indentation, and decodes the bytes
        /// back to a string with Encoding.UTF8.
        /// </summary>
        public static string AsString<T>(T document)
        {
            var ser = new XmlSerializer(document.GetType());

            using (var stream = new MemoryStream())
            {
                using (XmlTextWriter xtw = new XmlTextWriter(stream, null))
                {
                    ser.Serialize(xtw, document);
                    return Encoding.UTF8.GetString(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// As above, with the given namespaces controlling which prefixes are written.
        /// </summary>
        public static string AsString<T> (T document, XmlSerializerNamespaces ns)
        {
            var ser = new XmlSerializer(document.GetType());

            using (var stream = new MemoryStream())
            {
                using (XmlTextWriter xtw = new XmlTextWriter(stream, null))
                {
                    ser.Serialize(xtw, document, ns);
                    return Encoding.UTF8.GetString(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// Reads a file from the file path given and encodes the contents in Base64
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] PackFile(string filePath)
        {
            // bytesRead starts at 1 so the loop runs at least once. Each full 3-byte block gives 4
            // Base64 characters, and a shorter read finishes with TransformFinalBlock and padding.
            // A 7-byte file reads 3, 3 and 1 bytes into three groups of 4 characters, then a read
            // of 0 bytes adds nothing and ends the loop, for 12 characters in all.
            MemoryStream memoryStream = new MemoryStream();
            int bytesRead = 1;

            using (BinaryReader reader = new BinaryReader(new FileInfo(filePath).OpenRead ())){
                ToBase64Transform transform = new ToBase64Transform();
                byte[] inBuffer = new byte[transform.InputBlockSize];
                byte[] outBuffer = new byte[transform.OutputBlockSize];

                while(bytesRead > 0){
                    bytesRead = reader.Read(inBuffer, 0, inBuffer.Length);
                    if(bytesRead == inBuffer.Length){
                        transform.TransformBlock(inBuffer, 0, bytesRead, outBuffer, 0);
                    }else{
                        // outBuffer is replaced by the final block's own array, whose length is
                        // exactly the number of characters to write.
                        outBuffer = transform.TransformFinalBlock(inBuffer, 0, bytesRead);
                    }
                    memoryStream.Write(outBuffer, 0, outBuffer.Length);
                }

                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Decodes Base64 data to a byte array
        /// </summary>
        /// <param name="packedFile"></param>
        /// <returns></returns>
        public static byte[] UnPackFile(byte[] packedFile)
        {

            // Decodes four characters at a time, with whitespace ignored, and hands the last one
            // to four characters to TransformFinalBlock. Twelve characters run the loop twice and
            // finish with the last four. Empty input goes straight to the final block and yields
            // an empty array.
            using (MemoryStream memoryStream = new MemoryStream ())
            {
                using (FromBase64Transform transform = new FromBase64Transform(FromBase64TransformMode.IgnoreWhiteSpaces)){
                    byte[] outBuffer = new byte[transform.OutputBlockSize];
                    double totalBytesBase64;
                    int bytesTransformed = 0;
                    
                    // The strict > 4 leaves the last group for the final block even when the
                    // length is an exact multiple of four.
                    while((totalBytesBase64 = (packedFile.Length - bytesTransformed)) > 4)
                    {
                        int written = transform.TransformBlock(packedFile, bytesTransformed, 4, outBuffer, 0);
                        bytesTransformed += 4;

                        // Each group writes only the bytes TransformBlock returned, which is fewer
                        // than 3 when the group holds whitespace. For example, 8 characters give
                        // one full group of 3 bytes, and the final group yields the rest.
                        memoryStream.Write(outBuffer, 0, written);
                    }

                    outBuffer = transform.TransformFinalBlock(packedFile, bytesTransformed, packedFile.Length - bytesTransformed);
                    memoryStream.Write(outBuffer, 0, outBuffer.Length);
                    
                    transform.Clear();
                }
                
                memoryStream.Flush();
                return memoryStream.ToArray();
            }
        }
    }
}
