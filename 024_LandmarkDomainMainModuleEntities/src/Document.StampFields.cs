using Newtonsoft.Json;
using System;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The values endorsement stamps print for a document: its fees by program control (as
    /// amounts and as printed text), its recording and filing date and time, page counts and
    /// positions, and its copy details.
    /// </summary>
    public partial class Document
    {
        /// <summary>Text printed for a zero fee; empty prints nothing for it.</summary>
        public string StampFeeZeroValue { get; set; }

        /// <summary>Print a zero fee only when a fee of that kind is attached.</summary>
        public bool OnlyShowZeroIfFeeAttached { get; set; }

        /// <summary>Other documents of the order repeat this one's clerk file number.</summary>
        public bool IsMultiTitleParent { get; set; }

        /// <summary>Fees of this document and the documents that repeat its clerk file number.</summary>
        public decimal MultiTitleTotalFees { get; set; }

        public bool IsFeeAttached(FeeProgramControl programControl)
        {
            return IsFeeAttachedByString(programControl.ToString());
        }

        public bool IsFeeAttachedByString(string programControl)
        {
            string pc = programControl.NullSafeTrimToLower();
            return DocumentFees.Any(f => f.ProgramControl.NullSafeTrimToLower() == pc);
        }

        public bool IsFeeAttachedByDescString(string description)
        {
            string desc = description.NullSafeTrimToLower();
            return DocumentFees.Any(f => f.Description.NullSafeTrimToLower() == desc);
        }

        public decimal FeeAmountByFeeDescription(string description)
        {
            string desc = description.NullSafeTrimToLower();
            return DocumentFees.Where(f => f.Description.NullSafeTrimToLower() == desc).Sum(f => f.TotalAmount);
        }

        public string FeeSequenceNumberProgramControlString(string programControl)
        {
            string pc = programControl.NullSafeTrimToLower();
            return DocumentFees.Where(f => f.ProgramControl.NullSafeTrimToLower() == pc).Select(f => f.FeeSequenceNumber).FirstOrDefault() ?? "";
        }

        public string FeeSequenceNumberByDescription(string description)
        {
            string desc = description.NullSafeTrimToLower();
            return DocumentFees.Where(f => f.Description.NullSafeTrimToLower() == desc).Select(f => f.FeeSequenceNumber).FirstOrDefault() ?? "";
        }

        private decimal FeeAmount(FeeProgramControl programControl)
        {
            return FeeAmountByProgramControlString(programControl.ToString());
        }

        /// <summary>An attached fee of that kind worked out to nothing.</summary>
        private bool IsExempt(FeeProgramControl programControl)
        {
            return IsFeeAttached(programControl) && FeeAmount(programControl) == 0;
        }

        private string FormatFee(decimal amount, FeeProgramControl? programControl = null)
        {
            if (amount != 0)
                return amount.ToString("C");
            if (StampFeeZeroValue.IsEmpty())
                return "";
            if (OnlyShowZeroIfFeeAttached && programControl.HasValue && !IsFeeAttached(programControl.Value))
                return "";
            return StampFeeZeroValue;
        }

        private string FormatFeeWithDescription(FeeProgramControl programControl)
        {
            string pc = programControl.ToString().ToLower();
            var fee = DocumentFees.FirstOrDefault(f => f.ProgramControl.NullSafeTrimToLower() == pc);
            return ((fee == null ? "" : fee.Description.NullSafeTrim()) + " " + FormatFee(FeeAmount(programControl), programControl)).Trim();
        }

        public decimal RecordingFees => FeeAmount(FeeProgramControl.RECORDING);
        public string RecordingFeesFormatted => FormatFee(RecordingFees, FeeProgramControl.RECORDING);

        /// <summary>The recording fee lines named as Article V (state court) amounts.</summary>
        public decimal RecordingFeesArticleV => DocumentFees
            .Where(f => f.ProgramControl.NullSafeTrimToLower() == "recording")
            .SelectMany(f => f.DocumentFeeDisbursements)
            .Where(d => d.VariableName.NullSafeTrimToLower().Contains("articlev"))
            .Sum(d => d.OverridenAmount);
        public string RecordingFeesArticleVFormatted => FormatFee(RecordingFeesArticleV, FeeProgramControl.RECORDING);
        public decimal RecordingFeesNonArticleV => RecordingFees - RecordingFeesArticleV;
        public string RecordingFeesNonArticleVFormatted => FormatFee(RecordingFeesNonArticleV, FeeProgramControl.RECORDING);

        public decimal TotalDocumentFees => TotalFees();
        public string TotalDocumentFeesFormatted => FormatFee(TotalDocumentFees);

        public decimal IndexFees => FeeAmount(FeeProgramControl.INDEX);
        public string IndexFeesFormatted => FormatFee(IndexFees, FeeProgramControl.INDEX);

        public decimal DeedDocStampsFees => FeeAmount(FeeProgramControl.DOCSTAMPSDEED);
        public string DeedDocStampsFeesFormatted => FormatFee(DeedDocStampsFees, FeeProgramControl.DOCSTAMPSDEED);
        public bool ExemptDeedDocStamps => IsExempt(FeeProgramControl.DOCSTAMPSDEED);

        public decimal MortgageDocStampsFees => FeeAmount(FeeProgramControl.DOCSTAMPSMTG);
        public string MortgageDocStampsFeesFormatted => FormatFee(MortgageDocStampsFees, FeeProgramControl.DOCSTAMPSMTG);
        public bool ExemptMortgageDocStamps => IsExempt(FeeProgramControl.DOCSTAMPSMTG);

        public string DocStampsFeesFormatted => FormatFee(DocStampsFees);

        public string IntangibleTaxFormatted => FormatFee(IntangibleTax, FeeProgramControl.INTANGIBLETAX);
        public bool ExemptIntangibleTax => IsExempt(FeeProgramControl.INTANGIBLETAX);

        public decimal DORAdminFee => FeeAmount(FeeProgramControl.DORADMIN);
        public string DORAdminFeeFormatted => FormatFee(DORAdminFee, FeeProgramControl.DORADMIN);

        public decimal MortgagePenaltyFees => FeeAmount(FeeProgramControl.MORTGAGEPENALTY);
        public string MortgagePenaltyFeesFormatted => FormatFee(MortgagePenaltyFees, FeeProgramControl.MORTGAGEPENALTY);

        public decimal MortgagePenaltyInterestFees => FeeAmount(FeeProgramControl.MORTGAGEPENALTYINTEREST);
        public string MortgagePenaltyInterestFeesFormatted => FormatFee(MortgagePenaltyInterestFees, FeeProgramControl.MORTGAGEPENALTYINTEREST);

        public decimal LCHIPFees => FeeAmount(FeeProgramControl.LCHIP);
        public string LCHIPFeesFormatted => FormatFee(LCHIPFees, FeeProgramControl.LCHIP);
        public string LCHIPFeesFormattedWithFee => FormatFeeWithDescription(FeeProgramControl.LCHIP);

        public decimal TransaferTaxFees => FeeAmount(FeeProgramControl.TRANSFERTAX);
        public string TransaferTaxFeesFormatted => FormatFee(TransaferTaxFees, FeeProgramControl.TRANSFERTAX);
        public string TransaferTaxFeesFormattedWithFee => FormatFeeWithDescription(FeeProgramControl.TRANSFERTAX);

        public decimal TransaferPenaltyFees => FeeAmount(FeeProgramControl.TRANSFERPENALTY);
        public string TransaferPenaltyFeesFormatted => FormatFee(TransaferPenaltyFees, FeeProgramControl.TRANSFERPENALTY);

        public decimal TransaferInterestFees => FeeAmount(FeeProgramControl.TRANSFERINTEREST);
        public string TransaferInterestFeesFormatted => FormatFee(TransaferInterestFees, FeeProgramControl.TRANSFERINTEREST);

        private static string FormatDate(DateTime? value, string format)
        {
            return value.HasValue ? value.Value.ToString(format) : "";
        }

        public string RecordingDateFormatted => FormatDate(RecordDate, "MM/dd/yyyy");
        public string RecordingTimeFormatted => FormatDate(RecordDate, "hh:mm tt");
        public string RecordingTimeWithSecondsFormatted => FormatDate(RecordDate, "hh:mm:ss tt");
        public string RecordingDateTimeFormatted => FormatDate(RecordDate, "MM/dd/yyyy hh:mm tt");
        public string RecordingDateTimeWithSecondsFormatted => FormatDate(RecordDate, "MM/dd/yyyy hh:mm:ss tt");

        public string FilingingDateFormatted => FormatDate(FilingDate, "MM/dd/yyyy");
        public string FilingingTimeFormatted => FormatDate(FilingDate, "hh:mm tt");
        public string FilingingTimeWithSecondsFormatted => FormatDate(FilingDate, "hh:mm:ss tt");
        public string FilingingDateTimeFormatted => FormatDate(FilingDate, "MM/dd/yyyy hh:mm tt");
        public string FilingingDateTimeWithSecondsFormatted => FormatDate(FilingDate, "MM/dd/yyyy hh:mm:ss tt");

        public string TheDocTypeCode => DocType == null ? "" : DocType.Code.NullSafeTrim();
        public string TheDocTypeDescription => DocType == null ? "" : DocType.Description.NullSafeTrim();

        /// <summary>The return address is complete enough to mail to.</summary>
        public bool ReturnMailFieldsPopulated()
        {
            return !ReturnName.IsEmpty() && !ReturnAddress1.IsEmpty() && !ReturnCity.IsEmpty() && !ReturnState.IsEmpty() && !ReturnZip.IsEmpty();
        }

        private IOrderedEnumerable<DocumentImage> ImagesOfType(DocumentImageType type, bool nonDeletedOnly)
        {
            string name = ImageTypeName(type);
            return DocumentImages
                .Where(i => i.ImageType.NullSafeTrimToLower() == name && !(nonDeletedOnly && i.Deleted.GetValueOrDefault()))
                .OrderBy(i => i.ImageSequence.GetValueOrDefault());
        }

        public int DocumentImagesCount(DocumentImageType type, bool nonDeletedOnly = false)
        {
            return ImagesOfType(type, nonDeletedOnly).Count();
        }

        /// <summary>1-based position of the page with that sequence among the pages not deleted.</summary>
        public int GetImagePositionAccountingForDeletedPages(DocumentImageType type, int imageSequence)
        {
            return ImagesOfType(type, true).Count(i => i.ImageSequence.GetValueOrDefault() <= imageSequence);
        }

        /// <summary>Number of the transfer form page with that sequence among the transfer form pages.</summary>
        public string GetTransferTaxNumberBySeq(int imageSequence)
        {
            var forms = ImagesOfType(DocumentImageType.transferform, true).ToList();
            int index = forms.FindIndex(i => i.ImageSequence.GetValueOrDefault() == imageSequence);
            return index < 0 ? "" : (index + 1).ToString();
        }

        /// <summary>Page number of the last page: the first page number plus the pages after it.</summary>
        public string LastPageNumber
        {
            get
            {
                int first;
                if (!int.TryParse(PageNumber.NullSafeTrim(), out first))
                    return PageNumber.NullSafeTrim();
                return (first + Math.Max(DocumentImagesCount(DocumentImageType.normal) - 1, 0)).ToString();
            }
        }

        /// <summary>The copy request stored with the document, or null.</summary>
        public CopyInfo GetCopyInfo()
        {
            return CopyInfo.IsEmpty() ? null : JsonConvert.DeserializeObject<CopyInfo>(CopyInfo);
        }

        public void UpdateCopyInfo(CopyInfo copyInfo)
        {
            CopyInfo = copyInfo == null ? null : JsonConvert.SerializeObject(copyInfo);
        }
    }
}
