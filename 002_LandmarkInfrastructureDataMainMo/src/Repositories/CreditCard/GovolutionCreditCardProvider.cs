/*
 * Sends card and e-check payments, and voids of them, to a payment vendor as URL-encoded form
 * posts, then reads the vendor's fixed-width text reply. SetupSettings must be called first,
 * because every request reads credentials, the endpoint and vendor-specific settings from the
 * stored setting. ProcessPayment records its outcome on the ReceiptPayment itself, and on success
 * stores a token made of a one-letter type prefix plus the vendor's transaction id.
 * VoidPaymentWithVendor later reads that prefix and id back to build the matching void request.
 * The token, URL and fee members of the interface are stubs here.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    public class GovolutionCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Shared state for every request, assigned only by SetupSettings; before that call it is
        /// null and ProcessPayment or VoidPaymentWithVendor will throw on their first access to it.
        /// </summary>
        private CreditCardProviderSetting _setting { get; set; }

        /// <summary>
        /// Ignores both arguments and returns the same sentinel for every card and amount.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;  //We don't know. Caller can decide.
        }

        /// <summary>
        /// Always returns an empty string; no payment URL is built for this vendor.
        /// </summary>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        /// <summary>
        /// Does nothing, matching VendorSupportsTokensForPayments returning false.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        /// <summary>
        /// Builds the card sale request. Web payments use the vendor-specific web credentials and
        /// web application id; other payments use the general Username and Password with
        /// ApplicationId. The amount format gives two decimals with no grouping, e.g. 1234.5
        /// becomes "1234.50" and a null amount becomes "0.00".
        /// </summary>
        private Dictionary<string, string> HandleCreditCardPayment(ReceiptPayment payment, CreditCardProviderGovolutionSetting specific, Order order)
        {
            return new Dictionary<string, string>
            {
                { "username",               payment.WebPayment ? specific.WebUsername : _setting.Username },
                { "password",               payment.WebPayment ? specific.WebPassword : _setting.Password },
                { "transaction_type",       "104" },
                { "message_version",        "2.0C" },
                { "remittance_id",          payment.Id.ToString() },
                { "application_id",         payment.WebPayment ? specific.WebApplicationId : specific.ApplicationId },
                { "response_format",        "fixed_width" },
                { "category",               "RETL" },
                { "card_name",              payment.CreditInfo.FirstName + " " + payment.CreditInfo.LastName },
                { "card_address",           payment.PayorAddress1 },
                { "card_city",              payment.PayorCity },
                { "card_state",             payment.PayorState },
                { "card_zip",               payment.CreditInfo.ZipCode },
                { "amount",                 payment.PaymentAmount.GetValueOrDefault().ToString("###0.00") },
                { "card_number",            payment.CreditInfo.CardNumber },
                { "card_exmo",              payment.CreditInfo.ExpirationMonth },
                { "card_exyr",              payment.CreditInfo.ExpirationYear },
                { "cvv_data",               payment.CreditInfo.CVV },
                { "user_defined1",          order.Id.ToString() },   /* This can be any data to reference the Order */
            };
        }
        /// <summary>
        /// Builds the e-check request from the same payer fields. The account number is sent twice,
        /// as client_account_number and check_account. Any account type starting with "c" in any
        /// case, e.g. "Checking", maps to "1"; every other value, including "Savings", maps to "2".
        /// A null account type throws, which ProcessPayment catches.
        /// </summary>
        private Dictionary<string, string> HandleEcheckPayment(ReceiptPayment payment, CreditCardProviderGovolutionSetting specific, Order order)
        {
            return new Dictionary<string, string>
            {
                { "username",               payment.WebPayment ? specific.WebUsername : _setting.Username },
                { "password",               payment.WebPayment ? specific.WebPassword : _setting.Password },
                { "transaction_type",       "200" },
                { "message_version",        "2.0C" },
                { "check_type",             "C" },
                { "remittance_id",          payment.Id.ToString() },
                { "application_id",         payment.WebPayment ? specific.WebApplicationId : specific.ApplicationId },
                { "response_format",        "fixed_width" },

                { "client_account_number",  payment.CreditInfo.AccountNumber },
                { "check_first_name",       payment.CreditInfo.FirstName },
                { "check_last_name",        payment.CreditInfo.LastName },
                { "check_address",          payment.PayorAddress1 },
                { "check_address2",         payment.PayorAddress2 },
                { "check_city",             payment.PayorCity },
                { "check_state",            payment.PayorState },
                { "check_zip",              payment.CreditInfo.ZipCode },
                { "check_account",          payment.CreditInfo.AccountNumber },
                { "check_company",          payment.CreditInfo.BankName },   /* Use name of person or business with account */
                { "account_type",           payment.CreditInfo.AccountTypeCheckingOrSavings.StartsWith("c",StringComparison.CurrentCultureIgnoreCase) ? "1" : "2"},
                { "routing_number",         payment.CreditInfo.ABARoutingNumber },
                { "amount",                 payment.PaymentAmount.GetValueOrDefault().ToString("###0.00") },
                { "standard_entry_class",   "CCD" },
                { "user_defined1",          order.Id.ToString() },   /* This can be any data to reference the Order */
            };
        }

        /// <summary>
        /// Builds an e-check void from a stored token such as "e12345": skipping the prefix gives
        /// "12345" as the original transaction id. The remittance id is payment.Id plus that
        /// number, so Id 700 gives "13045". A non-numeric id or one too large for Int32 throws from
        /// Convert.ToInt32.
        /// </summary>
        private Dictionary<string, string> HandleEcheckVoid(ReceiptPayment payment, CreditCardProviderGovolutionSetting specific)
        {
            return new Dictionary<string, string>
            {
                { "username",               payment.WebPayment ? specific.WebUsername : _setting.Username },
                { "password",               payment.WebPayment ? specific.WebPassword : _setting.Password },
                { "transaction_type",       "202" },
                { "message_version",        "2.0C" },
                { "check_type",             "C" },
                { "remittance_id",          (payment.Id + Convert.ToInt32(String.Join("",payment.PaymentToken.Skip(1)))).ToString()  },
                { "application_id",         payment.WebPayment ? specific.WebApplicationId : specific.ApplicationId },
                { "response_format",        "fixed_width" },
                { "standard_entry_class",   "CCD" },
                { "original_transaction_id",String.Join("",payment.PaymentToken.Skip(1)) },
            };
        }

        /// <summary>
        /// Card void counterpart of HandleEcheckVoid, with the same token parsing and remittance
        /// arithmetic, sending the id as transaction_id.
        /// </summary>
        private Dictionary<string, string> HandleCreditCardVoid(ReceiptPayment payment, CreditCardProviderGovolutionSetting specific)
        {
            return new Dictionary<string, string>
            {
                { "username",               payment.WebPayment ? specific.WebUsername : _setting.Username },
                { "password",               payment.WebPayment ? specific.WebPassword : _setting.Password },
                { "transaction_type",       "106" },
                { "message_version",        "2.0C" },
                { "check_type",             "C" },
                { "remittance_id",          (payment.Id + Convert.ToInt32(String.Join("",payment.PaymentToken.Skip(1)))).ToString()  },
                { "application_id",         payment.WebPayment ? specific.WebApplicationId : specific.ApplicationId },
                { "response_format",        "fixed_width" },
                { "transaction_id",         String.Join("",payment.PaymentToken.Skip(1)) },
            };
        }

        /// <summary>
        /// Runs one payment end to end: choose card or e-check, post the form, parse the reply,
        /// then set Status, token and error text on the payment.
        /// </summary>
        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // Sits outside the try, so a test-account flag ends the call with an ERROR status and
            // no request or END log entry.
            if (_setting.SendRequestToTestAccount == true)
            {
                payment.CreditInfo.ErrorMessage = "ERROR: The Govolution payment provider depends on setting UserName to direct to a test/live account.  Set CreditCardProviderUseTestAccount to False. ";
                payment.Status = "ERROR";
                return;
            }

            try
            {
                TraceLogging.LogInfo(String.Format("GOVOLUTION BEGIN - Name=[{0}] Order=[{1}] Amount=[{2}]",
                    payment.CreditInfo.LastName,
                    payment.ReceiptNumberForCreditCardProvider,
                    payment.PaymentAmount.GetValueOrDefault().ToString()));

                // A vendor-specific setting of another type throws InvalidCastException here,
                // which the catch turns into an ERROR status.
                var specific = (CreditCardProviderGovolutionSetting)_setting.CreditCardProviderVendorSpecific;

                var client = new WebClient();
                // ServicePointManager is static, so this protocol choice applies to every later
                // connection in the process, not only this client.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                // A blank card number is the only signal for an e-check; the same test is repeated
                // below to decide which reply fields exist and which token prefix to store.
                var values = String.IsNullOrWhiteSpace(payment.CreditInfo.CardNumber)
                    ? HandleEcheckPayment(payment, specific, order)
                    : HandleCreditCardPayment(payment, specific, order);

                // Keys are joined unencoded and only values are URL-encoded; UploadString sends a
                // blocking POST, and network or HTTP failures throw into the catch.
                var result = client.UploadString(_setting.EndPoint, String.Join("&",values.Select(x=>x.Key+"="+WebUtility.UrlEncode(x.Value))));

                // Reads fixed offsets: remittance id at 5 for 30, transaction id at 35 for 20,
                // response code at 55 for 3, messages after that, error text ending at 191. A
                // shorter reply makes Substring throw, which is caught as an ERROR.
                var response = new STX()
                {
                    remittance_id = result.Substring(5, 30).Trim(),
                    transaction_id = result.Substring(35, 20).Trim(),
                    response_code = result.Substring(55, 3).Trim(),
                    response_message = result.Substring(58, 50).Trim(),
                    error_code = result.Substring(108, 3).Trim(),
                    error_message = result.Substring(111, 80).Trim()
                };

                // Only card replies are read past offset 191, so an e-check reply needs 191
                // characters and a card reply 202.
                if(!String.IsNullOrWhiteSpace(payment.CreditInfo.CardNumber))
                {
                    response.avs_code = result.Substring(191, 1).Trim();
                    response.cvv2_code = result.Substring(192, 1).Trim();
                    response.auth_code = result.Substring(193, 9).Trim();
                }

                // A trimmed response code of exactly "0" is the only success; any other code is
                // handled as a decline.
                if (response.response_code == "0")
                {
                    payment.Status = "SUCCESS";
                    payment.AuthorizationCode = response.auth_code;
                    // The "c" or "e" prefix is what VoidPaymentWithVendor later reads to pick the
                    // void type.
                    payment.PaymentToken = (!String.IsNullOrWhiteSpace(payment.CreditInfo.CardNumber) ? "c" : "e")+response.transaction_id;
                    // Appends rather than replaces, e.g. "R1" becomes "R1  AuthCode=123456";
                    // e-checks append the transaction id because auth_code stays null for them.
                    payment.ReferenceNumber = payment.ReferenceNumber + "  AuthCode=" + (String.IsNullOrWhiteSpace(payment.CreditInfo.CardNumber) ? response.transaction_id : response.auth_code);
                    TraceLogging.LogInfo(String.Format("GOVOLUTION ACCEPT - {0} ", payment.AuthorizationCode));
                }
                else
                {
                    // Uses the vendor's error text, not response_message, so the decline reason
                    // comes from the error field.
                    payment.CreditInfo.ErrorMessage = "ERROR: " +
                       response.error_message;
                    payment.Status = "ERROR";
                    TraceLogging.LogInfo(String.Format("GOVOLUTION DECLINE - {0} ", payment.CreditInfo.ErrorMessage));
                }
            }
            catch (Exception ex)
            {
                // Stores the full exception text, stack trace included, as the user-facing error.
                payment.CreditInfo.ErrorMessage = "ERROR: " + ex.ToString();
                payment.Status = "ERROR";
            }

            // An e-check never fills auth_code, so only card payments are checked for it here
            // and marked ERROR with this message appended.
            if (payment.Status == "SUCCESS" && !String.IsNullOrWhiteSpace(payment.CreditInfo.CardNumber) && String.IsNullOrWhiteSpace(payment.AuthorizationCode))
            {
                payment.Status = "ERROR";
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage + "Error: Govolution did not return a reference number";
            }
            // Logged for every path except the test-account rejection, including exceptions and
            // the post-check above.
            TraceLogging.LogInfo(String.Format("GOVOLUTION END Status={0} Order={1} Ref={2} Message={3}",
                payment.Status.NullSafeTrim(),
                payment.ReceiptNumberForCreditCardProvider,
                payment.ReferenceNumber.NullSafeTrim(),
                payment.CreditInfo.ErrorMessage.NullSafeTrim()));
        }

        /// <summary>
        /// Must run before ProcessPayment or VoidPaymentWithVendor; the setting object is kept by
        /// reference.
        /// </summary>
        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

        /// <summary>
        /// The repository is ignored; nothing in this class persists payments.
        /// </summary>
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
        }

        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }

        /// <summary>
        /// Returns an empty string when the vendor accepts the void and a message otherwise. Unlike
        /// ProcessPayment it has no catch, so cast, network, parsing and Convert.ToInt32 errors
        /// reach the caller.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            // A token must hold the one-letter prefix plus at least one id character, so "c" alone
            // is rejected without a request.
            if (String.IsNullOrWhiteSpace(payment.PaymentToken) || payment.PaymentToken.Length <= 1)
                return "No transaction id, cannot call credit card provider to void.";

            var specific = (CreditCardProviderGovolutionSetting)_setting.CreditCardProviderVendorSpecific;

            var client = new WebClient();
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

            // Only 'e' selects an e-check void; any other prefix is sent as a card void.
            var values = payment.PaymentToken[0] == 'e'
                ? HandleEcheckVoid(payment, specific)
                : HandleCreditCardVoid(payment, specific);

            var result = client.UploadString(_setting.EndPoint, String.Join("&", values.Select(x => x.Key + "=" + WebUtility.UrlEncode(x.Value))));

            var response = new STX()
            {
                remittance_id = result.Substring(5, 30).Trim(),
                transaction_id = result.Substring(35, 20).Trim(),
                response_code = result.Substring(55, 3).Trim(),
                response_message = result.Substring(58, 50).Trim(),
                error_code = result.Substring(108, 3).Trim(),
                error_message = result.Substring(111, 80).Trim()
            };

            // Card-only fields are parsed for 'c' tokens but not used by the result below.
            if (payment.PaymentToken[0] == 'c')
            {
                response.avs_code = result.Substring(191, 1).Trim();
                response.cvv2_code = result.Substring(192, 1).Trim();
                response.auth_code = result.Substring(193, 9).Trim();
            }


            // Success is again a trimmed response code of "0"; any other code returns the vendor's
            // error text.
            return response.response_code != "0"
                ? response.error_message
                : "";
        }

        /// <summary>
        /// Holds the fields cut from one fixed-width reply; avs_code, cvv2_code and auth_code stay
        /// null for e-checks, and only auth_code is later copied onto the payment.
        /// </summary>
        private class STX
        {
            public string remittance_id { get; set; }
            public string transaction_id { get; set; }
            public string response_code { get; set; }
            public string response_message { get; set; }
            public string error_code { get; set; }
            public string error_message { get; set; }
            public string avs_code { get; set; }
            public string cvv2_code { get; set; }
            public string auth_code { get; set; }
        }
    }
}
