using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// What the Dalvaza export compares of a document already sent to the state: its legals and
    /// names in the forms the export writes them.
    /// </summary>
    public partial class DocumentGA
    {
        /// <summary>The transfer-tax number given with the document; not stored with it.</summary>
        public string TransferTaxNumber { get; set; }

        public List<DocumentLegalGA> MultiLegals
        {
            get { return DocumentLegalGAs.ToList(); }
        }

        public string DocLegalForSingleLegals
        {
            get { return string.Join(" ", DocumentLegalGAs.Select(l => l.DocLegal.NullSafeTrim()).Where(t => t != "")); }
        }

        public string DirectNamesNotDeleted
        {
            get { return NamesNotDeleted(NameTypes.DIRECT); }
        }

        public string ReverseNamesNotDeleted
        {
            get { return NamesNotDeleted(NameTypes.REVERSE); }
        }

        private string NamesNotDeleted(NameTypes side)
        {
            return string.Join("\n", DocumentNameGAs
                .Where(n => n.NameType.GetValueOrDefault() == (int)side && !n.DeletedAfterVerify)
                .OrderBy(n => n.NameSequence.GetValueOrDefault())
                .Select(n => n.FullName.NullSafeTrim()));
        }
    }
}
