/*
 * Represents one order inside a bin, labeled by its id, so id 42 gives "Transaction # 42".
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class BinOrderItem :IBinItem
    {
        public ProcessQueue Queue { get; set; }
        public long OrderId { get; set; }
        public string Description {
            get {
                return "Transaction # " + OrderId;
            }
        }
    }
}
