/*
 * Connects a filing-service client (FilingHandler and PT61 from the GSCCCA.RealEstate library) to
 * the IBelmeTroProviderRepository interface: it lists, fetches, accepts and rejects pending
 * packages and validates PT61 numbers. It also converts between domain Package/Filing objects and
 * PRIA request and response types. Init must run first, because every operation builds a fresh
 * handler from the stored settings and logger, and those two fields are the only state the class
 * holds. On the fetch path, the handler's package-core XML is deserialized into a PRIA response
 * group, reshaped into a RecordDocuments request group and serialized back to XML. On the accept
 * path, a package is rebuilt from stored XML or fetched again, then filled with images,
 * endorsement data and fees from the BelmeTroResponse before it is sent back through
 * AcceptPackage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.BelmeTroProvider;
using GSCCCA.RealEstate;
using PRIALibraryV24;
using DocumentImage = GSCCCA.RealEstate.DocumentImage;
using Package = GSCCCA.RealEstate.Package;

namespace Landmark.Application.Services.BelmeTro.GSCCCABelmeTro
{
    /// <summary>
    /// Holds no per-call state: each public operation creates its own FilingHandler or PT61 from
    /// _settings and _gSCCCALogger.
    /// </summary>
    public class GSCCCABelmeTro : IBelmeTroProviderRepository
    {
        // Initialization variables
        BelmeTroProviderRepositorySetting _settings;
        /// <summary>
        /// Passed unchanged into the constructor of every FilingHandler and PT61 built below.
        /// </summary>
        GSCCCALogger _gSCCCALogger;

        /// <summary>
        /// Gets the settings used in the initialization of the provider.
        /// </summary>
        public BelmeTroProviderRepositorySetting Settings
        {
            // Returns null until Init has been called.
            get { return _settings; }
        }

        /// <summary>
        /// Must be called before any other operation. Until then _settings is null, and the handler
        /// factories throw a NullReferenceException when they read _settings.Username.
        /// </summary>
        public void Init(BelmeTroProviderRepositorySetting settings, GSCCCALogger logger)
        {
            _settings = settings;
            _gSCCCALogger = logger;
        }

        ///<summary>
        /// Returns the pre-configured filing handler instance from the platform settings
        ///</summary>
        ///<returns></returns>
        private FilingHandler GetConfiguredFileHandler()
        {
            // Create new FilingHandler from GSCCC.RealEstate library
            FilingHandler filingHandler = new FilingHandler(_settings.Username, _settings.Password, _settings.Endpoint, _gSCCCALogger);
            // The timeout is fixed at 60 seconds here rather than taken from the settings.
            filingHandler.TimeoutInSeconds = 60;

            return filingHandler;
        }

        ///<summary>
        /// Returns the pre-configured PT61 instance from the platform settings
        ///</summary>
        ///<returns></returns>
        private PT61 GetConfiguredFENRIZA61()
        {
            // Create new PT61 from GSCCC.RealEstate library
            PT61 pt61 = new PT61(_settings.Username, _settings.Password, _settings.Endpoint, _gSCCCALogger);
            // Uses the same credentials, endpoint, logger and fixed 60-second timeout as the
            // filing handler.
            pt61.TimeoutInSeconds = 60;

            return pt61;
        }

        /// <summary>
        /// Returns a list of GSCCCA Ids of all packages pending recording.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetPendingPackageIDs()
        {
            // Create handler and return results
            var handler = GetConfiguredFileHandler();

            // The ids come straight from a handler created for this single call.
            return handler.GetPendingPackages();
        }

        /// <summary>
        /// Gets a pending package from GSCCC by ID. Returns serialized PRIA XML
        /// </summary>
        /// <param name="id"></param>
        /// <param name="logID"></param>
        /// <returns></returns>
        public string GetPendingPackage(string id, out long logID)
        {
            string xmlPackageRequest = null;

            // Create handler and get a pending package by Id
            var handler = GetConfiguredFileHandler();

            // Get the pending package core from GSCCCA
            string strPendingPackageCore = handler.GetPendingPackageCore(id, out logID);

            // A core that does not deserialize comes back as null here, because CreatePriaResponse
            // swallows the error. That null then surfaces as a NullReferenceException in the
            // conversion on the next line.
            PRIALibraryV24.PRIA_RESPONSE_GROUP_Type pria_response_group = CreatePriaResponse(strPendingPackageCore);

            // Reshapes the response into a single RecordDocuments request that wraps the returned
            // package, so the XML handed back has request-group form.
            PRIA_REQUEST_GROUP_Type pria_request_group = GetPriaRequestGroupFromPriaResponseGroup(pria_response_group);

            xmlPackageRequest = pria_request_group.ToXmlString();


            return xmlPackageRequest;
        }

        /// <summary>
        /// Gets the PT61 status from GSCCCA - returns result.
        /// </summary>
        /// <param name="number"></param>
        /// <param name="belmeTro"></param>
        /// <returns></returns>
        public PT61Validation GetPT61Status(string number, Landmark.Domain.MainModule.Entities.BelmeTro belmeTro)
        {
            // Creates a new PT61 client for each validation and passes the number and BelmeTro
            // through unchanged.
            PT61ValidationResult response = GetConfiguredFENRIZA61().ValidatePT61Status(number, belmeTro);

            // Copies the seven result fields one by one into the domain PT61Validation, so callers
            // never hold the library's result type.
            PT61Validation pT61Validation = new PT61Validation();

            pT61Validation.Valid = response.Valid;
            pT61Validation.CallStatus = response.CallStatus;
            pT61Validation.NewPT61Number = response.NewPT61Number;
            pT61Validation.Active = response.Active;
            pT61Validation.Book = response.Book;
            pT61Validation.Page = response.Page;
            pT61Validation.RawXML = response.RawXML;

            return pT61Validation;
        }

        /// <summary>
        /// Rejects a pending package in the Esales system.
        /// </summary>
        public bool RejectPendingPackage(string id, IEnumerable<string> rejectionReasons, Landmark.Domain.MainModule.Entities.BelmeTro belmeTro, out GSCCCAReturn gSCCCAReturn)
        {
            // Pre-set so the out value reads "NotCalled" until RejectPackage assigns its own
            // result.
            gSCCCAReturn = new GSCCCAReturn();
            gSCCCAReturn.Description = "NotCalled";

            bool value = false;

            try
            {
                // A null rejectionReasons makes ToList throw an ArgumentNullException. That
                // happens inside the try, so it is wrapped like any handler failure.
                value = GetConfiguredFileHandler().RejectPackage(id, rejectionReasons.ToList<string>(), belmeTro, out gSCCCAReturn);
            }
            catch (Exception ex)
            {
                // Every failure is rethrown with the GSCCCA id in the message and the original as
                // the inner exception. An error therefore never appears as a false return.
                throw new Exception("Error rejecting belmeTro package for GSCCCA Id: " + id + ".", ex);
            }

            return value;
        }

        /// <summary>
        /// Converts a domain Package into a PRIA package, using the package GSCCCAID as the
        /// identifier. Filings become documents numbered from 1 in list order; three filings get
        /// sequence identifiers "1", "2" and "3".
        /// </summary>
        private PRIA_PACKAGE_Type PackageToPriaPackage(Package package)
        {
            PRIA_PACKAGE_Type pria_package = new PRIA_PACKAGE_Type();

            // APWIN-537 Changing to GSCCCAID
            pria_package._Identifier = package.GSCCCAID.ToString();
            pria_package.PRIA_DOCUMENT = new List<PRIA_DOCUMENT_Type>();

            int documentSequence = 1; // sequence

            foreach (Filing filing in package.Filings)
            {
                // Add this filing
                pria_package.PRIA_DOCUMENT.Add(FilingToPriaDocument(filing, documentSequence, package));
                documentSequence++;
            }

            return pria_package;
        }

        /// <summary>
        /// Builds one PRIA document from a filing: type and recordability, parties, embedded
        /// images, and a recording endorsement that is attached only when the filing is recordable.
        /// </summary>
        private PRIA_DOCUMENT_Type FilingToPriaDocument(Filing filing, int sequence, Package package)
        {
            // Enum.TryParse in this overload matches member names case-sensitively and also
            // accepts numeric text.
            PRIA_RecordableDocumentTypeEnumerated type = PRIA_RecordableDocumentTypeEnumerated.Other;  //default

            // try to parse
            Enum.TryParse(filing.DocumentTypeName, out type);

            // The Recordable flag is inverted into the non-recordable indicator, so a recordable
            // filing gets "N". _Code always keeps the raw DocumentTypeName, and the Other
            // description is filled only when the resolved type is Other.
            PRIA_DOCUMENT_Type pria_document = new PRIA_DOCUMENT_Type()
            {
                // APWIN-537 Changing to GSCCCAID
                _UniqueIdentifier = filing.GSCCCAID.ToString(),

                DocumentNonRecordableIndicator = filing.Recordable ? "N" : "Y",
                RecordableDocumentSequenceIdentifier = sequence.ToString(),
                PRIAVersionIdentifier = "2.4.2",
                RecordableDocumentTypeCode = type,                
                _Code = filing.DocumentTypeName,
                
                RecordableDocumentTypeOtherDescription = type == PRIA_RecordableDocumentTypeEnumerated.Other ? filing.DocumentTypeName : null,
            };

            // Filing Parties = Grantee(s) (into) and Grantor(s) (from)
            if (filing.Grantees.Count > 0)
            {
                // Makes one grantee element per filing party, in the same order as
                // filing.Grantees.
                pria_document.GRANTEE = new PRIA_GRANTEE_Type[filing.Grantees.Count];

                for (int i = 0; i < filing.Grantees.Count; i++)
                {
                    pria_document.GRANTEE[i] = FilingPartyToPriaGrantee(filing.Grantees[i]);
                }
            }
            else
            {
                // must include an empty grantee element
                pria_document.GRANTEE = new PRIA_GRANTEE_Type[1];
                pria_document.GRANTEE[0] = new PRIA_GRANTEE_Type();
            }

            if (filing.Grantors.Count > 0)
            {
                // Mirrors the grantee handling: one element per grantor, or a single empty element
                // when the filing has none.
                pria_document.GRANTOR = new PRIA_GRANTOR_Type[filing.Grantors.Count];

                for (int i = 0; i < filing.Grantors.Count; i++)
                {
                    pria_document.GRANTOR[i] = FilingPartyToPriaGrantor(filing.Grantors[i]);
                }
            }
            else
            {
                // must include an empty grantor element
                pria_document.GRANTOR = new PRIA_GRANTOR_Type[1];
                pria_document.GRANTOR[0] = new PRIA_GRANTOR_Type();
            }

            // Images
            int imagesCount = filing.Images.Count;

            if (imagesCount > 0)
            {
                // One counter serves two purposes: it is the 1-based embedded-file ID and, minus
                // one, the array index. The second image gets ID "2" and is stored at index 1.
                int imageCounter = 1;

                pria_document.EMBEDDED_FILE = new PRIA_EMBEDDED_FILE_Type[imagesCount];

                foreach (DocumentImage image in filing.Images)
                {
                    PRIA_EMBEDDED_FILE_Type pria_embeddedfile = new PRIA_EMBEDDED_FILE_Type();

                    pria_embeddedfile.DOCUMENT = new PRIA_DOCUMENT_DATA_TYPE();
                    pria_embeddedfile.DOCUMENT.DATA = image.Data;

                    // Only non-recordable images get an indicator; recordable ones leave it unset.
                    if (!image.Recordable)
                        pria_embeddedfile.DOCUMENT.DocumentNonRecordableIndicator = "Y";

                    // Any file type other than TIFF or PDF leaves EmbeddedFileType and MIMEType
                    // unset, while the encoding and ID are still written.
                    switch (image.FileType)
                    {
                        case IMAGE_FILE_TYPE.TIFF:
                            pria_embeddedfile.EmbeddedFileType = "TIF";
                            pria_embeddedfile.MIMEType = "image/tiff";
                            break;
                        case IMAGE_FILE_TYPE.PDF:
                            pria_embeddedfile.EmbeddedFileType = "PDF";
                            pria_embeddedfile.MIMEType = "application/pdf";
                            break;
                    }

                    pria_embeddedfile.FileEncodingType = "Base64";
                    pria_embeddedfile.ID = imageCounter.ToString();
                    pria_document.EMBEDDED_FILE[imageCounter - 1] = pria_embeddedfile;
                    imageCounter++;
                }
            }

            // Does the filing have an endorsement?  It should only if it is recordable.
            if(filing.Recordable)
                pria_document.RECORDING_ENDORSEMENT = GetPriaEndorsementFromFiling(filing);

            // For a non-recordable filing RECORDING_ENDORSEMENT stays unset, so
            // GetPriaEndorsementFromFiling runs only for recordable filings.
            return pria_document;
        }

        /// <summary>
        /// Maps a party field by field. NonPersonEntity true becomes "Y", anything else "N";
        /// PriaGrantorToFilingParty reads only "Y" back as true.
        /// </summary>
        private PRIA_GRANTOR_Type FilingPartyToPriaGrantor(FilingParty filingParty)
        {
            PRIA_GRANTOR_Type pria_grantor = new PRIA_GRANTOR_Type()
            {
                _StreetAddress = filingParty.Address1,
                _StreetAddress2 = filingParty.Address2,
                _City = filingParty.City,
                _ID = filingParty.Identifier,
                _PostalCode = filingParty.PostalCode,
                _State = filingParty.State,
                _UnparsedName = filingParty.Name,

                NonPersonEntityIndicator = filingParty.NonPersonEntity ? "Y" : "N"
            };

            return pria_grantor;
        }

        /// <summary>
        /// Sets the same fields as the grantor mapping above, producing the grantee element type.
        /// </summary>
        private PRIA_GRANTEE_Type FilingPartyToPriaGrantee(FilingParty filingParty)
        {
            PRIA_GRANTEE_Type pria_grantee = new PRIA_GRANTEE_Type()
            {
                _StreetAddress = filingParty.Address1,
                _StreetAddress2 = filingParty.Address2,
                _City = filingParty.City,
                _ID = filingParty.Identifier,
                _PostalCode = filingParty.PostalCode,
                _State = filingParty.State,
                _UnparsedName = filingParty.Name,

                NonPersonEntityIndicator = filingParty.NonPersonEntity ? "Y" : "N"
            };

            return pria_grantee;
        }

        /// <summary>
        /// Builds the endorsement from the filing's book, page, docket type, instrument number,
        /// file date and fees.
        /// </summary>
        private PRIA_RECORDING_ENDORSEMENT_Type GetPriaEndorsementFromFiling(Filing filing)
        {
            PRIA_RECORDING_ENDORSEMENT_Type pria_endorsement = new PRIA_RECORDING_ENDORSEMENT_Type();

            pria_endorsement._Volume = filing.Endorsement.Book;

            // Page
            pria_endorsement._VOLUME_PAGE = new PRIA_VOLUME_PAGE_Type[1];
            pria_endorsement._VOLUME_PAGE[0] = new PRIA_VOLUME_PAGE_Type();
            // The page goes into a single volume-page entry.
            pria_endorsement._VOLUME_PAGE[0]._NumberIdentifier = filing.Endorsement.Page;

            // Volume is the same thing as a Doc_Type in eSales, ie DEED, PLAT, or LIEN
            pria_endorsement._VolumeTypeValue = GetPriaDocType(filing.Endorsement.DocketType);
            pria_endorsement._InstrumentNumberIdentifier = filing.Endorsement.InstrumentNumber;

            // Date / Time
            DateTime dt = (DateTime)filing.Endorsement.FileDate;
            // FileDate is nullable, and the cast above throws an InvalidOperationException when it
            // has no value, so a recordable filing needs a file date. The text uses the current
            // culture's short date and short time patterns.
            string dtString = dt.ToShortDateString() + " " + dt.ToShortTimeString();
            pria_endorsement._RecordedDateTime = dtString;

            // Fees
            pria_endorsement._FEES = new PRIA_RECORDING_ENDORSEMENT_FEES_Type();
            pria_endorsement._FEES._RECORDING_FEE = new List<PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type>();

            // Fee sequence identifiers start at 1 and follow the order of filing.Fees.
            int feeSequence = 1; // sequence
            foreach (FilingFee fee in filing.Fees)
            {
                PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type recording_fee = new PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type();
                // The amount is written with the current culture's default number formatting.
                recording_fee.RecordingEndorsementFeeAmount = fee.FeeAmount.ToString();
                recording_fee.RecordingEndorsementFeeDescription = fee.FeeDescription;
                recording_fee.RecordingEndorsementFeeSequenceIdentifier = feeSequence.ToString();
                pria_endorsement._FEES._RECORDING_FEE.Add(recording_fee);
                feeSequence++;
            }

            // The total is taken from TotalFeeAmount rather than added up from the fee entries
            // written above.
            pria_endorsement._FEES._TotalAmount = filing.TotalFeeAmount.ToString();

            return pria_endorsement;
        }

        /// <summary>
        /// Converts DocType to PRIA enumerated doc type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private PRIA_RecordingEndorsementVolumeTypeEnumerated GetPriaDocType(DOCKET_TYPES type)
        {
            // LIEN maps to Other, PLAT to Plat, and every other docket type, NON_ASSIGNED
            // included, falls to Deed. PriaDocToFiling maps Deed back to DEED, so a NON_ASSIGNED
            // docket comes back as DEED after a round trip.
            PRIA_RecordingEndorsementVolumeTypeEnumerated pria_type = PRIA_RecordingEndorsementVolumeTypeEnumerated.Deed;    //default

            switch (type)
            {
                case DOCKET_TYPES.LIEN:
                    pria_type = PRIA_RecordingEndorsementVolumeTypeEnumerated.Other;
                    break;
                case DOCKET_TYPES.PLAT:
                    pria_type = PRIA_RecordingEndorsementVolumeTypeEnumerated.Plat;
                    break;
            }

            return pria_type;
        }

        /// <summary>
        /// Converts PRIA_RESPONSE_GROUP_Type to PRIA_REQUEST_GROUP_Type
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private PRIA_REQUEST_GROUP_Type GetPriaRequestGroupFromPriaResponseGroup(PRIA_RESPONSE_GROUP_Type response)
        {
            // The request group's version is "2.4.1", while FilingToPriaDocument stamps documents
            // with "2.4.2".
            PRIA_REQUEST_GROUP_Type request = new PRIA_REQUEST_GROUP_Type()
            {
                PRIAVersionIdentifier = "2.4.1",
                SUBMITTING_PARTY = new List<PRIA_SUBMITTING_PARTY_Type>(),
                REQUEST = new List<REQUEST_Type>(),
            };

            // Submitting Party added
            request.SUBMITTING_PARTY.Add(new PRIA_SUBMITTING_PARTY_Type() { LoginAccountIdentifier = "GSCCCA" });

            // Request date created
            DateTime dtCreatedDate = DateTime.Now;
            // Takes the request time from the recorded time of the first document's endorsement.
            // Each [0] index and that endorsement must exist, or this line throws.
            DateTime.TryParse(response.RESPONSE[0].RESPONSE_DATA[0].PACKAGE.PRIA_DOCUMENT[0].RECORDING_ENDORSEMENT._RecordedDateTime, out dtCreatedDate);
            
            REQUEST_Type newRequest = new REQUEST_Type();
            request.REQUEST.Add(newRequest);
            // The stored time keeps only short-date and short-time precision in the current
            // culture.
            request.REQUEST[0].RequestDateTime = dtCreatedDate.ToShortDateString() + " " + dtCreatedDate.ToShortTimeString();

            request.REQUEST[0].PRIA_REQUEST = new List<PRIA_REQUEST_Type>();
            request.REQUEST[0].PRIA_REQUEST.Add(new PRIA_REQUEST_Type());
            request.REQUEST[0].PRIA_REQUEST[0]._SequenceIdentifier = "1";
            request.REQUEST[0].PRIA_REQUEST[0]._Type = PRIA_PRIARequestType_Enumerated.RecordDocuments;

            // Keys are copied only when the response carries a key list; the same key objects are
            // added, not copies.
            if (response.RESPONSE[0].KEY != null)
            {
                request.REQUEST[0].KEY = new List<PRIA_KEY_Type>();

                foreach (PRIA_KEY_Type key in response.RESPONSE[0].KEY)
                {
                    request.REQUEST[0].KEY.Add(key);
                }
            }

            request.REQUEST[0].PRIA_REQUEST[0].PACKAGE = new List<PRIA_PACKAGE_Type>();

            // Get actual package from response object
            PRIA_PACKAGE_Type package = response.RESPONSE[0].RESPONSE_DATA[0].PACKAGE;

            // The response's own package object is reused, so the code fix-up loop below changes
            // documents that the response still references.
            request.REQUEST[0].PRIA_REQUEST[0].PACKAGE.Add(package);

            //HACK: Fixing Response Group Documents to reflect documents in request
            foreach (PRIA_DOCUMENT_Type document in package.PRIA_DOCUMENT )
            {
                // A document with a blank code gets the enum name of its
                // RecordableDocumentTypeCode. For example, a type of Other with an empty _Code
                // ends up with _Code "Other".
                if (document._Code == null || String.IsNullOrWhiteSpace(document._Code)) 
                {
                    document._Code = document.RecordableDocumentTypeCode.ToString();
                }
            }
                //end HACK

            return request;
        }

        /// <summary>
        /// Builds the same request-group skeleton as above from a domain package. The request time
        /// comes from the first filing's file date, and a missing date gives DateTime.MinValue
        /// through GetValueOrDefault.
        /// </summary>
        private PRIA_REQUEST_GROUP_Type GetPriaRequestGroupFromPackage(Package package)
        {
            PRIA_REQUEST_GROUP_Type request = new PRIA_REQUEST_GROUP_Type()
            {
                PRIAVersionIdentifier = "2.4.1",
                SUBMITTING_PARTY = new List<PRIA_SUBMITTING_PARTY_Type>(),
                REQUEST = new List<REQUEST_Type>(),
            };

            // Submitting Party added
            request.SUBMITTING_PARTY.Add(new PRIA_SUBMITTING_PARTY_Type() { LoginAccountIdentifier = "GSCCCA" });

            // Request date created
            DateTime dtCreatedDate = package.Filings[0].Endorsement.FileDate.GetValueOrDefault();
            REQUEST_Type newRequest = new REQUEST_Type();
            request.REQUEST.Add(newRequest);
            request.REQUEST[0].RequestDateTime = dtCreatedDate.ToShortDateString() + " " + dtCreatedDate.ToShortTimeString();

            request.REQUEST[0].PRIA_REQUEST = new List<PRIA_REQUEST_Type>();
            request.REQUEST[0].PRIA_REQUEST.Add(new PRIA_REQUEST_Type());
            request.REQUEST[0].PRIA_REQUEST[0]._SequenceIdentifier = "1";
            request.REQUEST[0].PRIA_REQUEST[0]._Type = PRIA_PRIARequestType_Enumerated.RecordDocuments;

            request.REQUEST[0].PRIA_REQUEST[0].PACKAGE = new List<PRIA_PACKAGE_Type>();

            // Get actual package from argument
            PRIA_PACKAGE_Type pria_package = PackageToPriaPackage(package);

            request.REQUEST[0].PRIA_REQUEST[0].PACKAGE.Add(pria_package);

            return request;
        }
        /// <summary>
        /// Runs the request-group build and ToXmlString serialization as a single step for a domain
        /// package.
        /// </summary>
        private string PackageToPriaRequestGroupString(Package package)
        {
            // Get request group object first
            PRIA_REQUEST_GROUP_Type request = GetPriaRequestGroupFromPackage(package);

            // Turn request group object into an XML string
            string strRequest = request.ToXmlString();

            return strRequest;
        }

        /// <summary>
        /// Any failure returns null instead of throwing: a null string, malformed XML, or XML that
        /// does not match PRIA_RESPONSE_GROUP_Type. Callers must check for null.
        /// </summary>
        private PRIA_RESPONSE_GROUP_Type CreatePriaResponse(string xml)
        {
            PRIA_RESPONSE_GROUP_Type response = null;

            try
            {
                // whitespace is ignored, otherwise the deserializer may throw an InvalidOperationException.
                using (StringReader reader = new StringReader(xml))
                {
                    // Whitespace-only text nodes are skipped so that only elements reach the
                    // serializer.
                    XmlReaderSettings xmlSettings = new XmlReaderSettings() { IgnoreWhitespace = true };

                    using (XmlReader xmlReader = XmlReader.Create(reader, xmlSettings))
                    {
                        // A new XmlSerializer is built on every call.
                        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(PRIA_RESPONSE_GROUP_Type));
                        response = (PRIA_RESPONSE_GROUP_Type)serializer.Deserialize(xmlReader);
                    }
                }
            }
            catch
            {

            }

            return response;
        }

        /// <summary>
        /// Rebuilds a domain Filing from a PRIA document. Any exception inside, such as a bad id, a
        /// null MIMEType, an unparsable date or an unparsable fee, makes the method return null
        /// instead of a partly filled filing.
        /// </summary>
        private Filing PriaDocToFiling(PRIA_DOCUMENT_Type doc)
        {
            Filing filing = null;

            try
            {
                filing = new Filing();

                // Set recordable
                if (doc.DocumentNonRecordableIndicator != null)
                { 
                    // The indicator is trimmed and upper-cased first, so " yes " becomes "YES" and
                    // marks the filing non-recordable. Any other value leaves Recordable at the
                    // Filing default.
                    switch (doc.DocumentNonRecordableIndicator.ToUpper().Trim())
                    {
                        case "Y":
                        case "YES":
                        case "1":
                        case "T":
                        case "TRUE":
                            filing.Recordable = false;
                            break;
                    }
                }

                try
                {
                    filing.DocumentTypeName = doc.RecordableDocumentTypeCode.ToString();
                }
                catch
                {
                }

                // Guid.Parse throws on a null or malformed identifier, and the outer catch then
                // turns the whole filing into null.
                filing.GSCCCAID = Guid.Parse(doc._UniqueIdentifier);

                // Images
                if (doc.EMBEDDED_FILE != null && doc.EMBEDDED_FILE.Length > 0)
                {
                    foreach (PRIA_EMBEDDED_FILE_Type file in doc.EMBEDDED_FILE)
                    {
                        if (file.DOCUMENT != null && file.DOCUMENT.DATA != null)
                        {
                            // Add page
                            IMAGE_FILE_TYPE type = IMAGE_FILE_TYPE.TIFF;

                            // The check is case-insensitive, so "application/pdf" maps to PDF; any
                            // other MIME type is treated as TIFF. Files with no DOCUMENT or no
                            // DATA are skipped entirely.
                            if (file.MIMEType.ToUpper().Contains("PDF"))
                                type = IMAGE_FILE_TYPE.PDF;

                            DocumentImage image = new DocumentImage(type, file.DOCUMENT.DATA);

                            // Set recordable
                            if (file.DOCUMENT.DocumentNonRecordableIndicator == "Y")
                                image.Recordable = false;

                            filing.Images.Add(image);
                        }
                    }
                }

                // Grantees
                if (doc.GRANTEE != null && doc.GRANTEE.Length > 0)
                {
                    foreach (PRIA_GRANTEE_Type g in doc.GRANTEE)
                    {
                        filing.Grantees.Add(PriaGranteeToFilingParty(g));
                    }
                }

                // Grantors
                if (doc.GRANTOR != null && doc.GRANTOR.Length > 0)
                {
                    foreach (PRIA_GRANTOR_Type g in doc.GRANTOR)
                    {
                        filing.Grantors.Add(PriaGrantorToFilingParty(g));
                    }
                }

                // Endorsement
                if (doc.RECORDING_ENDORSEMENT != null)
                {
                    PRIA_RECORDING_ENDORSEMENT_Type end = doc.RECORDING_ENDORSEMENT;

                    // A volume type that matches none of the cases below leaves the docket as
                    // NON_ASSIGNED.
                    DOCKET_TYPES docketType = DOCKET_TYPES.NON_ASSIGNED;

                    switch (end._VolumeTypeValue)
                    {
                        case PRIA_RecordingEndorsementVolumeTypeEnumerated.Deed:
                            docketType = DOCKET_TYPES.DEED;
                            break;
                        case PRIA_RecordingEndorsementVolumeTypeEnumerated.Plat:
                            docketType = DOCKET_TYPES.PLAT;
                            break;
                        case PRIA_RecordingEndorsementVolumeTypeEnumerated.Other:
                            docketType = DOCKET_TYPES.LIEN;
                            break;
                    }

                    // Can't add instrument number
                    filing.Endorsement.DocketType = docketType;
                    // The instrument number is not read back, so after this conversion only book,
                    // page, docket type, date and fees are set.
                    filing.Endorsement.Book = end._Volume;
                    if (end._VOLUME_PAGE != null && end._VOLUME_PAGE.Length > 0)
                        filing.Endorsement.Page = end._VOLUME_PAGE[0]._NumberIdentifier;

                    // Convert.ToDateTime parses with the current culture, so the text must match
                    // the culture's date format or the filing becomes null.
                    if (!String.IsNullOrEmpty(end._RecordedDateTime))
                        filing.Endorsement.FileDate = Convert.ToDateTime(end._RecordedDateTime);

                    // Fees
                    if (end._FEES != null && end._FEES._RECORDING_FEE != null)
                    {
                        foreach (PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type fee in end._FEES._RECORDING_FEE)
                        {
                            FilingFee feeLib = new FilingFee(
                                Convert.ToDouble(fee.RecordingEndorsementFeeAmount),
                                fee.RecordingEndorsementFeeDescription);
                            filing.Fees.Add(feeLib);
                        }
                    }
                }
            }
            catch
            {
                filing = null;
            }

            return filing;
        }

        /// <summary>
        /// The NonPersonEntity check is case-insensitive but accepts only "Y"; "YES" or "1" leave
        /// the party marked as a person.
        /// </summary>
        private FilingParty PriaGranteeToFilingParty(PRIA_GRANTEE_Type g)
        {
            FilingParty fp = new FilingParty();

            fp.Address1 = g._StreetAddress;
            fp.Address2 = g._StreetAddress2;
            fp.City = g._City;
            fp.Identifier = g._ID;
            fp.PostalCode = g._PostalCode;
            fp.State = g._State;
            fp.Name = g._UnparsedName;

            if (!String.IsNullOrEmpty(g.NonPersonEntityIndicator))
            {
                if (g.NonPersonEntityIndicator.ToUpper() == "Y")
                    fp.NonPersonEntity = true;
            }

            return fp;

        }

        /// <summary>
        /// Mirrors PriaGranteeToFilingParty for grantor elements.
        /// </summary>
        private FilingParty PriaGrantorToFilingParty(PRIA_GRANTOR_Type g)
        {
            FilingParty fp = new FilingParty();

            fp.Address1 = g._StreetAddress;
            fp.Address2 = g._StreetAddress2;
            fp.City = g._City;
            fp.Identifier = g._ID;
            fp.PostalCode = g._PostalCode;
            fp.State = g._State;
            fp.Name = g._UnparsedName;

            if (!String.IsNullOrEmpty(g.NonPersonEntityIndicator))
            {
                if (g.NonPersonEntityIndicator.ToUpper() == "Y")
                    fp.NonPersonEntity = true;
            }

            return fp;

        }

        /// <summary>
        /// Rebuilds a domain package from a PRIA package. If any document fails to convert,
        /// PriaDocToFiling returns null, SetParties then throws, and the catch makes the whole
        /// package null.
        /// </summary>
        private Package PriaPackageToGSCCCAPackage(PRIA_PACKAGE_Type p)
        {
            Package pac = new Package();

            try
            {
                // Set the Identifier explicitly
                Guid packageIdentifier = Guid.Parse(p._Identifier);
                pac.GSCCCAID = packageIdentifier;

                if (p.PRIA_DOCUMENT != null)
                {

                    // Add each document
                    foreach (PRIA_DOCUMENT_Type doc in p.PRIA_DOCUMENT)
                    {
                        Filing fil = PriaDocToFiling(doc);

                        // Get parties also
                        fil.SetParties(doc.PARTIES);

                        // Filings keep the order of the PRIA documents.
                        pac.Filings.Add(fil);
                    }
                }
            }
            catch
            {
                pac = null;
            }

            return pac;
        }

        /// <summary>
        /// Returns true only when the first status description of the first response matches
        /// expectedResponse. A reply that does not parse throws, and a reply without that status
        /// returns false.
        /// </summary>
        private bool ProcessResponse(string xml, string expectedResponse)
        {
            bool wasSubmitted = false;

            // Convert to a PriaResponse object.
            PRIA_RESPONSE_GROUP_Type pria_response_group = CreatePriaResponse(xml);

            // If PRIA_RESPONSE_GROUP_Type is null
            if (pria_response_group == null)
            {
                // Throw exception because something unhandled happened.
                throw new Exception("Error parsing response from GSCCCA. Please review the XML returned from GSCCCA.");
            }

            if (
                        (pria_response_group.RESPONSE != null) &&
                        (pria_response_group.RESPONSE.Count > 0) &&
                        (pria_response_group.RESPONSE[0] != null) &&
                        (pria_response_group.RESPONSE[0].STATUS != null) &&
                        (pria_response_group.RESPONSE[0].STATUS.Count > 0) &&
                        (pria_response_group.RESPONSE[0].STATUS[0] != null))
            {
                // If all of the above are true (they must be, or we aren't parsing the NewPackageID)
                string strGSCCCAStatus = pria_response_group.RESPONSE[0].STATUS[0]._Description.Trim();

                // Both sides are trimmed and compared ignoring case, so " Accepted " matches
                // "accepted". A null _Description throws on the Trim above and is not caught.
                if (String.Equals(expectedResponse.Trim(), strGSCCCAStatus.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    wasSubmitted = true;
                }

            }

            return wasSubmitted;
        }
        /// <summary>
        /// Sends an accepted package back to the filing service. A package rebuilt from stored XML
        /// is preferred; the package is fetched again by VendorId only when that XML is empty or
        /// fails to produce a package.
        /// </summary>
        public bool AcceptPendingPackage(BelmeTroResponse belmeTroResponse, out GSCCCAReturn gSCCCAReturn)
        {
            gSCCCAReturn = new GSCCCAReturn();
            gSCCCAReturn.Description = "NotCalled";

            bool value = false;

            // Build FilingHandler
            FilingHandler filler = null;

            try
            {
                // One handler serves both the package lookup and the final AcceptPackage call.
                filler = GetConfiguredFileHandler();

                //Create the package object from the BelmeTroResponse
                Package package = null;

                // try to deserialize the package
                if (!belmeTroResponse.PackageXML.IsEmpty()) package = filler.GetPendingPackageFromXML(belmeTroResponse.PackageXML);

                // We only need to pull the package if it hasn't been deserialized.
                if (package == null) package = filler.GetPendingPackage(belmeTroResponse.VendorId, belmeTroResponse.BelmeTro);           

                // Add the images to the correct filings.
                // This current operation only "works" because we are currently supporting a single filing (document) per package.
                if (package != null && package.Filings != null)
                {
                    // Response documents are matched to a filing by comparing VendorId with the
                    // filing's GSCCCAID text, ignoring case. Guid.ToString gives lowercase hex, so
                    // an uppercase VendorId still matches.
                    foreach (Filing filing in package.Filings)
                    {
                        // Get the BelmeTroResponse documents for this filing
                        List<BelmeTroResponseDocument> belmeTroResponseDocs = belmeTroResponse.Documents.Where<BelmeTroResponseDocument>(x => String.Equals(x.VendorId, filing.GSCCCAID.ToString(), StringComparison.CurrentCultureIgnoreCase)).ToList<BelmeTroResponseDocument>();

                        //if list is populated,
                        if (belmeTroResponseDocs != null && belmeTroResponseDocs.Count > 0)
                        {
                            // grab the endorsements.
                            BelmeTroResponseDocument belmeTroResponseDocument = belmeTroResponseDocs.FirstOrDefault<BelmeTroResponseDocument>();

                            // Get the normal image bytes from the response.
                            List<byte[]> belmeTroImageBytesList = belmeTroResponseDocs.Select<BelmeTroResponseDocument, byte[]>(x => x.NormalImageBytes).ToList<byte[]>();

                            // Get the list of fees.
                            List<BelmeTroResponseDocumentFee> belmeTroResonseDocumentFees = belmeTroResponseDocs.SelectMany<BelmeTroResponseDocument, BelmeTroResponseDocumentFee>(x => x.Fees).ToList<BelmeTroResponseDocumentFee>();
                            
                            // Add each image to the document.
                            filing.Images = new DocumentImages();
                            // Replaces the filing's images with one recordable TIFF per matched
                            // response document, in response order, whatever file type the
                            // original images had.
                            foreach (byte[] image in belmeTroImageBytesList)
                            {
                                DocumentImage docImage = new DocumentImage(IMAGE_FILE_TYPE.TIFF, image);
                                docImage.Recordable = true;
                                filing.Images.Add(docImage);
                            }


                            // add endorsements
                            filing.Endorsement.Book = belmeTroResponseDocument.Book;
                            // Book, page and instrument number come only from the first matched
                            // response document.
                            filing.Endorsement.Page = belmeTroResponseDocument.Page;
                            filing.Endorsement.InstrumentNumber = belmeTroResponseDocument.ClerkFileNumber;

                            // grab all "INTANGIBLE" taxes, that need to be just one amount.
                            List<BelmeTroResponseDocumentFee> intangibleTaxFees = belmeTroResonseDocumentFees.Where<BelmeTroResponseDocumentFee>(x => String.Equals(x.ProgramControl, "INTANGIBLETAX", StringComparison.CurrentCultureIgnoreCase)).ToList<BelmeTroResponseDocumentFee>();

                            // remove the intangible tax fees from the rest of the fees so they can be processed normally.
                            List<BelmeTroResponseDocumentFee> rest = belmeTroResonseDocumentFees.Where<BelmeTroResponseDocumentFee>(x => !intangibleTaxFees.Contains(x)).ToList<BelmeTroResponseDocumentFee>();

                            // add all fees.
                            foreach (BelmeTroResponseDocumentFee fee in rest)
                            {
                                // Regular fees are appended to the filing's existing fee list,
                                // which is not cleared first, unlike the image list. Decimal
                                // amounts are converted to double.
                                filing.Fees.Add(new FilingFee(Convert.ToDouble(fee.Amount), fee.Description));
                            }

                            // separate the intangible amounts into 1 fee
                            // then add this one called "Intangible Tax" 
                            decimal intangibleTaxAmount = intangibleTaxFees.Sum(x => x.Amount);
                            // INTANGIBLETAX fees, matched ignoring case, are collapsed into one
                            // "Intangible Tax" fee; 12.50 and 7.50 become a single fee of 20. This
                            // fee is added even when no such fees exist, giving an amount of 0.
                            filing.Fees.Add(new FilingFee(Convert.ToDouble(intangibleTaxAmount), "Intangible Tax"));
                        }
                    }

                    // Accept pending
                    value = filler.AcceptPackage(package, belmeTroResponse.BelmeTro, out gSCCCAReturn);
                }
            }
            catch (Exception ex)
            {
                // Every failure is wrapped with the response's VendorId, and the original is kept
                // as the inner exception.
                throw new Exception("Error accepting belmeTro package for GSCCCA Id: " + belmeTroResponse.VendorId + ".", ex);
            }
            // Stays false when no package could be obtained or its Filings was null, because
            // AcceptPackage is then never called.
            return value;
        }
    }
}
