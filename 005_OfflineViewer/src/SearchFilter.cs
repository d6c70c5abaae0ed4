// Written from its callers (MainWindowViewModel): what to search for and how.
namespace OfflineViewer
{
    public class SearchFilter
    {
        /// <summary>"Name", "Book/Page", "Instrument" or "DocType".</summary>
        public string SearchType { get; set; }
        public string SearchValue { get; set; }
    }
}
