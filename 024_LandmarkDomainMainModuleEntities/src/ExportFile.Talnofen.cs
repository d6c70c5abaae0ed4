using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The Talnofen (state data-file) export's view of an export file: its kind, read from
    /// ExportFormat, and the run state the export page and the export service set on it.
    /// </summary>
    public partial class ExportFile
    {
        /// <summary>
        /// ExportFormat read as a TalnofenExportDocumentTypeEnum name (any case); Normal when it
        /// names none.
        /// </summary>
        public TalnofenExportDocumentTypeEnum ExportType
        {
            get
            {
                TalnofenExportDocumentTypeEnum type;
                return Enum.TryParse((ExportFormat ?? "").Trim(), true, out type) ? type : TalnofenExportDocumentTypeEnum.Normal;
            }
        }

        public bool IsTalnofenAuthorityExport
        {
            get
            {
                var type = ExportType;
                return type == TalnofenExportDocumentTypeEnum.DEED || type == TalnofenExportDocumentTypeEnum.PLAT || type == TalnofenExportDocumentTypeEnum.LIEN
                    || type == TalnofenExportDocumentTypeEnum.UCC || type == TalnofenExportDocumentTypeEnum.CIVIL;
            }
        }

        public bool IsNONTalnofenAuthorityExport => ExportType == TalnofenExportDocumentTypeEnum.NONAuthority;

        public bool IsHistoricTalnofenAuthorityExport => ExportType == TalnofenExportDocumentTypeEnum.HISTORICDEED;

        public bool IsHistoricNONTalnofenAuthorityExport => ExportType == TalnofenExportDocumentTypeEnum.HISTORICNONAUTHROITY || NONGaHistoricExport == true;

        public bool IsNormalOrHistoricTalnofenAuthorityExport => IsTalnofenAuthorityExport || IsHistoricTalnofenAuthorityExport;

        public bool SkipExport()
        {
            return ExportType == TalnofenExportDocumentTypeEnum.SKIP;
        }

        /// <summary>The date and time the exported data is good through.</summary>
        public DateTime? GoodThroughDate { get; set; }

        /// <summary>Set when the run only moves the file's acceptance date on.</summary>
        public bool MoveAcceptanceDate { get; set; }

        /// <summary>The header type written in the data file's header line; none writes none.</summary>
        public string ExportHeaderType { get; set; }

        public bool GSCCCAUseNewLayout { get; set; }

        /// <summary>The date range a historic export takes documents from.</summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public bool FromAndToDatesSet => FromDate.HasValue && ToDate.HasValue;

        /// <summary>LastExportCFN as a number; 0 when it is empty or not a number.</summary>
        public long CFNValue
        {
            get
            {
                long value;
                return long.TryParse(LastExportCFN, out value) ? value : 0L;
            }
        }

        /// <summary>
        /// Steps LastExportCFN back by one, keeping its width, so a document that failed
        /// validation is exported again next time.
        /// </summary>
        public void DecreaseLastCFN()
        {
            if (CFNValue > 0)
                LastExportCFN = (CFNValue - 1).ToString().PadLeft(LastExportCFN.Trim().Length, '0');
        }

        /// <summary>
        /// Opens a run: the last export date and CFN are kept for CancelPendingExport, the file
        /// number goes up and the file is named for the county and that number.
        /// </summary>
        public void StartExport(string paddedCountyNumber)
        {
            LastExportDatePrev = LastExportDate;
            LastExportCFNPrev = LastExportCFN;
            ExportFileNumber = ExportFileNumber.GetValueOrDefault() + 1;
            LastExportDate = DateTime.Now;
            ExportPending = true;
            ExportFileName = string.Format("{0}{1}{2:0000}.txt", paddedCountyNumber, (ExportFormat ?? "").Trim(), ExportFileNumber);
        }

        /// <summary>
        /// Undoes StartExport for a run that wrote nothing.
        /// </summary>
        public void CancelPendingExport()
        {
            if (ExportPending != true)
                return;
            LastExportDate = LastExportDatePrev;
            LastExportCFN = LastExportCFNPrev;
            ExportFileNumber = ExportFileNumber.GetValueOrDefault() - 1;
            ExportPending = false;
        }
    }
}
