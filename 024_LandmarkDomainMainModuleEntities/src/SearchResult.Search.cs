namespace Landmark.Domain.MainModule.Entities
{
    // Members the search repository (002) sets: the name of a name-matching row with the ids of its documents
    // ("|||"-separated) and their count, and the SQL of the search when the filter asks for it (ShowSQL)
    public partial class SearchResult
    {
        public string FullName { get; set; }
        public string Ids { get; set; }
        public int Count { get; set; }
        public string ReturnSQL { get; set; }
    }
}
