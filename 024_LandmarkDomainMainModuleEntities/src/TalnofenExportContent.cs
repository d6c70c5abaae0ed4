namespace Landmark.Domain.MainModule.Entities {
    /// <summary>
    /// TalnofenExportContent - DTO for grouped data results.
    /// </summary>
    public class TalnofenExportContent {

        /// <summary>
        /// Row of Talnofen export data with the same layout as ExportContent, but without
        /// CustomData, DocumentLegalId or the date and page-count helpers.
        /// </summary>
        public long DocumentId{ get; set; }
        public string RecordFormatType { get; set; }
        public int CountyNumber{ get; set; }
        public string ClerkFileNumber{ get; set; }
        public string BookNumber{ get; set; }
        public string PageNumber{ get; set; }
        public string BookType { get; set; } 
        public string DocumentTypeCode { get; set; }
        public string BookCode{ get; set; }

        public long? NameId{ get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName{ get; set; }
        public string FullName{ get; set; }
        public string PartyType { get; set; } 
        public int NameSequence { get; set; }
        public int NameCount { get; set; }
        
        public string DocumentTypeDescription{ get; set; }
        public string DocumentLegalDescription{ get; set; }
        public string BookDescription{ get; set; }
        public string PageSuffix{ get; set; }
        public int PageCount{ get; set; }
        public string RecordDate{ get; set; }
        public string VerifyDate{ get; set; }
        public string ModifyDate{ get; set; }
        public string RecordTime{ get; set; }
        public string CountyInfo{ get; set; }
        public int Security{ get; set; }
        /// <summary>
        /// IndexDate is neither compared nor hashed by TalnofenExportContentComparer.
        /// </summary>
        public string IndexDate{ get; set; }

        public string CfnOfDocLink { get; set; }
        public string BookKeyPunch { get; set; }
        public string PageKeyPunch { get; set; }
        public string DocLinkBookType { get; set; }
        public string DocLinkCode { get; set; }

        public string City { get; set; }
    }
}
