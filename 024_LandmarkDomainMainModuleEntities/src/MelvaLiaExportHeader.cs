/*
 * Maps one Document to the pipe-delimited type 01 header line. Each property's MelvaLiaExport
 * Order fixes its column when the base class ToString joins the values.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The type 01 header record for one document. NameCount, LegalCount, Grantors and Grantees are
    /// left unset here; the MelvaLiaExportTotal constructor fills them in.
    /// </summary>
    public class MelvaLiaExportHeader : MelvaLiaExportItem<MelvaLiaExportHeader>
    {
        /// <summary>
        /// Constant columns have no setter, but reflection in ToString still reads them.
        /// </summary>
        [MelvaLiaExport(Order = 1)]
        public string ActionCode => "A";

        [MelvaLiaExport(Order = 2)]
        public string CFN { get; set; }

        [MelvaLiaExport(Order = 3)]
        public string RecordType => "01";

        [MelvaLiaExport(Order = 4)]
        public string Book { get; set; }

        [MelvaLiaExport(Order = 5)]
        public string Page { get; set; }

        [MelvaLiaExport(Order = 6)]
        public string RecordDate { get; set; }

        [MelvaLiaExport(Order = 7)]
        public string RecordTime { get; set; }

        [MelvaLiaExport(Order = 8)]
        public string NameCount { get; set; }

        [MelvaLiaExport(Order = 9)]
        public string LegalCount { get; set; }

        [MelvaLiaExport(Order = 10)]
        public string DocumentConsideration { get; set; }

        [MelvaLiaExport(Order = 11)]
        public string DocStamps { get; set; }

        [MelvaLiaExport(Order = 12)]
        public string IntangibleTax { get; set; }

        [MelvaLiaExport(Order = 13)]
        public string DocumentType { get; set; }

        [MelvaLiaExport(Order = 14)]
        public string DocumentDate { get; set; }

        [MelvaLiaExport(Order = 15)]
        public string IndexingStatus => "V";

        [MelvaLiaExport(Order = 16)]
        public string Grantors { get; set; }

        [MelvaLiaExport(Order = 17)]
        public string Grantees { get; set; }

        /// <summary>
        /// Copies document values into text fields. document.DocumentType must not be null, since
        /// Code is read from it.
        /// </summary>
        public MelvaLiaExportHeader(Document document)
        {
            CFN = document.ClerkFileNumber;
            Book = document.BookNumber;
            Page = document.PageNumber;
            // Date and time both come from RecordDate. A null RecordDate gives the default
            // DateTime, so 01/01/0001 and 000000 are written.
            RecordDate = document.RecordDate.GetValueOrDefault().ToString("MM/dd/yyyy");
            RecordTime = document.RecordDate.GetValueOrDefault().ToString("HHmmss");
            // The 0.## format keeps at most two decimals and drops trailing zeros: 1500.50 becomes
            // 1500.5 and 1500 stays 1500.
            DocumentConsideration = document.Consideration1.GetValueOrDefault().ToString("0.##");
            DocStamps = document.DocStampsFees.ToString("0.##");
            IntangibleTax = document.IntangibleTax.ToString("0.##");
            DocumentType = document.DocumentType.Code;
            // DocumentDate is taken from CreateDate, not from RecordDate.
            DocumentDate = document.CreateDate.ToString("MM/dd/yyyy");
        }
    }
}
