/*
 * Declares a pluggable credit-card vendor. It receives settings and a receipt-payment repository
 * through setters. It offers direct payment processing as well as token calls, and
 * VendorSupportsTokensForPayments reports whether the vendor handles tokens. It also covers fee
 * lookup, voiding and building a payment URL.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;

namespace Landmark.Domain.MainModule
{
    public interface ICreditCardProvider
    {
        void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order);
        void SetupSettings(CreditCardProviderSetting settings);
        decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount);
        bool VendorSupportsTokensForPayments();
        string VoidPaymentWithVendor(ReceiptPayment payment);
        void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order);
        void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order);
        void SetReceiptPaymentRepository(IReceiptPaymentRepository repository);
        string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid);
    }
}
