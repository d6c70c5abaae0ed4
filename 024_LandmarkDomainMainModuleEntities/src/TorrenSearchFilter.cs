using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Criteria of a Torrens certificate search. Without DocParcelSearch the single fields are
    /// combined; with it, the parcels of that document's legals are searched.
    /// </summary>
    public class TorrenSearchFilter
    {
        public string OwnerName { get; set; }
        public long? CertNumFrom { get; set; }
        public long? CertNumTo { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public long? Volume { get; set; }
        public long? Page { get; set; }
        public string AFN { get; set; }
        public string Additions { get; set; }
        public string Lots { get; set; }
        public string Block { get; set; }
        public string Section { get; set; }
        public string Township { get; set; }
        public string Range { get; set; }
        public string Legal { get; set; }
        public Document DocParcelSearch { get; set; }
    }
}
