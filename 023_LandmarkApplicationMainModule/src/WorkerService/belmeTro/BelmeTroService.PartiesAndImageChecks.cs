/*
 * Copies belmeTro order data into Landmark orders and documents, and checks the images that come
 * with them. Return-party values and document type defaults are written onto Document properties
 * by reflection. Prepared parties become submitter fields and participants on the order, and the
 * two consideration amounts are routed by field mappings. ValidateImages runs the DPI, size and
 * colour checks in turn and joins their messages. Fee work first fills the lookup lists held on
 * FeeCalculation from the repositories, and PT-61 lookups first call InitBelmeTroProviderItems.
 */
using FENRIZA.Domain.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Transactions;
using System.Windows;
using System.Windows.Media;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.Entities.ExtensionMethods;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Infrastructure.CrossCutting.Annotate;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using CrystalDecisions.Shared;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    public partial class BelmeTroService : IBelmeTroService, IInitLandmarkConnection
    {
        #region Funcs and Properties
        /// <summary>
        /// Copies return-party values onto document properties. The doc type's BelmeTroMapping (for
        /// example "returncity") selects the IBelmeTroName property, and FieldName names the
        /// Document property. Blank source values never overwrite, and unknown mappings or missing
        /// properties are skipped.
        /// </summary>
        private void ProcessReturnPartyForDocument(Document document, IBelmeTroName returnParty) {
            if (document != null && returnParty != null) {
                //Select the document type fields to process return name, address, etc
                var docTypeFields = document.DocType.DocumentTypeFields
                    .Where(x => !string.IsNullOrWhiteSpace(x.BelmeTroMapping)
                        && x.BelmeTroMapping.ToLower().StartsWith("return")
                        && !string.IsNullOrWhiteSpace(x.FieldName))
                    .ToList();
                foreach (var docField in docTypeFields) {
                    // A "return..." mapping that no case below lists, such as "returncountry",
                    // leaves this empty, so the blank check below skips the field.
                    var fieldName = "";
                    //Determine the return party property for the mapping
                    switch (docField.BelmeTroMapping.ToLower()) {
                        case "returnname":
                            fieldName = "FullName";
                            break;
                        case "returnaddress1":
                            fieldName = "Address1";
                            break;
                        case "returnaddress2":
                            fieldName = "Address2";
                            break;
                        case "returncity":
                            fieldName = "City";
                            break;
                        case "returnstate":
                            fieldName = "State";
                            break;
                        case "returnzip":
                            fieldName = "Zip";
                            break;
                        case "returnphone":
                            fieldName = "Phone";
                            break;
                    }
                    if (!string.IsNullOrWhiteSpace(fieldName)) {
                        //Determine if the IBelmeTroName type have a returnparty field with the fieldname
                        var belmetroField = returnParty.GetType().GetProperty(fieldName);
                        if (belmetroField != null) {
                            // A null property value becomes an empty string here and is then
                            // skipped, so an existing document value is kept.
                            var valueFrom = Convert.ToString(belmetroField.GetValue(returnParty));
                            if (!string.IsNullOrWhiteSpace(valueFrom)) {
                                //assign the valueFrom to the documenttype field
                                var docField1 = document.GetType().GetProperty(docField.FieldName);
                                if (docField1 != null) {
                                    // The Document property must accept a string, because
                                    // valueFrom is always passed as a string whatever the
                                    // property's type.
                                    docField1.SetValue(document, valueFrom, null);
                                }
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Copies submitter details from the prepared parties onto the order and adds one
        /// BelmeTroParticipant per distinct ParticipantId for the submitter, trusted-user and
        /// self-filer roles.
        /// </summary>
        private void ProcessValidatedPrepareParties(Order order, IBelmeTroOrder belmetro) {
            var parties = belmetro.PreparedParties.Where(x => x.Validated);
            // With auto-validation off, every prepared party is processed whatever its Validated
            // flag; with it on, only validated parties are.
            if (!Setting.GSCCCAAutoValidateParticipants) {
                parties = belmetro.PreparedParties.ToList();
            }

            if (parties != null && parties.Count() > 0) {
                foreach (var p in parties) {
                    //if the description is orig-submitter, use the participants as information for submitter
                    if (string.Equals(p.Description, "orig_submitter", StringComparison.CurrentCultureIgnoreCase)) {
                        order.SubmitterID = p.ParticipantId;
                        order.SubmitterCompanyName = p.CompanyName;
                        order.SubmitterContactName = p.FullName;
                    }
                    // A plain submitter only fills the submitter fields while SubmitterID is still
                    // null or empty, so the first submitter wins over later ones.
                    if (string.Equals(p.Description, "submitter", StringComparison.CurrentCultureIgnoreCase) &&
                        string.IsNullOrEmpty(order.SubmitterID)) {
                        order.SubmitterID = p.ParticipantId;
                        order.SubmitterCompanyName = p.CompanyName;
                        order.SubmitterContactName = p.FullName;
                    }
                    // Both the underscore and the space spelling of each role are accepted,
                    // compared case-insensitively.
                    if (string.Equals(p.Description, "submitter", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(p.Description, "trusted_user", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(p.Description, "trusted user", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(p.Description, "self_filer", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(p.Description, "self filer", StringComparison.CurrentCultureIgnoreCase)) {
                        // Participants are keyed by ParticipantId, so a second party with the same
                        // id only adds its vendor document to the existing participant.
                        if (!order.BelmeTroParticipants.Any(x => string.Equals(x.ReferenceNumber, p.ParticipantId, StringComparison.CurrentCultureIgnoreCase))) {
                            // VenderDocumentIds holds "vendorDocId|sequence" entries; for example
                            // vendor document D1 at sequence 2 starts the list as "D1|2".
                            var participant = new BelmeTroParticipant {
                                ContactName = p.FullName,
                                CompanyName = p.CompanyName,
                                ReferenceNumber = p.ParticipantId,
                                OrderId = order.Id,
                                BelmeTroId = belmetro.belmeTroId,
                                ParticipationStatus = p.ParticipationStatus,
                                ParticipantType = p.ParticipantType,
                                VenderDocumentIds = p.VendorDocumentId + "|" + p.Sequence,
                                EffectiveDate = p.EffectiveDate
                            };
                            // DateTime.MinValue means no validation date, so LastValidatedDate is
                            // only set for a real date.
                            if (p.LastValidatedDate > DateTime.MinValue) {
                                participant.LastValidatedDate = p.LastValidatedDate;
                            }
                            // An unset effective date is stored as null rather than as
                            // DateTime.MinValue.
                            if (participant.EffectiveDate == DateTime.MinValue) {
                                participant.EffectiveDate = null;
                            }
                            order.BelmeTroParticipants.Add(participant);
                        }
                        else {
                            var orderParticipant = order.BelmeTroParticipants.FirstOrDefault(t => t.ReferenceNumber.NullSafeTrimToLower() == p.ParticipantId.NullSafeTrimToLower());
                            // The existing list gets a leading comma and the search is for ",id,",
                            // so only a whole comma-separated entry matches. A new id is appended
                            // as ",D2|3", for example.
                            if (!("," + orderParticipant.ListOfVenderDocIds).Contains("," + p.VendorDocumentId.NullSafeTrimToLower() + ","))
                                orderParticipant.VenderDocumentIds = orderParticipant.VenderDocumentIds + "," + p.VendorDocumentId.NullSafeTrim() + "|" + p.Sequence;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills document properties that look empty with the default from each field of the given
        /// document type. Properties are matched by exact, case-sensitive FieldName. What counts as
        /// empty depends on the property type, and a failure on one field skips only that field.
        /// </summary>
        private void CopyDocumentTypeFieldDefaults(long DocTypeId, Document Doc) {
            //Copying defaults for fields in a document that don't have them yet
            var docTypeFields = _documentTypeFieldRepository.GetAll().Where(x => x.DocumentTypeId == DocTypeId).ToList();
            foreach (DocumentTypeField dtf in docTypeFields) {
                var t = Doc.GetType();

                PropertyInfo prop = null;
                foreach (var p in t.GetProperties()) {
                    if (p.Name == dtf.FieldName) {
                        prop = p;
                        break;
                    }
                }

                if (!(prop is null)) {
                    // Any exception, for example a default that cannot be converted to the
                    // property's type, is swallowed by the catch below, and the loop goes on to
                    // the next field.
                    try {
                        string originalValue = string.Empty;
                        // A null value, as in an unset nullable property, leaves originalValue
                        // empty, so the field is treated as blank.
                        if (prop.GetValue(Doc, null) != null) {
                            originalValue = prop.GetValue(Doc, null).ToString().NullSafeTrim();
                        }
                        if (prop.PropertyType == typeof(string)) {
                            if (originalValue == string.Empty) {
                                var fieldProperty = Doc.GetType().GetProperty(dtf.FieldName);
                                fieldProperty.SetValue(Doc, Convert.ChangeType(dtf.DefaultValue, fieldProperty.PropertyType), null);
                            }
                        }
                        else if (prop.PropertyType == typeof(bool) ||
                                 prop.PropertyType == typeof(bool?)) {
                            // A bool reads back as "True" or "False", and "False" starts with "f",
                            // so a false value counts as empty and gets the default. With a
                            // default of "Yes" it becomes true.
                            if (originalValue == "0" || originalValue.ToLower().StartsWith("f")) {
                                originalValue = string.Empty;
                            }
                            if (originalValue == string.Empty) {
                                var defaultVal = dtf.DefaultValue;
                                // Any default other than "0" or text starting with "f" means true;
                                // "No", for example, becomes True.
                                if (defaultVal == "0" || defaultVal.ToLower().StartsWith("f")) {
                                    defaultVal = "False";
                                }
                                else {
                                    defaultVal = "True";
                                }
                                Doc.GetType().GetProperty(dtf.FieldName).SetValue(Doc, Convert.ChangeType(defaultVal, TypeCode.Boolean), null);
                            }
                        }
                        else if (prop.PropertyType == typeof(int) ||
                                 prop.PropertyType == typeof(int?)) {
                            int currentValue = 0;
                            int.TryParse(originalValue, out currentValue);
                            // Zero and unparsable text both leave currentValue at 0, so a stored 0
                            // is replaced by the default.
                            if (currentValue == 0) {
                                Doc.GetType().GetProperty(dtf.FieldName).SetValue(Doc, Convert.ChangeType(dtf.DefaultValue.Trim(), TypeCode.Int32), null);
                            }
                        }
                        else if (prop.PropertyType == typeof(decimal) ||
                                 prop.PropertyType == typeof(decimal?)) {
                            decimal currentValue = Decimal.Zero;
                            decimal.TryParse(originalValue, out currentValue);
                            // A stored decimal of zero counts as unset, the same way as for ints.
                            if (currentValue == Decimal.Zero) {
                                Doc.GetType().GetProperty(dtf.FieldName).SetValue(Doc, Convert.ChangeType(dtf.DefaultValue.Trim(), TypeCode.Decimal), null);
                            }
                        }
                        else if (prop.PropertyType == typeof(System.DateTime) ||
                                 prop.PropertyType == typeof(System.DateTime?)) {
                            // A value that does not parse, or an actual MinValue, leaves
                            // currentValue at MinValue and so counts as unset.
                            DateTime currentValue = DateTime.MinValue;
                            DateTime.TryParse(originalValue, out currentValue);
                            // An unparsable default leaves defaultDate at MinValue, and the date is then
                            // not written.
                            if (currentValue == DateTime.MinValue) {
                                DateTime defaultDate = DateTime.MinValue;
                                DateTime.TryParse(dtf.GetDefaultValue(false)?.ToString().Trim(), out defaultDate);
                                if (defaultDate != DateTime.MinValue) {
                                    Doc.GetType().GetProperty(dtf.FieldName).SetValue(Doc, Convert.ChangeType(defaultDate, TypeCode.DateTime), null);
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }
        }
        /// <summary>
        /// Works out a date from the seed, or from the current time when the seed is null. It
        /// passes the "holiday" lookup list entries and the bounds 8 and 17 to ToRegularMonFri8To5.
        /// </summary>
        private DateTime GetRegularWorkDayAndTime(DateTime? seedDate) {
            if (!seedDate.HasValue) {
                seedDate = DateTime.Now;
            }
            var holidays = new List<DateTime>();
            // The list name is lowercased before comparing, so "Holiday" and "HOLIDAY" entries are
            // included too.
            foreach (var h in _lookupListRepository.GetFilteredElements(x => x.ListName.ToLower() == "holiday")) {
                holidays.Add(Convert.ToDateTime(h.DateValue));
            }
            return Convert.ToDateTime(seedDate).ToRegularMonFri8To5(holidays, 8, 17);
        }
        /// <summary>
        /// Chooses where consideration values go. When both mapped fields exist, each one is set
        /// only if its own belmeTro value is positive. When only one exists, it is set, falling back
        /// to whichever value is positive. When neither exists, the classic rule is used.
        /// </summary>
        private void ProcessConsideration(Document doc, IBelmeTroDocument eDoc) {
            // With no doc type or no field list, nothing is set, and the classic rule is not
            // applied either.
            if (doc.DocType != null && doc.DocType.DocumentTypeFields != null) {
                var cDocField = doc.DocType.DocumentTypeFields.Where(x => string.Compare(x.BelmeTroMapping, "consideration", true) == 0).FirstOrDefault();
                var mcDocField = doc.DocType.DocumentTypeFields.Where(x => string.Compare(x.BelmeTroMapping, "mortgage_consideration", true) == 0).FirstOrDefault();
                // Both mappings present, for example Consideration1 = 0 and Consideration2 =
                // 150000: only the mortgage_consideration field is set, and it gets 150000.
                if (cDocField != null && mcDocField != null) {
                    if (GetValueForBelmeTroMappingField(eDoc, cDocField) > 0) {
                        SetDocumentConsiderationFieldForDocumentTypeField(doc, eDoc, cDocField);
                    }

                    if (GetValueForBelmeTroMappingField(eDoc, mcDocField) > 0) {
                        SetDocumentConsiderationFieldForDocumentTypeField(doc, eDoc, mcDocField);
                    }
                }
                else if (cDocField != null || mcDocField != null) {
                    // Only one mapping present: it is set through the fallback. With only
                    // "consideration" mapped and values 0 and 500, that field gets 500.
                    if (cDocField != null) {
                        SetDocumentConsiderationFieldForDocumentTypeField(doc, eDoc, cDocField);
                    }
                    else if (mcDocField != null) {
                        SetDocumentConsiderationFieldForDocumentTypeField(doc, eDoc, mcDocField);
                    }
                }
                else {
                    ProcessConsiderationClassic(doc, eDoc);
                }
            }
        }
        /// <summary>
        /// Without mappings, Consideration1 from the belmeTro goes to Consideration2 if the doc type
        /// has a "consideration2" field, and to Consideration1 otherwise.
        /// </summary>
        private void ProcessConsiderationClassic(Document doc, IBelmeTroDocument eDoc) {
            var useConsideration2 = false;
            // When DocType is null, useConsideration2 stays false and the value goes to
            // Consideration1.
            if (doc.DocType != null && doc.DocType.DocumentTypeFields != null) {
                var mcDocField = doc.DocType.DocumentTypeFields.Where(x => string.Compare(x.FieldName, "consideration2", true) == 0).FirstOrDefault();
                if (mcDocField != null) {
                    useConsideration2 = true;
                }
            }
            if (useConsideration2) {
                // Unlike the mapped path, this copies the value even when it is zero or negative.
                doc.Consideration2 = eDoc.Consideration1;
            }
            else {
                doc.Consideration1 = eDoc.Consideration1;
            }
        }

        /// <summary>
        /// Returns Consideration1 for "consideration", Consideration2 for "mortgage_consideration",
        /// and zero for any other mapping.
        /// </summary>
        private Decimal GetValueForBelmeTroMappingField(IBelmeTroDocument ed, DocumentTypeField dtf) {
            Decimal value = new Decimal();
            if (string.Compare(dtf.BelmeTroMapping, "consideration", true) == 0) {
                value = ed.Consideration1;
            }
            else if (string.Compare(dtf.BelmeTroMapping, "mortgage_consideration", true) == 0) {
                value = ed.Consideration2;
            }
            return value;
        }

        /// <summary>
        /// Picks one positive amount, preferring Consideration1. With 100 and 200 it returns 100,
        /// with -5 and 200 it returns 200, and with 0 and 0 it returns zero.
        /// </summary>
        private Decimal GetSingleConsiderationValue(IBelmeTroDocument ed) {
            if (ed.Consideration1 > 0 && ed.Consideration2 > 0) {
                return ed.Consideration1;
            }
            else if (ed.Consideration1 <= 0 && ed.Consideration2 > 0) {
                return ed.Consideration2;
            }
            else if (ed.Consideration1 > 0 && ed.Consideration2 <= 0) {
                return ed.Consideration1;
            }
            else {
                return Decimal.Zero;
            }
        }

        /// <summary>
        /// The value comes from the field's mapping, but the target comes from its FieldName. A
        /// field mapped to "mortgage_consideration" with FieldName "Consideration1" writes
        /// Consideration2 into doc.Consideration1.
        /// </summary>
        private void SetDocumentConsiderationFieldForDocumentTypeField(Document d, IBelmeTroDocument ed, DocumentTypeField dtf) {
            Decimal considerationValue = GetValueForBelmeTroMappingField(ed, dtf);
            // A non-positive mapped value falls back to whichever consideration amount is
            // positive.
            if (considerationValue <= 0) {
                considerationValue = GetSingleConsiderationValue(ed);
            }
            // When no amount is positive, or FieldName is neither consideration1 nor
            // consideration2, the document is left unchanged.
            if (considerationValue > 0) {
                if (string.Compare(dtf.FieldName, "consideration1", true) == 0) {
                    d.Consideration1 = considerationValue;
                }
                else if (string.Compare(dtf.FieldName, "consideration2", true) == 0) {
                    d.Consideration2 = considerationValue;
                }
            }
        }

        /// <summary>
        /// Builds a DocumentName from the belmeTro full name, with the comma handling set by the
        /// two flags. The result is uppercased, trimmed, and placed in group 1 with an empty middle
        /// name.
        /// </summary>
        private DocumentName ProcessDocumentName(IBelmeTroName belmeTroName, int nameType, int seq,
                                                                        bool bCommaInNames, bool bTrimSpaceInCommaNames, string[] charsToRemove) {
            // For "Smith, John": commas kept and trimmed gives "Smith,John", commas kept untrimmed
            // gives "Smith, John", and commas off gives "Smith John".
            var processedName = bCommaInNames ? bTrimSpaceInCommaNames ? belmeTroName.FullName.Replace(", ", ",") : belmeTroName.FullName
                                                                      : belmeTroName.FullName.Replace(", ", " ").Replace(",", " ");
            if (charsToRemove != null && charsToRemove.Count() > 0) {
                // Each entry is removed as a whole substring, in array order.
                foreach (var ch in charsToRemove) {
                    processedName = processedName.Replace(ch, "");
                }
            }
            var invalidDocName = new DocumentName {
                MiddleName = "",
                FullName = processedName.ToUpper().NullSafeTrim(),
                NameSequence = seq,
                NameType = nameType,
                GroupNumber = 1
            };

            return invalidDocName;
        }

        /// <summary>
        /// Returns true only when all three checks pass. Each check runs before the results are
        /// combined, so one failing check never hides another's message.
        /// </summary>
        private bool ValidateImages(Document doc, int belmeTroDocIndex, List<IBelmeTroImagePage> belmeTroImages, out string errors) {
            errors = string.Empty;
            var dpiError = string.Empty;
            var imageSizeError = string.Empty;
            var imageFormatError = string.Empty;
            WriteToLandmarkLog("Validating images...");
            var dpiGood = IsImageDPIGood(doc, belmeTroDocIndex, ref dpiError);
            var sizeGood = IsImageSizeGood(doc, belmeTroDocIndex, ref imageSizeError);
            var formatGood = IsReceivedImageFormatGood(doc, belmeTroDocIndex, belmeTroImages, ref imageFormatError);
            var valid = dpiGood && sizeGood && formatGood;
            if (!valid) {
                // Blank messages are dropped, so two failures read as "dpi message | size
                // message".
                errors = string.Join(" | ", (new List<string> { dpiError, imageSizeError, imageFormatError })
                                                    .Where(x => !string.IsNullOrWhiteSpace(x)));
            }

            return valid;
        }
        /// <summary>
        /// The DPICheck setting picks the rule. A missing, unparsable or non-positive value passes
        /// everything, 1 requires at least 300 DPI, and 2 requires exactly 300. Any other positive
        /// value, such as 3, also passes.
        /// </summary>
        private bool IsImageDPIGood(Document doc, int belmeTroDocIndex, ref string errors) {
            WriteToLandmarkLog("Checking DPI of images...");
            var validate = 0;
            var dpiCheckSetting = _settingRepository.GetFilteredElements(x => x.SettingKey == "DPICheck").FirstOrDefault();
            if (dpiCheckSetting != null && !String.IsNullOrEmpty(dpiCheckSetting.SettingValue)) {
                Int32.TryParse(dpiCheckSetting.SettingValue, out validate);
            }

            if (validate <= 0)
                return true;

            // Documents that are not recordable, or that have no NormalImages, pass without any
            // image being read.
            if (doc.IsRecordableDoc() && doc.NormalImages != null) {
                foreach (var i in doc.NormalImages) {
                    // Images without TempImageBytes are skipped, and the first failing image stops
                    // the loop with its message.
                    if (i.TempImageBytes != null) {
                        var dpi = Tiff.GetDPI(i.TempImageBytes);
                        if (validate == 1 && dpi < 300) {
                            errors = string.Format("Invalid image DPI! Images must be at least 300 DPI. Image resolution is {0} for document # {1}.", dpi, belmeTroDocIndex);
                            return false;
                        }
                        if (validate == 2 && dpi != 300) {
                            errors = string.Format("Invalid image DPI! Images must be 300 DPI. Image resolution is {0} for document # {1}.", dpi, belmeTroDocIndex);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lists every configured limit, not only the one that was broken. With minWidth 8.5 and
        /// the rest 0 the result is "Images must be at least 8.5 inches in width."
        /// </summary>
        private string GetImageLimitMessage(double minWidth, double minHeight, double maxWidth, double maxHeight, Size imageSize) {
            string error = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (minWidth > 0) {
                sb.Append($"Images must be at least {minWidth} inches in width. ");
            }

            if (minHeight > 0) {
                sb.Append($"Images must be at least {minHeight} inches in height. ");
            }

            if (maxWidth > 0) {
                sb.Append($"Images must not exceed {maxWidth} inches in width. ");
            }

            if (maxHeight > 0) {
                sb.Append($"Images must not exceed {maxHeight} inches in height. ");
            }

            if (sb.Length > 0) {
                // Removes the trailing space left by the last sentence appended.
                error = sb.Remove(sb.Length - 1, 1).ToString();
            }

            return error;
        }

        /// <summary>
        /// Each limit of zero or less is disabled. The first image outside any active limit sets
        /// the message and stops the loop, so at most one image is reported.
        /// </summary>
        private bool IsImageSizeGood(Document doc, int belmeTroDocIndex, ref string errors) {

            WriteToLandmarkLog("Checking size of images...");
            var imgMaxRecordWidth = Setting.belmeTroMaximumPageWidth;
            var imgMaxRecordHeight = Setting.belmeTroMaximumPageHeight;
            var imgMinRecordWidth = Setting.belmeTroMinimumPageWidth;
            var imgMinRecordHeight = Setting.belmeTroMinimumPageHeight;
            bool rt = true;
            if (doc.IsRecordableDoc() && doc.NormalImages != null) {
                foreach (var i in doc.NormalImages) {
                    Size size = Tiff.GetSize(i.TempImageBytes);
                    if ((imgMinRecordWidth > 0 && (size.Width < imgMinRecordWidth)) ||
                        (imgMinRecordHeight > 0 && (size.Height < imgMinRecordHeight)) ||
                        (imgMaxRecordHeight > 0 && (size.Height > imgMaxRecordHeight)) ||
                        (imgMaxRecordWidth > 0 && (size.Width > imgMaxRecordWidth))) {
                        var sizeErrors = GetImageLimitMessage(imgMinRecordWidth, imgMinRecordHeight, imgMaxRecordWidth, imgMaxRecordHeight, size);
                        rt = false;
                        // The sizes are rounded to two decimals only in the message; the
                        // comparison above uses the unrounded values.
                        errors = string.Format("Invalid image size! {0} Document # {1} has a size of {2} by {3} inches.", sizeErrors, belmeTroDocIndex, Math.Round(size.Width, 2),
                                                Math.Round(size.Height, 2));
                        break;
                    }
                }
            }
            return rt;
        }

        /// <summary>
        /// When colour images are not allowed, each received belmeTro page must be black and white.
        /// The document's NormalImages only gate whether the check runs; the pages in
        /// belmeTroImages are what get tested.
        /// </summary>
        private bool IsReceivedImageFormatGood(Document doc, int belmeTroDocIndex, List<IBelmeTroImagePage> belmeTroImages, ref string errors) {
            WriteToLandmarkLog("Checking format of images...");
            var allowColorImage = Setting.belmeTroAllowColorImages;
            bool rt = true;
            if (!allowColorImage && doc.IsRecordableDoc() && doc.NormalImages != null) {
                foreach (var image in belmeTroImages) {
                    PixelFormat pixelFmt = image.ReceivedPixelFormat;
                    // The reported format is trusted only when it already says BlackWhite.
                    // Otherwise the format is read from the page bytes when there are any, so a
                    // page reported as colour whose bytes are black and white still passes.
                    if (image.ReceivedPixelFormat != PixelFormats.BlackWhite && image.Image != null && image.Image.Count() > 0) {
                        pixelFmt = Tiff.GetPixelFormat(image.Image);
                    }

                    if (pixelFmt != PixelFormats.BlackWhite) {
                        rt = false;
                        errors = "Invalid image format! Only black and white images are allowed.";
                        break;
                    }


                }
            }
            return rt;
        }
        #endregion

        /// <summary>
        /// The fee lists must be loaded before FeeCalculation recalculates for the new doc type, so
        /// the cache is filled first.
        /// </summary>
        public void DocTypeChanged(Order order, Document doc, long oldDocTypeId) {
            InitFeeCalculationClass();
            FeeCalculation.DocumentTypeChanged(order, doc, oldDocTypeId, doc.DocumentTypeId);
        }

        /// <summary>
        /// Each list is reloaded only when it is null, empty or reload is true. Loaded lists stay
        /// in place between calls, while a table that returns no rows is queried again on every
        /// call.
        /// </summary>
        private void InitFeeCalculationClass(bool reload = false) {
            if (FeeCalculation.Fees == null || FeeCalculation.Fees.Count == 0 || reload) {
                FeeCalculation.Fees = _feeRepository.GetAll().ToList();
            }
            if (FeeCalculation.DocTypeFees == null || FeeCalculation.DocTypeFees.Count == 0 || reload) {
                FeeCalculation.DocTypeFees = _documentTypeFeeRepository.GetAll().ToList();
            }
            if (FeeCalculation.PaymentTypes == null || FeeCalculation.PaymentTypes.Count == 0 || reload) {
                FeeCalculation.PaymentTypes = _paymentTypeRepository.GetAll().ToList();
            }
            if (FeeCalculation.Settings == null || FeeCalculation.Settings.Count == 0 || reload) {
                FeeCalculation.Settings = _settingRepository.GetAll().ToList();
            }
            if (FeeCalculation.Rates == null || FeeCalculation.Rates.Count == 0 || reload) {
                FeeCalculation.Rates = _rateRepository.GetAll().ToList();
            }
            if (FeeCalculation.Jurisdictions == null || FeeCalculation.Jurisdictions.Count == 0 || reload) {
                FeeCalculation.Jurisdictions = _jurisdictionRepository.GetAll().ToList();
            }
            if (FeeCalculation.JurisdictionRates == null || FeeCalculation.JurisdictionRates.Count == 0 || reload) {
                FeeCalculation.JurisdictionRates = _jurisdictionRateRepository.GetAll().ToList();
            }
        }
        public PT61Validation GetPT61Status(string number, BelmeTro belmetro) {
            // Provider items are set up before BelmeTroProviderRepository is used.
            InitBelmeTroProviderItems();
            return BelmeTroProviderRepository.GetPT61Status(number, belmetro);
        }
        public bool IsPackageInPendingState(string crossrefnum, bool checkLog) {
            // An empty cross-reference number returns false without looking at the log; any other
            // value is answered from the log lookup.
            if (crossrefnum.IsEmpty()) {
                return false;
            }
            return IsPackageInPendingStateFromLog(crossrefnum);
        }
    }
}
