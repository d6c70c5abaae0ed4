/*
 * Holds the settings of one export run as a serializable set of properties: file format, date,
 * book, page and clerk-file-number ranges, image choices, a directory or FTP target, and
 * scheduling and mode flags. Most members are plain get/set properties. ExportFileFormatType maps
 * the free-text format to an enum and back. ImageType and ImageFileType turn the Normal flag and
 * the ImageFormat number into labels. ReplaceStampVariables fills placeholder tokens in a text
 * from the ranges, those labels and BookType.
 */
using ExpressMath;
using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    ///     Export filter flags.
    /// </summary>
    [Serializable]
    public class ExportFilter
    {
        public string ExportFileFormat { get; set; }

        /// <summary>
        /// Derived from the free-text ExportFileFormat. "MelvaLia" and "MelvaLia", with any case
        /// or surrounding spaces, map to MelvaLia. Everything else, including null, maps to
        /// Regular.
        /// </summary>
        public ExportFileFormatEumType ExportFileFormatType
        {
            get
            {
                switch (ExportFileFormat.NullSafeTrimToLower())
                {
                    case "melvalia":
                        return ExportFileFormatEumType.MelvaLia;
                    default:
                        return ExportFileFormatEumType.Regular;
                }
            }
            set
            {
                // Stores the enum name, for example "MelvaLia", which the getter reads back
                // through the "melvalia" case.
                ExportFileFormat = value.ToString();
            }
        }

        public long OutParamDocumentCount { get; set; }
        public long OutParamDocumentPageCount { get; set; }
        public bool OfflineViewing { get; set; }
        public bool DDAFileOnly { get; set; }
        public bool ExcludeBackpostDocument { get; set; }
        public bool IncludeData { get; set; }
        public string DateType { get; set; }
        /// <summary>
        /// DateFrom and DateTo are not nullable, so an unset date is DateTime.MinValue, which
        /// ReplaceStampVariables treats as no bound.
        /// </summary>
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string BookType { get; set; }
        /// <summary>
        /// BookFrom and BookTo, like CFNFrom and CFNTo, are nullable. Null and values of 0 or below
        /// both count as no bound in ReplaceStampVariables.
        /// </summary>
        public int? BookFrom { get; set; }
        public int? BookTo { get; set; }
        public string MinBookPage { get; set; }
        public string MaxBookPage { get; set; }
        public int MaxPageNumberLength { get; set; }
        public long? CFNFrom { get; set; }
        public long? CFNTo { get; set; }
        public string PageFrom { get; set; }
        public string PageTo { get; set; }
        public bool IncludeImages { get; set; }
        public int? ExportDocumentType { get; set; }        
        public int ImageFormat { get; set; }
        public bool? IncludeTargetPages { get; set; }
        public bool? ImageCFN { get; set; }
        public bool? ImageBookPage { get; set; }
        public bool? Original { get; set; }
        public bool? Normal { get; set; }
        public bool? TransferForm { get; set; }
        public bool? NormalAndTransferForm { get; set; }
        public bool? OriginalTransferForm { get; set; }
        public bool? TransferFormAndOriginalTransferForm { get; set; }
        public bool IncludeConfidential { get; set; }
        public bool? OnlyRedactedImages { get; set; }
        /// <summary>
        /// UseFTP here is an int, unlike the bool of the same name on CustomExportFilter, so code
        /// copying between the two must convert it.
        /// </summary>
        public int UseFTP { get; set; }
        public string DirectoryLocation { get; set; }
        public string FtpSite { get; set; }
        public string FtpSSHHostKey { get; set; }
        public string FtpCertificate { get; set; }
        public string FtpSecureType { get; set; }
        public int FtpPort { get; set; }
        public bool FtpDisableTransferResume { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool FtpPassive { get; set; }
        public bool FtpSecure { get; set; }
        public bool? UsePerDayLayout { get; set; }

        /// <summary>
        /// Gives "Normal" only when Normal is true; false or null gives "Original", whatever the
        /// Original flag holds.
        /// </summary>
        public string ImageType => (this.Normal == true) ? "Normal" : "Original";
        /// <summary>
        /// ImageFormat 0 gives "TIF"; any other number, including negatives, gives "PDF".
        /// </summary>
        public string ImageFileType => ImageFormat == 0 ? "TIF" : "PDF";

        /// <summary>
        /// Replaces each placeholder token in turn and trims the whole text after every step, so
        /// the leading space of " FROM " or " TO " drops when the token begins the text. With
        /// "{BOOKFROM}{BOOKTO}", BookFrom 5 and BookTo 9, the text becomes "FROM 5{BOOKTO}" and
        /// then "FROM 5 TO 9". A token with no value is removed. endorsementText must not be null,
        /// since Replace is called on it.
        /// </summary>
        public string ReplaceStampVariables( string endorsementText) 
        {
            if (BookFrom != null && BookFrom > 0)
                endorsementText = endorsementText.Replace("{BOOKFROM}", " FROM " + BookFrom.ToString()).Trim();
            else
                endorsementText = endorsementText.Replace("{BOOKFROM}", "").Trim();

            if (BookTo != null && BookTo > 0)
                endorsementText = endorsementText.Replace("{BOOKTO}", " TO " + BookTo.ToString()).Trim();
            else
                endorsementText = endorsementText.Replace("{BOOKTO}", "").Trim();

            // A page bound that is empty or only spaces counts as absent. A non-empty one is
            // inserted as given, spaces included.
            if (PageFrom != null && PageFrom.Trim().Length > 0)
                endorsementText = endorsementText.Replace("{PAGFROM}", " FROM " + PageFrom).Trim();
            else
                endorsementText = endorsementText.Replace("{PAGFROM}", "").Trim();

            if (PageTo != null && PageTo.Trim().Length > 0)
                endorsementText = endorsementText.Replace("{PAGETO}", " TO " + PageTo).Trim();
            else
                endorsementText = endorsementText.Replace("{PAGETO}", "").Trim();

            if (CFNFrom != null && CFNFrom > 0)
                endorsementText = endorsementText.Replace("{CFNFROM}", " FROM " + CFNFrom.ToString()).Trim();
            else
                endorsementText = endorsementText.Replace("{CFNFROM}", "").Trim();

            if (CFNTo != null && CFNTo > 0)
                endorsementText = endorsementText.Replace("{CFNTO}", " TO " + CFNTo.ToString()).Trim();
            else
                endorsementText = endorsementText.Replace("{CFNTO}", "").Trim();
            
            // The "/" in the format follows the current culture's date separator, so on some
            // cultures the output has a separator other than a slash.
            if (DateFrom > DateTime.MinValue)
                endorsementText = endorsementText.Replace("{DATEFROM}", " FROM " + DateFrom.ToString("MM/dd/yyyy")).Trim();
            else
                endorsementText = endorsementText.Replace("{DATEFROM}", "").Trim();

            if (DateTo > DateTime.MinValue)
                endorsementText = endorsementText.Replace("{DATETO}", " TO " + DateTo.ToString("MM/dd/yyyy")).Trim();
            else
                endorsementText = endorsementText.Replace("{DATETO}", "").Trim();

            // These two tokens are always replaced, since ImageType and ImageFileType always yield
            // a label.
            endorsementText = endorsementText.Replace("{EXPORTTYPE}", "Export Type:  " + ImageType).Trim();

            endorsementText = endorsementText.Replace("{IMAGEFORMAT}", "Image Format:  " + ImageFileType).Trim();

            // Unlike the range tokens, BookType is inserted bare, with no FROM or TO prefix.
            if (this.BookType != null && this.BookType.Trim().Length > 0)
                endorsementText = endorsementText.Replace("{BOOKTYPE}", this.BookType).Trim();
            else
                endorsementText = endorsementText.Replace("{BOOKTYPE}", "").Trim();

            return endorsementText;
        }

        public bool? IsScheduled { get; set; }
        public int? IntervalDays { get; set; }
        public string RollNum { get; set; }
        public Pagination ImagePagination { get; set; }
        public ExportType Type { get; set; }
        public string Town { get; set; }
        public DocumentGroup DocumentGroup { get; set; }
    public bool WatermarkImage { get; set; }
        public bool BestCopyPossibleWatermark { get; set; }

        public bool AppendDataFile { get; set; }
        public bool GetAllNames { get; set; }

        public bool SkipModifyDate { get; set; }

        public bool AddRecordDateToCFNExportSearch { get; set; }

        public string CFNDateAddSQL { get; set; }
        public bool UseFACCNameTypeForExport { get; set; }
        public bool IncludeCityInExport { get; set; }

        public bool Confidential { get; set; }
        public string ConfidentialText { get; set; }

        public string Year { get; set; }
        public string Month { get; set; }
        public string Day { get; set; }
        public string Number { get; set; }

        public int DataFileDateType { get; set; }
        public int ImageFileDateType { get; set; }
        public long ScheduleId { get; set; }

        public long AgentId { get; set; }

        public bool ContiguousMode { get; set; }

        public bool PickUpMode { get; set; }
        public bool? HistoricalMode { get; set; }
        public DateTime? HistDate { get; set; }

        public long? QueryId { get; set; }
        public string FileDate { get; set; }

        public string ProviderType { get; set; }
        public bool IsMonthInterval { get; set; }
    }
}
