// Written from its callers (MainWindowViewModel and the grid that shows it): one row of the offline
// database's Document table, which ExportToAccessOfflineViewer (part 023) fills.
namespace OfflineViewer
{
    public class SearchResult
    {
        public string ClerkFileNumber { get; set; }
        public string RecordDate { get; set; }
        public string DocumentTypeDescription { get; set; }
        public string FullName { get; set; }
        public string PartyType { get; set; }
        public string BookNumber { get; set; }
        public string PageNumber { get; set; }
        public string BookDescription { get; set; }
        public string DocumentLegalDescription { get; set; }

        /// <summary>The image folder of the document's book.</summary>
        public string BookPart
        {
            get { return BookNumber; }
        }
    }
}
