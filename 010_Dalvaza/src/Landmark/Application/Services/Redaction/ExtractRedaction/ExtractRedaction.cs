/*
 * Implements a redaction and indexing provider that talks to a remote document API over REST with
 * RestSharp. Submit uploads a file and then its metadata, GetStatus polls separate indexing and
 * redaction workflows, and GetRedactedImage downloads the output image to a temp file.
 * UpdateIndexData applies the provider's attribute data onto the local Document graph, and
 * SendIndexTruthData sends locally verified values back. Init must run first, because every login
 * reads credentials from the provider settings it deserializes and every REST call uses
 * Settings.EndPoint. Each remote operation logs in again for a workflow-specific bearer token, and
 * index attributes reach entity properties by name through FastMember TypeAccessor and a lazily
 * built mapping table.
 */
using FastMember;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using static Landmark.Domain.MainModule.Entities.Setting;
using Landmark.Infrastructure.CrossCutting.Utility;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;

using Business = Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    /// <summary>
    /// Per-instance settings live in Settings, but the deserialized provider settings are cached on
    /// the RedactionRepositorySetting object passed to Init, so instances given the same settings
    /// object parse the XML only once, under a static lock.
    /// </summary>
    public class ExtractRedaction : IRedactionProviderRepository
    {
        #region Private Members

        /// <summary>
        /// Static, so the double-checked parse in Init is serialized across every instance, not
        /// just this one, which matters when several instances share one settings object.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// Deserialized provider credentials. The token helpers read Username and Password from
        /// here, so Init must have run before any call that reaches the remote API.
        /// </summary>
        private root _redactProviderSettings;
        /// <summary>
        /// Backing field for the IndexFieldMappings property; created on first use and then reused
        /// for the life of this instance.
        /// </summary>
        Business.Services.Redaction.IndexFieldMappings _indexFieldMappings = null;
        #endregion Private Members

        #region Public Members

        public ILogInfoRepository LogInfoRepository { get; set; }
        /// <summary>
        /// Loads the document being indexed or verified, and is queried again when references are
        /// resolved to linked documents.
        /// </summary>
        public IDocumentRepository DocRepository { get; set; }
        /// <summary>
        /// New name, legal and reference rows are added both to the document's own collection and
        /// to the matching repository below.
        /// </summary>
        public IDocumentNameRepository DocNameRepository { get; set; }
        public IDocumentLegalRepository DocLegalRepository { get; set; }
        public IDocumentReferenceRepository DocRefRepository { get; set; }
        /// <summary>
        /// Supplies the REST endpoint, the raw XML in Settings.Settings and the cached
        /// RedactProviderSettings object; assigned by Init.
        /// </summary>
        public Business.Services.Redaction.RedactionRepositorySetting Settings { get; set; }
        public Retriever SettingRetriever { get; set; }

        /// <summary>
        /// Does no work with the request and always returns 1.
        /// </summary>
        public long FinaleImage(Business.Services.Redaction.FinaleImageRequest request)
        {
            return 1;
        }

        /// <summary>
        /// Copies the key, XML and index object into a new request; the filename, fileshare and
        /// fileprocess arguments are not used, and those fields are set to empty strings. The
        /// document id is stored as text, e.g. 42 becomes "42".
        /// </summary>
        public Business.Services.Redaction.IndexDataRequest GetIndexDataRequest(string redactKey, long documentId, string fileshare,
            string fileprocess, string indexXml, object indexObject)
        {
            var request = new Business.Services.Redaction.IndexDataRequest();
            request.RedactKey = redactKey;
            request.DocumentId = documentId.ToString();
            request.Filename = string.Empty;
            request.Fileshare = string.Empty;
            request.Fileprocess = string.Empty;
            request.IndexXML = indexXml;
            request.IndexObject = indexObject;


            return request;
        }

        /// <summary>
        /// Downloads the provider's output image for the redact key under a Redaction-workflow
        /// token and writes it to a new temp file whose path is returned.
        /// </summary>
        public Business.Services.Redaction.RedactedImageResponse GetRedactedImage(Business.Services.Redaction.RedactedImageRequest request)
        {
            var token = GetExtractTokenForRedaction();
            var extractDocumentOutputRequest = GetDocumentOutputFileRequest(token, request.RedactKey);
            var extractDocumentOutputResponse = ExecuteRestRequest(extractDocumentOutputRequest);

            // Any status other than 200 is raised as an exception carrying the redact key and
            // RestSharp's ErrorMessage, not returned as an error response, so callers must catch
            // it.
            if (extractDocumentOutputResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                throw new Exception("Error retrieving document output file from Extract. RedactKey: " +
                    request.RedactKey + ", Error: " + extractDocumentOutputResponse.ErrorMessage);
            }

            string imageErrorInfo = null;
            string outputFilePath = null;
            var hasRedactions = false;
            // A null body is reported through ErrorInfo rather than thrown. Any non-null body,
            // even a zero-length array, is written out and treated as a redacted image.
            if (extractDocumentOutputResponse.RawBytes != null)
            {
                // GetTempFileName creates an empty file with a unique name, which WriteAllBytes
                // then overwrites; nothing in this class deletes it afterwards.
                outputFilePath = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllBytes(outputFilePath, extractDocumentOutputResponse.RawBytes);
                hasRedactions = true;
            }
            else
            {
                imageErrorInfo = "No image returned from provider.";
            }

            // Result is true exactly when a file path was produced, so it always agrees with
            // HasRedactions, and ProcessCompleteNoWorkToDo is their opposite. ExecutionTime is not
            // measured and stays 0.
            var response = new Business.Services.Redaction.RedactedImageResponse
            {
                Result = String.IsNullOrWhiteSpace(outputFilePath) == false,
                Filename = outputFilePath,
                HasRedactions = hasRedactions,
                ErrorInfo = imageErrorInfo,
                ProcessCompleteNoWorkToDo = !hasRedactions,
                ExecutionTime = 0
            };
        
            return response;
        }

        /// <summary>
        /// Polls both workflows for the redact key and turns their states into the flags the caller
        /// uses to decide whether to apply index data and fetch an image.
        /// </summary>
        public Business.Services.Redaction.StatusResponse GetStatus(Business.Services.Redaction.StatusRequest statusRequest)
        {
            Business.Services.Redaction.StatusResponse response = null;

            var hasRedactions = false;
            var needToProcessIndexData = false;
            var processCompleteNoWorkToDo = false;
            ExtractDocumentData indexData = null;
            var errorInfo = string.Empty;

            // Two logins and two status calls happen here, one pair per workflow; a failed login
            // or a non-200 status reply throws straight out of GetStatus.
            var statusResult = GetExtractIndexAndRedactionStatus(statusRequest.RedactKey);
            // Human-readable summary of both states, e.g. "(Index: Done | Redaction:
            // NotApplicable)".
            var status = $"(Index: {statusResult.IndexStatus} | Redaction: {statusResult.RedactionStatus})";

            // Index data is fetched only once indexing is Done; the data object travels back to
            // the caller in IndexObject so UpdateIndexData can apply it later.
            if (statusResult.IndexStatus == ExtractDocumentStatus.Done)
            {
                indexData = GetExtractIndexingData(statusRequest.RedactKey);
                if(indexData != null)
                {
                    needToProcessIndexData = true;
                }
            }

            // Redaction data containing an attribute named "data" means redactions exist; data
            // without one means the document finished with nothing to redact; null data is
            // reported in ErrorInfo.
            if(statusResult.RedactionStatus == ExtractDocumentStatus.Done)
            {
                var redactionData = GetExtractRedactionData(statusRequest.RedactKey);
                if(redactionData != null)
                {
                    hasRedactions = ExtractDataHasRedactions(redactionData);
                    processCompleteNoWorkToDo = !hasRedactions;
                }
                else
                {
                    errorInfo = "No extract redaction data returned.";
                }
            }
            
            // HasRedactionWorkToDo is true whenever redaction is Done and returned data, with or
            // without redactions; it stays false while redaction is not Done or when its data came
            // back null.
            response = new Business.Services.Redaction.StatusResponse
            {
                Status = status,
                ErrorInfo = errorInfo,
                NeedToProcessIndex = needToProcessIndexData,
                NeedToSaveRedactedImage = hasRedactions,
                HasRedactionWorkToDo = hasRedactions || processCompleteNoWorkToDo,
                ProcessCompleteNoWorkToDo = processCompleteNoWorkToDo,
                IndexObject = indexData 
            };

            return response;
        }

        /// <summary>
        /// Not supported by this provider; any call throws NotSupportedException.
        /// </summary>
        public void IndexingTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Must run before any other method. A null argument throws ArgumentException; otherwise
        /// Settings is replaced and the provider settings are parsed if they are not cached yet.
        /// </summary>
        public void Init(Business.Services.Redaction.RedactionRepositorySetting settings)
        {
            if (settings == null)
            {
                throw new ArgumentException("Settings cannot be null", "settings");
            }
            else
            {
                Settings = settings;

                // Double-checked locking: the outer test skips the lock once the settings are
                // parsed, and the inner test stops a thread that waited on the lock from parsing a
                // second time.
                if (settings.RedactProviderSettings == null)
                {
                    lock (locker)
                    {
                        if (settings.RedactProviderSettings == null)
                        {
                            // Settings.Settings holds an XML document whose root element maps onto
                            // the root type; malformed XML makes XmlSerializer throw
                            // InvalidOperationException out of Init.
                            using (TextReader reader = new StringReader(Settings.Settings))
                            {
                                var serializer = new XmlSerializer(typeof(root));
                                settings.RedactProviderSettings = (root)serializer.Deserialize(reader);
                            }
                        }
                    }
                }

                // Takes the cached object from the shared settings, so later token calls read it
                // here without locking.
                _redactProviderSettings = (root)settings.RedactProviderSettings;
            }
        }

        /// <summary>
        /// Sends locally verified index values back to the provider as truth data under an Indexing
        /// token. Failures inside the try, including invalid ids, become the full exception text in
        /// ErrorInfo instead of propagating.
        /// </summary>
        public Business.Services.Redaction.IndexDataResponse SendIndexTruthData(Business.Services.Redaction.IndexDataRequest request)
        {
            var response = new Business.Services.Redaction.IndexDataResponse();

            try
            {
                int docId = 0;
                // TryParse leaves 0 when parsing fails, so a non-numeric id such as "abc", a zero
                // or a negative id all reach the invalid-id exception.
                int.TryParse(request.DocumentId, out docId);
                if (docId > 0)
                {
                    var doc = DocRepository.GetDocumentForAutoIndexingUpdate(docId);

                    if (doc != null)
                    {
                        // When there is nothing to report no request is sent, and the response
                        // comes back with no ErrorInfo.
                        if (HasTruthData(doc))
                        {
                            int extractDocId = 0;
                            // The redact key is the provider's numeric document id as returned by
                            // Submit; a key that does not parse to a positive number throws.
                            int.TryParse(request.RedactKey, out extractDocId);
                            if (extractDocId > 0)
                            {
                                SubmitExtractDocumentTruthMetadata(extractDocId, doc, GetExtractTokenForIndexing(), request);
                            }
                            else
                            {
                                throw new Exception("Invalid Extract Id: " + request.RedactKey);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Unable to locate Document by Id: " + request.DocumentId);
                    }
                }
                else
                {
                    throw new Exception("Invalid Document Id detected: " + request.DocumentId);
                }
            }
            catch (Exception ex)
            {
                response.ErrorInfo = ex.ToString();
            }

            return response;
        }

        /// <summary>
        /// Uploads the file at DocumentShare combined with DocumentPath, then sends its base
        /// metadata, both under one Indexing token. The provider id returned becomes the RedactKey
        /// used by later status, image and truth-data calls.
        /// </summary>
        public Business.Services.Redaction.SubmitResponse Submit(Business.Services.Redaction.SubmitRequest request)
        {
            Business.Services.Redaction.SubmitResponse response;

            try
            {
                var token = GetExtractTokenForIndexing();
                var extractDocumentId = SubmitExtractDocument(request.DocumentID, System.IO.Path.Combine(request.DocumentShare, request.DocumentPath), token);

                // SubmitExtractDocument either returns the id from a 201 reply or throws, so this
                // test only skips metadata when the provider id itself is not positive.
                if(extractDocumentId > 0)
                {
                    SubmitExtractDocumentMetadata(extractDocumentId, request, token);
                }

                response = new Business.Services.Redaction.SubmitResponse
                {
                    HasError = false,
                    ErrorDescription = null,
                    RedactKey = extractDocumentId.ToString()
                };
            }
            catch (Exception ex)
            {
                // Any failure, in login, upload or metadata, becomes HasError with only the
                // exception message and a null RedactKey.
                response = new Business.Services.Redaction.SubmitResponse
                {
                    HasError = true,
                    ErrorDescription = ex.Message,
                    RedactKey = null
                };
            }

            return response;
        }

        /// <summary>
        /// Applies the attribute data fetched by GetStatus onto the stored document, adding name,
        /// legal and reference rows through their repositories. Doc is whatever the repository
        /// returned for the parsed id, whether or not anything was applied.
        /// </summary>
        public Business.Services.Redaction.IndexDataResponse UpdateIndexData(Business.Services.Redaction.IndexDataRequest request)
        {
            var response = new Business.Services.Redaction.IndexDataResponse();
            int docId = 0;
            int.TryParse(request.DocumentId, out docId);
            var doc = DocRepository.GetDocumentForAutoIndexingUpdate(docId);

            if (request != null && request.IndexObject != null && doc != null)
            {
                // IndexObject must be the ExtractDocumentData passed on from GetStatus; any other
                // type makes the as-cast null, and an empty attribute list also leaves the
                // document unchanged.
                var indexDocumentData = request.IndexObject as ExtractDocumentData;
                if (indexDocumentData?.attributes?.Count > 0)
                {
                    ProcessIndexDocumentData(indexDocumentData, doc);
                }
            }

            response.Doc = doc;
            return response;
        }

        /// <summary>
        /// Attributes are applied in the order the provider sent them. Order matters for
        /// references, because a book or page value can join a row created by an earlier attribute;
        /// reference cleanup runs once after all attributes.
        /// </summary>
        private void ProcessIndexDocumentData(ExtractDocumentData indexDocumentData, Document doc)
        {
            DocumentLegal groupedLegal = null;
            // Field names of the document type that belong to a legal group, with the
            // "DocumentLegal." prefix removed, e.g. "DocumentLegal.ParcelId" becomes "ParcelId".
            var legalFields =
                doc
                    .DocumentType
                    .DocumentTypeFields
                    .Where(x => x.LegalGroup > 0 && x.LegalGroup.HasValue)
                    .Select(x => x.FieldName.Replace("DocumentLegal.", ""))
                    .ToList();
            var hasLegalFields = legalFields?.Count > 0;
            var indexAttributes = indexDocumentData.attributes;
            foreach (var indexAttribute in indexAttributes)
            {
                ProcessIndexAttribute(indexAttribute, doc, ref groupedLegal, legalFields);
            }

            CleanupDocumentReferences(doc);
        }

        /// <summary>
        /// Finds the mapping for the attribute's vendor name and dispatches on the entity type that
        /// mapping targets. Attributes with no mapping, no table type, or a table type other than
        /// the four handled here are ignored.
        /// </summary>
        private void ProcessIndexAttribute(ExtractDocumentAttribute indexAttribute, Document document, ref DocumentLegal groupedLegal, List<string> groupedLegalFields)
        {
            var indexFieldMapping = IndexFieldMappings.GetIndexFieldMappingForVendorFieldName(indexAttribute.name);
            if (indexFieldMapping != null)
            {
                var tableType = indexFieldMapping.TableType;
                if (tableType != null)
                {
                    // TypeAccessor gives get and set by member name on instances of the mapped
                    // type; SetObjectFieldValue uses it to write the vendor value.
                    TypeAccessor typeAccess = TypeAccessor.Create(tableType);
                    if (typeAccess != null)
                    {
                        if (tableType == typeof(DocumentLegal))
                        {
                            ProcessIndexAttributeLegal(indexFieldMapping, indexAttribute, document, typeAccess, groupedLegalFields);
                        }
                        else if (tableType == typeof(DocumentName))
                        {
                            ProcessIndexAttributeName(indexAttribute, document, typeAccess);
                        }
                        else if (tableType == typeof(Document))
                        {
                            ProcessIndexAttributeDocument(indexAttribute, document, typeAccess);
                        }
                        else if (tableType == typeof(DocumentReference))
                        {
                            ProcessIndexAttributeReference(indexFieldMapping, indexAttribute, document, typeAccess);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a legal description whose children are individual legal fields. All mapped
        /// children go onto one new DocumentLegal with SUBID "1", which is added to the document
        /// and repository even when no child value was set.
        /// </summary>
        private void ProcessIndexAttributeLegalTable(ExtractDocumentAttribute indexAttribute, Document doc, TypeAccessor typeAccess, List<string> groupedLegalFields)
        {
            if (indexAttribute?.childAttributes?.Count > 0)
            {
                DocumentLegal groupedLegal = new DocumentLegal { DocumentId = doc.Id, DocLegal = "", SUBID = "1" };
                foreach (var childAttributeData in indexAttribute.childAttributes)
                {
                    // Children are matched by vendor name limited to the DocumentLegal table, so a
                    // child name that is also mapped for another table still resolves to its legal
                    // field.
                    var childIndexFieldMapping = IndexFieldMappings.GetIndexFieldMappingForVendorFieldNameAndTableName(childAttributeData.name, "DocumentLegal");
                    if (childIndexFieldMapping != null)
                    {
                        ProcessIndexAttributeLegalSingle(childIndexFieldMapping, childAttributeData.value, doc, groupedLegal, typeAccess, groupedLegalFields);
                    }
                }

                if (groupedLegal != null)
                {
                    doc.DocumentLegals.Add(groupedLegal);
                    DocLegalRepository.Add(groupedLegal);
                }
            }
        }

        /// <summary>
        /// Sets one legal field. With a grouped legal the value goes straight onto it; otherwise a
        /// case number or parcel id reuses the first legal whose matching field is exactly the
        /// empty string, and anything else gets a new legal row. A null field does not count as
        /// empty here.
        /// </summary>
        private void ProcessIndexAttributeLegalSingle(Business.Services.Redaction.IndexFieldMapping indexFieldMapping, string vendorFieldValue, Document doc, DocumentLegal groupedLegal, TypeAccessor typeAccess, List<string> groupedLegalFields)
        {
            // Blank values and mappings without a vendor name are skipped, so no empty legal row
            // is created for them.
            if (!string.IsNullOrWhiteSpace(indexFieldMapping?.VendorFieldName) &&
                                            !string.IsNullOrWhiteSpace(vendorFieldValue))
            {
                DocumentLegal legal = null;
                if (groupedLegal != null)
                {
                    legal = groupedLegal;
                }
                else
                {
                    // ToLower makes "CaseNumber" and "caseNumber" the same case; any other field
                    // name leaves legal null, so every such value creates a fresh legal row.
                    switch (indexFieldMapping.FieldName.ToLower())
                    {
                        case "casenumber":
                            legal = doc.DocumentLegals.FirstOrDefault(x => x.CaseNumber == string.Empty);
                            break;
                        case "parcelid":
                            legal = doc.DocumentLegals.FirstOrDefault(x => x.ParcelId == string.Empty);
                            break;
                    }

                    if (legal == null)
                    {
                        var newLegal = new DocumentLegal { DocumentId = doc.Id, DocLegal = "" };
                        doc.DocumentLegals.Add(newLegal);
                        DocLegalRepository.Add(newLegal);
                        legal = newLegal;
                    }
                }

                if (legal != null)
                {
                    // The vendor value is written as the raw string onto the member named by the
                    // last segment of FieldName.
                    SetObjectFieldValue(typeAccess, indexFieldMapping.FieldName, vendorFieldValue, legal);

                    // When the document type defines the optional case-number mask field, the case
                    // number is flagged as free form so it is not held to the mask.
                    if (String.Equals(indexFieldMapping.FieldName, "casenumber", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var doctypeLegalMaskField = doc.DocumentType.DocumentTypeFields.Any(x => String.Equals(x.FieldName,
                            "documentlegal.casenumberoptionalmask",
                                        StringComparison.CurrentCultureIgnoreCase));

                        if (doctypeLegalMaskField) legal.CaseNumberMaskFreeForm = true;
                    }
                }
            }
        }

        /// <summary>
        /// An attribute named legaldescription, in any case, carries child attributes and goes
        /// through the grouped path; any other legal attribute is a single field applied without
        /// grouping.
        /// </summary>
        private void ProcessIndexAttributeLegal(Business.Services.Redaction.IndexFieldMapping indexFieldMapping, ExtractDocumentAttribute indexAttribute, Document doc, TypeAccessor typeAccess, List<string> groupedLegalFields)
        {
            if (String.Equals(indexAttribute.name, "legaldescription", StringComparison.CurrentCultureIgnoreCase))
            {
                ProcessIndexAttributeLegalTable(indexAttribute, doc, typeAccess, groupedLegalFields);
            }
            else
            {
                ProcessIndexAttributeLegalSingle(indexFieldMapping, indexAttribute.value, doc, null, typeAccess, groupedLegalFields);
            }
        }

        /// <summary>
        /// Adds a grantor or grantee name; any attribute name other than grantor becomes a grantee.
        /// NameSequence is one more than the count of names already of that type, e.g. two existing
        /// grantors give sequence 3.
        /// </summary>
        private void ProcessIndexAttributeName(ExtractDocumentAttribute indexAttribute, Document doc, TypeAccessor typeAccess)
        {
            var nameType = String.Equals(indexAttribute.name, "grantor", StringComparison.CurrentCultureIgnoreCase) ? (int)Constants.NameType.Grantor : (int)Constants.NameType.Grantee;
            DocumentName name = new DocumentName
            {
                NameType = nameType,
                NameSequence =
                                doc
                                    .DocumentNames
                                    .Where(x => x.NameType.HasValue && x.NameType.Value == nameType)
                                    .Count() + 1,
                MiddleName = string.Empty,
                GroupNumber = 1
            };

            var fullName = indexAttribute.value;
            if (!string.IsNullOrWhiteSpace(fullName))
            {
                // Names are stored upper-cased; a blank value leaves FullName unset on the new
                // row.
                SetObjectFieldValue(typeAccess, "FullName", fullName.ToUpper(), name);
            }

            // The new name is kept only if no name of the same type matches it after NullSafeTrim,
            // ignoring case; e.g. "Jane Roe" and "JANE ROE" count as the same, and nothing is
            // added.
            if (doc.DocumentNames
                .Any(x => x.NameType == nameType && String.Equals(x.FullName.NullSafeTrim(),
                    name.FullName.NullSafeTrim(), StringComparison.CurrentCultureIgnoreCase)) is false)
            {
                doc.DocumentNames.Add(name);
                DocNameRepository.Add(name);
            }
        }

        private void ProcessIndexAttributeReference(Business.Services.Redaction.IndexFieldMapping indexFieldMapping, ExtractDocumentAttribute indexAttribute, Document doc, TypeAccessor typeAccess)
        {
            if (!string.IsNullOrWhiteSpace(indexAttribute.value))
            {
                // The reference is attached before its field is set. A book or page value joins a
                // not yet cleaned reference that has only the other of the two, so book and page
                // end up on one row. Any other value makes its own reference row.
                var fieldName = indexFieldMapping.FieldName.Substring(indexFieldMapping.FieldName.LastIndexOf(".") + 1);
                DocumentReference reference = null;
                // E.g. a page attribute "12" creates a row with only a page; a later book
                // attribute "340" finds that row, since its book, CFN and display text are blank,
                // and completes it.
                if (String.Equals(fieldName, "BookKeyPunch", StringComparison.CurrentCultureIgnoreCase))
                {
                    reference = doc.DocumentReferences.FirstOrDefault(x => string.IsNullOrWhiteSpace(x.BookKeyPunch) &&
                        !string.IsNullOrWhiteSpace(x.PageKeyPunch) && string.IsNullOrWhiteSpace(x.CFNKeyPunch) &&
                        string.IsNullOrEmpty(x.DisplayText));
                }
                else if (String.Equals(fieldName, "PageKeyPunch", StringComparison.CurrentCultureIgnoreCase))
                {
                    reference = doc.DocumentReferences.FirstOrDefault(x => string.IsNullOrWhiteSpace(x.PageKeyPunch) &&
                        !string.IsNullOrWhiteSpace(x.BookKeyPunch) && string.IsNullOrWhiteSpace(x.CFNKeyPunch) &&
                        string.IsNullOrEmpty(x.DisplayText));
                }

                // No partner row was found, or the field is neither book nor page, such as a clerk
                // file number: a new reference row is created and registered before the value is
                // set.
                if (reference == null)
                {
                    reference = new DocumentReference { DocumentId = doc.Id };
                    doc.DocumentReferences.Add(reference);
                    DocRefRepository.Add(reference);
                }

                SetObjectFieldValue(typeAccess, indexFieldMapping.FieldName, indexAttribute.value, reference);
            }
        }

        /// <summary>
        /// Normalizes each reference on the document and tries to link it to a stored document. A
        /// clerk file number takes priority over book and page; a row with neither a CFN nor both
        /// book and page gets no lookup.
        /// </summary>
        private void CleanupDocumentReferences(Document doc)
        {
            foreach (DocumentReference dr in doc.DocumentReferences)
            {
                Document link = null;
                if (!string.IsNullOrWhiteSpace(dr.CFNKeyPunch))
                {
                    // Strips every character that is not an ASCII letter or digit, e.g.
                    // "AB-00-123" becomes "AB00123", then uses the cleaned value as display text
                    // and as the lookup key.
                    Regex rgx = new Regex("[^a-zA-Z0-9]");
                    dr.CFNKeyPunch = rgx.Replace(dr.CFNKeyPunch, string.Empty);
                    dr.DisplayText = dr.CFNKeyPunch;
                    link = DocRepository.GetFilteredElements(x => x.ClerkFileNumber == dr.CFNKeyPunch).FirstOrDefault();
                }
                else if (!string.IsNullOrWhiteSpace(dr.BookKeyPunch) &&
                    !string.IsNullOrWhiteSpace(dr.PageKeyPunch))
                {
                    // Display text is book, slash, page, prefixed with the linked document's
                    // BookType when one is found, e.g. "340 / 12" becomes "OR 340 / 12" for a
                    // BookType of "OR".
                    dr.DisplayText = dr.BookKeyPunch + " / " + dr.PageKeyPunch;
                    link = DocRepository.GetFilteredElements(x => x.PageNumber == dr.PageKeyPunch &&
                        x.BookNumber == dr.BookKeyPunch).FirstOrDefault();

                    if (!string.IsNullOrWhiteSpace(link?.BookType))
                    {
                        dr.DisplayText = link.BookType + " " + dr.DisplayText;
                    }
                }

                // -1 marks an unresolved reference, and its display text gets a "- " prefix, e.g.
                // "- 340 / 12"; a row with no usable CFN or book and page also ends up as -1.
                dr.DocumentRefId = link != null ? link.Id : -1;
                if (dr.DocumentRefId == -1) dr.DisplayText = "- " + dr.DisplayText;
            }
        }

        /// <summary>
        /// Document-level fields: the mapping table is searched again by vendor name ignoring case,
        /// and the first match's FieldName names the Document member to set; blank values are
        /// skipped.
        /// </summary>
        private void ProcessIndexAttributeDocument(ExtractDocumentAttribute indexAttribute, Document doc, TypeAccessor typeAccess)
        {
            var indexFieldMapping = IndexFieldMappings.Mappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, indexAttribute.name, StringComparison.CurrentCultureIgnoreCase));
            if (!string.IsNullOrWhiteSpace(indexFieldMapping?.FieldName) &&
                                !string.IsNullOrWhiteSpace(indexAttribute.value))
            {
                SetObjectFieldValue(typeAccess, indexFieldMapping.FieldName, indexAttribute.value, doc);
            }
        }

        /// <summary>
        /// Uses only the text after the last period as the member name, e.g.
        /// "DocumentLegal.ParcelId" sets ParcelId. A name with no period is used whole, since
        /// LastIndexOf returns -1 and the substring then starts at 0 with the full length.
        /// </summary>
        private void SetObjectFieldValue(TypeAccessor typeAccess, string mapTo, string value, object objectToUpdate)
        {
            var lastPeriodPosition = mapTo.LastIndexOf(".");
            var fieldName = mapTo.Substring(lastPeriodPosition + 1, mapTo.Length - lastPeriodPosition - 1);

            typeAccess[objectToUpdate, fieldName] = value;
        }

        /// <summary>
        /// Creates the mapping table on first access and keeps it for this instance.
        /// </summary>
        private Business.Services.Redaction.IndexFieldMappings IndexFieldMappings
        {
            get
            {
                if (_indexFieldMappings == null)
                    _indexFieldMappings = new Business.Services.Redaction.IndexFieldMappings();

                return _indexFieldMappings;
            }
        }

        public IDocumentLegalLookupRepository DocLegalLookupRepository { get; set; }
        public IDocumentTypeRepository DocTypeRepository { get; set; }

        #endregion Public Members

        #region Private Methods - Extract Interaction / Helpers

        /// <summary>
        /// Truth data exists when any name is unverified or was changed during verification
        /// (IndexName blank or different from VerifyName), or when any legal was modified after the
        /// document's IndexDate.
        /// </summary>
        private bool HasTruthData(Document doc)
        {

            return ((doc.DocumentNames
                .Any(x => string.IsNullOrWhiteSpace(x.IndexName) || x.IndexName != x.VerifyName)) ||
            (doc.DocumentLegals
                .Any((x => (x.ModifyDate > doc.IndexDate)))));
        }

        /// <summary>
        /// Builds one attribute per name that has a verified date and was not deleted after
        /// verification, sending VerifyName as the value. Nothing is sent when no DocumentName
        /// mappings exist.
        /// </summary>
        private List<ExtractDocumentAttribute> GetTruthDataNameAttributes(Document doc)
        {
            var attributes = new List<ExtractDocumentAttribute>();
            var nameFields = IndexFieldMappings.GetIndexFieldMappingsForTableName("DocumentName");
            var docNames = doc?.DocumentNames
                               .Where(x => x.VerifiedDate.GetValueOrDefault() > DateTime.MinValue &&
                                                           !x.DeletedAfterVerify)
                               .ToList();
            if (nameFields.Count > 0)
            {
                foreach (var name in docNames)
                {
                    // Any type other than grantor is sent as Grantee, the same split
                    // ProcessIndexAttributeName uses when reading names back.
                    var nameType = name.NameType == (int)Constants.NameType.Grantor ? "Grantor" : "Grantee";
                    var attribute =new ExtractDocumentAttribute()
                    {
                        name = nameType,
                        value = name.VerifyName
                    };

                    attributes.Add(attribute);
                }
            }

            return attributes;
        }

        /// <summary>
        /// Parcel ids go first, one attribute per distinct value. Then every legal becomes a
        /// LegalDescription attribute with value "N/A" and one child per mapped non-blank field;
        /// parcel id is left out of the children because it was already sent.
        /// </summary>
        private List<ExtractDocumentAttribute> GetTruthDataLegalAttributes(Document doc)
        {
            var attributes = new List<ExtractDocumentAttribute>();
            var legals = doc?.DocumentLegals.ToList();
            var legalFields = IndexFieldMappings.GetIndexFieldMappingsForTableName("DocumentLegal");
            var repopulatedLegals = doc?.DocumentLegals
                               .Where(x => !string.IsNullOrWhiteSpace(x.ParcelId)).ToList();

            // Values starting with e or E are sent as ExciseTax instead of ParcelID, e.g. parcel
            // ids "E123", "456" and "456" give ExciseTax "E123" and one ParcelID "456".
            var distinctSearchValues = repopulatedLegals.Select(x => x.ParcelId).Distinct().ToList();
            foreach (var sv in distinctSearchValues)
            {
                var nametoOverride = "ParcelID";
                if (sv.StartsWith("e", StringComparison.CurrentCultureIgnoreCase)) nametoOverride = "ExciseTax";
                var attribute = new ExtractDocumentAttribute()
                {
                    name = nametoOverride,
                    value= sv
                };
                attributes.Add(attribute);
            }
            if (legalFields.Count > 0)
            {
                foreach (var legal in legals)
                {
                    var attrLegal = new ExtractDocumentAttribute()
                    {
                        name = "LegalDescription",
                        value = "N/A",
                        childAttributes = new List<ExtractDocumentAttribute>()
                    };
                    foreach (var legalField in legalFields)
                    {
                        if (!string.IsNullOrWhiteSpace(legalField.FieldName) &&
                            !string.Equals(legalField.FieldName, "parcelid", StringComparison.CurrentCultureIgnoreCase))
                        {
                            var tableAccessor = FastMember.TypeAccessor.Create(typeof(Landmark.Domain.MainModule.Entities.DocumentLegal));
                            // Reads the legal member named by the mapping's FieldName directly,
                            // without the prefix stripping SetObjectFieldValue applies; null
                            // values are skipped through the blank check.
                            var value = tableAccessor[legal, legalField.FieldName]?.ToString();
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                var attrChildLegal = new ExtractDocumentAttribute()
                                {
                                    name = legalField.VendorFieldName,
                                    value = value
                                };
                                attrLegal.childAttributes.Add(attrChildLegal);
                            }
                        }
                    }
                    attributes.Add(attrLegal);
                }
            }

            return attributes;
        }

        /// <summary>
        /// References qualify when verified against a document (VerifyDocumentRefId above zero) and
        /// not deleted after verification. Each non-blank mapped field becomes a flat attribute, so
        /// fields of different references are not grouped together.
        /// </summary>
        private List<ExtractDocumentAttribute> GetTruthDataReferenceAttributes(Document doc)
        {
            var attributes = new List<ExtractDocumentAttribute>();
            var refs = doc?.DocumentReferences
                                    .Where(x => x.VerifyDocumentRefId.GetValueOrDefault() > 0 &&
                                                !x.DeletedAfterVerify.GetValueOrDefault())
                                    .ToList();
            var refFields = IndexFieldMappings.GetIndexFieldMappingsForTableName("DocumentReference");
            if (refFields.Count > 0)
            {
                foreach (var refData in refs)
                {
                    foreach (var refField in refFields)
                    {
                        if (!string.IsNullOrWhiteSpace(refField.FieldName))
                        {
                            var tableAccessor = FastMember.TypeAccessor.Create(typeof(Landmark.Domain.MainModule.Entities.DocumentReference));
                            var value = tableAccessor[refData, refField.FieldName]?.ToString();
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                var attrRef = new ExtractDocumentAttribute()
                                {
                                    name = refField.VendorFieldName,
                                    value = value
                                };
                                attributes.Add(attrRef);
                            }
                        }
                    }
                }
            }

            return attributes;
        }

        /// <summary>
        /// Starts from the same base attributes as the initial submit, read from the stored
        /// document and its type, then appends names, legals and references. RecordDate.Value
        /// throws InvalidOperationException when the document has no record date.
        /// </summary>
        private ExtractDocumentData GetDocumentTruthMetadata(Document doc, Business.Services.Redaction.IndexDataRequest indexDataRequest)
        {
            var data = new ExtractDocumentData
            {
                attributes = new List<ExtractDocumentAttribute>
                {
                    new ExtractDocumentAttribute { name = "DocumentType", value = doc.DocumentType.Description },
                    new ExtractDocumentAttribute { name = "InstrumentNumber", value = doc.ClerkFileNumber },
                    new ExtractDocumentAttribute { name = "DocumentId", value = doc.Id.ToString() },
                    new ExtractDocumentAttribute { name = "DocumentTypeCode", value = doc.DocumentType.Code },
                    new ExtractDocumentAttribute { name = "BookNumber", value = doc.BookNumber },
                    new ExtractDocumentAttribute { name = "ClerkFileNumber", value = doc.ClerkFileNumber },
                    new ExtractDocumentAttribute { name = "RecordDate", value = doc.RecordDate.Value.ToShortDateString() },
                    new ExtractDocumentAttribute { name = "SubmittedByUser", value = indexDataRequest.VerifiedByUserFullName },
                }
            };

            var truthAttrs = new List<ExtractDocumentAttribute>();

            var nameAttrs = GetTruthDataNameAttributes(doc);
            if (nameAttrs.Count > 0) truthAttrs.AddRange(nameAttrs);

            var legalAttrs = GetTruthDataLegalAttributes(doc);
            if (legalAttrs.Count > 0) truthAttrs.AddRange(legalAttrs);

            var refAttr = GetTruthDataReferenceAttributes(doc);
            if (refAttr.Count > 0) truthAttrs.AddRange(refAttr);

            if(truthAttrs.Count > 0) data.attributes.AddRange(truthAttrs);

            return data;
        }

        /// <summary>
        /// True when any attribute is named "data", ignoring case; null data or a null attribute
        /// list give false.
        /// </summary>
        private bool ExtractDataHasRedactions(ExtractDocumentData extractData)
        {
            return extractData?.attributes?.Any(x => String.Equals(x.name, "data", StringComparison.CurrentCultureIgnoreCase)) ?? false;
        }

        /// <summary>
        /// GETs the document's attribute data under the given workflow token; a non-200 reply
        /// throws with the redact key.
        /// </summary>
        private ExtractDocumentData GetExtractDocumentData(ExtractToken extractToken, string extractDocumentId)
        {
            var extractDocumentDataRequest = GetDocumentDataRestRequest(extractToken, extractDocumentId);
            var extractDocumentDataResponse = ExecuteRestRequest<ExtractDocumentData>(extractDocumentDataRequest);

            if (extractDocumentDataResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                throw new Exception("Error retrieving document data from Extract. RedactKey: " +
                    extractDocumentId + ", Error: " + extractDocumentDataResponse.ErrorMessage);
            }

            return extractDocumentDataResponse.Data;
        }

        private ExtractDocumentData GetExtractIndexingData(string extractDocumentId)
        {
            return GetExtractDocumentData(GetExtractTokenForIndexing(), extractDocumentId);
        }

        private ExtractDocumentData GetExtractRedactionData(string extractDocumentId)
        {
            return GetExtractDocumentData(GetExtractTokenForRedaction(), extractDocumentId);
        }

        /// <summary>
        /// Index and redaction status come from separate logins, since each login names one
        /// workflow and each status call uses that login's token.
        /// </summary>
        private ExtractDocumentStatusResult GetExtractIndexAndRedactionStatus(string extractDocumentId)
        {
            var indexStatus = GetExtractStatus(GetExtractTokenForIndexing(), extractDocumentId);
            var redactionStatus = GetExtractStatus(GetExtractTokenForRedaction(), extractDocumentId);

            return new ExtractDocumentStatusResult { IndexStatus = indexStatus, RedactionStatus = redactionStatus };
        }

        /// <summary>
        /// A null token yields NotApplicable without a call; that happens when a login succeeded
        /// but returned no access token. A non-200 reply throws.
        /// </summary>
        private ExtractDocumentStatus GetExtractStatus(ExtractToken extractToken, string extractDocumentId)
        {
            var extractDocumentStatus = ExtractDocumentStatus.NotApplicable;
            if (extractToken != null)
            {
                var extractDocumentStatusRequest = GetStatusRestRequest(extractToken, extractDocumentId);
                var extractDocumentStatusResponse = ExecuteRestRequest<ExtractStatusResponse>(extractDocumentStatusRequest);
                if (extractDocumentStatusResponse.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception("Error retrieving document status from Extract. RedactKey: " +
                        extractDocumentId + ", Error: " + extractDocumentStatusResponse.ErrorMessage);
                }
                extractDocumentStatus = extractDocumentStatusResponse.Data.documentStatus;
            }

            return extractDocumentStatus;
        }

        /// <summary>
        /// Every provider request except login carries the access token as a Bearer Authorization
        /// header.
        /// </summary>
        IRestRequest GetBaseRestRequestWithToken(ExtractToken extractToken, string resource, Method method)
        {
            return new RestRequest(resource, method)
                .AddHeader("Authorization", "Bearer " + extractToken.AccessToken);
        }

        IRestRequest GetSubmitDocumentRestRequest(ExtractToken extractToken, string documentId, string filePath)
        {
            // Multipart POST that attaches the file at filePath under the form field "file".
            var request = GetBaseRestRequestWithToken(extractToken, $"api/Document", Method.POST);
            request.AddFile("file", filePath );
            return request;
        }

        IRestRequest GetSubmitDocumentMetadataRestRequest(ExtractToken extractToken, Business.Services.Redaction.SubmitRequest submitRequest, string extractDocumentId)
        {
            // AddUrlSegment fills the {Id} placeholder in the resource path with the provider id.
            var request = GetBaseRestRequestWithToken(extractToken, "api/Document/{Id}/Data", Method.PUT)
                .AddUrlSegment("Id", extractDocumentId.ToString())
                .AddJsonBody(GetDocumentMetadataFromSubmitRequest(submitRequest));

            return request;
        }

        IRestRequest GetUpdateDocumentMetadataRestRequest(ExtractToken extractToken, Document document, string extractDocumentId, Business.Services.Redaction.IndexDataRequest indexDataRequest)
        {
            var request = GetBaseRestRequestWithToken(extractToken, "api/Document/{Id}/Data", Method.PUT)
                .AddUrlSegment("Id", extractDocumentId.ToString())
                .AddJsonBody(GetDocumentTruthMetadata(document, indexDataRequest));

            return request;
        }

        IRestRequest GetDocumentDataRestRequest(ExtractToken extractToken, string extractDocumentId)
        {
            // The interpolated string's doubled braces produce a literal "{Id}" placeholder, which
            // AddUrlSegment then fills.
            var request = GetBaseRestRequestWithToken(extractToken, $"api/Document/{{Id}}/Data", Method.GET)
                .AddUrlSegment("Id", extractDocumentId);
                
            return request;
        }

        IRestRequest GetDocumentOutputFileRequest(ExtractToken extractToken, string extractDocumentId)
        {
            // The Accept header asks for the output as a TIFF image.
            var request = GetBaseRestRequestWithToken(extractToken, $"api/Document/{{Id}}/OutputFile", Method.GET)
                .AddHeader("Accept", "image/tiff")
                .AddUrlSegment("Id", extractDocumentId);

            return request;
        }

        IRestRequest GetDeleteDocumentRestRequest(ExtractToken extractToken, string extractDocumentId)
        {
            var request = GetBaseRestRequestWithToken(extractToken, $"api/Document/{{Id}}", Method.DELETE)
                .AddUrlSegment("Id", extractDocumentId);

            return request;
        }

        IRestRequest GetStatusRestRequest(ExtractToken extractToken, string extractDocumentId)
        {
            var request = GetBaseRestRequestWithToken(extractToken, $"api/Document/{{Id}}/Status", Method.GET)
                .AddUrlSegment("Id", extractDocumentId);

            return request;
        }

        IRestRequest GetLoginRestRequest(string username, string password, string workflowName)
        {
            // Login carries no token; the body sends the credentials and the workflow name, which
            // the token helpers pass as "Indexing" or "Redaction".
            var request = new RestRequest($"api/Users/Login", Method.POST)
                .AddJsonBody(new
                {
                    username_or_email = username,
                    password = password,
                    workflow = workflowName
                });
            return request;
        }

        IRestResponse ExecuteRestRequest(IRestRequest request)
        {
            // A new RestClient is built on every call against Settings.EndPoint, so Init must have
            // set Settings. RestSharp reports transport failures on the response instead of
            // throwing, so callers see them as a non-OK status.
            return new RestClient(Settings.EndPoint).Execute(request);
        }

        IRestResponse<T> ExecuteRestRequest<T>(IRestRequest request) where T : new()
        {
            return new RestClient(Settings.EndPoint).Execute<T>(request);
        }

        /// <summary>
        /// Only 201 Created counts as success and yields the provider's numeric id. Any other
        /// status throws with the body's error code and message joined by a pipe, either of which
        /// may be empty.
        /// </summary>
        int SubmitExtractDocument(string documentId, string filePath, ExtractToken extractToken)
        {
            int id = 0;
            var submitResult = ExecuteRestRequest<ExtractSubmitDocumentResponse>(GetSubmitDocumentRestRequest(extractToken, documentId, filePath));
            if (submitResult != null && submitResult.StatusCode == System.Net.HttpStatusCode.Created)
            {
                id = submitResult.Data.id;
            }
            else
            {
                throw new Exception("Error submiting document to Extract: " + submitResult?.Data?.error?.code + "|" + submitResult?.Data?.error?.message);
            }

            return id;
        }

        /// <summary>
        /// Base attributes sent right after upload, taken from the submit request; RecordDate is
        /// formatted with the current culture's short date pattern.
        /// </summary>
        ExtractDocumentData GetDocumentMetadataFromSubmitRequest(Business.Services.Redaction.SubmitRequest submitRequest)
        {
            var data = new ExtractDocumentData
            {
                attributes = new List<ExtractDocumentAttribute>
                {
                    new ExtractDocumentAttribute { name = "DocumentType", value = submitRequest.DocumentDescription },
                    new ExtractDocumentAttribute { name = "InstrumentNumber", value = submitRequest.ClerkFileNumber },
                    new ExtractDocumentAttribute { name = "DocumentId", value = submitRequest.DocumentID.ToString() },
                    new ExtractDocumentAttribute { name = "DocumentTypeCode", value = submitRequest.DocumentCode },
                    new ExtractDocumentAttribute { name = "BookNumber", value = submitRequest.BookNumber },
                    new ExtractDocumentAttribute { name = "ClerkFileNumber", value = submitRequest.ClerkFileNumber },
                    new ExtractDocumentAttribute { name = "RecordDate", value = submitRequest.RecordDate.ToShortDateString() },
                    new ExtractDocumentAttribute { name = "SubmittedByUser", value = submitRequest.RecordedByUserFullName },
                }
            };

            return data;
        }

        void SubmitExtractDocumentMetadata(int extractDocumentId, Business.Services.Redaction.SubmitRequest submitRequest, ExtractToken extractToken)
        {
            // Skipped for a non-positive id or a null request. After a one-second pause the
            // metadata is PUT; only 204 No Content counts as success, anything else throws.
            if (extractDocumentId > 0 && submitRequest != null)
            {
                Thread.Sleep(1000);

                var submitMetadataResult = ExecuteRestRequest(GetSubmitDocumentMetadataRestRequest(extractToken, submitRequest, extractDocumentId.ToString()));
                if (submitMetadataResult.StatusCode != System.Net.HttpStatusCode.NoContent)
                {
                    throw new Exception($"Error submitting document metadata to Extract. RedactKey: {extractDocumentId}, Error: {submitMetadataResult.ErrorMessage}");
                }
            }
        }

        void SubmitExtractDocumentTruthMetadata(int extractDocumentId, Document document, ExtractToken extractToken, Business.Services.Redaction.IndexDataRequest indexDataRequest)
        {

            // Same rule as the submit metadata but without the pause: skipped for a non-positive
            // id or a null document, and anything other than 204 No Content throws.
            if (extractDocumentId > 0 && document != null)
            {
                var submitMetadataResult = ExecuteRestRequest(GetUpdateDocumentMetadataRestRequest(extractToken, document, extractDocumentId.ToString(), indexDataRequest));
                if (submitMetadataResult.StatusCode != System.Net.HttpStatusCode.NoContent)
                {
                    throw new Exception($"Error submitting document metadata to Extract. RedactKey: {extractDocumentId}, Error: {submitMetadataResult.ErrorMessage}");
                }
            }
        }

        IRestResponse<ExtractLoginResponse> LoginExtract(string username, string password, string workflowName)
        {
            return ExecuteRestRequest<ExtractLoginResponse>(GetLoginRestRequest(username, password, workflowName));
        }

        ExtractToken GetExtractTokenForIndexing()
        {
            // Both token helpers share the same credentials and differ only in the workflow name
            // sent at login.
            return GetExtractToken(_redactProviderSettings.Username, _redactProviderSettings.Password, "Indexing");
        }

        ExtractToken GetExtractTokenForRedaction()
        {
            return GetExtractToken(_redactProviderSettings.Username, _redactProviderSettings.Password, "Redaction");
        }

        /// <summary>
        /// Tries to log in up to three times, back to back, stopping at the first 200 reply. After
        /// three failures it throws with the body's error code and message when both are present,
        /// else with RestSharp's ErrorMessage.
        /// </summary>
        ExtractToken GetExtractToken(string username, string password, string workflowName)
        {
            ExtractToken extractToken = null;
            int retryCount = 0;
            bool success = false;
            IRestResponse<ExtractLoginResponse> loginResult = null;
            TimeSpan startTime = TimeSpan.MinValue;
            while (!success && retryCount < 3)
            {
                // Time of day captured just before each attempt, so after success it marks the
                // start of the successful login and is stored on the token.
                startTime = DateTime.Now.TimeOfDay;
                loginResult = LoginExtract(username, password, workflowName);
                success = loginResult.StatusCode == System.Net.HttpStatusCode.OK;
                    if (!success) retryCount++;
            }

            var response = loginResult.Data;
            if (success)
            {
                extractToken = GetExtractTokenFromLoginResponse(response, startTime);
            }
            else
            {
                string errorInfo = loginResult.ErrorMessage;
                if (response?.error != null && 
                    !string.IsNullOrWhiteSpace(response?.error?.message) && 
                    !string.IsNullOrWhiteSpace(response?.error?.code))
                {
                    errorInfo = response.error.code + "|" + response.error.message;
                }
                throw new Exception("Unable to login to Extract API: " + errorInfo);
            }

            return extractToken;
        }

        /// <summary>
        /// Returns null when the body is missing or has no access token, even after a 200 reply;
        /// otherwise the token keeps the server's expires_in as Lifespan alongside the start time.
        /// </summary>
        ExtractToken GetExtractTokenFromLoginResponse(ExtractLoginResponse loginResponse, TimeSpan startTime)
        {
            ExtractToken extractToken = null;
            if (loginResponse != null && !String.IsNullOrWhiteSpace(loginResponse.access_token))
            {
                extractToken = new ExtractToken
                {
                    AccessToken = loginResponse.access_token,
                    Lifespan = loginResponse.expires_in,
                    StartTime = startTime
                };
            }

            return extractToken;
        }

        #endregion Private Methods - Extract Interaction / Helpers
    }
}
