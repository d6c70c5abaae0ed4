
/*
 * Holds one payment's type, reference and amount. ProcessPayment sets Amount from MinAmount, which
 * becomes 0 when the attribute is missing or cannot be parsed, and sets PaymentType; it leaves
 * ReferenceNumber null.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroPayment : IBelmeTroPayment
    {
        private string _paymentType;
        private string _referenceNumber;
        private decimal _amount;

        public string PaymentType
        {
            get { return _paymentType; }
            set { _paymentType = value; }
        }
        public string ReferenceNumber
        {
            get { return _referenceNumber; }
            set { _referenceNumber = value; }
        }
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        
    }
}
