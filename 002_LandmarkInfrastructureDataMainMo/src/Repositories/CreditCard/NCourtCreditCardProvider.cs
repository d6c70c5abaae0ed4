/*
 * Sends a card or e-check payment to a partner web service and writes the outcome back onto the
 * ReceiptPayment. ProcessPayment reads the settings stored by SetupSettings, so SetupSettings must
 * run first. ProcessPayment gets a client from GetPartnerWebSvcs and a request from
 * GetPaymentInfo. Both helpers record problems in a shared StringBuilder instead of throwing, and
 * any recorded text stops the request from being sent. The reply, or the recorded text, then sets
 * Status, AuthorizationCode, ReferenceNumber and CreditInfo.ErrorMessage. The fee, token, void and
 * URL members return fixed values or do nothing.
 */
namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    using System;
    using System.Text;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Infrastructure.Data.MainModule.PartnerService;

    public class NCourtCreditCardProvider : Landmark.Domain.MainModule.ICreditCardProvider
    {
        /// <summary>
        /// Gets or sets Setting.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardProviderSetting _setting { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NCourtCreditCardProvider"/> class.
        /// </summary>
        public NCourtCreditCardProvider()
        {
        }

        /// <summary>
        /// Keeps the settings for later ProcessPayment calls; nothing is validated here.
        /// </summary>
        public void SetupSettings(Landmark.Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardProviderSetting settings)
        {
            this._setting = settings;
        }

        /// <summary>
        /// Returns decimal.MinValue whatever the card number and amount; no vendor lookup is made.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;
        }

        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }

        /// <summary>
        /// Returns the fixed text "NotSupported" without contacting the vendor or changing the
        /// payment.
        /// </summary>
        public string VoidPaymentWithVendor(Domain.MainModule.Entities.ReceiptPayment payment)
        {
            return "NotSupported";
        }

        public void GetTokenFromProvider(Domain.MainModule.Entities.ReceiptPayment payment, Domain.MainModule.Entities.Receipt receipt, Domain.MainModule.Entities.Order order)
        {
        }

        public void PayProviderWithToken(Domain.MainModule.Entities.ReceiptPayment payment, Domain.MainModule.Entities.Receipt receipt, Domain.MainModule.Entities.Order order)
        {
        }

        public void SetReceiptPaymentRepository(Domain.MainModule.IReceiptPaymentRepository repository)
        {
        }

        /// <summary>
        /// Returns an empty string for every input; no URL is built.
        /// </summary>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        public void ProcessPayment(Domain.MainModule.Entities.ReceiptPayment payment, Domain.MainModule.Entities.Receipt receipt, Domain.MainModule.Entities.Order order)
        {
            // The account is chosen by Username rather than by this flag, so a true flag marks the
            // payment as an error and returns before any network call.
            if (this._setting.SendRequestToTestAccount.HasValue && this._setting.SendRequestToTestAccount == true)
            {
                payment.CreditInfo.ErrorMessage = "ERROR: The NCourt payment provider depends on setting UserName to direct to a test/live account.  Set CreditCardProviderUseTestAccount to False. ";
                payment.Status = "ERROR";
                return;
            }

            StringBuilder errorMessages = new StringBuilder();
            string clerkID = string.Empty;
            string accountNumber = this._setting.Username.NullSafeTrim();
            string webServicesUrl = this._setting.EndPoint.NullSafeTrim();
            string password = this._setting.Password.NullSafeTrim();

            PaymentInfo paymentInfo = null;
            PartnerWebSvcs partnerWebSvcs = null;
            AuthorizationReturn result = null;

            try
            {
                // ServicePointManager is process-wide, so this forces TLS 1.2 for every later
                // connection in the process, not just this one.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                partnerWebSvcs = this.GetPartnerWebSvcs(ref errorMessages, webServicesUrl);
                paymentInfo = this.GetPaymentInfo(ref errorMessages, payment);
                // A helper that failed returns null and has already recorded its exception text,
                // so the request is skipped and that text becomes the error message.
                if (partnerWebSvcs != null && paymentInfo != null)
                {
                    string receiptNumber = payment.ReceiptNumberForCreditCardProvider;
                    if (string.IsNullOrWhiteSpace(receiptNumber))
                    {
                        errorMessages.AppendLine("Error: FENRIZA Receipt Number is required.");
                    }

                    double amount = Convert.ToDouble(payment.PaymentAmount);
                    // Amounts under one cent, including zero and negatives, are rejected; for
                    // example 0.004 fails and 0.01 passes.
                    if (amount < .01)
                    {
                        errorMessages.AppendLine("The amount is invalid.");
                    }

                    // Any recorded line blocks the call, including "PaidName is required" recorded
                    // by GetPaymentInfo, even though paymentInfo is not null.
                    if (errorMessages.Length == 0)
                    {
                        TraceLogging.LogInfo(string.Format("NCOURT REQUEST - Name=[{0}] Order/Receipt=[{1}] Amount=[{2}]", payment.CreditInfo.LastName, payment.ReceiptNumberForCreditCardProvider, payment.PaymentAmount.GetValueOrDefault().ToString()));
                        // With CashierByUserId 42 the format gives " clerkID|42", and Trim removes
                        // the leading space to give "clerkID|42".
                        clerkID = string.Format(" clerkID|{0}", payment.Receipt.CashierByUserId).Trim();
                        result = partnerWebSvcs.MakePayment(clerkID, paymentInfo.PaidName, receiptNumber, amount, paymentInfo, accountNumber, password);

                        // A reply beginning with "duplicate", in any letter case, is turned into a
                        // success. The invoice becomes "Duplicate" when the reply has none, and
                        // the message is cleared so it is not reported as an error.
                        if (result.AuthorizationMessage.ToLower().StartsWith("duplicate"))
                        {
                            TraceLogging.LogInfo(string.Format("NCOURT - AuthorizationMessage =[{0}].", result.AuthorizationMessage));
                            TraceLogging.LogInfo(string.Format("AuthorizationSuccess from {0} to true.", result.AuthorizationSuccess));

                            if (string.IsNullOrWhiteSpace(result.AuthorizationInvoice))
                            {
                                result.AuthorizationInvoice = "Duplicate";
                            }

                            result.AuthorizationSuccess = true;
                            result.AuthorizationMessage = string.Empty;
                        }
                    }
                    else
                    {
                        TraceLogging.LogInfo(string.Format("NCOURT - No request was made because [{0}].", errorMessages.ToString()));
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                result = null;
                payment.Status = "ERROR";
                // Prefers the body of the error response sent by the server; when there is no
                // response, the exception message is used instead.
                string content = e.Response != null
                    ? new System.IO.StreamReader(e.Response.GetResponseStream()).ReadToEnd()
                    : e.Message;
                errorMessages.AppendLine("WebException: " + content);
            }
            catch (Exception e)
            {
                result = null;
                payment.Status = "ERROR";
                errorMessages.AppendLine("Exception: " + e.Message);
            }

            // This is reached when no result came back and nothing was queued. The exception
            // paths queue their text, so they do not reach it. Adding a line here keeps the
            // message written below from being empty.
            if (result == null && errorMessages.Length == 0)
            {
                payment.Status = "ERROR";
                errorMessages.AppendLine("Error:  partnerWebSvcs.MakePayment() returned null");
            }

            // When the service replied, only its AuthorizationSuccess flag decides the status;
            // text recorded earlier is not used on this path.
            if (result != null)
            {
                if (result.AuthorizationSuccess)
                {
                    payment.Status = "SUCCESS";
                    payment.AuthorizationCode = result.AuthorizationInvoice;
                    // Appends the invoice to the existing reference and trims the result; for
                    // example "R1 " plus "ABC" gives "R1 ABC".
                    payment.ReferenceNumber += payment.AuthorizationCode;
                    payment.ReferenceNumber = payment.ReferenceNumber.NullSafeTrim();
                }
                else
                {
                    payment.CreditInfo.ErrorMessage = "ERROR: " + result.AuthorizationMessage;
                    payment.Status = "ERROR";
                }
            }

            // With no reply, every recorded line, separated by newlines, becomes the error message
            // after an "ERROR: " prefix.
            if (result == null)
            {
                payment.Status = "ERROR";
                payment.CreditInfo.ErrorMessage = "ERROR: " + errorMessages.ToString();
            }

            string requestDetail = string.Empty;
            if (result != null && result.AuthorizationInvoice != null)
            {
                requestDetail = string.Format(" Invoice=[{0}]", result.AuthorizationInvoice);
            }

            // Runs when there is error text or a status other than SUCCESS. It clears
            // AuthorizationCode, replaces slashes and braces with spaces, and keeps at most 255
            // characters before logging.
            if (!string.IsNullOrWhiteSpace(payment.CreditInfo.ErrorMessage) || payment.Status != "SUCCESS")
            {
                payment.AuthorizationCode = null;
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Replace("/", " ").Replace("{", " ").Replace("}", " ");
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Truncate(255);
                TraceLogging.LogInfo(string.Format("NCOURT FINALLY ERROR - {0} {1}", payment.CreditInfo.ErrorMessage, requestDetail));
            }
            else
            {
                TraceLogging.LogInfo(string.Format("NCOURT FINALLY SUCCESS- {0} {1}", payment.ReceiptNumberForCreditCardProvider, requestDetail));
            }
        }

        /// <summary>
        /// Creates the client, points it at the configured URL and adds 5000 to its default
        /// Timeout. On an exception it records the full exception text and returns null.
        /// </summary>
        private PartnerWebSvcs GetPartnerWebSvcs(ref StringBuilder errorMessages, string url)
        {
            PartnerWebSvcs partnerWebSvcs = null;
            try
            {
                partnerWebSvcs = new PartnerWebSvcs();
                partnerWebSvcs.Url = url;
                partnerWebSvcs.Timeout = partnerWebSvcs.Timeout + 5000;
            }
            catch (Exception exc)
            {
                partnerWebSvcs = null;
                errorMessages.AppendLine(exc.ToString());
            }

            return partnerWebSvcs;
        }

        /// <summary>
        /// Chooses the payment type from CCNumberToName: a non-empty name for the card number gives
        /// "ccard", and anything else gives "echeck". Every card and ACH field starts empty, so
        /// only the chosen type's fields carry data.
        /// </summary>
        private PaymentInfo GetPaymentInfo(ref StringBuilder errorMessages, Domain.MainModule.Entities.ReceiptPayment payment)
        {
            PaymentInfo paymentInfo = null;

            try
            {
                paymentInfo = new PaymentInfo();
                if (payment.CreditInfo.CCNumberToName(payment.CreditInfo.CardNumber) != string.Empty)
                {
                    paymentInfo.PaymentType = "ccard";
                }
                else
                {
                    paymentInfo.PaymentType = "echeck";
                }

                paymentInfo.PaidName = string.Format("{0} {1}", payment.CreditInfo.FirstName, payment.CreditInfo.LastName).Trim();
                paymentInfo.AddressStreet = payment.CreditInfo.Address;
                paymentInfo.AddressCity = payment.CreditInfo.City;
                paymentInfo.AddressState = payment.CreditInfo.State;
                paymentInfo.AddressZip = payment.CreditInfo.ZipCode;
                paymentInfo.CardType = payment.CreditInfo.CardType;
                paymentInfo.Email = string.Empty;
                paymentInfo.CardNum = string.Empty;
                paymentInfo.CVVCode = string.Empty;
                paymentInfo.ExpMonth = string.Empty;
                paymentInfo.ExpYear = string.Empty;
                paymentInfo.ACH_AccountNum = string.Empty;
                paymentInfo.ACH_CheckName = string.Empty;
                paymentInfo.ACH_CheckNum = string.Empty;
                paymentInfo.ACH_RoutingNum = string.Empty;
                paymentInfo.ACH_CheckType = string.Empty;
                paymentInfo.ACH_IDNumber = string.Empty;
                paymentInfo.ACH_IDType = string.Empty;
                if (paymentInfo.PaymentType == "ccard")
                {
                    // An empty name is recorded as an error only for cards; e-check requests go
                    // out without this check.
                    if (paymentInfo.PaidName.Trim() == string.Empty)
                    {
                        errorMessages.AppendLine("PaidName is required");
                    }

                    // Card number, CVV and expiry are copied as given, with no trimming or
                    // reformatting.
                    paymentInfo.CardNum = payment.CreditInfo.CardNumber;
                    paymentInfo.CVVCode = payment.CreditInfo.CVV;
                    paymentInfo.ExpMonth = payment.CreditInfo.ExpirationMonth;
                    paymentInfo.ExpYear = payment.CreditInfo.ExpirationYear;
                }

                if (paymentInfo.PaymentType == "echeck")
                {
                    // Removes parentheses, hyphens and spaces; for example "(123) 45-6" becomes
                    // "123456". The routing number gets the same cleanup.
                    paymentInfo.ACH_AccountNum = payment.CreditInfo.AccountNumber.NullSafeTrim().Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    paymentInfo.ACH_CheckName = payment.CreditInfo.AccountHolder;
                    paymentInfo.ACH_CheckNum = string.Empty;
                    paymentInfo.ACH_RoutingNum = payment.CreditInfo.ABARoutingNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    paymentInfo.ACH_CheckType = string.Empty;
                    // Checks only the first letter, ignoring case: "checking" gives Checking and
                    // "Savings" gives Savings. Any other value leaves the type empty.
                    if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("c"))
                    {
                        paymentInfo.ACH_CheckType = "Checking";
                    }
                    else if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("s"))
                    {
                        paymentInfo.ACH_CheckType = "Savings";
                    }

                    paymentInfo.ACH_IDNumber = string.Empty;
                    // Sends a fixed ID type of "State" together with an empty ID number.
                    paymentInfo.ACH_IDType = "State";
                }

                paymentInfo.Channel = payment.CreditInfo.Channel;
            }
            catch (Exception exc)
            {
                paymentInfo = null;
                errorMessages.AppendLine(exc.ToString());
            }

            return paymentInfo;
        }
    }
}
