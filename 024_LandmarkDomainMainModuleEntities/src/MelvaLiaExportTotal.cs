/*
 * Builds the type 99 trailer line for a MelvaLiaExport and, as a side effect, fills in its
 * header's count fields.
 */
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    public class MelvaLiaExportTotal : MelvaLiaExportItem<MelvaLiaExportTotal>
    {
        [MelvaLiaExport(Order = 1)]
        public string ActionCode => "A";

        [MelvaLiaExport(Order = 2)]
        public string CFN { get; set; }

        [MelvaLiaExport(Order = 3)]
        public string RecordType => "99";

        [MelvaLiaExport(Order = 4)]
        public string Count1 => "1";

        [MelvaLiaExport(Order = 5)]
        public string Count2 { get; set; }

        [MelvaLiaExport(Order = 6)]
        public string Count5 { get; set; }

        [MelvaLiaExport(Order = 6)]
        public string Count6 { get; set; }

        /// <summary>
        /// Reads the current sizes of the Party, LegalRecord and LinkedDocument lists, so it must
        /// be created after all of them are filled; items added later are missing from both trailer
        /// and header counts. exportItem.Header must already exist, which the MelvaLiaExport
        /// constructor ensures.
        /// </summary>
        public MelvaLiaExportTotal(Document document, MelvaLiaExport exportItem)
        {
            CFN = document.ClerkFileNumber;
            // Count1 is fixed at 1, while these counts come from the lists: 3 parties give Count2
            // = 3.
            Count2 = exportItem.Party.Count.ToString();
            Count5 = exportItem.LegalRecord.Count.ToString();
            Count6 = exportItem.LinkedDocument.Count.ToString();

            exportItem.Header.NameCount = exportItem.Party.Count.ToString();
            exportItem.Header.LegalCount = exportItem.LegalRecord.Count.ToString();
            // Grantor and grantee totals depend on the mapped PartyType values set in the
            // MelvaLiaExportParty constructor.
            exportItem.Header.Grantors = exportItem.Party.Where(x => x.PartyType == "1").Count().ToString();
            exportItem.Header.Grantees = exportItem.Party.Where(x => x.PartyType == "2").Count().ToString();
        }
    }
}
