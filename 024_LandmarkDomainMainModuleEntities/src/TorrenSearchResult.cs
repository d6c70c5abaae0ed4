using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// One certificate found by a Torrens search, as the search query names its columns.
    /// </summary>
    public class TorrenSearchResult
    {
        public long TorrenId { get; set; }
        public long? CertificateNumber { get; set; }
        public DateTime? CertificateDate { get; set; }
        public long? VolumeNumber { get; set; }
        public long? PageNumber { get; set; }
        public string OwnerName { get; set; }
        public string Additions { get; set; }
    }
}
