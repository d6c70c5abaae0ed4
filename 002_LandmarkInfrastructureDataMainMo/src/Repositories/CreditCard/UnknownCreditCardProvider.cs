/*
 * Serves as the credit card provider when none is configured. Every member does nothing or returns
 * a fixed value, except ProcessPayment, which throws instead of reporting a result.
 */
using System;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    //use this card as default if no credit card provider is set.
    public class UnknownCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Starts empty, so an instance made with the parameterless constructor throws with only
        /// the prefix text.
        /// </summary>
        private string _error = "";

        public UnknownCreditCardProvider()
        {

        }
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
        }
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }
        public UnknownCreditCardProvider(string error)
        {
            _error = error;
        }
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            // Reports a fee of zero for any card and amount.
            return 0;
        }
        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            return "NotSupported";
        }
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }
        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // The message joins the class name with the error passed to the constructor, so that
            // text reaches whoever catches the exception.
            throw new NotImplementedException("UnknownCreditCardProvider: " + _error);
        }
        public void SetupSettings(CreditCardProviderSetting settings)
        {
        }

    }
}
