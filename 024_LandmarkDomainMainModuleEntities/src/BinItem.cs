/*
 * Represents a bin that groups order items under a process queue, with a display label derived
 * from the bin value.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class BinItem : IBinItem
    {
        public BinItem() {
            Orders = new List<BinOrderItem>();
        }

        public List<BinOrderItem> Orders { get; set; }
        public string Bin { get; set; }
        public string Description {
            get {
                // The two fixed names pass through unchanged; any other value, such as "7",
                // becomes "Bin # 7".
                if (new List<string>() { "Open Transaction", "Transactions" }.Contains(Bin)) return Bin;
                return "Bin # " + Bin; 
            }
        }
        public bool IsSeparator { get; set; }
        public bool IsNew { get; set; }
        public ProcessQueue Queue { get; set; }
    }
}
