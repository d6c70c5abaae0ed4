/*
 * Pairs an order ID with a cashier ID as plain settable values.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class CloseoutFilter
    {
        public long OrderID { get; set; }
        public long CashierID { get; set; }
    }
}
