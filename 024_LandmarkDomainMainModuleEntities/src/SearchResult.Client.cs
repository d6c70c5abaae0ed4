namespace Landmark.Domain.MainModule.Entities
{
    // Member the desk client (019) reads and sets: the order of the document found (sr.OrderId = sr.DocumentInfo.OrderId)
    public partial class SearchResult
    {
        public long OrderId { get; set; }
    }
}
