/*
 * Builds a Landmark Document from one incoming order document and records an agent's payment on a
 * receipt. CreateDocumentFromBelmeTroData copies header values and applies setting-driven rules
 * for name counts, filing dates and redaction. It then converts names, legals, document links and
 * image pages, validates the images, and fills dynamic fields. It calls
 * ShouldSetCaseNumberFreeTypeFlag and SetDocumentTypeFieldValuesFromDictionary along the way. Both
 * methods read the shared Setting object and the injected repositories and services.
 * ProcessAgentPayment is independent: it turns an outstanding receipt balance into one
 * ReceiptPayment and saves the receipt.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities.Business;
using System.Reflection;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    public partial class BelmeTroService : IBelmeTroService, IInitLandmarkConnection
    {
        /// <summary>
        /// Returns null when belmeTroDocument is null; otherwise returns a fully populated new
        /// Document. docType and agent are dereferenced without checks, so callers must supply
        /// both. The method throws, without returning the partly built document, when any name
        /// lacks a full name or when image validation reports a message. imageList, when non-empty,
        /// replaces the document's own pages, and belmeTroDocIndex is only passed through to image
        /// validation.
        /// </summary>
        private Document CreateDocumentFromBelmeTroData(IBelmeTroDocument belmeTroDocument, IBelmeTroOrder belmeTro, DocumentType docType, Agent agent, IEnumerable<IBelmeTroImagePage> imageList, DocumentImageSaveProps documentSaveProps, int belmeTroDocIndex)
        {
            Document retDoc = null;

            // Create the Document

            if (belmeTroDocument != null)
            {
                retDoc = Document.CreateNew();
                retDoc.Category = docType.Category;              
                retDoc.BelmeTroVendorDocumentId = belmeTroDocument.VendorDocumentId; // Store belmeTros internal ID
                retDoc.RevNumber = belmeTroDocument.Identifier;

                // Notes may appear from the API Document Level, or can be passed from the Service Tool on imports
                if (!string.IsNullOrWhiteSpace(belmeTroDocument.Notes))
                {
                    retDoc.Notes = belmeTroDocument.Notes;
                }

                // DocType must be matched with index import data
                retDoc.DocumentTypeId = docType.Id;
                retDoc.DocType = docType;
                // Names are dropped when auto-removal is on and either the GSCCCA-only switch is
                // off or the agent name, trimmed and lowercased, contains "gsccca". Example: with
                // both switches on, agent "GSCCCA Portal" gets NameCount 0, while agent "County
                // Desk" keeps the source count.
                if (Setting.GetAutoRemoveBelmetroNames() && (!Setting.GSCCCAAutoRemoveBelmetroNames || agent.AgentName.NullSafeTrimToLower().Contains("gsccca")))
                {
                    retDoc.NameCount = 0;
                }
                else
                {
                    retDoc.NameCount = belmeTroDocument.NameCount;
                }
                // The source PageCount is kept unless a non-empty imageList differs in size from
                // the source Images. Example: with 5 source images, an imageList of 3 gives
                // PageCount 3, but an imageList of 5 keeps belmeTroDocument.PageCount.
                retDoc.PageCount = (imageList == null || imageList.Count() == 0 || imageList.Count() == belmeTroDocument.Images.Count) ? belmeTroDocument.PageCount : imageList.Count();
                retDoc.TransferFormPageCount = belmeTroDocument.TransferFormPageCount;
                retDoc.TransferTaxNumber = belmeTroDocument.TransferTaxNumber;
                ProcessConsideration(retDoc, belmeTroDocument);                
                retDoc.AcknowledgementDate = belmeTroDocument.AcknowledgementDate;
                retDoc.FilingDate = belmeTroDocument.FilingDate;
                // A null current time or a null order SubmitDate both become DateTime.MinValue
                // through GetValueOrDefault, so the order's own submit date wins only when it is
                // actually set.
                var submitDate = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
                if (belmeTro.SubmitDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    submitDate = belmeTro.SubmitDate.GetValueOrDefault();
                }
                // The filing date copied above can be overwritten twice, first here and then by
                // the race-to-record rule below. The later rule writes the raw submitDate, so it
                // replaces any work-hours adjustment made here.
                if (Setting.UseFilingDateForSearch)
                {
                    retDoc.FilingDate = submitDate;

                    if (Setting.FilingDateForSearchWorkHours)
                    {
                        // Replaces the raw submit date with the value GetRegularWorkDayAndTime
                        // derives from it.
                        retDoc.FilingDate = GetRegularWorkDayAndTime(submitDate);
                    }
                }
                if (Setting.CanRaceToRecord)
                {
                    // Any rule value other than FilingDate or DateField20 leaves both dates as
                    // they are.
                    switch (Setting.RaceToRecordDateRule)
                    {
                        case RaceToRecordDateEnum.FilingDate:
                            retDoc.FilingDate = submitDate;
                            break;
                        case RaceToRecordDateEnum.DateField20:
                            retDoc.DateField20 = submitDate;
                            break;
                    }
                }

                // Apply Agent Redaction Flags

                if (agent.AutoRedactBelmeTroImages == true)
                {
                    retDoc.RedactStatus = 2; // Suppressed so system will skip trying to redact
                    // The reason text carries the agent's Id and Code so a suppressed document can
                    // be traced back to the agent setting that caused it.
                    retDoc.RedactKey = string.Format("Suppressed from Redaction - Agent Id: {0}, Code: {1} has AutoRedactBelmeTroImages enabled.", agent.Id, agent.Code);
                }

                // Process SSN Numbers
                if (belmeTroDocument.DirectNames.Any(x => !string.IsNullOrWhiteSpace(x.Identifier)) || belmeTroDocument.ReverseNames.Any(x => !string.IsNullOrWhiteSpace(x.Identifier)))
                {
                    // Only identifiers that are not blank are collected. Union removes repeats
                    // across both lists, and the regex then strips every character except digits
                    // and commas. Example: "123-45-6789" on both sides plus "98-7654321" becomes
                    // "123456789,987654321".
                    var direct = belmeTroDocument.DirectNames.Where(x => !string.IsNullOrWhiteSpace(x.Identifier)).Select(x => x.Identifier);
                    var reverse = belmeTroDocument.ReverseNames.Where(x => !string.IsNullOrWhiteSpace(x.Identifier)).Select(x => x.Identifier);
                    var union = direct.Union(reverse);
                    List<string> lstSSN = union.ToList<string>();
                    Regex rgxExcludeAlpha = new Regex("[^0-9,]");
                    retDoc.SSNEIN = rgxExcludeAlpha.Replace(string.Join(",", lstSSN), string.Empty);
                }

                // This test matches the NameCount test above, so names are skipped exactly when
                // NameCount is zeroed.
                if (Setting.GetAutoRemoveBelmetroNames() && (!Setting.GSCCCAAutoRemoveBelmetroNames || agent.AgentName.NullSafeTrimToLower().Contains("gsccca")))
                {
                    // skip names logic
                }
                else
                {
                    WriteToLandmarkLog("Loop through direct names...");
                    DocumentName docName = null;
                    // Each name list is numbered from 1 in source order. The second
                    // ProcessDocumentName argument is 0 for direct names and 1 for reverse names.
                    int direct_DocumentNameOrder = 0;
                    // Process Direct Grantor/Grantee Names if present
                    foreach (IBelmeTroName belmeTroName in belmeTroDocument.DirectNames)
                    {
                        // Names must have a full name, weird things could break our indexing rules
                        if (string.IsNullOrEmpty(belmeTroName.FullName))
                        {
                            var msg = "All document names must have a full name value.";
                            WriteToLandmarkLog(msg);
                            // Throwing here abandons the whole document. Names already processed
                            // are lost with it, because retDoc is never returned.
                            throw new Exception(msg);
                        }

                        direct_DocumentNameOrder++;
                        docName = ProcessDocumentName(belmeTroName, 0, direct_DocumentNameOrder, Setting.GetCommaInNames(), Setting.TrimNamesBetweenComas, Setting.CharactersToRemoveFromNames());
                        retDoc.DocumentNames.Add(docName);
                    }

                    // Process Reverse Grantor/Grantee Names if present
                    WriteToLandmarkLog("Loop through reverse names...");
                    // The counter is reset so reverse names are numbered from 1 independently of
                    // the direct names.
                    direct_DocumentNameOrder = 0;
                    foreach (IBelmeTroName belmeTroName in belmeTroDocument.ReverseNames)
                    {
                        // Names must have a full name, weird things could break our indexing rules
                        if (string.IsNullOrEmpty(belmeTroName.FullName))
                        {
                            var msg = "All document names must have a full name value.";
                            WriteToLandmarkLog(msg);
                            throw new Exception(msg);
                        }

                        direct_DocumentNameOrder++;
                        docName = ProcessDocumentName(belmeTroName, 1, direct_DocumentNameOrder, Setting.GetCommaInNames(), Setting.TrimNamesBetweenComas, Setting.CharactersToRemoveFromNames());
                        retDoc.DocumentNames.Add(docName);
                    }
                }
                WriteToLandmarkLog("Loop through legals...");
                /* Begin Landmark Legal Fields */
                DocumentLegal docLegal = null;
                // A sub id of "1" marks that the doc type places this legal field inside a legal
                // group, meaning LegalGroup is above 0. Otherwise the sub id stays an empty
                // string.
                string CaseNumberSubId = "";
                string ParcelIDSubId = "";
                if (retDoc.DocType != null)
                {
                    foreach (DocumentTypeField fieldDefn in retDoc.DocType.DocumentTypeFields)
                    {
                        // Field names are compared after trimming and lowercasing, so
                        // "DocumentLegal.CaseNumber " also matches.
                        if (fieldDefn.FieldName.NullSafeTrim().ToLower() == "documentlegal.casenumber" && fieldDefn.LegalGroup > 0)
                        {
                            CaseNumberSubId = "1";
                        }

                        if (fieldDefn.FieldName.NullSafeTrim().ToLower() == "documentlegal.parcelid" && fieldDefn.LegalGroup > 0)
                        {
                            ParcelIDSubId = "1";
                        }
                    }
                }

                // These labels are assigned on the Document type itself rather than on retDoc.
                // Each call therefore refreshes them from the current settings before any legal is
                // built.
                Document.SingleLegalFieldLegalLabel = Setting.SingleLegalFieldLegalLabel;
                Document.SingleLegalFieldParcelIdLabel = Setting.SingleLegalFieldParcelIdLabel;
                Document.SingleLegalFieldCaseNumberLabel = Setting.SingleLegalFieldCaseNumberLabel;

                foreach (IBelmeTroLegal belmeTroLegal in belmeTroDocument.Legals)
                {
                    // A single legal with SUBID "1" holding both values is produced only when both
                    // values are present and both fields are grouped. In every other case, two
                    // legals are added. Example: case "CV-1" with an empty parcel id gives one
                    // legal with CaseNumber "CV-1" and another whose ParcelId is empty. Each of
                    // the two carries its own sub id.
                    if (!belmeTroLegal.CaseNumber.IsEmpty() && CaseNumberSubId == "1" && !belmeTroLegal.ParcelId.IsEmpty() && ParcelIDSubId == "1")
                    {
                        //one group of case number and parcel id fields, insert same sub id
                        docLegal = new DocumentLegal();
                        docLegal.CaseNumber = belmeTroLegal.CaseNumber;
                        docLegal.ParcelId = belmeTroLegal.ParcelId;
                        docLegal.SUBID = "1";

                        Document.UpdateDocLegalField(docLegal, this.Setting.EmptyLegalRule);

                        retDoc.DocumentLegals.Add(docLegal);
                    }
                    else
                    {
                        // case number 
                        docLegal = new DocumentLegal();
                        docLegal.CaseNumber = belmeTroLegal.CaseNumber;
                        docLegal.SUBID = CaseNumberSubId;
                        // The case-number legal is flagged free-form when the doc type defines the
                        // optional-mask case number field.
                        if (retDoc.DocType != null && ShouldSetCaseNumberFreeTypeFlag(retDoc.DocType.DocumentTypeFields.ToList()))
                        {
                            docLegal.CaseNumberMaskFreeForm = true;
                        }

                        Document.UpdateDocLegalField(docLegal, this.Setting.EmptyLegalRule);

                        retDoc.DocumentLegals.Add(docLegal);

                        // parcel id
                        docLegal = new DocumentLegal();
                        docLegal.ParcelId = belmeTroLegal.ParcelId;
                        docLegal.SUBID = ParcelIDSubId;

                        Document.UpdateDocLegalField(docLegal, this.Setting.EmptyLegalRule);

                        retDoc.DocumentLegals.Add(docLegal);
                    }
                }
                /* End Landmark Legal Fields */

                /* Begin Landmark DocumentTypeField Fields */
                CopyDocumentTypeFieldDefaults(retDoc.DocumentTypeId, retDoc);
                /* End Landmark DocumentTypeField Fields */

                // Apply any public security override from doc type config.
                if (docType != null && retDoc != null && docType.PublicSecurity > 0)
                {
                    // A null PublicSecurity fails the "> 0" test, so only a positive configured
                    // level overrides the document's security.
                    retDoc.Security = docType.PublicSecurity.GetValueOrDefault();
                    retDoc.OverrideSecurity = true;
                }

                /* Doc Links */
                DocumentReference objDocReference = null;
                // Each link gets fresh objects. The display text is the CFN when one is given,
                // otherwise Book/Page. Example: Book "12", Page "34" with no CFN displays as
                // "12/34".
                IndexDocLinkField docLinkField = new IndexDocLinkField();
                IndexDocLinkField docLinkValidated = new IndexDocLinkField();
                foreach (IBelmeTroDocLink docLinkBelmeTroData in belmeTroDocument.DocLinks)
                {
                    objDocReference = new DocumentReference();
                    docLinkField = new IndexDocLinkField();

                    docLinkField.CFNKeyPunch = docLinkBelmeTroData.CFN;
                    docLinkField.BookKeyPunch = docLinkBelmeTroData.Book;
                    docLinkField.PageKeyPunch = docLinkBelmeTroData.Page;

                    if (docLinkField.CFNKeyPunch.IsEmpty())
                    {
                        docLinkField.DisplayText = docLinkField.BookKeyPunch + "/" + docLinkField.PageKeyPunch;
                    }
                    else
                    {
                        docLinkField.DisplayText = docLinkField.CFNKeyPunch;
                    }

                    // When validation returns a match, its display text, referenced document id,
                    // book and page are used. An empty book or page from the match is backfilled
                    // from the keyed values. When there is no match, the keyed values are stored
                    // as they are.
                    docLinkValidated = _orderService.ValidateDocLink(docLinkField);
                    if (docLinkValidated != null)
                    {
                        objDocReference.DisplayText = docLinkValidated.DisplayText;
                        objDocReference.DocumentRefId = docLinkValidated.RefDocId;
                        objDocReference.BookKeyPunch = docLinkValidated.BookKeyPunch;
                        objDocReference.PageKeyPunch = docLinkValidated.PageKeyPunch;

                        // If the BelmeTroData Document Link did not return this info, let's make sure we can display the reference properly!
                        if (objDocReference.BookKeyPunch.IsEmpty())
                        {
                            objDocReference.BookKeyPunch = docLinkField.BookKeyPunch;
                        }
                        if (objDocReference.PageKeyPunch.IsEmpty())
                        {
                            objDocReference.PageKeyPunch = docLinkField.PageKeyPunch;
                        }
                    }
                    else
                    {
                        objDocReference.DisplayText = docLinkField.DisplayText;
                        objDocReference.DocumentRefId = docLinkField.RefDocId;
                        objDocReference.BookKeyPunch = docLinkField.BookKeyPunch;
                        objDocReference.PageKeyPunch = docLinkField.PageKeyPunch;
                    }

                    retDoc.DocumentReferences.Add(objDocReference);
                }


                // Assign primary/tif image pages from IBelmeTroDocument to our new Landmark Document object
                var images = belmeTroDocument.Images;

                // This mirrors the PageCount rule above: a non-empty imageList takes the place of
                // the document's own images.
                if(imageList != null && imageList.Count() > 0)
                {
                    images = imageList.ToList();
                }

                foreach (var page in images)
                {
                    // Each page is appended using the caller's save properties and the format the
                    // document reports in ImagesSaveFormat.
                    retDoc.AppendPages(page.Image, documentSaveProps, page.ImageType, retDoc.ImagesSaveFormat);                    
                } 

                // Validate Images
                string imgValidationResult = null;
                // Validation runs after every page is appended. Any non-blank message is logged
                // and then thrown, which aborts the document.
                ValidateImages(retDoc, belmeTroDocIndex, images, out imgValidationResult);
                if (!string.IsNullOrWhiteSpace(imgValidationResult))
                {
                    WriteToLandmarkLog(imgValidationResult);
                    throw new Exception(imgValidationResult);
                }

                // Determine if a couny waiver fee applies to this belmeTro order
                retDoc.OrderHasWaivableAgent = agent?.WaivbelmeTroingFees == true;

                /* Begin Landmark's Dynamic Document Fields */
                if (belmeTroDocument.DictDocTypeFieldValues != null && belmeTroDocument.DictDocTypeFieldValues.Count > 0)
                {
                    // The flat dictionary is applied once. Each group dictionary below gets its
                    // own call with groups set to true, so the values of one group end up in one
                    // shared DocumentLegal.
                    SetDocumentTypeFieldValuesFromDictionary(retDoc.DocumentTypeId, retDoc, belmeTroDocument.DictDocTypeFieldValues);
                }

                if (belmeTroDocument.DictDocTypeGroupFieldValues != null && belmeTroDocument.DictDocTypeGroupFieldValues.Count > 0)
                {
                    foreach (var docTypeFieldDict in belmeTroDocument.DictDocTypeGroupFieldValues)
                    {
                        this.SetDocumentTypeFieldValuesFromDictionary(retDoc.DocumentTypeId, retDoc, docTypeFieldDict, true);
                    }
                }
                /* End Landmark's Dynamic Document Fields */
            }

            return retDoc;
        }
        /// <summary>
        /// Returns true only when the list contains a field named
        /// "documentlegal.casenumberoptionalmask", compared case-insensitively. A null or empty
        /// list returns false.
        /// </summary>
        private bool ShouldSetCaseNumberFreeTypeFlag(List<DocumentTypeField> docTypeFields)
        {
            bool returnValue = false;
            if (docTypeFields?.Count > 0)
            {
                returnValue = docTypeFields.Any(x => string.Equals(x.FieldName, "documentlegal.casenumberoptionalmask", StringComparison.CurrentCultureIgnoreCase));
            }
            return returnValue;
        }
        /// <summary>
        /// Sets Document or DocumentLegal properties by reflection, matching each dictionary key to
        /// a property name. When no doc type field matches, the method looks for a value shaped
        /// "templateId^*$*^value". In that case it uses the template's fields and stores only the
        /// value part. Only the first such entry is handled. With groups true, group values share
        /// one DocumentLegal.
        /// </summary>
        private void SetDocumentTypeFieldValuesFromDictionary(long DocTypeId, Document Doc, Dictionary<string, string> docTypeFieldDict, bool groups = false)
        {
            // The key match is exact, so a dictionary key must equal a field name of this doc
            // type. If no key matches, the template fallback below is tried.
            var fields = _documentTypeFieldRepository.GetAll().Where(m => m.DocumentTypeId == DocTypeId && docTypeFieldDict.Keys.Contains(m.FieldName)).ToList();
            long templateId = 0;
            if (fields == null || fields.Count == 0)
            {
                // The loop walks a copy of the pairs so the dictionary value can be rewritten
                // inside it. Example: "42^*$*^Lot 7" sets templateId 42 and leaves "Lot 7" as the
                // stored value. A non-numeric prefix leaves templateId at 0.
                foreach (var p in docTypeFieldDict.ToList())
                {
                    if (p.Value.NullSafeTrim().Contains("^*$*^"))
                    {
                        string[] parts = p.Value.NullSafeTrim().Split(new string[] { "^*$*^" }, StringSplitOptions.None);
                        long.TryParse(parts[0], out templateId);
                        docTypeFieldDict[p.Key] = parts[1];
                        // Only the template field whose name equals that single key is loaded.
                        fields = _documentTypeFieldRepository.GetAll().Where(m => m.DocumentTypeId == templateId && m.FieldName == p.Key).ToList();
                        break;
                    }
                }
            }
            Type t = Doc.GetType();
            Type tp = typeof(DocumentLegal);
            PropertyInfo p1 = null;
            if (fields != null && fields.Count() > 0)
            {
                DocumentLegal oDocLegal = null;
                string legalFieldName = null;

                foreach (var fld in fields)
                {
                    legalFieldName = null;
                    // A field first maps to a Document property of exactly the same name. Template
                    // fields, and names starting with "documentlegal.", fall back to a
                    // DocumentLegal property. Template fields use their full name, while prefixed
                    // names drop everything up to the first dot. Example: "documentlegal.ParcelId"
                    // targets ParcelId.
                    p1 = t.GetProperties().FirstOrDefault(x => x.Name == fld.FieldName);
                    if (p1 == (System.Reflection.PropertyInfo)null)
                    {
                        //if it is a legal field or it is a LandmarkEnterpriseTemplateField
                        if (templateId > 0 || fld.FieldName.StartsWith("documentlegal.", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (templateId > 0)
                            {
                                legalFieldName = fld.FieldName;
                            }
                            else
                            {
                                legalFieldName = fld.FieldName.Substring(fld.FieldName.IndexOf('.') + 1);
                            }

                            p1 = tp.GetProperties().FirstOrDefault(x => x.Name == legalFieldName);
                            // Without groups, every legal field starts its own DocumentLegal. With
                            // groups, the first legal field creates the instance and later fields
                            // fill the same one.
                            if (!groups || oDocLegal == null)
                            {
                                oDocLegal = new DocumentLegal();
                                oDocLegal.SUBID = groups || fld.LegalGroup > 0 ? "1" : null;
                                oDocLegal.TemplateId = templateId;

                                if (!groups && string.Equals(fld.FieldName, "documentlegal.casenumberoptionalmask", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    oDocLegal.CaseNumberMaskFreeForm = true;
                                }
                            }
                        }
                    }

                    // A field that matches neither a Document nor a DocumentLegal property is
                    // skipped.
                    if (p1 != (System.Reflection.PropertyInfo)null)
                    {
                        try
                        {
                            PropertyInfo pi = null; 

                            object obj = null;
                            var strVal = docTypeFieldDict[fld.FieldName];
                            DocumentLegal oDocLegalBak = null;
                            string[] splitResult = new string[] { } ;//some group data has unit data combined into one field, this splits the combined data back
                            // Combined values split into one new DocumentLegal per part, and empty
                            // parts are dropped. Example: "A^$!$^B" produces two legals, one
                            // holding "A" and one holding "B".
                            if (strVal.Contains("^$!$^"))
                            {
                                splitResult = strVal.Split(new string[] { "^$!$^" }, StringSplitOptions.RemoveEmptyEntries);
                                oDocLegalBak = oDocLegal;
                            }
                            else
                            {
                                splitResult = new string[] { strVal };
                            }

                            foreach(var valuePart in splitResult)
                            {
                                if (oDocLegalBak != null)
                                {
                                    oDocLegal = new DocumentLegal();
                                    oDocLegal.SUBID = groups || fld.LegalGroup > 0 ? "1" : null;
                                    oDocLegal.TemplateId = templateId;

                                    if (!groups && string.Equals(fld.FieldName, "documentlegal.casenumberoptionalmask", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        oDocLegal.CaseNumberMaskFreeForm = true;
                                    }
                                }

                                if (!string.IsNullOrEmpty(legalFieldName))
                                {
                                    pi = tp.GetProperty(legalFieldName);
                                    obj = oDocLegal;
                                }
                                else
                                {
                                    pi = t.GetProperty(fld.FieldName);
                                    obj = Doc;
                                }

                                // The conversion is chosen from the matched property's type. Any
                                // type not listed below is left unset.
                                if (p1.PropertyType == typeof(string))
                                {
                                    pi.SetValue(obj, Convert.ChangeType(valuePart, pi.PropertyType), null);
                                }
                                else if (p1.PropertyType == typeof(bool) || p1.PropertyType == typeof(bool?))
                                {
                                    string str = valuePart;
                                    // "0", anything starting with "f" or "F", and empty text all
                                    // become false. Anything else becomes true. Example: "1",
                                    // "Yes" and "No" all set true.
                                    if (str == "0" || str.ToLower().StartsWith("f") || string.IsNullOrEmpty(str))
                                    {
                                        str = "False";
                                    }
                                    else
                                    {
                                        str = "True";
                                    }
                                    pi.SetValue(obj, Convert.ChangeType(str, TypeCode.Boolean), null);
                                }
                                else if (p1.PropertyType == typeof(int) || p1.PropertyType == typeof(int?))
                                {
                                    // Text that is not an integer makes ChangeType throw. The
                                    // empty catch below then skips the remaining parts of this
                                    // field.
                                    pi.SetValue(obj, Convert.ChangeType(valuePart.Trim(), TypeCode.Int32), null);
                                }
                                else if (p1.PropertyType == typeof(decimal) || p1.PropertyType == typeof(decimal?))
                                {
                                    decimal dc;
                                    // Unparsable text leaves dc at 0, so the property is set to 0.
                                    decimal.TryParse(valuePart, out dc);

                                    pi.SetValue(obj, Convert.ChangeType(dc, TypeCode.Decimal), null);
                                }
                                else if (p1.PropertyType == typeof(DateTime) || p1.PropertyType == typeof(DateTime?))
                                {
                                    DateTime dt;
                                    DateTime.TryParse(valuePart, out dt);

                                    // Unparsable text leaves dt at MinValue, so the property keeps
                                    // its current value.
                                    if (dt != DateTime.MinValue)
                                    {
                                        pi.SetValue(obj, Convert.ChangeType(dt, TypeCode.DateTime), null);
                                    }
                                }

                                // Contains prevents the same legal from being added twice when
                                // several grouped fields fill one instance.
                                if (oDocLegal != null && !Doc.DocumentLegals.Contains(oDocLegal))
                                {
                                    Doc.DocumentLegals.Add(oDocLegal);
                                    // Outside groups, clearing the reference after adding it
                                    // makes the next field start a new legal. The legal is added
                                    // immediately, before its other fields are set.
                                    if (!groups)
                                    {
                                        oDocLegal = null;
                                    }
                                }
                            }
                            
                        }
                        catch (Exception)
                        {
                        }

                        // This also covers a legal that was created but not added because an
                        // exception occurred before the add above.
                        if (oDocLegal != null && !Doc.DocumentLegals.Contains(oDocLegal))
                        {
                            Doc.DocumentLegals.Add(oDocLegal);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs only when the receipt has a positive balance. The whole balance is booked as one
        /// payment, and the receipt is saved only when a matching PaymentType exists.
        /// </summary>
        private void ProcessAgentPayment(ReceiptPostParams item, IBelmeTroOrder belmetro, Agent agent)
        {
            if (item.Balance() > 0)
            {
                //use belmetro.Payments[0].PaymentType to check what payment type the agent submitted
                string sPmtType = null;
                // Only the first submitted payment's type is consulted.
                if (belmetro.Payments != null && belmetro.Payments.Count() > 0)
                {
                    sPmtType = belmetro.Payments[0].PaymentType;
                }

                if (string.IsNullOrEmpty(sPmtType))
                {
                    // Without a submitted type, "BELMETROACH" is the default. The agent's
                    // configured payment type can change it to "ESCROW" or "WEB". An unknown or
                    // null setting keeps the default.
                    sPmtType = "BELMETROACH";
                    if (agent != null)
                    {
                        switch (agent.BelmeTroPaymentType ?? 0)
                        {
                            case (int)BelmeTroPayment.BelmeTro:
                                sPmtType = "ESCROW";
                                break;

                            case (int)BelmeTroPayment.WEB:
                                sPmtType = "WEB";
                                break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(sPmtType))
                {
                    sPmtType = sPmtType.ToUpper();
                    // "WEB" means the agent pays separately, so no payment is recorded and the
                    // receipt is not saved.
                    if (string.Equals(sPmtType, "WEB", StringComparison.CurrentCultureIgnoreCase))
                    {
                        WriteToLandmarkLog("Agent is configured for separate payments from Landmark Web. Suppressing payment processing.");
                        return;
                    }
                    // The payment type is matched on its ProgramControl value, trimmed and
                    // uppercased, against the uppercased type name.
                    PaymentType ptype = this._paymentTypeRepository.GetAll().Where(t => t.ProgramControl.NullSafeTrim().ToUpper() == sPmtType).FirstOrDefault();
                    if (ptype != null)
                    {
                        ReceiptPayment pmt = ReceiptPayment.CreateNew();
                        pmt.Payor = (item.Order != null ? item.Order.ContactName : null);
                        pmt.PaymentTypeId = ptype.Id;
                        pmt.GLNumberId = ptype.GLNumberId;
                        pmt.PaymentAmount = item.Balance();
                        item.Receipt.ReceiptPayments.Add(pmt);
                        // Seq is assigned after the add, so it is 1-based. Example: the first
                        // payment on an empty receipt gets Seq 1.
                        pmt.Seq = item.Receipt.ReceiptPayments.Count;
                        _orderService.SaveReceipt(item.Receipt);
                    }
                    else
                    {
                        // When no matching type exists, the method only logs, and the balance
                        // stays unpaid.
                        WriteToLandmarkLog("Unable to locate PaymentType for ProgramControl value: " + sPmtType);
                    }
                }
            }
        }
    }
}
