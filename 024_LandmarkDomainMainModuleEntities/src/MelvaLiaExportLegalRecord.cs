/*
 * Maps one DocumentLegal of a Document, with its description text from ExportContent, to a
 * pipe-delimited type 05 line. The Order values set the column order.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class MelvaLiaExportLegalRecord : MelvaLiaExportItem<MelvaLiaExportLegalRecord>
    {
        [MelvaLiaExport(Order = 1)]
        public string ActionCode => "A";

        [MelvaLiaExport(Order = 2)]
        public string CFN { get; set; }

        [MelvaLiaExport(Order = 3)]
        public string RecordType => "05";

        [MelvaLiaExport(Order = 4)]
        public string PartySequence { get; set; }

        [MelvaLiaExport(Order = 5)]
        public string LegalSequence { get; set; }

        [MelvaLiaExport(Order = 6)]
        public string PropertyType { get; set; }

        [MelvaLiaExport(Order = 7)]
        public string MapBookNumber { get; set; }

        [MelvaLiaExport(Order = 8)]
        public string MapPageNumber { get; set; }

        [MelvaLiaExport(Order = 9)]
        public string ParcelControlNumber { get; set; }

        [MelvaLiaExport(Order = 10)]
        public string BlockLow { get; set; }

        [MelvaLiaExport(Order = 11)]
        public string BlockHigh { get; set; }

        [MelvaLiaExport(Order = 12)]
        public string LotLow { get; set; }

        [MelvaLiaExport(Order = 13)]
        public string LotHigh { get; set; }

        [MelvaLiaExport(Order = 14)]
        public string TimeshareWeekLow { get; set; }

        [MelvaLiaExport(Order = 15)]
        public string TimeshareWeekHigh { get; set; }

        [MelvaLiaExport(Order = 16)]
        public string LifeEstateFlag { get; set; }

        [MelvaLiaExport(Order = 17)]
        public string LegalType { get; set; }

        [MelvaLiaExport(Order = 18)]
        public string LegalDescription { get; set; }

        [MelvaLiaExport(Order = 19)]
        public string LegalText { get; set; }

        /// <summary>
        /// Legal fields are copied as they are, with no trimming or null checks; null strings later
        /// become empty columns in ToString.
        /// </summary>
        public MelvaLiaExportLegalRecord(Document document, DocumentLegal legal, ExportContent item)
        {
            CFN = document.ClerkFileNumber;
            // PartySequence is always 0 here, while LegalSequence comes from the legal; a null
            // Sequence is written as 0.
            PartySequence = "0";
            LegalSequence = legal.Sequence.GetValueOrDefault().ToString();
            LegalDescription = item.DocumentLegalDescription;
            PropertyType = legal.PropertyType;
            MapBookNumber = legal.PlatBook;
            MapPageNumber = legal.PlatPage;
            ParcelControlNumber = legal.ParcelId;
            // Block and lot each have low and high columns, but both get the same single value, so
            // block 7 is written as 7 and 7.
            BlockLow = legal.Block;
            BlockHigh = legal.Block;
            LotHigh = legal.Lot;
            LotLow = legal.Lot;
            // Timeshare weeks are always empty and the life estate flag is always N, whatever the
            // legal holds.
            TimeshareWeekHigh = "";
            TimeshareWeekLow = "";
            LifeEstateFlag = "N";
            LegalType = legal.Legal;
            LegalText = legal.LegalTitle;
        }
    }
}
