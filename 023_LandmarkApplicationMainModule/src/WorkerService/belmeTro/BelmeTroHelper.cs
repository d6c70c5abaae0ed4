/*
 * Turns a previously submitted e-recording package, stored as XML on a BelmeTro record, into an
 * endorsed return package using the recording data and page images of the order's documents.
 * GetEndorsedPriaPackage deserializes the submitted XML into LANDMARK_BELMETRO after renaming some
 * tags and namespaces, fills endorsement and embedded-file entries on its first PRIA document, and
 * serializes that same object back. GetEndorsedStandardPriaPackage reads a PRIA 2.4.1 request
 * group only to validate it and take its identifier, then builds a new PRIA 2.4.2 response group
 * with grantors, grantees, endorsement, fees, image and keys for each document. Both methods read
 * settings through the global repository and return "PENDING" as soon as any image of a document
 * cannot be loaded. Both log through two private helpers that write only when sLogType asks for
 * it, and both log and rethrow any other exception.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule;
using FENRIZA.Domain.Core;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    /// <summary>
    /// Builds the endorsed return package for an e-recorded order, in either the legacy BELMETRO
    /// format or the PRIA 2.4.2 response format.
    /// </summary>
    public static class BelmeTroHelper
    {
        /// <summary>
        /// Returns the submitted package with recording data and images added. Returns "PENDING"
        /// when a document's images cannot be read yet. Throws ApplicationException when the
        /// package is blank, does not deserialize to an object, or has no PRIA document. sLogType
        /// "all" logs progress and errors, "error" logs only errors, and any other value logs
        /// nothing.
        /// </summary>
        public static string GetEndorsedPriaPackage(BelmeTro belmetro, Order order, IOrderService orderService, ILogInfoRepository _logInfoRepository, IGlobalRepository _globalRepository, string sLogType = null)
        {
            try
            {
                // The submitted XML is the template for the response: everything not overwritten
                // below is sent back as it was received.
                string packageSubmitted = belmetro.PackageSubmittedS;
                // Written only when sLogType is "all" (case-insensitive), like every
                // WriteToLandmarkLog call.
                WriteToLandmarkLog(string.Format("CrossRefId: {0}", belmetro.CrossRefID), _logInfoRepository, sLogType);

                // A whitespace-only package counts as missing, the same as null or empty.
                if (string.IsNullOrWhiteSpace(packageSubmitted))
                {
                    WriteToLandmarkLog("Bad PRIA package", _logInfoRepository, sLogType);
                    throw new ApplicationException("Bad PRIA package");
                }
                // Replace the belmetro tags and namespaces to support backward compatibility
                packageSubmitted = packageSubmitted.Replace("<Landmark_BelmeTro", "<ONCORE_BELMETRO")
                                                   .Replace("</Landmark_BelmeTro", "</ONCORE_BELMETRO")
                                                   .Replace(" xmlns=\"http://records-vendor.example\"", " xmlns=\"http://pria.org\"")
                                                   .Replace(" xmlns=\"http://legacy-vendor.example\"", " xmlns=\"http://pria.org\"")
                                                   ;

                // The tag and namespace renames above must run before deserializing, because the
                // serializer only matches LANDMARK_BELMETRO's own element names and namespace.
                XmlSerializer serializer = new XmlSerializer(typeof(LANDMARK_BELMETRO));
                // Deserialize throws InvalidOperationException on malformed XML; it reaches the
                // outer catch, where it is logged and rethrown.
                LANDMARK_BELMETRO oReqGroup = null;
                using (TextReader reader = new StringReader(packageSubmitted))
                {
                    oReqGroup = (LANDMARK_BELMETRO)serializer.Deserialize(reader);
                }

                if (oReqGroup == null)
                {
                    throw new ApplicationException("Bad PRIA package");
                }

                // Used here only as a factory for the text nodes that carry each document's base64
                // image.
                XmlDocument xmlDoc = new XmlDocument();

                // if no documents in package, throw exception
                if (oReqGroup.DOCUMENT_RECORDATION == null || oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT == null ||
                    oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT.Count() == 0)
                    throw new ApplicationException("Bad PRIA package");

                // set up recording endorsement and embedded file arrays based on number of documents in order
                oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT[0].RECORDING_ENDORSEMENT = new RECORDING_ENDORSEMENT[order.Documents.Count];
                // Both arrays are filled through idx in the loop below, so the endorsement and the
                // embedded file for one document share the same index.
                oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT[0].EMBEDDED_FILE = new EMBEDDED_FILE[order.Documents.Count];

                // The submitted payment and transaction info are replaced. The clerk's transaction
                // ID becomes the order Id, so order 1234 gives "1234", and the receipt number is
                // empty.
                oReqGroup.PAYMENT = new PAYMENT() { PaymentType = string.Empty };
                oReqGroup.TRANSACTION_INFO = new TRANSACTION_INFO()
                {
                    _ClerksTransactionID = order.Id.ToString(),
                    _ClerksReceiptNumber = string.Empty
                };

                // Cleared so that the check inside the loop can fill it from the first document
                // whose type resolves.
                oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT[0]._Code = "";

                // A missing or blank setting keeps the default of true. Any text bool.TryParse
                // cannot read, such as "yes", sets false, because TryParse writes false when it
                // fails.
                string sReturnOriginalImages = _globalRepository.GetSettingValue("BelmeTroReturnOriginalImages", "BelmeTro");
                bool bReturnOriginalImages = true;
                if (!string.IsNullOrWhiteSpace(sReturnOriginalImages))
                {
                    bool.TryParse(sReturnOriginalImages, out bReturnOriginalImages);
                }

                // create endorsement node for each document
                int idx = 0;
                // Child documents and search documents get no endorsement. ToList fixes the set
                // before the loop calls into the order service.
                foreach (Document doc in order.Documents.Where(x => !x.IsChildDoc && !x.IsSearchDoc()).ToList())
                {
                    List<byte[]> imageData = null;
                    bool wasError = false;
                    try
                    {
                        if (bReturnOriginalImages)
                        {
                            // Each stored image is fetched as bytes. The setting chooses between
                            // the original image set and the normal images.
                            imageData = doc.OriginalImageSet.Select(x => orderService.GetImageBytes(x, true)).ToList();
                        }
                        else
                        {
                            imageData = doc.NormalImages.Select(x => orderService.GetImageBytes(x, true)).ToList();
                        }
                        // A null entry means at least one page image is not available, which
                        // counts as a failure just like an exception.
                        if (imageData.Any(x => x == null))
                        {
                            wasError = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteErrorLog(ex, _logInfoRepository, sLogType);
                        wasError = true;
                    }
                    if (wasError)
                    {
                        // Abandons the whole package, even if earlier documents were already
                        // filled. Nothing is serialized and no "returned" message is logged.
                        return "PENDING";
                    }

                    // A null PageCount becomes "0" through GetValueOrDefault.
                    var endorsement = new RECORDING_ENDORSEMENT()
                    {
                        _NumberOfPages = doc.PageCount.GetValueOrDefault().ToString(),
                        _RecordedDate = doc.RecordingDateFormatted,
                        _RecordedTime = doc.RecordingTimeFormatted,
                        _Number = doc.ClerkFileNumber,
                        _Volume = doc.BookNumber,
                        _VOLUME_PAGE = new _VOLUME_PAGE[1],
                        _VolumeType = doc.BookType,
                        _FEES = new _FEES[1],
                    };
                    endorsement._VOLUME_PAGE[0] = new _VOLUME_PAGE() { _Number = doc.PageNumber };
                    // The fee is formatted with decimal's default ToString for the current
                    // culture, not with the two-digit "F" format the standard method uses.
                    endorsement._FEES[0] = new _FEES() { _TotalAmount = doc.RecordingFees.ToString() };

                    // The MIME type and the "multi-page" description are fixed here whatever the
                    // page count. The clerk file number names the file.
                    EMBEDDED_FILE embeddedFile = new EMBEDDED_FILE()
                    {
                        _MIMEType = "image/tiff",
                        _Description = "multi-page",
                        _Name = doc.ClerkFileNumber,
                        DOCUMENT = new DOCUMENT()
                    };

                    // The image travels as a single text node under DOCUMENT, so the serializer
                    // writes the base64 as element content and not as a child element.
                    embeddedFile.DOCUMENT.Any = new XmlNode[1];
                    embeddedFile.DOCUMENT.Any[0] = xmlDoc.CreateNode(XmlNodeType.Text, null, null);
                    // The page images are merged into one TIFF using the document's save format as
                    // an int, then base64-encoded.
                    embeddedFile.DOCUMENT.Any[0].Value = Convert.ToBase64String(Tiff.FromSinglePagesToMultiPage(imageData, (int)doc.ImagesSaveFormat));

                    // add endorsement and embedded file to main PRIA object
                    oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT[0].RECORDING_ENDORSEMENT[idx] = endorsement;
                    oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT[0].EMBEDDED_FILE[idx] = embeddedFile;

                    // Only the first document whose type lookup returns non-null sets the code. If
                    // a lookup returns null, the next document gets a chance.
                    if (string.IsNullOrWhiteSpace(oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT[0]._Code))
                    {
                        DocumentType dType = orderService.GetDocumentTypeByID(doc.DocumentTypeId);

                        if (dType != null)
                            oReqGroup.DOCUMENT_RECORDATION.PRIA_DOCUMENT[0]._Code = dType.Code;
                    }

                    idx++;
                }

                // OmitXmlDeclaration makes the returned string start directly with the root
                // element.
                StringBuilder xmlPackage = new StringBuilder();
                using (StringWriter tw = new StringWriter(xmlPackage))
                using (XmlWriter sw = XmlWriter.Create(tw, new XmlWriterSettings() { OmitXmlDeclaration = true }))
                {
                    var ns = new XmlSerializerNamespaces();
                    ns.Add("", "");
                    // This is the same serializer that read the input, so the output keeps the
                    // LANDMARK_BELMETRO shape along with the tag and namespace renames made
                    // earlier.
                    serializer.Serialize(sw, oReqGroup);
                }

                // With "all" logging, the log entry contains the whole package, including every
                // base64 image.
                WriteToLandmarkLog("PRIA package returned: " + xmlPackage.ToString(), _logInfoRepository, sLogType);
                return xmlPackage.ToString();

            }
            catch (System.Exception ex)
            {
                // Before rethrowing, the error goes to the repository log (depending on sLogType)
                // and always to the trace log.
                WriteErrorLog(ex, _logInfoRepository, sLogType);
                TraceLogging.LogInfo(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Builds a new PRIA 2.4.2 response, not an edited copy of the request. It returns the
        /// serialized XML, or "PENDING" when a document's images cannot be read yet. It throws
        /// ApplicationException when the package is blank, does not deserialize, or lacks a request
        /// with a PRIA request and a PRIA document. Logging follows sLogType as in
        /// GetEndorsedPriaPackage.
        /// </summary>
        public static string GetEndorsedStandardPriaPackage(BelmeTro belmetro, Order order, IOrderService orderService, ILogInfoRepository _logInfoRepository, IGlobalRepository _globalRepository, string sLogType = null)
        {
            try
            {
                // Defaults to true. The check is IsNullOrEmpty, so a whitespace value still goes
                // to TryParse, fails, and turns the flag to false.
                bool bUseFullName = true;
                string sUseFullName = _globalRepository.GetSettingValue("BelmeTroAlwaysUseFullName", "Misc");
                if (!string.IsNullOrEmpty(sUseFullName))
                {
                    bool.TryParse(sUseFullName, out bUseFullName);
                }

                string packageSubmitted = belmetro.PackageSubmittedS;

                // Same defaulting as in GetEndorsedPriaPackage: blank means true, and text that
                // does not parse means false.
                string sReturnOriginalImages = _globalRepository.GetSettingValue("BelmeTroReturnOriginalImages", "BelmeTro");

                bool bReturnOriginalImages = true;
                if (!string.IsNullOrWhiteSpace(sReturnOriginalImages))
                {
                    bool.TryParse(sReturnOriginalImages, out bReturnOriginalImages);
                }

                WriteToLandmarkLog("Retrieving endorsed standard PRIA package for CrossRefNum: " + belmetro.CrossRefNum + ".", _logInfoRepository, sLogType);

                if (string.IsNullOrWhiteSpace(packageSubmitted))
                {
                    WriteToLandmarkLog("Bad PRIA package", _logInfoRepository, sLogType);
                    throw new ApplicationException("Bad PRIA package");
                }

                // The request is parsed only to check its structure and read its identifier. No
                // other part of it is copied into the response.
                XmlSerializer serializer = new XmlSerializer(typeof(Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria_2_4_1.REQUEST_GROUP));
                Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria_2_4_1.REQUEST_GROUP oReqGroup = null;
                using (TextReader reader = new StringReader(packageSubmitted))
                {
                    oReqGroup = (Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria_2_4_1.REQUEST_GROUP)serializer.Deserialize(reader);
                }

                if (oReqGroup == null)
                {
                    throw new ApplicationException("Bad PRIA package");
                }

                XmlDocument doc = new XmlDocument();

                FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RESPONSE_GROUP_Type oResponse = null; ;
                oResponse = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RESPONSE_GROUP_Type();
                // The version is fixed at "2.4.2" whatever version the request carried.
                oResponse.PRIAVersionIdentifier = "2.4.2";
                FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_SUBMITTING_PARTY_Type submittingParty = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_SUBMITTING_PARTY_Type();
                // The submitting party is sent with an empty login account identifier.
                submittingParty.LoginAccountIdentifier = "";
                oResponse.SUBMITTING_PARTY = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_SUBMITTING_PARTY_Type[1];
                oResponse.SUBMITTING_PARTY[0] = submittingParty;
                oResponse.RESPONSE = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.RESPONSE_Type();
                // Local time, formatted with the current culture's default date and time pattern.
                oResponse.RESPONSE.ResponseDateTime = DateTime.Now.ToString();
                oResponse.RESPONSE.RESPONSE_DATA = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.RESPONSE_DATA();
                string sRecordingTransactionId = null;

                // Every level from REQUEST through PRIA_DOCUMENT must exist and be non-empty. This
                // check runs before any image is fetched.
                if (oReqGroup.REQUEST != null && oReqGroup.REQUEST.Length > 0 && oReqGroup.REQUEST[0] != null &&
 oReqGroup.REQUEST[0].PRIA_REQUEST != null && oReqGroup.REQUEST[0].PRIA_REQUEST.Length > 0 && oReqGroup.REQUEST[0].PRIA_REQUEST[0] != null &&
 oReqGroup.REQUEST[0].PRIA_REQUEST[0].PRIA_DOCUMENT != null && oReqGroup.REQUEST[0].PRIA_REQUEST[0].PRIA_DOCUMENT.Length > 0)
                {
                    // The first PRIA request's identifier is echoed back later as the Submitter
                    // recording transaction identifier.
                    sRecordingTransactionId = oReqGroup.REQUEST[0].PRIA_REQUEST[0]._Identifier;
                }
                else
                {
                    throw new ApplicationException("Bad PRIA package encountered! Unable to create endorsed return package!");
                }

                // Need to indicate specific type instead of just "response"
                oResponse.RESPONSE.RESPONSE_DATA.PRIA_RESPONSE_Type = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RESPONSE_Type[1];
                FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RESPONSE_Type oPriaResponse = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RESPONSE_Type();
                // XmlSerializer writes an optional enum value only when its matching ...Specified
                // flag is true, so each enum set in this method is paired with one.
                oPriaResponse._Type = FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_PRIAResponseType_Enumerated.RecordingPackageResponse;
                oPriaResponse._TypeSpecified = true;

                oPriaResponse.PACKAGE = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_PACKAGE_Type();
                // Stays null unless at least one document survives the filter. It is filled near
                // the end from oPDocs.
                oPriaResponse.PACKAGE.PRIA_DOCUMENT = null;

                // bundle up the documents and recording endorsement nodes
                List<FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_DOCUMENT_Type> oPDocs = new List<FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_DOCUMENT_Type>();

                if (order.Documents != null && order.Documents.Count > 0)
                {
                    // Search, child and copy-CFN documents are left out. Fees of copy-CFN
                    // documents are folded into their parent document further down.
                    List<Document> oDocs = order.Documents.Where(x => !x.IsSearchDoc() && !x.IsChildDoc && !x.IsCopyCfnDoc).ToList();
                    foreach (Document oDoc in oDocs)
                    {
                        List<byte[]> imageData = null;
                        bool wasError = false;
                        try
                        {
                            if (bReturnOriginalImages)
                            {
                                imageData = oDoc.OriginalImageSet.Select(x => orderService.GetImageBytes(x, true)).ToList();
                            }
                            else
                            {
                                imageData = oDoc.NormalImages.Select(x => orderService.GetImageBytes(x, true)).ToList();
                            }
                            if (imageData.Any(x => x == null))
                                wasError = true;
                        }
                        catch (Exception ex)
                        {
                            WriteErrorLog(ex, _logInfoRepository, sLogType);
                            wasError = true;
                        }

                        // As in the other method, one unreadable image abandons the whole
                        // response.
                        if (wasError)
                            return "PENDING";

                        FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_DOCUMENT_Type oPDoc = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_DOCUMENT_Type();

                        // "Y" marks a document that is not recordable. Every other document is
                        // "N".
                        oPDoc.DocumentNonRecordableIndicator = "N";
                        if (!oDoc.IsARecordableDoc)
                        {
                            oPDoc.DocumentNonRecordableIndicator = "Y";
                        }
                        // document type is reported as other with the type description
                        oPDoc.RecordableDocumentType = FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RecordableDocumentTypeEnumerated.Other;
                        // The type is always reported as Other, with the clerk's document type
                        // description as its text.
                        oPDoc.RecordableDocumentTypeSpecified = true;
                        oPDoc.RecordableDocumentTypeOtherDescription = "";

                        // When no type is found, the code is left unset and the description stays
                        // empty.
                        DocumentType oDType = orderService.GetDocumentTypeByID(oDoc.DocumentTypeId);
                        if (oDType != null)
                        {
                            oPDoc._Code = oDType.Code;
                            oPDoc.RecordableDocumentTypeOtherDescription = oDType.Description;
                        }


                        // ctr gives 1-based sequence numbers. For example, three DIRECT names
                        // become grantors "1", "2" and "3".
                        int ctr = 0;
                        // grantors
                        List<DocumentName> oDocNames = oDoc.DocumentNames.Where(t => t.NameType == (int)NameTypes.DIRECT).ToList();

                        oPDoc.GRANTOR = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_GRANTOR_Type[oDocNames.Count()];

                        foreach (DocumentName name in oDocNames)
                        {
                            oPDoc.GRANTOR[ctr] = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_GRANTOR_Type();
                            oPDoc.GRANTOR[ctr]._SequenceIdentifier = (ctr + 1).ToString();
                            // A name is sent as a non-person entity with the full name unparsed
                            // when the full-name setting is on, which is the default. Otherwise it
                            // is an entity only when the first name is empty and the last name
                            // equals the full name ignoring case. For example, FirstName "",
                            // LastName "RIVER TRUST" and FullName "River Trust" give an entity.
                            if (bUseFullName || (string.IsNullOrEmpty(name.FirstName) && string.Compare(name.LastName, name.FullName, true) == 0))
                            {
                                // entity
                                oPDoc.GRANTOR[ctr].NonPersonEntityIndicator = "Y";
                                oPDoc.GRANTOR[ctr]._UnparsedName = name.FullName;
                            }
                            else
                            {
                                // person
                                oPDoc.GRANTOR[ctr].NonPersonEntityIndicator = "N";
                                oPDoc.GRANTOR[ctr]._LastName = name.LastName;
                                oPDoc.GRANTOR[ctr]._FirstName = name.FirstName;
                                oPDoc.GRANTOR[ctr]._MiddleName = name.MiddleName;
                            }
                            ctr++;

                        }

                        // Reset so the grantee sequence also starts at "1".
                        ctr = 0;

                        List<DocumentName> oDocNamesGrantee = oDoc.DocumentNames.Where(t => t.NameType == (int)NameTypes.REVERSE).ToList();

                        oPDoc.GRANTEE = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_GRANTEE_Type[oDocNamesGrantee.Count()];

                        foreach (DocumentName name in oDocNamesGrantee)
                        {
                            oPDoc.GRANTEE[ctr] = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_GRANTEE_Type();
                            oPDoc.GRANTEE[ctr]._SequenceIdentifier = (ctr + 1).ToString();
                            // Same entity-or-person rule as for grantors.
                            if (bUseFullName || (string.IsNullOrEmpty(name.FirstName) && string.Compare(name.LastName, name.FullName, true) == 0))
                            {
                                // entity
                                oPDoc.GRANTEE[ctr].NonPersonEntityIndicator = "Y";
                                oPDoc.GRANTEE[ctr]._UnparsedName = name.FullName;
                            }
                            else
                            {
                                // person
                                oPDoc.GRANTEE[ctr].NonPersonEntityIndicator = "N";
                                oPDoc.GRANTEE[ctr]._LastName = name.LastName;
                                oPDoc.GRANTEE[ctr]._FirstName = name.FirstName;
                                oPDoc.GRANTEE[ctr]._MiddleName = name.MiddleName;
                            }
                            ctr++;
                        }

                        // package out the recording endorsement node
                        oPDoc.RECORDING_ENDORSEMENT = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_ENDORSEMENT_Type();
                        // The clerk file number serves as the instrument number. The book and page
                        // go into volume fields.
                        oPDoc.RECORDING_ENDORSEMENT._InstrumentNumberIdentifier = oDoc.ClerkFileNumber;
                        oPDoc.RECORDING_ENDORSEMENT._RecordedDateTime = oDoc.RecordingDateTimeFormatted;
                        // A null page count is reported as "0".
                        oPDoc.RECORDING_ENDORSEMENT._PagesCount = (oDoc.PageCount == null ? 0 : oDoc.PageCount).ToString();
                        oPDoc.RECORDING_ENDORSEMENT._Volume = oDoc.BookNumber;
                        // The volume type is always Other. The description text comes from the
                        // document's book when one is found.
                        oPDoc.RECORDING_ENDORSEMENT._VolumeType = FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RecordingEndorsementVolumeTypeEnumerated.Other;
                        oPDoc.RECORDING_ENDORSEMENT._VolumeTypeSpecified = true;

                        // When no book is found, the literal "Other" is sent so the description is
                        // never empty.
                        Book book = orderService.GetBookForDocumentID(oDoc.Id);
                        if (book != null)
                        {
                            // Actual book description
                            oPDoc.RECORDING_ENDORSEMENT._VolumeTypeOtherDescription = book.Description;
                        }
                        else
                        {
                            // Generic "it was a book/volume 'thing'" that didn't map to keep continuious operation
                            oPDoc.RECORDING_ENDORSEMENT._VolumeTypeOtherDescription = "Other";
                        }

                        oPDoc.RECORDING_ENDORSEMENT._VOLUME_PAGE = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_VOLUME_PAGE_Type[1];
                        oPDoc.RECORDING_ENDORSEMENT._VOLUME_PAGE[0] = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_VOLUME_PAGE_Type();
                        // Exactly one volume/page entry is sent, built from the document's page
                        // number.
                        oPDoc.RECORDING_ENDORSEMENT._VOLUME_PAGE[0]._NumberIdentifier = oDoc.PageNumber;

                        // package out the embedded file
                        oPDoc.EMBEDDED_FILE = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_EMBEDDED_FILE_Type[1];
                        FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_EMBEDDED_FILE_Type oEmbed = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_EMBEDDED_FILE_Type();
                        oEmbed.MIMEType = "image/tiff";

                        // figure out type
                        string sFileDesc = string.Empty;
                        // A null or zero page count leaves the description empty, because
                        // comparisons with a null int? are false.
                        if (oDoc.PageCount == 1)
                        {
                            sFileDesc = "single-page";
                        }
                        else if (oDoc.PageCount > 1)
                        {
                            sFileDesc = "multi-page";
                        }

                        oEmbed.FileDescription = sFileDesc;

                        // The three labels are fixed strings. Only the image bytes and the
                        // page-count description vary by document.
                        oEmbed.FileEncodingType = "base64";
                        oEmbed.EmbeddedFileName = "RecordedDocument";
                        oEmbed.EmbeddedFileType = "RecordedDocument";

                        // The same TIFF merge as in the other method, assigned directly as a
                        // base64 string.
                        oEmbed.DOCUMENT = Convert.ToBase64String(Tiff.FromSinglePagesToMultiPage(imageData, (int)oDoc.ImagesSaveFormat));
                     
                        oPDoc.EMBEDDED_FILE[0] = oEmbed;

                        // recording endorsement fees

                        List<DocumentFee> oFeeList = oDoc.DocumentFees.ToList<DocumentFee>();

                        // Copy documents point to this document through CopyCfnDocumentId, and
                        // their fees are added to its list. For example, a parent with fees 10.00
                        // and 5.00 plus one copy with a 2.00 fee lists three fees that total
                        // 17.00.
                        List<Document> childDocs = order.Documents.Where(x => x.CopyCfnDocumentId == oDoc.Id).ToList();
                        if (childDocs.Count() > 0)
                        {
                            List<DocumentFee> childDocFees = childDocs.SelectMany(x => x.DocumentFees).ToList();
                            oFeeList.AddRange(childDocFees);
                        }

                        int fidx = 0;
                        decimal totalFees = 0.00M;
                        oPDoc.RECORDING_ENDORSEMENT._FEES = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_ENDORSEMENT_FEES_Type();
                        List<FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type> recFeeList = new List<FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type>();

                        // Read again for every document. A missing or unparsable value leaves
                        // isolation off.
                        string sIsolateIntangibleTax = _globalRepository.GetSettingValue("IsolateIntangibleTaxOnReturn", "BelmeTro");
                        bool bIsolateTax = false;
                        bool.TryParse(sIsolateIntangibleTax, out bIsolateTax);
                        if (bIsolateTax)
                        {
                            // Fee lines whose ProgramControl is INTANGIBLETAX, compared ignoring
                            // case, are removed so the single line added below replaces them.
                            oFeeList = oFeeList.Where(x => !string.Equals(x.ProgramControl, "INTANGIBLETAX", StringComparison.CurrentCultureIgnoreCase)).ToList();
                        }

                        foreach (DocumentFee fee in oFeeList)
                        {
                            FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type oFee = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type();
                            // Sequence numbers are 1-based. "F" writes two decimals in the current
                            // culture, so 12.5 gives "12.50".
                            oFee.RecordingEndorsementFeeSequenceIdentifier = (fidx + 1).ToString();
                            // use 2 digits
                            oFee.RecordingEndorsementFeeAmount = fee.TotalAmount.ToString("F");
                            oFee.RecordingEndorsementFeeDescription = fee.Description;

                            recFeeList.Add(oFee);
                            // The total adds exactly the amounts listed, so it matches the sum of
                            // the fee lines.
                            totalFees += fee.TotalAmount;
                            fidx++;
                        }

                        if (bIsolateTax)
                        {
                            // The tax line gets the next sequence number. For example, fees 10.00
                            // and 5.00 plus a tax of 3.25 give sequences 1, 2 and 3 and a total of
                            // "18.25".
                            decimal intangTaxAmt = oDoc.IntangibleTax;
                            FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type oFee = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type();
                            oFee.RecordingEndorsementFeeSequenceIdentifier = (fidx + 1).ToString();
                            // use 2 digits
                            oFee.RecordingEndorsementFeeAmount = intangTaxAmt.ToString("F");
                            oFee.RecordingEndorsementFeeDescription = "Intangible Tax";

                            recFeeList.Add(oFee);
                            totalFees += intangTaxAmt;
                            fidx++;
                        }


                        oPDoc.RECORDING_ENDORSEMENT._FEES._RECORDING_FEE = recFeeList.ToArray();
                        // The total uses the same two-digit "F" format as the single fee lines.
                        oPDoc.RECORDING_ENDORSEMENT._FEES._TotalAmount = totalFees.ToString("F");


                        // add to main doc collection
                        oPDocs.Add(oPDoc);
                    }
                }

                oPriaResponse.RECORDING_TRANSACTION_IDENTIFIER = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RECORDING_TRANSACTION_IDENTIFIER_Type();
                // Marks the echoed request identifier as the submitter's own identifier.
                oPriaResponse.RECORDING_TRANSACTION_IDENTIFIER._Type = FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RecordingTransactionIdentifierType_Enumerated.Submitter;
                oPriaResponse.RECORDING_TRANSACTION_IDENTIFIER._TypeSpecified = true;
                oPriaResponse.RECORDING_TRANSACTION_IDENTIFIER._Value = sRecordingTransactionId;



                // === Changes needed in the recording package response to return keys as expected !
                List<FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_KEY_Type> keyList = new List<FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_KEY_Type>();
                FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_KEY_Type keyType = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_KEY_Type();
                // The order Id is always returned as key "._OrderID". Receipt keys follow only
                // when a receipt exists.
                keyType._Name = "._OrderID";
                keyType._Value = order.Id.ToString();
                keyList.Add(keyType);

                // Looks up the order's receipt. With no receipt, only the order key is sent.
                Receipt receipt = orderService.GetReceiptForOrder(order == null ? 0 : order.Id, false);
                if (receipt != null)
                {
                    FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_KEY_Type keyType_recpt = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_KEY_Type();
                    keyType_recpt._Name = "._ReceiptNumber";
                    // A null receipt number is sent as "0".
                    keyType_recpt._Value = receipt.ReceiptNumber.GetValueOrDefault().ToString();
                    keyList.Add(keyType_recpt);
                    if (receipt.ReceiptPayments != null && receipt.ReceiptPayments.Count() > 0)
                    {
                        // Only the first payment is examined. When it has images, a "._Receipt"
                        // key with an empty value is added.
                        ReceiptPayment payment = receipt.ReceiptPayments.ToList()[0];
                        if (payment.ReceiptPaymentImages != null && payment.ReceiptPaymentImages.Count() > 0)
                        {
                            FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_KEY_Type keyType_recptPymImg = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_KEY_Type();
                            keyType_recptPymImg._Name = "._Receipt";
                            keyType_recptPymImg._Value = "";
                            keyList.Add(keyType_recptPymImg);
                        }
                    }
                }
                
                oResponse.RESPONSE.KEY = keyList.ToArray();
                

                // Fills the single slot created for the typed response earlier.
                oResponse.RESPONSE.RESPONSE_DATA.PRIA_RESPONSE_Type[0] = oPriaResponse;
                oResponse.RESPONSE.STATUS = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_STATUS_Type[1];
                oResponse.RESPONSE.STATUS[0] = new FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_STATUS_Type();
                // The status is fixed at "RecordedAndStamped" for every response this method
                // produces.
                oResponse.RESPONSE.STATUS[0]._Condition = "RecordedAndStamped";
                oResponse.RESPONSE.STATUS[0]._Description = "RecordedAndStamped";

                if (oPDocs != null && oPDocs.Count() > 0)
                {
                    // Documents are attached only when there are any. Otherwise PACKAGE keeps a
                    // null PRIA_DOCUMENT.
                    oPriaResponse.PACKAGE.PRIA_DOCUMENT = oPDocs.ToArray();
                }


                // A second serializer is needed because the response type differs from the request
                // type that was read.
                XmlSerializer newSerializer = new XmlSerializer(typeof(FENRIZA.BelmeTro.PriaClasses.PRIA_RESPONSE_v2_4_2_STD.PRIA_RESPONSE_GROUP_Type));
                StringBuilder xmlPackage = new StringBuilder();

                using (StringWriter tw = new StringWriter(xmlPackage))
                using (XmlWriter sw = XmlWriter.Create(tw, new XmlWriterSettings() { OmitXmlDeclaration = true }))
                {
                    var ns = new XmlSerializerNamespaces();
                    ns.Add("", "");
                    newSerializer.Serialize(sw, oResponse);
                }

                // Unlike the other method, the log records only the cross-reference number, not
                // the package XML.
                WriteToLandmarkLog("Returning endorsed standard PRIA package for CrossRefNum: " + belmetro.CrossRefNum + ".", _logInfoRepository, sLogType);

                return xmlPackage.ToString();

            }
            catch (System.Exception ex)
            {
                // Logged like in the other method, then rethrown to the caller.
                WriteErrorLog(ex, _logInfoRepository, sLogType);
                TraceLogging.LogInfo(ex.ToString());
                throw ex;
            }
        }


        #region private methods

        /// <summary>
        /// Writes only when sLogType equals "all", ignoring case. Null or empty disables logging.
        /// </summary>
        private static void WriteToLandmarkLog(string message, ILogInfoRepository _logInfoRepository, string sLogType)
        {
            bool bWriteToLog = false;
            if (!string.IsNullOrEmpty(sLogType))
            {
                if (string.Compare(sLogType, "all", true) == 0)
                {
                    bWriteToLog = true;
                }
            }
            if (bWriteToLog)
            {
                LogInfo oLog = LogInfo.CreateNew(message, "");
                // The machine name in the source tells apart entries written by different service
                // hosts.
                oLog.LogSource = "BelmeTro Service: " + OSVersionInfo.ComputerName();
                _logInfoRepository.Add(oLog);
                // Each message is committed on its own right away, so every logged step costs one
                // save.
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Writes for "error" or "all", ignoring case. The full exception text becomes the message
        /// and the stack trace is stored separately.
        /// </summary>
        private static void WriteErrorLog(Exception ex, ILogInfoRepository _logInfoRepository, string sLogType)
        {
            bool bWriteToLog = false;
            if (!string.IsNullOrEmpty(sLogType))
            {
                if (string.Compare(sLogType, "error", true) == 0 || string.Compare(sLogType, "all", true) == 0)
                {
                    bWriteToLog = true;
                }
            }
            if (bWriteToLog)
            {
                LogInfo oLog = LogInfo.CreateNew(ex.ToString(), "");
                oLog.LogSource = "BelmeTro Service: " + OSVersionInfo.ComputerName();
                oLog.LogStack = ex.StackTrace;
                // Entries written here are typed "ERROR". WriteToLandmarkLog leaves the type as
                // CreateNew set it.
                oLog.LogType = "ERROR";
                _logInfoRepository.Add(oLog);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }
        #endregion
    }
}
