using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Document members the exports, the fraud-alert mails, the stamping and the redaction
    /// worker read: the legal text of the single-legal form, names and parcels for a mail with
    /// confidential values hidden, the document's fields as label/values, and the originals kept
    /// before a page is changed.
    /// </summary>
    public partial class Document
    {
        /// <summary>The legals in single-legal form, in sequence.</summary>
        public List<DocumentLegal> SingleLegals
        {
            get { return DocumentLegals.OrderBy(l => l.Sequence.GetValueOrDefault()).ToList(); }
        }

        /// <summary>The legal texts of the single legals, one after another.</summary>
        public string DocLegalForSingleLegals
        {
            get { return string.Join(" ", SingleLegals.Select(l => l.DocLegal.NullSafeTrim()).Where(t => t != "")); }
        }

        /// <summary>A deed of a shared transfer (SVQ share) that already carries the share's transfer form.</summary>
        public bool IsTransferTaxSVQShare
        {
            get { return !DeedSVQShare.IsEmpty() && TransferFormImages.Count > 0; }
        }

        /// <summary>Endorsement a caller asks to load with the document; 0 for none.</summary>
        public long LoadEndorsementId { get; set; }

        public string ParcelIdsForFraudAlert(string confidentialText)
        {
            return string.Join(", ", DocumentLegals.Where(l => !l.ParcelId.IsEmpty())
                .Select(l => l.Confidential.GetValueOrDefault() ? confidentialText : l.ParcelId.NullSafeTrim()));
        }

        public string DirectNamesForFraudAlert(string confidentialText)
        {
            return NamesForFraudAlert(NameTypes.DIRECT, confidentialText);
        }

        public string ReverseNamesForFraudAlert(string confidentialText)
        {
            return NamesForFraudAlert(NameTypes.REVERSE, confidentialText);
        }

        private string NamesForFraudAlert(NameTypes side, string confidentialText)
        {
            return string.Join(", ", DocumentNames
                .Where(n => n.NameType.GetValueOrDefault() == (int)side && !n.DeletedAfterVerify)
                .OrderBy(n => n.NameSequence.GetValueOrDefault())
                .Select(n => n.Confidential.GetValueOrDefault() ? confidentialText : n.FullName.NullSafeTrim()));
        }

        /// <summary>
        /// The document as label/values in display order: the type, numbers and dates, the fields
        /// its type shows, then ("SEP" between groups) the names and the legals. Confidential
        /// fields, names and legals show confidentialText; showAllNames gives every name, else the
        /// first of each side. legalSummaryPosition above 0 puts the legals last.
        /// </summary>
        public List<KeyValuePair<string, List<string>>> GetData(bool forWeb, List<string> hiddenFields, bool showAllNames, string nameDelimiter, string legalDelimiter,
            int legalSummaryPosition, bool postfixDocumentType, bool hideNames, bool hideLegals, bool hideReferences, string confidentialText,
            Dictionary<string, string> labels, List<DocumentName> names, bool htmlEncode)
        {
            var data = new List<KeyValuePair<string, List<string>>>();
            Action<string, IEnumerable<string>> add = (label, values) =>
            {
                var list = values.Where(v => !v.IsEmpty()).Select(v => htmlEncode ? System.Net.WebUtility.HtmlEncode(v) : v).ToList();
                if (list.Count > 0 && (hiddenFields == null || !hiddenFields.Contains(label)))
                    data.Add(new KeyValuePair<string, List<string>>(labels != null && labels.ContainsKey(label) ? labels[label] : label, list));
            };

            add("Doc Type", new[] { DocType != null ? DocType.Description.NullSafeTrim() : "" });
            add("CFN", new[] { ClerkFileNumber.NullSafeTrim() });
            add("Book/Page", new[] { BookNumber.IsEmpty() ? "" : BookPage });
            add("Record Date", new[] { RecordDate.HasValue ? RecordDate.Value.ToString("MM/dd/yyyy hh:mm tt") : "" });
            if (DocType != null)
            {
                foreach (var field in DocType.DocumentTypeFields.Where(f => !f.HideFromSearch.GetValueOrDefault() || !forWeb).OrderBy(f => f.DisplayOrder.GetValueOrDefault()))
                {
                    var property = typeof(Document).GetProperty(field.FieldName.NullSafeTrim());
                    var value = property == null ? null : property.GetValue(this);
                    if (value == null)
                        continue;
                    var text = value is DateTime ? ((DateTime)value).ToString("MM/dd/yyyy") : value.ToString();
                    add(field.Prompt.NullSafeTrim(), new[] { field.Confidential ? confidentialText : text });
                }
            }

            Action addLegals = () =>
            {
                if (hideLegals)
                    return;
                data.Add(new KeyValuePair<string, List<string>>("SEP", new List<string>()));
                add("Legal", new[] { string.Join(legalDelimiter.IsEmpty() ? " " : legalDelimiter,
                    SingleLegals.Select(l => l.Confidential.GetValueOrDefault() ? confidentialText : l.DocLegal.NullSafeTrim()).Where(t => !t.IsEmpty())) });
            };
            if (legalSummaryPosition <= 0)
                addLegals();

            if (!hideNames)
            {
                data.Add(new KeyValuePair<string, List<string>>("SEP", new List<string>()));
                foreach (var side in new[] { NameTypes.DIRECT, NameTypes.REVERSE })
                {
                    var sideNames = (names ?? DocumentNames.ToList()).Where(n => n.NameType.GetValueOrDefault() == (int)side && !n.DeletedAfterVerify)
                        .OrderBy(n => n.NameSequence.GetValueOrDefault())
                        .Select(n => n.Confidential.GetValueOrDefault() ? confidentialText : n.FullName.NullSafeTrim()).ToList();
                    if (!showAllNames)
                        sideNames = sideNames.Take(1).ToList();
                    var label = side == NameTypes.DIRECT ? "Direct Names" : "Reverse Names";
                    if (nameDelimiter.IsEmpty())
                        add(label, sideNames);
                    else
                        add(label, new[] { string.Join(nameDelimiter, sideNames) });
                }
            }

            if (legalSummaryPosition > 0)
                addLegals();
            return data;
        }

        /// <summary>
        /// Keeps the page's current bytes as its original when none was kept for its sequence,
        /// then gives the page the new bytes; the new original, or null.
        /// </summary>
        public DocumentImage AddOriginalImageIfNecassry(byte[] newBytes, DocumentImage page, DocumentImageSaveProps props)
        {
            return AddOriginalIfNecassry(DocumentImageType.original, newBytes, page, props);
        }

        public DocumentImage AddOriginalTransferFormImageIfNecassry(byte[] newBytes, DocumentImage page, DocumentImageSaveProps props)
        {
            return AddOriginalIfNecassry(DocumentImageType.originaltransferform, newBytes, page, props);
        }

        /// <summary>
        /// Before a floating stamp is burned into a page, keeps its untouched bytes once as the
        /// pure original; the caller then sets the burned-in bytes on the page.
        /// </summary>
        public DocumentImage AddOriginalFloatingBurninImageIfNecassry(byte[] originalBytes, byte[] burnedInBytes, int imageSequence, DocumentImageSaveProps props, bool burn = false)
        {
            var page = ImagesOfType(DocumentImageType.normal, false).FirstOrDefault(i => i.ImageSequence == imageSequence);
            if (page == null || originalBytes == null || ImagesOfType(DocumentImageType.originalpure, false).Any(i => i.ImageSequence == imageSequence))
                return null;
            return AddOriginal(DocumentImageType.originalpure, page, originalBytes, props);
        }

        private DocumentImage AddOriginalIfNecassry(DocumentImageType type, byte[] newBytes, DocumentImage page, DocumentImageSaveProps props)
        {
            DocumentImage original = null;
            if (page.TempImageBytes != null && !ImagesOfType(type, false).Any(i => i.ImageSequence == page.ImageSequence))
                original = AddOriginal(type, page, page.TempImageBytes, props);
            page.SetImageBytes(newBytes, props);
            return original;
        }

        private DocumentImage AddOriginal(DocumentImageType type, DocumentImage page, byte[] bytes, DocumentImageSaveProps props)
        {
            var original = new DocumentImage
            {
                SaveFormat = page.SaveFormat,
                DocumentId = page.DocumentId,
                ImageType = ImageTypeName(type),
                BookType = page.BookType,
                BookNumber = page.BookNumber,
                PageNumber = page.PageNumber,
                ImageSequence = page.ImageSequence,
                ImageSequenceDisplay = page.ImageSequenceDisplay,
                Endorsed = page.Endorsed,
                HideFromWeb = page.HideFromWeb,
                CreateDate = DateTime.Now
            };
            original.SetImageBytes(bytes, props);
            DocumentImages.Add(original);
            return original;
        }
    }
}
