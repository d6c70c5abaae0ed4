/*
 * Takes a card or e-check payment through two JSON calls to the Collector Solutions service: a fee
 * quote, then the charge that carries that fee. ProcessPayment drives the flow by loading settings
 * and payment details into the shared AdditionalInfo instance, then calling
 * GetFeeAmountFromCollectorSolutions and ProcessTransaction in turn. Every step reports failures
 * by appending to one StringBuilder, and each step checks its length before the next runs.
 * GetResponse parses both replies and turns service error codes into text through
 * GetErrorDescription. SetupSettings must run before ProcessPayment, because SetInfo reads the
 * stored settings.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;	
using System.IO.Compression;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using System.Text;
using System.Net;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    /// <summary>
    /// Implements ICreditCardProvider with direct payment only; the token, void, redirect-URL and
    /// vendor-fee members return fixed values or do nothing.
    /// </summary>
    public class CollectorSolutionsMagicCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Public constant naming this vendor, matching the prefix that SetInfo's exception message
        /// asks the settings to use.
        /// </summary>
        public const string cCollectorSolutionsMagic = "CollectorSolutionsMagic";
        /// <summary>
        /// Sent as collectionMode in both the fee request and the transaction request.
        /// </summary>
        const int cCollectionMode = 1;
        /// <summary>
        /// Internal classification of a payment; GetFeeAmountFromCollectorSolutions and
        /// ProcessTransaction map it to the service's numbers explicitly rather than relying on
        /// these enum values.
        /// </summary>
        private enum PaymentMethods
        {
            CreditCard = 0,
            ECheck = 1,
            unknown = 9  
        }

        /// <summary>
        /// Values written to payment.Status by ProcessPayment to report the outcome to the caller.
        /// </summary>
        const string errorStatus = "ERROR";
        const string successStatus = "SUCCESS";
        
        /// <summary>
        /// Does nothing, so this provider never uses a receipt payment repository.
        /// </summary>
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
        }

        /// <summary>
        /// Returns an empty string because this provider has no hosted payment page to redirect to.
        /// </summary>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        /// <summary>
        /// Holds the settings from SetupSettings; it stays null until then, and SetInfo
        /// dereferences it.
        /// </summary>
        CreditCardProviderSetting _setting { get; set; }
        /// <summary>
        /// Created once per provider instance and reused across ProcessPayment calls, each of which
        /// overwrites its fields through SetInfo.
        /// </summary>
        private AdditionalInfo additionalInfo = new AdditionalInfo();

       

        public CollectorSolutionsMagicCreditCardProvider()
        {
            
        }

        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

        /// <summary>
        /// The result goes back only through the payment object: Status, AuthorizationCode,
        /// ReferenceNumber and CreditInfo.ErrorMessage are set, and nothing is returned or
        /// rethrown.
        /// </summary>
        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            string statusOut = string.Empty;
            StringBuilder sbErrors = new StringBuilder();
            string fromWebTransId = string.Empty;
            
            try
            {
                // Loads vendor settings and classifies the payment as card or e-check; an
                // unparsable card type is reported through sbErrors, and missing vendor settings
                // throw into the catch below.
                additionalInfo.SetInfo(_setting, payment, sbErrors);

                // Each stage runs only if no errors have been collected so far, so a failed fee
                // quote stops the charge from being sent.
                if (sbErrors.Length == 0)
                {
                    TraceLogging.LogInfo(string.Format("COLLECTOR SOLUTIONS MAGIC REQUEST - Name=[{0}] Order=[{1}] Amount=[{2}]", payment.CreditInfo.LastName, payment.ReceiptNumberForCreditCardProvider, payment.PaymentAmount.GetValueOrDefault().ToString()));

                    decimal convenienceFee = 0.00M;

                    TraceLogging.LogInfo("COLLECTOR SOLUTIONS MAGIC FEE REQUEST ");
                    // GetFeeAmountFromCollectorSolutions clears sbErrors before it starts, which
                    // is harmless here because this branch is only reached when sbErrors is empty.
                    convenienceFee = GetFeeAmountFromCollectorSolutions(sbErrors, payment, additionalInfo);

                    if (sbErrors.Length == 0)
                    {
                        TraceLogging.LogInfo("COLLECTOR SOLUTIONS MAGIC TRANSACTION REQUEST ");
                        string refNumber = string.Empty;

                        // Returns the service's payment receipt confirmation, or an empty string
                        // when the status was not ok.
                        fromWebTransId = ProcessTransaction(sbErrors, convenienceFee, payment, additionalInfo);                        
                    }                    
                }
                
                // Success is decided only by an empty sbErrors after the stages run, not by the
                // value returned from ProcessTransaction.
                if (sbErrors.Length == 0)
                {
                    payment.Status = successStatus;
                    payment.AuthorizationCode = fromWebTransId;
                    // Appends the confirmation to any reference number already on the payment; a
                    // null reference plus a string yields just the confirmation, which is then
                    // trimmed.
                    payment.ReferenceNumber += payment.AuthorizationCode;
                    payment.ReferenceNumber = payment.ReferenceNumber.NullSafeTrim();
                    statusOut = string.Format("SUCCESS: AuthorizationCode={0} ReferenceNumber={1}", payment.AuthorizationCode, payment.ReferenceNumber);
                }
                else
                {
                    payment.Status = errorStatus;
                    payment.CreditInfo.ErrorMessage = sbErrors.ToString();
                    // Guarantees a readable message even when errors were collected as whitespace
                    // only.
                    if (string.IsNullOrWhiteSpace(payment.CreditInfo.ErrorMessage)) { payment.CreditInfo.ErrorMessage = " Payment failed.  No error message returned."; }

                    statusOut = string.Format("FAIL: {0}", payment.Status);
                }
            }
            catch (Exception ex)
            {
                // Unexpected exceptions, including the one SetInfo throws for missing vendor
                // settings, end here and are merged with any collected errors.
                payment.Status = errorStatus;
                payment.CreditInfo.ErrorMessage = string.Format("ERROR: {0} {1}", sbErrors.ToString(), ex.Message);

                statusOut = string.Format("ERROR: Error={0}", payment.CreditInfo.ErrorMessage);
            }
            finally
            {
                // Runs on every path, so the stored error message is always trimmed, cut to 200
                // characters and stripped of slashes and braces, and the log line to 255.
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.NullSafeTrim();
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Truncate(200).Replace("/", " ").Replace("{", " ").Replace("}", " ");
                
                statusOut = statusOut.Truncate(255).Replace("/", " ").Replace("{", " ").Replace("}", " ");
                TraceLogging.LogInfo(string.Format("COLLECTOR SOLUTIONS MAGIC FINALLY - {0}", statusOut.Truncate(255)));
            }
        }


        /// <summary>
        /// Asks the service for the convenience fee on this payment's amount and returns it, or
        /// 0.00 when the request or parsing fails; failures are left in sbErrors for the caller.
        /// </summary>
        private decimal GetFeeAmountFromCollectorSolutions(StringBuilder sbErrors, ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            decimal feeOut = 0.00M;

            string jsonString = string.Empty;
            string statusOut = string.Empty;
            string paymentReceiptConfirmation = string.Empty;
            
            // Clears the shared error buffer so that only errors from this fee request are
            // reported.
            sbErrors.Clear();

            //Collector Solution Values:
            //paymentType = 1 = web ; 2 = in-store
            //paymentMethod = 0 = credit-card  ; 1 e-check

            int paymentType = int.MinValue;
            // Any channel containing "web", in any letter case, is sent as paymentType 1; every
            // other channel, including an empty one, is sent as 2.
            if (payment.CreditInfo.Channel.ToLower().Contains("web"))
            {
                paymentType = 1;
            }
            else
            {
                paymentType = 2;
            }


            // An unknown method leaves paymentMethod at 0 and only records an error; the request
            // is still built and sent below.
            int paymentMethod = 0;
            if (additionalInfo.PaymentMethod == PaymentMethods.CreditCard)
            {
                paymentMethod = 0;
            }
            else if (additionalInfo.PaymentMethod == PaymentMethods.ECheck)
            {
                paymentMethod = 1;
            }
            else
            {
                sbErrors.AppendLine(string.Format("Error: Unknown payment method={0}", additionalInfo.PaymentMethod.ToString()));
            }

            try
            {
                // This sets a process-wide static, so every later ServicePointManager connection
                // in the process is limited to TLS 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                Fee feeObject = new Fee();
                feeObject.clientKey = additionalInfo.ClientKey;
                feeObject.paymentMethod = paymentMethod;

                // CardType is the first digit of the card number as parsed in SetInfo, or 0 for
                // e-checks.
                feeObject.cardType = additionalInfo.CardType;

                feeObject.collectionMode = cCollectionMode;


                lineItems items = new lineItems();
                // Formats as currency and strips the dollar sign and thousands separators; with a
                // US culture 1234.5 becomes "$1,234.50" and then "1234.50", and a null amount
                // formats as an empty string.
                items.amount = string.Format("{0:C}", payment.PaymentAmount).Replace("$", string.Empty).Replace(",", string.Empty);
                items.paymentType = paymentType.ToString();


                feeObject.lineItems = new List<lineItems>();
                feeObject.lineItems.Add(items);

                // Fee and lineItems are serialized with Newtonsoft using their member names as the
                // JSON keys the service receives.
                jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(feeObject);

                //Create the Request
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(additionalInfo.URL_Fee);
                // Redirects are not followed and the connection is not reused; the timeout is
                // 180000 ms, which is three minutes.
                request.KeepAlive = false;
                request.AllowAutoRedirect = false;
                request.Timeout = 180000;

                if (additionalInfo.writeRequestAndResponseToTextLog)
                {
                    TraceLogging.LogInfo(jsonString);
                }
                
                // The body is encoded with code page 1252, and ContentLength must equal that byte
                // count and be set before the request stream is opened.
                byte[] bytes = Encoding.GetEncoding(1252).GetBytes(jsonString);
                request.ContentLength = bytes.Length;

                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }


                // Error statuses raise WebException, and their response body is parsed as well so
                // that the service's own error messages reach sbErrors.
                try
                {
                    //Get the Response
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        using (var sr = new StreamReader(response.GetResponseStream()))
                        {
                            jsonString = sr.ReadToEnd();
                            if (additionalInfo.writeRequestAndResponseToTextLog)
                            {
                                TraceLogging.LogInfo(jsonString);
                            }
                            
                            GetResponse(sbErrors, jsonString, out feeOut, out statusOut, out paymentReceiptConfirmation);
                        }
                    }
                }
                catch (WebException wex)
                {
                    // Reads the error response body; this path does not log it, even when request
                    // and response logging is on.
                    jsonString = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();
                
                    GetResponse(sbErrors, jsonString, out feeOut, out statusOut, out paymentReceiptConfirmation);
                }
            }
            catch (Exception ex) { sbErrors.AppendLine(ex.ToString()); }


            // On an error reply GetResponse may still have set a fee from the body, so callers
            // must check sbErrors rather than rely on a zero result.
            return feeOut;
        }


        /// <summary>
        /// Builds a card or e-check charge that carries the quoted fee, posts it to the payment URL
        /// and returns the confirmation as the authorization code; an empty string means no ok
        /// status was received.
        /// </summary>
        private string ProcessTransaction(StringBuilder sbErrors, decimal feeAmount, ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            // Fixed to false here, so the test overrides of the check number and billing fields
            // below do not run as written.
            bool useTestValues = false;
            string jsonString = string.Empty;
            string status = string.Empty;
            string paymentReceiptConfirmation = string.Empty;
            string authorizationCode = string.Empty;

            // The configured payment URL is trimmed and then given a "card" or "check" suffix
            // depending on the payment method.
            string webPortalURL = additionalInfo.URL_Payment.Trim();

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                MagicPay transaction = null;
                MagicPayCreditCard creditCard = null;
                MagicPayECheck echeck = null;

                if (additionalInfo.PaymentMethod == PaymentMethods.CreditCard)
                {
                    // The URL is lowercased as a whole, and every "check" in it becomes "card"; a
                    // URL ending in neither word gets "card" appended, so a base ending in "pay"
                    // becomes "paycard".
                    if (webPortalURL.ToLower().EndsWith("check"))
                    {
                        webPortalURL = webPortalURL.ToLower().Replace("check", "card");
                    }

                    if (!webPortalURL.ToLower().EndsWith("card"))
                    {
                        webPortalURL += "card";
                    }

                    creditCard = new MagicPayCreditCard();
                    transaction = creditCard;


                    // Parentheses, dashes and spaces are removed, so "4111-1111 1111" becomes
                    // "411111111111".
                    creditCard.cardNumber = payment.CreditInfo.CardNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    // Right(2) is applied only to four-character years, and a one-digit month gets
                    // a leading zero; month "3" with year "2027" is sent as expiration "0327",
                    // month first.
                    string expYear = payment.CreditInfo.ExpirationYear.NullSafeTrim();
                    if (expYear.Length == 4)
                    {
                        expYear = expYear.Right(2);
                    }
                    string expMonth = payment.CreditInfo.ExpirationMonth.NullSafeTrim();
                    if (expMonth.Length == 1)
                    {
                        expMonth = "0" + expMonth;
                    }

                    creditCard.expiration = expMonth + expYear;
                    creditCard.cvv2 = payment.CreditInfo.CVV.NullSafeTrim();
                }
                else if (additionalInfo.PaymentMethod == PaymentMethods.ECheck)
                {
                    if (webPortalURL.ToLower().EndsWith("card"))
                    {
                        webPortalURL = webPortalURL.ToLower().Replace("card", "check");
                    }

                    if (!webPortalURL.ToLower().EndsWith("check"))
                    {
                        webPortalURL += "check";
                    }

                    echeck = new MagicPayECheck();
                    transaction = echeck;


                    int accountType = -999;
                    int checkType = -999;

                    // A value starting with "c" or equal to "1" is sent as 1 for both account and
                    // check type, one starting with "s" or equal to "0" as 2, and anything else
                    // keeps -999.
                    if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("c") || payment.CreditInfo.AccountTypeCheckingOrSavings == "1")
                    {
                        accountType = 1;
                        checkType = 1;
                    }
                    if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("s") || payment.CreditInfo.AccountTypeCheckingOrSavings == "0")
                    {
                        accountType = 2;
                        checkType = 2;
                    }

                    echeck.bankName = payment.CreditInfo.BankName;
                    echeck.accountType = accountType;
                    echeck.checkType = checkType;

                    // Routing and account numbers are cleaned the same way as card numbers before
                    // sending.
                    echeck.routingNumber = payment.CreditInfo.ABARoutingNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    echeck.accountNumber = payment.CreditInfo.AccountNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);

                    echeck.checkNumber = "";
                    // The effective date is today's local date in ISO form, such as 2024-01-31.
                    echeck.effectiveDate = DateTime.Now.Date.ToString("yyyy-MM-dd");

                    if (useTestValues)
                    {
                        echeck.checkNumber = "123456789";
                    }
                    
                }
                else
                {
                    sbErrors.AppendLine(string.Format("Error: Unknown payment method={0}", additionalInfo.PaymentMethod.ToString()));
                }

                // transaction is whichever of creditCard or echeck was created above; both share
                // these base fields through MagicPay.
                transaction.clientKey = additionalInfo.ClientKey;
                transaction.transactionIdentifier = additionalInfo.transactionIdentifier;
                
                transaction.collectionMode = cCollectionMode;

                // The duplicate assignment of collectionMode is harmless; allowDuplicate false
                // asks the service not to accept a repeat of the same transaction.
                transaction.authForce = 2;
                transaction.collectionMode = cCollectionMode;
                transaction.allowDuplicate = false;
                // The fee quoted by GetFeeAmountFromCollectorSolutions; the parameter is later
                // overwritten by the parsed response, after serialization.
                transaction.fee = feeAmount;

                transaction.billing = new Billing();
                // Phone and ZIP are cleaned of parentheses, dashes and spaces, and the name is
                // first and last name joined by one space.
                transaction.billing.phone = payment.CreditInfo.PhoneNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                transaction.billing.name = string.Format("{0} {1}", payment.CreditInfo.FirstName, payment.CreditInfo.LastName);
                transaction.billing.address = payment.CreditInfo.Address;
                transaction.billing.addressLine2 = string.Empty;
                transaction.billing.city = payment.CreditInfo.City;
                transaction.billing.county = string.Empty;
                transaction.billing.state = payment.CreditInfo.State;
                transaction.billing.zip = payment.CreditInfo.ZipCode.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                transaction.billing.country = string.Empty;
                transaction.billing.email = string.Empty;

                //this logic is so we don't have to fill in a bunch of fields for the test server.  Already seeing errors
                //   because they want long numeric  names (phone numbers)for some fields.

                if (useTestValues)
                {
                    transaction.billing.address = "NA";
                    transaction.billing.city = "NA";
                    transaction.billing.county = "NA";
                    transaction.billing.country = "NA";
                    transaction.billing.email = "dummyAddress@gmail.com";
                }

                // FreeFormComments defaults to "Landmark" in SetInfo when the payment has none.
                transaction.notes = additionalInfo.FreeFormComments;

                lineItems items = new lineItems();
                items.amount = string.Format("{0:C}", payment.PaymentAmount).Replace("$", string.Empty).Replace(",", string.Empty);

                int paymentType = int.MinValue;
                if (payment.CreditInfo.Channel.ToLower().Contains("web"))
                {
                    paymentType = 1;
                }
                else 
                {
                    paymentType = 2;
                }

                items.paymentType = paymentType.ToString();

                items.identifiers = new List<string>();
                // The receipt number is sent as a line-item identifier with the prefix "OrderId:
                // ".
                items.identifiers.Add("OrderId: " + payment.ReceiptNumberForCreditCardProvider);

                transaction.lineItems = new List<lineItems>();
                transaction.lineItems.Add(items);

                jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(transaction);
                
                if (additionalInfo.writeRequestAndResponseToTextLog)
                {
                    TraceLogging.LogInfo("Using URL: " + webPortalURL);
                    // Only the masked JSON is logged, so the card number, CVV2 and bank account
                    // number appear as asterisks; the routing number and other fields are logged
                    // as they are.
                    TraceLogging.LogInfo(MaskSensitiveValues(jsonString,
                        creditCard != null ? creditCard.cardNumber : null,
                        creditCard != null ? creditCard.cvv2 : null,
                        echeck != null ? echeck.accountNumber : null));
                }


                //Create the Request
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(webPortalURL);
                // Same request settings as the fee call, except that the timeout is 360000 ms,
                // which is six minutes.
                request.KeepAlive = false;
                request.AllowAutoRedirect = false;
                request.Timeout = 360000;


                // The body uses the same code-page 1252 encoding and ContentLength rule as the fee
                // request.
                byte[] bytes = Encoding.GetEncoding(1252).GetBytes(jsonString);
                request.ContentLength = bytes.Length;

                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }


                try
                {
                    //Get the Response
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        using (var sr = new StreamReader(response.GetResponseStream()))
                        {
                            jsonString = sr.ReadToEnd();
                            if (additionalInfo.writeRequestAndResponseToTextLog)
                            {
                                TraceLogging.LogInfo(jsonString);
                            }

                            // GetResponse clears sbErrors first, so any error appended earlier in
                            // this method, such as an unknown payment method, is replaced by the
                            // response's errors.
                            GetResponse(sbErrors, jsonString, out feeAmount, out status, out paymentReceiptConfirmation);
                        }
                    }
                }
                catch (WebException wex)
                {
                    jsonString = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();

                    GetResponse(sbErrors, jsonString, out feeAmount, out status, out paymentReceiptConfirmation);
                }
            }
            catch (Exception ex) { sbErrors.AppendLine(ex.ToString()); }
                            

            // GetResponse has already trimmed and lowercased status, so "OK" and " ok " from the
            // service both match here.
            if (status == "ok")
            {
                authorizationCode = paymentReceiptConfirmation;
                if (string.IsNullOrWhiteSpace(authorizationCode))
                {
                    sbErrors.AppendLine("Error:  Valid Response returned an empty transactionIdentifier");
                }                 
            }


            return authorizationCode;
        }

        /// <summary>
        /// Replaces each non-empty value with asterisks wherever it occurs as a complete quoted
        /// JSON string; for example "1234" becomes "****", while the same digits inside a longer
        /// string are left alone.
        /// </summary>
        private static string MaskSensitiveValues(string text, params string[] values)
        {
            if (string.IsNullOrEmpty(text) || values == null)
            {
                return text;
            }

            foreach (string value in values)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    text = text.Replace("\"" + value + "\"", "\"****\"");
                }
            }

            return text;
        }

        /// <summary>
        /// Performs no vendor call and always returns decimal.MinValue.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            decimal result = decimal.MinValue;

            return result;
        }

        
        /// <summary>
        /// Callers are told that tokens are not supported, matching the empty token methods below.
        /// </summary>
        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }

        /// <summary>
        /// Returns the literal "NotSupported" without contacting the vendor.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            return "NotSupported";
        }

       public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
            ;
        }


        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
            ;
        }
        

        /// <summary>
        /// Parses a service reply, shared by the fee and transaction calls: each out value defaults
        /// to zero or empty and is filled only when its JSON property is present, and sbErrors ends
        /// up holding only this reply's errors.
        /// </summary>
        public void GetResponse(StringBuilder sbErrors, string jsonString, out decimal feeAmount, out string status, out string paymentReceiptConfirmation)
        {
            string val = "";

            // The clear runs first, so errors collected before the call are discarded.
            sbErrors.Clear();
            feeAmount = 0.00M;
            status = string.Empty;
            paymentReceiptConfirmation = string.Empty;

            try
            {
                // Uses a dynamic Newtonsoft object, so a missing property reads as null instead of
                // throwing, while malformed JSON or a non-numeric feeAmount throws into the catch
                // below.
                dynamic json = JsonConvert.DeserializeObject(jsonString);

                if (json.feeAmount != null)
                {
                    val = string.Format("{0}", json.feeAmount);
                    feeAmount = Convert.ToDecimal(val);                    
                }

                if (json.status != null)
                {
                    val = string.Format("{0}", json.status);
                    status = val;                    
                }

                if (json.paymentReceiptConfirmation != null)
                {
                    val = string.Format("{0}", json.paymentReceiptConfirmation);
                    paymentReceiptConfirmation = val;
                }

                // Each error element is turned into text, braces, brackets, the word "message",
                // backslashes, colons and newlines are removed, and quotes become spaces; an
                // element such as {"message":"N311128N"} ends up as N311128N.
                if (json.errors != null && json.errors.Count > 0)
                {
                     foreach (var error in json.errors)
                     {
                        val = string.Format("{0}", error);
                        val = val.Replace("{", string.Empty).Replace("[", string.Empty);
                        val = val.Replace("}", string.Empty).Replace("]", string.Empty);
                        val = val.Replace("message", string.Empty).Replace("\\", string.Empty).Replace(":", string.Empty).Replace(Environment.NewLine, string.Empty);
                        var delim = char.Parse("\"");
                        val = val.Replace(delim, ' ').Trim();

                        // One element can hold several comma-separated codes, and each one becomes
                        // its own line in sbErrors.
                        string[] errs = val.Split(',');
                        foreach(string errItem in errs)
                        {
                            sbErrors.AppendLine(GetErrorDescription(errItem));                            
                        }
                    }
                }

                // Normalizing here lets callers compare against the lowercase "ok" only.
                status = status.NullSafeTrimToLower();
                
                // A non-ok reply with no listed errors still produces an error that includes the
                // whole response, so callers checking sbErrors treat it as a failure.
                if (status != "ok" && sbErrors.Length == 0)
                {                    
                    sbErrors.AppendLine(string.Format("Error:  Fee Request Failed.  Status=[{0}].  Response did not contain error messages.  Response=[{1}] paymentReceiptConfirmation=[{2}]", status, jsonString, paymentReceiptConfirmation));
                }
                
            }
            catch (Exception ex)
            {
                // On a parse failure the raw response and the exception message become the error
                // text.
                sbErrors.AppendLine(jsonString);
                sbErrors.AppendLine(ex.Message);
            }
        }

        /// <summary>
        /// Maps a service error code to a readable description, and falls back to the code itself
        /// with colons turned into spaces when it is not listed.
        /// </summary>
        private string GetErrorDescription(string responseCode)
        {
            string errDesc = string.Empty;

            responseCode = responseCode.NullSafeTrim();
            string errCode = responseCode;

            int pos = errCode.IndexOf(':');
            // Only text before a colon is used as the lookup key; codes coming from GetResponse
            // already have their colons removed, so they are matched whole.
            if (pos > -1) { errCode = errCode.Substring(0, pos - 1); }

            // Matching is exact and case-sensitive against the trimmed code.
            switch (errCode)
            {
                case @"N511111N":
                    errDesc = "Declined Transaction Test Scenario";
                    break;
                case @"N919999N":
                    errDesc = "General Error Test Scenario";
                    break;
                case @"N319999N":
                    errDesc = "Invalid Data Test Scenario";
                    break;
                   
                case @"N311115N":
                    errDesc = "The AMOUNT value provided in the XML submit was not successfully validated";
                    break;
                case @"N311117N":
                    errDesc = "The CUSTOMERPAYMENTTYPEID value provided in the XML submit was not successfully validated";
                    break;
                case @"N311118N":
                    errDesc = "The ITEMAMOUNT value provided in the XML submit was not successfully validated";
                    break;
                case @"N311119N":
                    errDesc = "The sum of the ITEMAMOUNT element values does not equal the overall AMOUNT element value";
                    break;
                case @"N311120N":
                    errDesc = "The TRANSACTIONID value provided in the XML submit was not successfully validated";
                    break;
                case @"N311121N":
                    errDesc = "The AUTHFORCE value provided in the XML submit was not successfully validated";
                    break;
                case @"N311122N":
                    errDesc = "The PRC value provided in the XML submit was not successfully validated";
                    break;
                case @"N311123N":
                    errDesc = "The FEEAMOUNT value provided in the XML submit was not successfully validated";
                    break;
                case @"N311124N ":
                    errDesc = "The NAME value provided in the XML submit was not successfully validated";
                    break;
                case @"N311125N":
                    errDesc = "The ADDRESS value provided in the XML submit was not successfully validated";
                    break;
                case @"N311126N":
                    errDesc = "The CITY value provided in the XML submit was not successfully validated";
                    break;
                case @"N311127N":
                    errDesc = "The STATE value provided in the XML submit was not successfully validated";
                    break;
                case @"N311128N":
                    errDesc = "The ZIP value provided in the XML submit was not successfully validated";
                    break;
                case @"N311129N":
                    errDesc = "The CVV2 value provided in the XML submit was not successfully validated";
                    break;
                case @"N311130N":
                    errDesc = "The CCNUMBER value provided in the XML submit was not successfully validated";
                    break;
                case @"N311131N":
                    errDesc = "The EXPDATE value provided in the XML submit was not successfully validated";
                    break;
                case @"N311135N":
                    errDesc = "The EMAIL value provided in the XML submit was not successfully validated";
                    break;
                case @"N311134N":
                    errDesc = "The PAYMENTID value provided in the XML submit was not successfully validated";
                    break;
                case @"N311136N":
                    errDesc = "The PHONE value provided in the XML submit was not successfully validated";
                    break;
                case @"N311137N":
                    errDesc = "The BANKNAME value provided in the XML submit was not successfully validated";
                    break;
                case @"N311138N":
                    errDesc = "The CHECKTYPE value provided in the XML submit was not successfully validated";
                    break;
                case @"N311139N":
                    errDesc = "The CHECKNUMBER value provided in the XML submit was not successfully validated";
                    break;
                case @"N311140N":
                    errDesc = "The ROUTINGNUMBER value provided in the XML submit was not successfully validated";
                    break;
                case @"N311141N":
                    errDesc = "The ACCOUNTNUMBER value provided in the XML submit was not successfully validated";
                    break;
                case @"N311159N":
                    errDesc = "The ACCOUNTTYPE value provided in the XML submit was not successfully validated";
                    break;
                case @"N311163N":
                    errDesc = "The ALLOWDUPLICATE value provided in the XML submit was not successfully validated";
                    break;

                case @"N990008N":
                    errDesc = "The card was not accepted.";
                    break;
                default:
                    break;
            }

            // Unlisted codes are returned as received, so unknown service errors still reach the
            // caller.
            if (errDesc == string.Empty)
            {
                errDesc = responseCode.Replace(":"," ");
            }

            return errDesc;
        }



        /// <summary>
        /// Per-payment values drawn from the vendor settings and the payment, filled by SetInfo and
        /// read by both request builders.
        /// </summary>
        private class AdditionalInfo
        {
            /// <summary>
            /// Starts as unknown, and SetInfo sets it to CreditCard or ECheck.
            /// </summary>
            public PaymentMethods PaymentMethod = PaymentMethods.unknown;
            public int CardType = 0;
            
            public AdditionalInfo()
            {
                // Empty strings instead of nulls keep later Trim and Replace calls on these values
                // from failing before SetInfo runs.
                FreeFormComments = ClientKey = transactionIdentifier = eCheckToken = URL_Fee = URL_Payment = string.Empty;
                CardType = 0;
                PaymentMethod = PaymentMethods.unknown;
                writeRequestAndResponseToTextLog = false;
            }

            public string FreeFormComments { get; set; }

            public string ClientKey { get; set; }

            public string transactionIdentifier { get; set; }

            public string eCheckToken { get; set; }

            public string URL_Fee { get; set; }

            public string URL_Payment { get; set; }
            
            public bool writeRequestAndResponseToTextLog { get; set; }

            /// <summary>
            /// Copies vendor settings, defaults the payment's comments and decides card or e-check
            /// from the card number; it throws when vendor settings are absent and records a bad
            /// card type in sbErrors.
            /// </summary>
            public void SetInfo(CreditCardProviderSetting settings, ReceiptPayment payment, StringBuilder sbErrors)
            {
                // This throw ends ProcessPayment in its catch block, with the message telling an
                // operator which settings to set.
                if (!settings.CreditCardProviderVendorSpecific.vendorHasAddtionalSettings)
                {
                    throw new Exception("Set setting 'CreditCardProviderVendorSpecific' to 'CollectorSolutionsMagic'. Also set all settings that start with 'CollectorSolutionsMagic'.");
                }

                if (settings.CreditCardProviderVendorSpecific.vendorHasAddtionalSettings)
                {
                    // The cast throws InvalidCastException if the vendor-specific settings object
                    // is of another vendor's type.
                    CreditCardProviderCollectorSolutionsMagicSpecific jsettings = (CreditCardProviderCollectorSolutionsMagicSpecific)settings.CreditCardProviderVendorSpecific;

                    ClientKey = jsettings.ClientKey;
                    transactionIdentifier = jsettings.transactionIdentifier;
                    eCheckToken = jsettings.eCheckToken;
                    URL_Fee = jsettings.URL_Fee;
                    URL_Payment = jsettings.URL_Payment;
                    writeRequestAndResponseToTextLog = jsettings.writeRequestAndResponseToTextLog;
                }
                

                // The default is written back to the payment itself as well as to this object.
                if (string.IsNullOrWhiteSpace(payment.CreditInfo.FreeFormComments))
                {
                    payment.CreditInfo.FreeFormComments = "Landmark";
                }

                FreeFormComments = payment.CreditInfo.FreeFormComments;

                // A card number that CCNumberToName gives a non-empty name for is treated as a
                // card, and everything else, including an empty card number, as an e-check.
                if (payment.CreditInfo.CCNumberToName(payment.CreditInfo.CardNumber) != string.Empty)
                {
                    PaymentMethod = PaymentMethods.CreditCard;

                    // CardType is the number's first character parsed as a digit, so "4111…" gives
                    // 4; a failed parse sets it to 0 and records an error.
                    if (!int.TryParse(payment.CreditInfo.CardNumber.Left(1), out CardType))
                    {
                        sbErrors.AppendLine("Error: Invalid card type for the card number provided.");
                    }
                }
                else
                {
                    // E-check payments keep CardType at the 0 left by the previous branch or the
                    // constructor, since only the card branch writes it.
                    PaymentMethod = PaymentMethods.ECheck;
                }
            }
        }
    }
       
}
