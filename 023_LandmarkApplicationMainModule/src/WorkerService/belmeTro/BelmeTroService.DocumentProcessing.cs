/*
 * Decides whether documents can be recorded or auto-posted, and turns one incoming BelmeTro
 * document into one or more recorded documents. CanRecordDoc reads required fields by reflection
 * from the cached AllDocFields list, and CanBelmeTroAutoPost matches a type ID against a
 * comma-separated setting. ProcessBelmeTroDocument resolves the document type and groups the image
 * pages, one group per output document. When transfer-tax pages arrive for a type that does not
 * allow transfer forms, it moves them into separate misc documents whose type comes from
 * GetMiscDocType and then GetBelmeTroDefaultMiscDocumentType. ProcessExiseTaxParcelAndJurisdiction
 * fills legal rows from an assessor parcel lookup.
 */
using AutoMapper;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using Newtonsoft.Json;
using FENRIZA.Domain.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.ServiceModel;
using System.Transactions;
using IsolationLevel = System.Transactions.IsolationLevel;
using File = System.IO.File;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    public partial class BelmeTroService : IBelmeTroService, IInitLandmarkConnection
    {
        #region RECORDING

        /// <summary>
        /// Collects the prompt of every field flagged RequiredForRecording for this document type
        /// that is empty, logs them together with the order ID, and returns false if any were
        /// found.
        /// </summary>
        private bool CanRecordDoc(Document doc)
        {
            //check missing required for recording           
            var requiredFields = AllDocFields?.Where(x => x.DocumentTypeId == doc.DocumentTypeId && x.RequiredForRecording);
            Type objDocType = doc.GetType();
            string errors = "";
            foreach (var field in requiredFields)
            {
                // GetProperty is case-sensitive and matches only direct properties, so a dotted
                // name such as a legal field returns null and that field is not checked.
                PropertyInfo prop = objDocType.GetProperty(field.FieldName);
                if (prop != null)
                {
                    var val = prop.GetValue(doc, null);
                    // Whitespace counts as missing, because the value is trimmed before its length
                    // is tested; a value of "  " fails the check.
                    if (val == null || val?.ToString().Trim().Length == 0)
                        errors += $"{field.Prompt} in {doc.DocType.Description} is required.  ";
                }
            }

            if (errors.IsEmpty() == false)
            {
                WriteToLandmarkLog($"Cannot Auto BelmeTro Transaction: {doc.OrderId.ToString()} Required Fields Missing: {errors}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty DocTypeIDsToAutoBelmeTro setting means no document type is ever auto-posted.
        /// </summary>
        private bool CanBelmeTroAutoPost(DocumentType dt)
        {
            string docTypes = (Setting.DocTypeIDsToAutoBelmeTro);
            if (docTypes.IsEmpty())
                return false;
            else
            {
                // Commas are added at both ends so that only whole IDs match. For example, "3, 12"
                // becomes ",3,12,". ID 1 searches for ",1," and does not match, while ID 12
                // matches ",12,".
                docTypes = "," + docTypes.Replace(" ", "") + ",";
                return docTypes.Contains("," + dt.Id.ToString().NullSafeTrim() + ",");
            }
        }

        #region PROPERTIES
        /// <summary>
        /// Loads the fields of every document type once on first access and keeps them in the
        /// backing field for the life of this instance, so later repository changes are not seen.
        /// </summary>
        public List<DocumentTypeField> AllDocFields
        {
            get
            {
                if (_allDocFields == null)
                {
                    _allDocFields = _documentTypeFieldRepository.GetAll().ToList();
                }
                return _allDocFields;
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Acts only when the type's ProgramControl is "excisetax" (any case) and both the parcel
        /// ID and jurisdiction fields exist with a positive LegalGroup. Lookup errors and unknown
        /// parcels are only logged and the document is left unchanged; nothing is thrown.
        /// </summary>
        private void ProcessExiseTaxParcelAndJurisdiction(Document doc)
        {
            if (string.Equals(doc.DocType?.ProgramControl, "excisetax", StringComparison.CurrentCultureIgnoreCase))
            {
                // These two lookups query the repository directly, not the cached AllDocFields
                // list.
                var parcelIdField = _documentTypeFieldRepository.GetAll().FirstOrDefault(m => m.DocumentTypeId == doc.DocumentTypeId && string.Equals(m.FieldName, "documentlegal.parcelidj", StringComparison.CurrentCultureIgnoreCase));
                var jurisdictionField = _documentTypeFieldRepository.GetAll().FirstOrDefault(m => m.DocumentTypeId == doc.DocumentTypeId && string.Equals(m.FieldName, "documentlegal.jurisdiction", StringComparison.CurrentCultureIgnoreCase));
                if (parcelIdField != null && jurisdictionField != null)
                {
                    if (parcelIdField.LegalGroup.GetValueOrDefault() > 0)
                    {
                        if (jurisdictionField.LegalGroup.GetValueOrDefault() > 0)
                        {
                            // Only legal rows whose SUBID is exactly "1" are looked up. ToList
                            // takes a snapshot before any rows are changed.
                            foreach (var legal in doc.DocumentLegals.Where(x => string.Equals(x.SUBID, "1", StringComparison.CurrentCultureIgnoreCase)).ToList())
                            {
                                if (!string.IsNullOrWhiteSpace(legal.ParcelIdJ))
                                {
                                    // A missing AcknowledgementDate is sent as DateTime's default
                                    // value.
                                    var lookupResult = DoAssessorParcelLookup(new ParcelLookupRequest() { ParcelId = legal.ParcelIdJ, SaleDate = doc.AcknowledgementDate.GetValueOrDefault() });
                                    if (lookupResult != null)
                                    {
                                        if (lookupResult.HasError)
                                        {
                                            var error = string.Join(Environment.NewLine, lookupResult.Errors);
                                            WriteToLandmarkLog(error);
                                        }
                                        if (lookupResult.ParcelNotFound)
                                        {
                                            WriteToLandmarkLog($"Assessor Parcel Lookup did not find parcel: {legal.ParcelIdJ}");
                                        }
                                        else if (!lookupResult.ParcelNotFound && !lookupResult.HasError)
                                        {
                                            if (!string.IsNullOrWhiteSpace(lookupResult.Jurisdiction))
                                            {
                                                // Matches the returned jurisdiction name to a
                                                // description, ignoring case, and stores that
                                                // entry's Code. If no entry matches, the legal row
                                                // keeps its current Jurisdiction.
                                                var jurisdictionData = _jurisdictionRepository.GetFilteredElements(x => x.Description.ToLower() == lookupResult.Jurisdiction.ToLower()).FirstOrDefault();
                                                if (jurisdictionData != null)
                                                {
                                                    legal.Jurisdiction = jurisdictionData.Code;
                                                }
                                            }
                                            // A zero or negative assessed value leaves the
                                            // existing SalePrice in place.
                                            if (lookupResult.AssessedValue > 0)
                                            {
                                                legal.SalePrice = lookupResult.AssessedValue;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Returns the misc documents first, then the main documents. A null input gives an empty
        /// list, and an unknown type code is logged and then thrown.
        /// </summary>
        private IEnumerable<Document> ProcessBelmeTroDocument(IBelmeTroDocument belmeTroDocument, IBelmeTroOrder belmeTro, Agent agent, DocumentImageSaveProps documentSaveProps, int belmeTroDocIndex)
        {
            List<Document> recordedDocs = new List<Document>();
            if (belmeTroDocument != null)
            {
                var eRecDocType = GetBelmeTroDocumentTypeForCodeAndAgentId(belmeTroDocument.DocType, agent.Id);
                var docType = GetDocumentTypeFromBelmeTroDocumentTypeOrCode(eRecDocType, belmeTroDocument.DocType);
                if (docType != null)
                {
                    List<List<IBelmeTroImagePage>> images = null;
                    // In single-page mode every page becomes its own group, so 3 pages give 3
                    // documents. Otherwise all pages form one group and one document.
                    if (eRecDocType?.SinglePagePerDocument == true)
                    {
                        images = belmeTroDocument.Images.Select(x => new List<IBelmeTroImagePage>() { x }).ToList();
                    }
                    else
                    {
                        images = new List<List<IBelmeTroImagePage>>() { belmeTroDocument.Images.ToList() };
                    }
                    bool hasTransferTax = images.Any(x => x.Any(y => y.ImageType == DocumentImageType.TransferTax));
                    DocumentType miscDocType = GetBelmeTroDefaultMiscDocumentType(GetMiscDocType(belmeTroDocument));
                    if (hasTransferTax)
                    {
                        // If the type allows transfer forms, or no misc type can be resolved, the
                        // transfer-tax pages stay in the main documents unchanged.
                        if (docType.AllowTransferForm != true)
                        {
                            //do transfer tax
                            if (miscDocType != null) //make sure can create misc
                            {
                                // Copies the transfer-tax pages of each group into new pages
                                // retyped as Main. For example, a group [Main, TransferTax, Main]
                                // gives the misc group [page 2] and leaves [page 1, page 3] for
                                // the main document.
                                var miscImages = images.Select(x => x.Where(x1 => x1.ImageType == DocumentImageType.TransferTax).Select(y => (IBelmeTroImagePage)new BelmeTroImagePage() { Image = y.Image, Extenstion = y.Extenstion, ImageType = DocumentImageType.Main, SequenceNumber = y.SequenceNumber }).ToList()).ToList();
                                miscImages.RemoveAll(x => x.Count == 0);
                                // Keeps only pages of type Main, so any other page type is dropped
                                // from the main documents too. Groups left empty are then removed,
                                // so no document is created without pages.
                                images = images.Select(x => x.Select(y => y).Where(z => z.ImageType == DocumentImageType.Main).ToList()).ToList();
                                images.RemoveAll(x => x.Count == 0);
                                var recordedMiscDocs = CreateMiscDocumentsFromImageLists(miscImages, documentSaveProps, miscDocType, belmeTroDocument);
                                if (recordedMiscDocs.Count > 0)
                                    recordedDocs.AddRange(recordedMiscDocs);
                            }
                        }
                    }
                    // Every remaining group becomes a separate document, and each one gets the
                    // same belmeTroDocIndex.
                    foreach (var imageList in images)
                    {
                        var newDoc = CreateDocumentFromBelmeTroData(belmeTroDocument, belmeTro, docType, agent, imageList, documentSaveProps, belmeTroDocIndex);
                        recordedDocs.Add(newDoc);
                    }
                }
                else
                {
                    string error = $"Invalid document type code: {belmeTroDocument.DocType}";
                    WriteToLandmarkLog(error);
                    throw new Exception(error);
                }
            }
            return recordedDocs;
        }
        
        /// <summary>
        /// Returns the trimmed value of the first entry whose trimmed key is "miscdoctype" in any
        /// case, or an empty string if there is none.
        /// </summary>
        private string GetMiscDocType(IBelmeTroDocument belmeTroDocument)
        {
            if (belmeTroDocument.DictDocTypeFieldValues != null && belmeTroDocument.DictDocTypeFieldValues.Count > 0)
            {
                foreach (KeyValuePair<string,string> kvp in belmeTroDocument.DictDocTypeFieldValues)
                {
                    if(kvp.Key.NullSafeTrimToLower() == "miscdoctype")
                    {
                        return kvp.Value.NullSafeTrim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Tries the requested code first, then falls back to the BelmeTroDefaultMiscDocumentType
        /// setting if that code has no active type. Returns null when neither resolves to an active
        /// type.
        /// </summary>
        private DocumentType GetBelmeTroDefaultMiscDocumentType(string miscDocType = "")
        {
            DocumentType result = null;
            string defaultDocTypeCode = miscDocType;
            if(miscDocType.IsEmpty())
            {
                defaultDocTypeCode = Setting.BelmeTroDefaultMiscDocumentType;
            }
            if (!string.IsNullOrWhiteSpace(defaultDocTypeCode))
            {
                result = DocumentTypes.FirstOrDefault(x => x.Active.GetValueOrDefault() && string.Equals(x.Code, defaultDocTypeCode, StringComparison.CurrentCultureIgnoreCase));
            }

            // This second attempt runs only when a specific code was given and did not resolve.
            // For example, if "ABC" is inactive and the setting is "MISC", the MISC type is
            // returned. When no code was given, the setting was already tried above and is not
            // repeated.
            if (result is null && !miscDocType.IsEmpty())
            {
                defaultDocTypeCode = Setting.BelmeTroDefaultMiscDocumentType;
                if (!string.IsNullOrWhiteSpace(defaultDocTypeCode))
                {
                    result = DocumentTypes.FirstOrDefault(x => x.Active.GetValueOrDefault() && string.Equals(x.Code, defaultDocTypeCode, StringComparison.CurrentCultureIgnoreCase));
                }
            }
            return result;
        }

        private List<Document> CreateMiscDocumentsFromImageLists(List<List<IBelmeTroImagePage>> imageLists, DocumentImageSaveProps documentSaveProps, DocumentType docType, IBelmeTroDocument belmeTroDocument)
        {
            List<Document> recordedMiscDocs = new List<Document>();
            // Groups with no pages are skipped, so the result holds no nulls and keeps the order
            // of the input.
            foreach(var imageList in imageLists)
            {
                if(imageList.Count > 0)
                {
                    var newMiscDoc = CreateMiscDocumentFromImageList(imageList, documentSaveProps, docType, belmeTroDocument);
                    recordedMiscDocs.Add(newMiscDoc);
                }
            }
            return recordedMiscDocs;
        }

        private Document CreateMiscDocumentFromImageList(List<IBelmeTroImagePage> imageList, DocumentImageSaveProps documentSaveProps, DocumentType docType, IBelmeTroDocument belmeTroDocument)
        {
            Document newMiscDoc = null;
            if (imageList.Count > 0)
            {
                newMiscDoc = Document.CreateNew();
                // PageCount is set from the number of pages in the list, and each page is then
                // appended with its own image type.
                newMiscDoc.Category = 1;
                newMiscDoc.DocumentTypeId = docType.Id;
                newMiscDoc.DocType = docType;
                newMiscDoc.PageCount = imageList.Count;
                foreach (var img in imageList)
                {
                    newMiscDoc.AppendPages(img.Image, documentSaveProps, img.ImageType, newMiscDoc.ImagesSaveFormat);
                }
                if (belmeTroDocument.DictDocTypeFieldValues != null && belmeTroDocument.DictDocTypeFieldValues.Count > 0)
                {
                    Dictionary<string, string> docFields = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, string> kvp in belmeTroDocument.DictDocTypeFieldValues)
                    {
                        // Keeps only keys beginning with "misc" and strips those four characters,
                        // so "miscGrantor" becomes "Grantor". The "miscdoctype" key also passes
                        // and becomes "doctype".
                        if (kvp.Key.NullSafeTrimToLower().StartsWith("misc") && kvp.Key.Length > 4)
                        {
                            // The prefix is tested case-insensitively, so "miscName" and
                            // "MISCName" both become "Name", and the second Add throws.
                            docFields.Add(kvp.Key.Substring(4), kvp.Value);
                        }
                    }
                    if (docFields.Count > 0)
                    {
                        //NOTE: Misc document types DO NOT have legal info
                        SetDocumentTypeFieldValuesFromDictionary(newMiscDoc.DocumentTypeId, newMiscDoc, docFields, false);
                    }
                }
                if (belmeTroDocument.DictDocTypeGroupFieldValues != null && belmeTroDocument.DictDocTypeGroupFieldValues.Count > 0)
                {
                    // Each group is applied on its own with the last argument true, unlike the
                    // top-level fields, which pass false.
                    foreach (var group in belmeTroDocument.DictDocTypeGroupFieldValues)
                    {
                        Dictionary<string, string> docFields = new Dictionary<string, string>();
                        foreach (KeyValuePair<string, string> kvp in group)
                        {
                            if (kvp.Key.NullSafeTrimToLower().StartsWith("misc") && kvp.Key.Length > 4)
                            {
                                docFields.Add(kvp.Key.Substring(4), kvp.Value);
                            }
                        }
                        if (docFields.Count > 0)
                        {
                            SetDocumentTypeFieldValuesFromDictionary(newMiscDoc.DocumentTypeId, newMiscDoc, docFields, true);
                        }
                    }
                }
            }
            // Returns null only for an empty page list; the caller filters empty lists out first.
            return newMiscDoc;
        }
        #endregion
    }
}
