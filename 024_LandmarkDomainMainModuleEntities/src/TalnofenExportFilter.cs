/*
 * Carries the settings for one export run and the callbacks through which the export reports to
 * its caller. Three events let the caller show progress text, answer a prompt that returns a bool,
 * and supply text input. Each Raise method returns a fixed fallback when nothing is subscribed.
 * The mode flags derive from TalnofenExportType, and ReplaceStampVariables turns the book, page,
 * CFN and date range settings into text in an endorsement template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [Serializable]
    public class TalnofenExportFilter
    {
		/****   Run Time Filters   ****/

		#region Message from Transaction Context

		public delegate void FilterHandler(string message);
        /// <summary>
        /// Subscribed to by the caller to receive progress text; the filter only forwards messages.
        /// </summary>
        public event FilterHandler FilterMessage;
        // this is used by export context to display messages to the caller.
        public void RaiseMessage(string message)
        {
            // With no subscriber the message is dropped.
            if (FilterMessage != null)
                FilterMessage(message);
        }
		#endregion
		#region Export Files

		public List<ExportFile> MoveDateExportFiles { get; set; }
		public List<ExportFile> ExportFilesDates { get; set; }

		#endregion

		#region ShowMessage from Transaction Context

		public delegate bool FilterShowMessageHandler(string message, string title);
        public event FilterShowMessageHandler FilterShowMessage;
        /// <summary>
        /// Every message whose title is not one of the three listed is also written to the trace
        /// log with a fixed prefix. The handler's bool is returned, or false when nothing is
        /// subscribed, so callers must treat false as the default answer.
        /// </summary>
        public bool RaiseShowMessage(string message, string title)
        {
            if (title != "FTP Images" && title != "Export Complete" && title != "Import Complete")
            {
                TraceLogging.LogInfo("GA EXPORT ISSUE: " + message);
            }
            return FilterShowMessage == null ? false : FilterShowMessage(message, title);
        }
		#endregion

		#region GetInput from Transaction Context

		public delegate string FilterGetInputHandler(string message, string title);
		public event FilterGetInputHandler FilterGetInput;
		public string RaiseGetInput(string message, string title)
		{
			// With no subscriber the input is an empty string, which the caller cannot tell apart
			// from an empty answer.
			return FilterGetInput == null ? "" : FilterGetInput(message, title);
		}
		#endregion

        /// <summary>
        /// These flags are worked out from TalnofenExportType on each read. The second is true for
        /// both Default and GAHistoricItems, so in the historic mode it is true together with
        /// ExporHistorictTalnofenAuthorityItems.
        /// </summary>
        public bool ExportAndImportNonAuthorityItems => TalnofenExportType == TalnofenExportModeType.NonGAItems;
        public bool ExportNormalOrHistoricTalnofenAuthorityItems => (TalnofenExportType == TalnofenExportModeType.Default || TalnofenExportType == TalnofenExportModeType.GAHistoricItems);
        public bool ExportTalnofenAuthorityItems => TalnofenExportType == TalnofenExportModeType.GAItems;
        public bool ExporHistorictTalnofenAuthorityItems => TalnofenExportType == TalnofenExportModeType.GAHistoricItems;
        public bool ExporHistorictNONTalnofenAuthorityItems => TalnofenExportType == TalnofenExportModeType.NonGAHistoricItems;
        public bool OfflineViewing { get; set; }
        public bool IncludeData { get; set; }
        public string DateType { get; set; }
        /// <summary>
        /// An unset date keeps DateTime.MinValue, which ReplaceStampVariables treats as no date.
        /// </summary>
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public ExportFile ExportFile { get; set; }
        public string BookType { get; set; }
        public Int32? BookFrom { get; set; }
        public Int32? BookTo { get; set; }
        public string MinBookPage { get; set; }
        public string MaxBookPage { get; set; }
        public Int64? CFNFrom { get; set; }
        public Int64? CFNTo { get; set; }
        public string PageFrom { get; set; }
        public string PageTo { get; set; }
        public bool IncludeImages { get; set; }
        public Int32? ExportDocumentType { get; set; }
        public int ImageFormat { get; set; }
        public bool? IncludeTargetPages { get; set; }
        public bool? Original { get; set; }
        public bool? Normal { get; set; }
        public bool? TransferForm { get; set; }
        public bool? OriginalTransferForm { get; set; }
        public bool? TransferFormAndOriginalTransferForm { get; set; }
        public bool IncludeConfidential { get; set; }
        public bool? OnlyRedactedImages { get; set; }
        public int UseFTP { get; set; }
        public string DirectoryLocation { get; set; }
        public string FtpSite { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool? UsePerDayLayout { get; set; }
        public bool? HistoricalMode { get; set; }
        public DateTime? HistDate { get; set; }
        public string FileDate { get; set; }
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

        public bool UseFACCNameTypeForExport { get; set; }

        public bool IncludeCityInExport { get; set; }

        /// <summary>
        /// Setting this changes all five mode flags above.
        /// </summary>
        public TalnofenExportModeType TalnofenExportType { get; set; }

        public int DataFileDateType { get; set; }

        public int ImageFileDateType { get; set; }

        public string ImageType
        {
            get
            {
                // Only Normal == true gives Normal; false and null both give Original.
                return (Normal == true) ? "Normal" : "Original";
            }
        }

        public string ImageFileType
        {
            get
            {
                // Format 0 is TIF and any other value is PDF.
                return (ImageFormat == 0) ? "TIF" : "PDF";
            }
        }

        /// <summary>
        /// Fills each range placeholder with " FROM x" or " TO x" when its value is set (a positive
        /// number or non-blank text) and removes it otherwise. It then fills the export type, image
        /// format and book type. Trim runs after every step on the whole text, so it strips only
        /// leading and trailing spaces, not those around placeholders. Example:
        /// "BOOK{BOOKFROM}{BOOKTO}" with BookFrom 100 and no BookTo becomes "BOOK FROM 100".
        /// endorsementText must not be null.
        /// </summary>
        public string ReplaceStampVariables(string endorsementText)
        {

            // Zero or negative book numbers count as unset, just like null.
            if (BookFrom != null && BookFrom > 0)
            {
                endorsementText = endorsementText.Replace("{BOOKFROM}", "" + " FROM " + BookFrom.ToString()).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{BOOKFROM}", "").Trim();
            }

            if (BookTo != null && BookTo > 0)
            {
                endorsementText = endorsementText.Replace("{BOOKTO}", "" + " TO " + BookTo.ToString()).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{BOOKTO}", "").Trim();
            }

            // The page-start placeholder is {PAGFROM} while the end is {PAGETO}; templates must
            // use these exact tokens.
            if (PageFrom != null && PageFrom.Trim().Length > 0)
            {
                endorsementText = endorsementText.Replace("{PAGFROM}", "" + " FROM " + PageFrom).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{PAGFROM}", "").Trim();
            }

            if (PageTo != null && PageTo.Trim().Length > 0)
            {
                endorsementText = endorsementText.Replace("{PAGETO}", "" + " TO " + PageTo).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{PAGETO}", "").Trim();
            }

            if (CFNFrom != null && CFNFrom > 0)
            {
                endorsementText = endorsementText.Replace("{CFNFROM}", "" + " FROM " + CFNFrom.ToString()).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{CFNFROM}", "").Trim();
            }

            if (CFNTo != null && CFNTo > 0)
            {
                endorsementText = endorsementText.Replace("{CFNTO}", "" + " TO " + CFNTo.ToString()).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{CFNTO}", "").Trim();
            }

            // Dates are written as MM/dd/yyyy, so the time of day is dropped.
            if (DateFrom > DateTime.MinValue)
            {
                endorsementText = endorsementText.Replace("{DATEFROM}", "" + " FROM " + DateFrom.ToString("MM/dd/yyyy")).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{DATEFROM}", "").Trim();
            }

            if (DateTo > DateTime.MinValue)
            {
                endorsementText = endorsementText.Replace("{DATETO}", "" + " TO " + DateTo.ToString("MM/dd/yyyy")).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{DATETO}", "").Trim();
            }

            // These two are always filled, so their text appears even when no range is set.
            endorsementText = endorsementText.Replace("{EXPORTTYPE}", "Export Type:  " + ImageType).Trim();
            endorsementText = endorsementText.Replace("{IMAGEFORMAT}", "Image Format:  " + ImageFileType).Trim();

            if (BookType != null && BookType.Trim().Length > 0)
            {
                // Unlike the ranges, the book type is inserted as it is, with no FROM or TO
                // prefix.
                endorsementText = endorsementText.Replace("{BOOKTYPE}", "" + BookType).Trim();
            }
            else
            {
                endorsementText = endorsementText.Replace("{BOOKTYPE}", "").Trim();
            }

            return endorsementText;
        }
    }
}
