/*
 * Maps one DocumentName of a Document to a pipe-delimited type 02 line holding party type,
 * sequence and name.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class MelvaLiaExportParty : MelvaLiaExportItem<MelvaLiaExportParty>
    {
        [MelvaLiaExport(Order = 1)]
        public string ActionCode => "A";

        [MelvaLiaExport(Order = 2)]
        public string CFN { get; set; }

        [MelvaLiaExport(Order = 3)]
        public string RecordType => "02";

        [MelvaLiaExport(Order = 4)]
        public string PartyType { get; set; }

        [MelvaLiaExport(Order = 5)]
        public string PartySequence { get; set; }

        [MelvaLiaExport(Order = 6)]
        public string PartyName { get; set; }

        public MelvaLiaExportParty(Document document, DocumentName name, ExportContent item)
        {
            CFN = document.ClerkFileNumber;
            PartyName = item.FullName;
            // A null NameSequence is written as 0.
            PartySequence = name.NameSequence.GetValueOrDefault().ToString();
            // Inverts the code: an ExportContent PartyType of "2" is written as "1", and any other
            // value, null included, as "2".
            PartyType = item.PartyType == "2" ? "1" : "2";
        }
    }
}
