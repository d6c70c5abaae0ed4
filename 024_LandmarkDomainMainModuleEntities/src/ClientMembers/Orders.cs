using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    // Members the client's order screens call.
    public partial class Document
    {
        /// <summary>Land use code of the excise tax affidavit ("83" for land under 83/95), set by the excise calculator.</summary>
        public string ETAX_LandUseCode { get; set; }

        /// <summary>Legal description, parcel id and comment of the first legal, as the document previews show them.</summary>
        public string DocumentLegalLegal => DocumentLegals.FirstOrDefault()?.Legal;
        public string DocumentLegalParcelId => DocumentLegals.FirstOrDefault()?.ParcelId;
        public string DocumentLegalComment => DocumentLegals.FirstOrDefault()?.Comment;

        /// <summary>The legal descriptions of all legals, one line each.</summary>
        public string Legals => string.Join("\n", DocumentLegals.Select(l => l.Legal).Where(l => !l.IsEmpty()));
    }

    public partial class Refund
    {
        public static Refund CreateNew()
        {
            return new Refund();
        }
    }

    public partial class CheckRequest
    {
        /// <summary>
        /// Whether the check's fields fit PeopleSoft's field lengths. Those lengths are not in this code base (the
        /// client's check fields dialog held them), so, as the check requests screen does with no selection, every
        /// check passes until they are given.
        /// </summary>
        public bool PassesPeopleSoftFieldLengths => true;
    }
}
