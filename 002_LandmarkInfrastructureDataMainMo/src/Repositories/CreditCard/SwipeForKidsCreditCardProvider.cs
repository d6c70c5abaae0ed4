/*
 * Charges a card through the AuthorizeNet gateway with one authorize-and-capture request, and
 * writes the result back onto the payment instead of throwing. SetupSettings must be called first,
 * because ProcessPayment reads the gateway credentials and test-account flag from the stored
 * settings. ProcessPayment builds the request through QueueRequest, sends it, and sets Status to
 * SUCCESS or to ERROR with a message. The token, hosted-page, fee lookup and void operations do
 * not call the vendor here; they do nothing or return fixed values.
 */
using System;
using System.Collections.Specialized;
using AuthorizeNet;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    public class SwipeForKidsCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Holds the settings passed to SetupSettings and stays null until that call.
        /// </summary>
        private CreditCardProviderSetting _setting { get; set; }

        public SwipeForKidsCreditCardProvider()
        {

        }
        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
        }
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }
        /// <summary>
        /// Returns decimal.MinValue without contacting any vendor.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;
       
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
            IGateway authGateway = null;
            IGatewayResponse response = null;

            try
            {
                // A missing test-account flag is recorded on the payment rather than guessed, and
                // no request is sent.
                if (_setting.SendRequestToTestAccount == null)
                {
                    payment.CreditInfo.ErrorMessage = "ERROR: Setting CreditCardProviderUseTestAccount must be True or False";
                    payment.Status = "ERROR";
                }
                else
                {
                    authGateway = new Gateway(_setting.Username, _setting.Password, Convert.ToBoolean(_setting.SendRequestToTestAccount));
                    response = authGateway.Send(QueueRequest(payment));
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from unset settings or from the gateway call,
                // becomes an ERROR status; response then stays null, so the block below is
                // skipped.
                payment.CreditInfo.ErrorMessage = "ERROR: " + e.Message;
                payment.Status = "ERROR";
            }
            if (response != null)
            {
                if (response.Approved)
                {
                    payment.Status = "SUCCESS";
                    // For example, authorization code ABC and transaction 123 give ABC - 123,
                    // which is also appended to the existing reference number.
                    payment.AuthorizationCode = response.AuthorizationCode + " - " + response.TransactionID;
                    payment.ReferenceNumber += payment.AuthorizationCode;
                    payment.ReferenceNumber = payment.ReferenceNumber.NullSafeTrim();
                }
                else
                {
                    //error
                    payment.CreditInfo.ErrorMessage = "ERROR: " + response.Message;
                    payment.Status = "ERROR";
                }
            }
        }
        private IGatewayRequest QueueRequest(ReceiptPayment payment)
        {
            IGatewayRequest request =  new AuthorizationRequest(new NameValueCollection());
            request.Queue("x_type", "AUTH_CAPTURE");
            request.Queue("x_invoice_num", payment.ReceiptNumberForCreditCardProvider);
            request.Queue("x_first_name", payment.CreditInfo.FirstName);
            request.Queue("x_last_name", payment.CreditInfo.LastName);
            request.Queue("x_card_num", payment.CreditInfo.CardNumber);
            request.Queue("x_card_type", payment.CreditInfo.CardType);
            request.Queue("x_exp_date", payment.CreditInfo.ExpirationMonth + payment.CreditInfo.ExpirationYear);
            request.Queue("x_card_code", payment.CreditInfo.CVV);
            request.Queue("x_zip", payment.CreditInfo.ZipCode);
            // The charged amount includes the outside card fee, so 100 plus a fee of 3.5 is sent
            // as 103.50.
            request.Queue("x_amount", string.Format("{0:###0.00}", payment.PaymentAmount + payment.OutsideCreditCardFee));
            return request;
        }
    }
}
