/*
 * Maps a Document and the linked CFN from ExportContent to a four-column type 06 line: A, the
 * document's CFN, 06 and the linked CFN.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class MelvaLiaExportLinkedDocument : MelvaLiaExportItem<MelvaLiaExportLinkedDocument>
    {
        [MelvaLiaExport(Order = 1)]
        public string ActionCode => "A";

        [MelvaLiaExport(Order = 2)]
        public string CFN { get; set; }

        [MelvaLiaExport(Order = 3)]
        public string RecordType => "06";

        [MelvaLiaExport(Order = 4)]
        public string LinkDocumentCFN { get; set; }

        public MelvaLiaExportLinkedDocument(Document document, ExportContent item)
        {
            CFN = document.ClerkFileNumber;
            LinkDocumentCFN = item.CfnOfDocLink;
        }
    }
}
