/*
 * Describes a BelmeTro response as plain data: the BelmeTro, a package XML string, a vendor id and
 * a list of documents, each with clerk file number, book, page, two image byte arrays and its own
 * list of fees.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroResponse
    {
        public BelmeTro BelmeTro { get; set; }
        public string PackageXML { get; set; }
        public string VendorId { get; set; }
        public List<BelmeTroResponseDocument> Documents { get; set; }
    }

    public class BelmeTroResponseDocument
    {
        public string VendorId { get; set; }
        public string ClerkFileNumber { get; set; }
        public string Book { get; set; }
        public string Page { get; set; }
        public byte[] NormalImageBytes { get; set; }
        public byte[] TransImageBytes { get; set; }
        public List<BelmeTroResponseDocumentFee> Fees { get; set; }
    }

    public class BelmeTroResponseDocumentFee
    {
        public decimal Amount { get; set; }
        public string Description { get; set; }
        public string ProgramControl { get; set; }
    }
    
}
