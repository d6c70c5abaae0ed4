/*
 * Carries only the identifier of a receipt linked to an order.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class ReceiptForOrder
    {
        public long ReceiptID { get; set; }        
    }
}
