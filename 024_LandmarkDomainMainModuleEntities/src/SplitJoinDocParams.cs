/*
 * Bundles two documents, the page to split on, the split or join action, an order location and a
 * previous document id for one operation.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class SplitJoinDocParams
    {
        public Document Doc1 { get; set; }
        public int PageToSplitOn { get; set; }
        public Document Doc2 { get; set; }
        public SplitJoinDocAction SplitJoinAction { get; set; }
        public string OrderLocation { get; set; }
        public long PrevDocID { get; set; }
    }
}
