using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// What kind of entry a document is (Document.Category).
    /// </summary>
    public enum DocumentCategory
    {
        Recordable = 0,
        Misc = 1,
        Payment = 2,
        Other = 3,
        Marriage = 4,
        Project = 5,
        Closed = 9,
        BelmeTroing = 10,
        RelatedBelmeTroDocument = 11,
        MILITARY = 12,
    }

    /// <summary>
    /// A document's business rules over its stored fields: recordable or search document, copies
    /// and children, its fees by program control, mail-back details and page counts.
    /// </summary>
    public partial class Document
    {
        private DocumentType _docType;

        public static Document CreateNew()
        {
            return new Document
            {
                Status = "",
                Category = (int)DocumentCategory.Recordable,
                PageCount = 0,
                NameCount = 0,
                Consideration1 = 0,
                Consideration2 = 0,
                Security = 0,
            };
        }

        /// <summary>
        /// Copies what was keyed on the source (type, counts, amounts, return address, index fields,
        /// names, legals and links) into target; keys, order, sequence, recording results and work
        /// stamps are not copied.
        /// </summary>
        public static void CreateACopyOfSource(Document source, Document target, bool bulk)
        {
            CopyKeyedValues(typeof(IDocument), source, target);
            target.DocType = source.DocType;
            target.IsACopy = true;
            foreach (var name in source.DocumentNames)
            {
                var copy = new DocumentName();
                CopyKeyedValues(typeof(IDocumentName), name, copy);
                target.DocumentNames.Add(copy);
            }
            foreach (var legal in source.DocumentLegals)
            {
                var copy = new DocumentLegal();
                CopyKeyedValues(typeof(IDocumentLegal), legal, copy);
                target.DocumentLegals.Add(copy);
            }
            foreach (var reference in source.DocumentReferences)
            {
                var copy = new DocumentReference();
                CopyKeyedValues(typeof(IDocumentReference), reference, copy);
                target.DocumentReferences.Add(copy);
            }
        }

        private static readonly string[] NotCopied = { "Id", "OrderId", "DocumentId", "DocumentSequence", "ClerkFileNumber", "BookNumber",
            "PageNumber", "RecordDate", "FilingDate", "AcknowledgementDate", "Status", "ReleaseDate", "SentToAssessorDate" };

        private static void CopyKeyedValues(Type contract, object source, object target)
        {
            foreach (var p in contract.GetProperties())
            {
                if (!p.CanRead || !p.CanWrite || !(p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
                    continue;
                if (NotCopied.Contains(p.Name) || p.Name.EndsWith("ByUserId") || p.Name.EndsWith("Date") && !p.Name.StartsWith("DateField")
                    || p.Name.EndsWith("Location") || p.Name.EndsWith("Duration") || p.Name.Contains("Redact"))
                    continue;
                p.SetValue(target, p.GetValue(source));
            }
        }

        /// <summary>Made by copying another document of the order.</summary>
        public bool IsACopy { get; set; }

        public static bool IsNumeric(string value)
        {
            return value.IsNumeric();
        }

        /// <summary>The document's type as the caller loaded it, else the linked DocumentType.</summary>
        public DocumentType DocType
        {
            get { return _docType ?? DocumentType; }
            set { _docType = value; }
        }

        /// <summary>Document this one repeats the clerk file number of (a copy keyed in the same order).</summary>
        public long CopyCfnDocumentId { get; set; }

        public bool IsCopyCfnDoc
        {
            get { return CopyCfnDocumentId > 0; }
        }

        /// <summary>Vendor's id of the document in the eRecording package it came in.</summary>
        public string BelmeTroVendorDocumentId { get; set; }

        /// <summary>The document's first image is a cover page.</summary>
        public bool CoverPage { get; set; }

        /// <summary>The order's agent has eRecording fees waived.</summary>
        public bool OrderHasWaivableAgent { get; set; }

        public DocumentRbelmeTroCorrectedStatus RbelmeTroCorrectedStatus
        {
            get { return (DocumentRbelmeTroCorrectedStatus)RbelmetroCorrection.GetValueOrDefault(); }
        }

        /// <summary>The jurisdiction code of the document's first legal that has one.</summary>
        public string Jurisdiction
        {
            get { return DocumentLegals.Select(l => l.Jurisdiction).FirstOrDefault(j => !j.IsEmpty()); }
            set { var legal = DocumentLegals.FirstOrDefault(); if (legal != null) legal.Jurisdiction = value; }
        }

        public bool IsChildDoc
        {
            get { return ParentDocId.GetValueOrDefault() > 0; }
        }

        public bool IsSearchDoc()
        {
            return SearchDocumentId.GetValueOrDefault() > 0;
        }

        public bool IsASearchDoc
        {
            get { return IsSearchDoc(); }
        }

        public bool IsRecordableDoc()
        {
            return Category.GetValueOrDefault() == (int)DocumentCategory.Recordable && !IsSearchDoc();
        }

        public bool IsARecordableDoc
        {
            get { return IsRecordableDoc(); }
        }

        /// <summary>Indexed once it has an index date.</summary>
        public bool IsIndexed()
        {
            return IndexDate.GetValueOrDefault() != DateTime.MinValue;
        }

        /// <summary>Verified once it has a verify date.</summary>
        public bool IsVerified()
        {
            return VerifyDate.GetValueOrDefault() != DateTime.MinValue;
        }

        /// <summary>
        /// Automatic indexing may write over a document not yet verified; an indexed one only when
        /// that is allowed.
        /// </summary>
        public bool AllowAutoIndexToUpdate(bool allowIndexedNotVerified)
        {
            return !IsVerified() && (allowIndexedNotVerified || !IsIndexed());
        }

        public DateTime FileDateOrCreateDate
        {
            get { return FilingDate ?? CreateDate; }
        }

        /// <summary>The direct names still on the document, one a line.</summary>
        public string DirectNamesNotDeleted
        {
            get { return NamesNotDeleted(NameTypes.DIRECT); }
        }

        /// <summary>The reverse names still on the document, one a line.</summary>
        public string ReverseNamesNotDeleted
        {
            get { return NamesNotDeleted(NameTypes.REVERSE); }
        }

        private string NamesNotDeleted(NameTypes side)
        {
            return string.Join("\n", DocumentNames
                .Where(n => n.NameType.GetValueOrDefault() == (int)side && !n.DeletedAfterVerify)
                .OrderBy(n => n.NameSequence.GetValueOrDefault())
                .Select(n => n.FullName.NullSafeTrim()));
        }

        public string BookPage
        {
            get { return BookNumber.IsEmpty() && PageNumber.IsEmpty() ? "" : BookNumber.NullSafeTrim() + "/" + PageNumber.NullSafeTrim(); }
        }

        /// <summary>An export may include the document whatever its security.</summary>
        public bool OverrideSecurity { get; set; }

        /// <summary>Document type the blind verifier keyed, 0 before the verify keying.</summary>
        public long BlindKeyDocumentTypeID { get; set; }

        /// <summary>What the blind verifier decided about the keyed type.</summary>
        public string BlindKeyVerifierAction { get; set; }

        /// <summary>Which indexing pass the document is in.</summary>
        public enum IndexingStateEnum
        {
            None,
            Indexing1,
            Indexing2,
            Indexing3,
            NotIndexed,
            Verifying,
            Indexed,
        }

        public IndexingStateEnum IndexingState { get; set; }

        /// <summary>Recorded once it has a record date.</summary>
        public bool IsRecorded()
        {
            return RecordDate.GetValueOrDefault() != DateTime.MinValue;
        }

        public bool HasCFNOrBookPage()
        {
            return !ClerkFileNumber.IsEmpty() || (!BookNumber.IsEmpty() && !PageNumber.IsEmpty());
        }

        public bool HasMailBackFields()
        {
            return !ReturnName.IsEmpty() || !ReturnAddress1.IsEmpty() || !ReturnAddress2.IsEmpty()
                || !ReturnCity.IsEmpty() || !ReturnState.IsEmpty() || !ReturnZip.IsEmpty();
        }

        /// <summary>The return (mail-back) address as one text.</summary>
        public string MailBackInfo()
        {
            return string.Join(" ", new[] { ReturnName, ReturnAddress1, ReturnAddress2, ReturnCity, ReturnState, ReturnZip }
                .Select(s => s.NullSafeTrim()).Where(s => s.Length > 0));
        }

        /// <summary>More than one fee of the same fee, other than those allowed to repeat.</summary>
        public bool HasDuplicateFees(List<Fee> allowedDuplicateFees)
        {
            var allowed = (allowedDuplicateFees ?? new List<Fee>()).Select(f => f.Id).ToList();
            return DocumentFees.Where(f => f.FeeId.HasValue && !allowed.Contains(f.FeeId.Value))
                .GroupBy(f => f.FeeId.Value).Any(g => g.Count() > 1);
        }

        public decimal FeeAmountByProgramControlString(string programControl)
        {
            string pc = programControl.NullSafeTrimToLower();
            return DocumentFees.Where(f => f.ProgramControl.NullSafeTrimToLower() == pc).Sum(f => f.TotalAmount);
        }

        public decimal TotalFees()
        {
            return DocumentFees.Sum(f => f.TotalAmount);
        }

        public decimal DocStampsFees
        {
            get { return FeeAmountByProgramControlString("docstampsdeed") + FeeAmountByProgramControlString("docstampsmtg"); }
        }

        public decimal IntangibleTax
        {
            get { return FeeAmountByProgramControlString("intangibletax"); }
        }

        public int NormalPageCount
        {
            get { return NormalImages.Count; }
        }

        public int TransferPageCount
        {
            get { return TransferFormImages.Count; }
        }

        /// <summary>Names of the direct (grantor) side, as the index screen keys them.</summary>
        public IEnumerable<DocumentName> DirectNamesIndex
        {
            get { return DocumentNames.Where(n => n.NameType.GetValueOrDefault() == (int)NameTypes.DIRECT); }
        }

        /// <summary>Links keyed to other documents (references with a display text).</summary>
        public IEnumerable<DocumentReference> DocLinksIndex
        {
            get { return DocumentReferences.Where(r => !r.DisplayText.IsEmpty()); }
        }

        /// <summary>Tells listeners that book or page changed, so bound views refresh them.</summary>
        public void BroadCastBookPageChange()
        {
            OnNavigationPropertyChanged("BookNumber");
            OnNavigationPropertyChanged("PageNumber");
        }

        // Real-estate excise tax affidavit entries, filled by the excise calculator for the export.
        public bool ETAX_TaxPredominantUse { get; set; }
        public bool ETAX_TaxMultiLoc { get; set; }
        public decimal ETAX_ExemptionClaimed { get; set; }
        public decimal ETAX_TaxableSellingPrice { get; set; }

        /// <summary>Personal property included in the sale.</summary>
        public decimal? Consideration3 { get; set; }

        /// <summary>The county amounts worked out for the affidavit.</summary>
        public Business.Services.REET.ReetWorksheet CountyWorksheet { get; set; }

        /// <summary>The parcels of a sale of several parcels.</summary>
        public List<DocumentLegal> MultiLegals { get; set; } = new List<DocumentLegal>();

        /// <summary>Sum of the taxable selling prices of the sale's parcels.</summary>
        public decimal TotalTaxableSellingPrice
        {
            get { return MultiLegals.Sum(l => l.GetReetStep3TaxableSellingPrice()); }
        }

        /// <summary>Jurisdiction of the fee's legal, else the document's.</summary>
        public Jurisdiction GetJurisdiction(DocumentFee fee)
        {
            return FeeCalculation.GetJurisdiction(this, false, fee);
        }

        /// <summary>Sale price of the fee's legal (its Week field), else the document's consideration.</summary>
        public decimal GetJurisdictionSalesPrice(DocumentFee fee)
        {
            var legal = fee == null ? null : DocumentLegals.FirstOrDefault(l => fee.MatchLegal(l));
            return legal != null ? legal.GetReetStep3TaxableSellingPrice() : Consideration1.GetValueOrDefault();
        }

        public decimal GetJurisdictionTaxableAmount(DocumentFee fee)
        {
            var legal = fee == null ? null : DocumentLegals.FirstOrDefault(l => fee.MatchLegal(l));
            return legal != null ? legal.TaxableAmount : Consideration2.GetValueOrDefault();
        }
    }
}
