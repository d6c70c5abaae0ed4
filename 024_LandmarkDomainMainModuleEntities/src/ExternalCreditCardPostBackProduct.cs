/*
 * Holds the payment id and token nested in a card postback.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class ExternalCreditCardPostBackProduct
    {
        public string PaymentId { get; set; }
        public string Token { get; set; }
    }
}
