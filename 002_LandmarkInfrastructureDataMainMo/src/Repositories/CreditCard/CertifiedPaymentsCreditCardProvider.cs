/*
 * Charges a card or bank account through a remote REST payment service. ProcessPayment drives the
 * flow: it builds an AdditionalInfo from the stored settings and the payment, gets a bearer token
 * held in a static field shared by every instance, asks for the convenience and surcharge fees,
 * and then posts a transaction request built from the payment. Each step writes its problems into
 * one StringBuilder, and each later step runs only while that builder is empty, so a failure stops
 * the chain apart from the retried token and fee step. The outcome is written back onto the
 * ReceiptPayment as a SUCCESS or ERROR status with an authorization code or error message.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    /// <summary>
    /// Of the interface members, only ProcessPayment calls the service. The others return fixed
    /// values or do nothing.
    /// </summary>
    internal class CertifiedPaymentsCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Returns an empty string for any input. ProcessPayment does not use a payment page URL.
        /// </summary>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        /// <summary>
        /// Set by SetupSettings and read by ProcessPayment on every call, so SetupSettings must run
        /// first.
        /// </summary>
        private CreditCardProviderSetting _setting { get; set; }

        /// <summary>
        /// Because the token is static, it is reused across calls and instances. It is fetched when
        /// blank and reset to empty after any failed pass of the token and fee loop, which forces a
        /// new fetch on the next pass.
        /// </summary>
        private static string _securityToken { get; set; }

        private AdditionalInfo additionalInfo = new AdditionalInfo();

        /// <summary>
        /// Per-payment view of the vendor settings plus the card type derived from the payment.
        /// ProcessPayment creates a new one for each call and fills it through SetInfo.
        /// </summary>
        private class AdditionalInfo
        {
            public AdditionalInfo()
            {
                // The chained assignment starts these string fields empty, so a card whose first
                // digit is not 3, 4, 5 or 6 leaves CardType empty.
                FreeFormComments = BureauCode = URL_Fee = URL_Payment = URL_Token = CardType = string.Empty;
                writeRequestAndResponseToTextLog = false;
            }

            public void WriteRequestAndResponseToTextLog(string title, string body)
            {
                // Logging stays off unless SetInfo copies the vendor flag in. GetTransaction sends
                // its request, response and final errors through here.
                if (this.writeRequestAndResponseToTextLog)
                {
                    TraceLogging.LogInfo(title);
                    TraceLogging.LogInfo(body);
                    TraceLogging.LogInfo(Environment.NewLine);
                }
            }

            //Card types: Visa=vs, Mastercard=mc, Amex=ax, Discover=ds, Echeck=ec 

            public StringBuilder sbErrors { get; set; }
            public string FreeFormComments { get; set; }
            public string URL_Fee { get; set; }
            public string URL_Payment { get; set; }
            public string URL_Token { get; set; }
            public string BureauCode { get; set; }
            public string ClientKey { get; set; }
            public string ClientId { get; set; }
            public bool isEcheck { get; set; }
            public string CardType { get; set; }


            private bool writeRequestAndResponseToTextLog { get; set; }

            /// <summary>
            /// Copies endpoints and credentials from the vendor settings and classifies the payment
            /// as card or echeck. Without vendor settings, the endpoints stay at their empty
            /// defaults and the setup message goes into this object's sbErrors, which is replaced
            /// with a new builder on each call.
            /// </summary>
            public void SetInfo(CreditCardProviderSetting settings, ReceiptPayment payment)
            {
                sbErrors = new StringBuilder();

                if (settings.CreditCardProviderVendorSpecific.vendorHasAddtionalSettings)
                {
                    // If the vendor object is of another type, this cast throws
                    // InvalidCastException, which ProcessPayment's catch turns into an ERROR
                    // status.
                    CreditCardProviderCertifiedPayments ccproviderSetting =
                    (CreditCardProviderCertifiedPayments)settings.CreditCardProviderVendorSpecific;

                    //Api to obtain the fee amount
                    URL_Fee = ccproviderSetting.URL_Fee.NullSafeTrim();
                    // HttpClient joins a relative path onto the base address. Without a trailing
                    // slash, the base's last segment is replaced, so a base ending in /api would
                    // lose api when joined with a path such as clients/accessToken.
                    if (!URL_Fee.EndsWith("/"))
                    {
                        URL_Fee += "/";
                    }

                    //Api to process payment
                    URL_Payment = ccproviderSetting.URL_Payment.NullSafeTrim();
                    if (!URL_Payment.EndsWith("/"))
                    {
                        URL_Payment += "/";
                    }

                    //Api to obtain authorization token 
                    URL_Token = ccproviderSetting.URL_Token.NullSafeTrim();
                    if (!URL_Token.EndsWith("/"))
                    {
                        URL_Token += "/";
                    }

                    //Your government agency code, often a 2 digit number.
                    BureauCode = ccproviderSetting.BureauCode.NullSafeTrim();

                    //Client Id, often the same as the bureau code
                    ClientId = ccproviderSetting.ClientId.NullSafeTrim();

                    //Client key, normally a long and mix of characters and numbers
                    ClientKey = ccproviderSetting.ClientKey.NullSafeTrim();

                    writeRequestAndResponseToTextLog = ccproviderSetting.writeRequestAndResponseToTextLog;
                }
                else
                {
                    sbErrors.AppendLine("Set setting 'CreditCardProviderVendorSpecific' to 'CertifiedPayments'. Also set all settings that start with 'CertifiedPayments'.");
                }

                // A blank comment is replaced with Landmark on the payment itself. ProcessPayment
                // later sends that same value as ClientIpAddress.
                if (string.IsNullOrWhiteSpace(payment.CreditInfo.FreeFormComments))
                {
                    payment.CreditInfo.FreeFormComments = "Landmark";
                }
                FreeFormComments = payment.CreditInfo.FreeFormComments;

                // A non-empty name from CCNumberToName marks the payment as a card. Any other
                // number sends it down the echeck path.
                if (payment.CreditInfo.CCNumberToName(payment.CreditInfo.CardNumber) != string.Empty)
                {
                    isEcheck = false;
                    // The brand code comes from the first digit alone: 4 gives vs, 5 gives mc, 6
                    // gives ds and 3 gives ax. Any other leading digit leaves CardType empty, and
                    // that empty segment then goes into the fee URL.
                    if (payment.CreditInfo.CardNumber.StartsWith("4"))
                    {
                        CardType = "vs"; //Visa
                    }
                    else if (payment.CreditInfo.CardNumber.StartsWith("5"))
                    {
                        CardType = "mc"; // Mastercard
                    }
                    else if (payment.CreditInfo.CardNumber.StartsWith("6"))
                    {
                        CardType = "ds"; //Discover
                    }
                    else if (payment.CreditInfo.CardNumber.StartsWith("3"))
                    {
                        CardType = "ax"; //AmericanExpress
                    }
                }
                else //this is an echeck
                {
                    isEcheck = true;
                    CardType = "ec"; //Echeck 
                }
            }

        }

        public CertifiedPaymentsCreditCardProvider()
        {
        }

        /// <summary>
        /// Only stores the reference. Nothing is validated until ProcessPayment calls SetInfo.
        /// </summary>
        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

        /// <summary>
        /// A fixed false, so token-based payment is not offered by this provider.
        /// </summary>
        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }

        /// <summary>
        /// Returns decimal.MinValue as a fixed result. The real fee lookup happens inside
        /// ProcessPayment through GetFee.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;
        }

        /// <summary>
        /// Returns the fixed text NotSupported and does not contact the service.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            return "NotSupported";
        }

        /// <summary>
        /// Does nothing, matching the false from VendorSupportsTokensForPayments.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }


        /// <summary>
        /// Builds a new client per call, with a JSON Accept header, the api-version header set to 1
        /// and a bearer header only when a non-empty token is given. The timeout is the given
        /// minutes plus 30 seconds: 1 gives 1:30 and 2 gives 2:30.
        /// </summary>
        private static HttpClient GetHttpCient(string urlForCall, string accessToken, int timeOutInMinutes)
        {
            var client = new HttpClient
            {
                BaseAddress = new Uri(urlForCall)
            };
            client.DefaultRequestHeaders.Accept.Clear();
            if (accessToken != String.Empty)
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            }
            client.DefaultRequestHeaders.Accept.Add(
               new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("api-version", $"{1}");
            client.Timeout = new TimeSpan(0, timeOutInMinutes, 30);
            return client;
        }

        /// <summary>
        /// Posts ClientId and ClientKey to clients/accessToken under URL_Token and returns
        /// data.accessToken from the reply, or an empty string. Failures are appended to sbErrors
        /// rather than thrown. When sbErrors starts empty, an empty result always comes with error
        /// text, because finally adds a message when nothing else was recorded.
        /// </summary>
        private string GetSecurityToken(StringBuilder sbErrors, AdditionalInfo tAdditionalInfo)
        {
            string accessToken = string.Empty;

            var urlParameters = new CertifiedPaymentsCreditCardProviderClasses.AccessTokenCreateRequest
            {
                ClientId = tAdditionalInfo.ClientId,
                ClientKey = tAdditionalInfo.ClientKey
            };
            var client = GetHttpCient(tAdditionalInfo.URL_Token, string.Empty, 1);
            try
            {
                HttpResponseMessage response = client.PostAsJsonAsync("clients/accessToken", urlParameters).Result;
                // The body is read as a generic object and serialized back to JSON, so the token
                // can be read by path through a dynamic JObject.
                object rawResponse = response.Content.ReadAsAsync<object>().Result;
                string rawJsonFromResponse = JsonConvert.SerializeObject(rawResponse);

                var result = JsonConvert.DeserializeObject<CertifiedPaymentsCreditCardProviderClasses.AccessTokenCreateResponse>(rawJsonFromResponse);

                dynamic jsonRawObject = Newtonsoft.Json.Linq.JObject.Parse(rawJsonFromResponse);
                if (jsonRawObject.data != null && jsonRawObject.data.accessToken != null)
                {
                    accessToken = jsonRawObject.data.accessToken;
                }
            }
            catch (WebException ex)
            {
                // The service's error body is read into the error text.
                sbErrors.AppendLine((new System.IO.StreamReader(ex.Response.GetResponseStream()).ReadToEnd()));
            }
            catch (Exception ex)
            {
                sbErrors.AppendLine(ex.ToString());
            }
            finally
            {
                if ((sbErrors.Length == 0) && (accessToken == string.Empty))
                {
                    sbErrors.AppendLine("No AccessToken was returned.");
                }
            }
            return accessToken;
        }

        /// <summary>
        /// Asks the fee endpoint for the fees on this amount and card type and returns them through
        /// the out parameters. Both start at decimal.MinValue, so a fee that is never parsed fails
        /// the checks in finally.
        /// </summary>
        private void GetFee(decimal amount, string accessToken, AdditionalInfo tAdditionalInfo, StringBuilder sbErrors, out decimal ConvenienceFee, out decimal SurchargeFee)
        {
            ConvenienceFee = decimal.MinValue;
            SurchargeFee = decimal.MinValue;
            var fvm = new CertifiedPaymentsCreditCardProviderClasses.FeesViewModel
            {
                BureauCode = tAdditionalInfo.BureauCode
                ,CardType = tAdditionalInfo.CardType
                ,Amount = amount
                ,ConvFee = 0.0M
                ,SurchargeFee = 0.0M
            };
            // With CardType vs and amount 25.00, the path is
            // bureaus/{BureauCode}/cardTypes/vs/fees?amount=25.00, resolved against URL_Fee.
            var getStr = $"bureaus/{fvm.BureauCode}/cardTypes/{fvm.CardType}/fees?amount={fvm.Amount}";
            try
            {
                var client = GetHttpCient(tAdditionalInfo.URL_Fee, accessToken, 1);
                var response = client.GetAsync(getStr).Result;
                var resultJsonStr = response.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<CertifiedPaymentsCreditCardProviderClasses.FeesGetResponse>(resultJsonStr);
                // Validation failures and error messages from the reply become error lines. The
                // fees are read only when none arrived.
                if (result.ValidationFailures != null)
                {
                    foreach (var item in result.ValidationFailures)
                    {
                        sbErrors.AppendLine(item);
                    }
                }
                if (result.ErrorMessages != null)
                {
                    foreach (var item in result.ErrorMessages)
                    {
                        sbErrors.AppendLine(item);
                    }
                }
                if (sbErrors.Length == 0)
                {
                    dynamic jsonRawObject = Newtonsoft.Json.Linq.JObject.Parse(resultJsonStr);
                    if (jsonRawObject.data != null)
                    {
                        if (jsonRawObject.data.convFee != null)
                        {
                            // A dollar sign is removed before parsing, so $2.50 becomes 2.50. If
                            // TryParse fails, it sets the fee to 0.
                            string tempFee = jsonRawObject.data.convFee.ToString().Replace("$", string.Empty);
                            decimal.TryParse(tempFee, out ConvenienceFee);
                        }
                        if (jsonRawObject.data.surchargeFee != null)
                        {
                            string tempFee = jsonRawObject.data.surchargeFee.ToString().Replace("$", string.Empty);
                            decimal.TryParse(tempFee, out SurchargeFee);
                        }
                    }
                    // A Message on a reply that reports success is still recorded as error text,
                    // and that stops the payment.
                    if (result.IsSuccess && (jsonRawObject.Message != null))
                    {
                        sbErrors.AppendLine(jsonRawObject.Message);
                    }
                }
                // The two flag checks add text only when nothing else explains the failure, so at
                // most one generic line is added.
                if ((sbErrors.Length == 0) && (result.IsError))
                {
                    sbErrors.AppendLine("Certified Payments reports IsError=true");
                }
                if ((sbErrors.Length == 0) && (!result.IsSuccess))
                {
                    sbErrors.AppendLine("Certified Payments reports IsSuccess=false");
                }                    
            }
            catch (WebException ex)
            {
                sbErrors.AppendLine((new System.IO.StreamReader(ex.Response.GetResponseStream()).ReadToEnd()));
            }
            catch (Exception ex)
            {
                sbErrors.AppendLine(ex.ToString());
            }
            finally
            {
                // The convenience fee must be at least 0.01 and the surcharge at least zero. An
                // unparsed convenience fee (0 or MinValue) fails, while a surcharge of 0 passes.
                // These checks run only when no other error was recorded.
                if ((sbErrors.Length == 0) && (ConvenienceFee < 0.01M))
                {
                    sbErrors.AppendLine($"Invalid Convenience Fee of {ConvenienceFee}");
                }
                if ((sbErrors.Length == 0) && (SurchargeFee < 0.00M))
                {
                    sbErrors.AppendLine($"Invalid Surcharge Fee of {SurchargeFee}");
                }
            }
        }

        /// <summary>
        /// Posts the transaction and reports back through the ref parameters. The status turns true
        /// only when the reply carries a positive TransactionId, which becomes the reference
        /// number. Both outputs are reset first, so a failed call leaves false and an empty
        /// reference.
        /// </summary>
        private void GetTransaction(CertifiedPaymentsCreditCardProviderClasses.TransactionCreateRequest model, string accessToken, AdditionalInfo tAdditionalInfo, StringBuilder sbErrors, decimal ConvenienceFee, decimal SurchargeFee, ref bool CerfifiedPaymentsStatus, ref string CertifiedPaymentsReferenceNumber)
        {
            CerfifiedPaymentsStatus = false;
            CertifiedPaymentsReferenceNumber = string.Empty;

            // Property names are camel-cased and nulls are dropped. Dropping nulls also means a
            // null Card or ECheck is left out of the JSON entirely.
            var settings = new JsonSerializerSettings
            {
                Formatting = Newtonsoft.Json.Formatting.Indented,
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver(),
                NullValueHandling = NullValueHandling.Ignore
            };
            

            try
            {
                //The request we are going to send to the web server
                var requestJson = JsonConvert.SerializeObject(model, settings);

                //Card and bank account details are kept out of the log
                var loggedCard = model.Card;
                var loggedECheck = model.ECheck;
                // Nulling the card and echeck makes the logged copy omit them. They are put back
                // right after, so the model is unchanged once logging is done.
                model.Card = null;
                model.ECheck = null;
                tAdditionalInfo.WriteRequestAndResponseToTextLog("Request:", JsonConvert.SerializeObject(model, settings));
                model.Card = loggedCard;
                model.ECheck = loggedECheck;

                var client = GetHttpCient(tAdditionalInfo.URL_Payment, accessToken, 2);
                var requestData = new StringContent(requestJson, System.Text.Encoding.Unicode, "application/json");

                var response = client.PostAsync("transactions", requestData).Result;
                tAdditionalInfo.WriteRequestAndResponseToTextLog("Response:", response.ToString());

                // A non-success status adds no error here. The finally block then records the
                // missing reference number instead.
                if (response.IsSuccessStatusCode)
                {
                    //The final response we got back, in string format
                    string resultJsonStr = response.Content.ReadAsStringAsync().Result;
                    tAdditionalInfo.WriteRequestAndResponseToTextLog("Response Detail:", resultJsonStr);

                    //The final response we got back, converted to a type in our solution
                    var result = JsonConvert.DeserializeObject<CertifiedPaymentsCreditCardProviderClasses.TransactionCreateResponse>(resultJsonStr);

                    if (result.ErrorMessages != null)
                    {
                        // Blank messages are skipped so they cannot make sbErrors non-empty
                        // without readable text.
                        foreach (var item in result.ErrorMessages.Where(m => m.Trim() != String.Empty))
                        {
                            sbErrors.AppendLine(item);
                        }
                    }
                    if ((sbErrors.Length == 0) && (result.IsError))
                    {
                        sbErrors.AppendLine("Certified Payments reports IsError=true, but no error message");
                    }
                    // Validation failures are collected only when the reply reports failure.
                    if (!result.IsSuccess && (result.ValidationFailures != null))
                    {
                        foreach (var item in result.ValidationFailures.Where(m => m.Trim() != String.Empty))
                        {
                            sbErrors.AppendLine(item);
                        }
                    }
                    if ((sbErrors.Length == 0) && (!result.IsSuccess))
                    {
                        sbErrors.AppendLine("Certified Payments reports IsSuccess=false, but no validation message.");
                    }

                    // A missing Data or Response throws here. The catch turns that into an error
                    // line only if nothing else was recorded.
                    try
                    {
                        if ((result.Data.Response.TransactionId != null) && (result.Data.Response.TransactionId > 0))
                        {
                            CertifiedPaymentsReferenceNumber = result.Data.Response.TransactionId.ToString();
                            // A reference made only of zeros and dashes is rejected and leaves the
                            // status false.
                            if (CertifiedPaymentsReferenceNumber.Replace("0", string.Empty).Replace("-", string.Empty) == string.Empty)
                            {
                                CerfifiedPaymentsStatus = false;
                                sbErrors.AppendLine("Invalid Reference Number " + CertifiedPaymentsReferenceNumber);
                            }
                            else
                            {
                                CerfifiedPaymentsStatus = true;
                            }
                        }
                    }
                    catch
                    {
                        if (sbErrors.Length == 0)
                        {
                            sbErrors.AppendLine("Failed to get payment token.");
                        }
                    }
                }//response.IsSuccessStatusCode
            }
            catch (WebException ex)
            {
                sbErrors.AppendLine((new System.IO.StreamReader(ex.Response.GetResponseStream()).ReadToEnd()));
            }
            catch (Exception ex)
            {
                sbErrors.AppendLine(ex.ToString());
            }
            finally
            {
                // Any path that ends with no error and no reference, such as a non-success HTTP
                // status, gets an error line here.
                if ((sbErrors.Length == 0) && (CertifiedPaymentsReferenceNumber == string.Empty))
                {
                    sbErrors.AppendLine("Failed to get a payment token.");
                }
                // All errors from this step are logged when request logging is on.
                if (sbErrors.Length > 0)
                {
                    tAdditionalInfo.WriteRequestAndResponseToTextLog("Finally:", sbErrors.ToString());
                }
            }
        }

        /// <summary>
        /// Runs the whole charge for one payment and ends in finally by setting payment.Status, the
        /// error message and the authorization code. Exceptions are caught, and their messages
        /// become the error text rather than propagating to the caller.
        /// </summary>
        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            string ProviderResponse = string.Empty;
            string CertifiedPaymentsReferenceNumber = string.Empty;
            bool CerfifiedPaymentsStatus = false;
            StringBuilder sbErrorsBuilder = new StringBuilder();
            AdditionalInfo tAdditionalInfo = null;
            try
            {
                tAdditionalInfo = new AdditionalInfo();
                // Only the last name, the receipt number and the amount appear in the starting log
                // line.
                var startingMsg = $"CertifiedPayments REQUEST - Name=[{payment.CreditInfo.LastName}] Order=[{payment.ReceiptNumberForCreditCardProvider}] Amount=[{payment.PaymentAmount.GetValueOrDefault().ToString()}]";
                TraceLogging.LogInfo(startingMsg);

                tAdditionalInfo.SetInfo(_setting, payment);

                int retryCount = 0;

                decimal totalConvFee = decimal.MinValue;
                decimal totalSurchargeFee = decimal.MinValue;
                // Runs up to three passes. Each pass clears the errors, fetches a token if none is
                // cached and then asks for the fees; any error clears the token, and the loop
                // repeats while the token is empty. For example, if pass one gets a token but the
                // fee call fails, the token is cleared and pass two fetches a new one. If passes
                // two and three also fail, the loop stops holding only the last pass's errors.
                do
                {
                    sbErrorsBuilder.Clear();

                    if (string.IsNullOrWhiteSpace(_securityToken))
                    {
                        _securityToken = GetSecurityToken(sbErrorsBuilder, tAdditionalInfo);
                    }

                    if (sbErrorsBuilder.Length == 0)
                    {
                        GetFee(Convert.ToDecimal(payment.PaymentAmount), _securityToken, tAdditionalInfo, sbErrorsBuilder, out totalConvFee, out totalSurchargeFee);
                    }

                    //if we got this far in the retry loop, but had an error, clear out the security token so we get a new one
                    if (sbErrorsBuilder.Length > 0)
                    {
                        _securityToken = string.Empty;
                    }

                } while ((++retryCount < 3) && (_securityToken == string.Empty));

                // The transaction is attempted only when the last pass ended without error, using
                // the fees and the token from that pass.
                if (sbErrorsBuilder.Length == 0)
                {
                    //Setup the object we will pass to the provider
                    var model = new CertifiedPaymentsCreditCardProviderClasses.TransactionCreateRequest();
                    model.BureauCode = tAdditionalInfo.BureauCode.NullSafeTrim();
                    model.ClientIpAddress = payment.CreditInfo.FreeFormComments.NullSafeTrim();
                    model.TotalConvFee = totalConvFee;
                    model.TotalSurchargeFee = totalSurchargeFee;

                    //Customer's Information   
                    var billing = new CertifiedPaymentsCreditCardProviderClasses.Billing();
                    // Only the names, postal code and telephone come from the payment. The other
                    // billing fields are sent as empty strings.
                    billing.Address = "";
                    billing.Address2 = String.Empty;
                    billing.City = "";
                    billing.Country = "";
                    billing.EmailAddress = String.Empty;
                    billing.FirstName = payment.CreditInfo.FirstName.NullSafeTrim();
                    billing.LastName = payment.CreditInfo.LastName.NullSafeTrim();
                    billing.MiddleInitial = String.Empty;
                    billing.NameSuffix = String.Empty;
                    billing.PostalCode = payment.CreditInfo.ZipCode.NullSafeTrim();
                    billing.Telephone = payment.CreditInfo.PhoneNumber.NullSafeTrim();
                    billing.State = "";
                    model.Billing = billing;
                    //Customer's credit card or bank account information 
                    CertifiedPaymentsCreditCardProviderClasses.Card card = null;
                    // Exactly one of Card and ECheck is set, depending on SetInfo's card-or-echeck
                    // result. The other stays null and is dropped from the JSON body.
                    if (tAdditionalInfo.isEcheck == false)
                    {
                        card = new CertifiedPaymentsCreditCardProviderClasses.Card();
                        card.CardNumber = payment.CreditInfo.CardNumber.NullSafeTrim();
                        card.Cvv2 = payment.CreditInfo.CVV.NullSafeTrim();
                        card.ExpMonth = payment.CreditInfo.ExpirationMonth.NullSafeTrim();
                        // The month is left-padded to two digits, so 3 becomes 03.
                        while (card.ExpMonth.Length < 2)
                        {
                            card.ExpMonth = "0" + card.ExpMonth;
                        }
                        card.ExpYear = payment.CreditInfo.ExpirationYear.NullSafeTrim();
                        // Leading characters are dropped until two remain, so a four-digit year
                        // keeps its last two digits.
                        while (card.ExpYear.Length > 2)
                        {
                            card.ExpYear = card.ExpYear.Substring(1);
                        }
                    }
                    model.Card = card;
                    CertifiedPaymentsCreditCardProviderClasses.ECheck eCheck = null;
                    if (tAdditionalInfo.isEcheck)
                    {
                        eCheck = new CertifiedPaymentsCreditCardProviderClasses.ECheck();
                        eCheck.AccountNumber = payment.CreditInfo.AccountNumber.NullSafeTrim();
                        eCheck.RoutingNumber = payment.CreditInfo.ABARoutingNumber.NullSafeTrim();
                        eCheck.Acceptance = string.Empty;
                    }
                    model.ECheck = eCheck;

                    //Payment model 
                    CertifiedPaymentsCreditCardProviderClasses.Payment paymentModel = new CertifiedPaymentsCreditCardProviderClasses.Payment();
                    // A single payment line carries the full amount, with the receipt number as
                    // its reference.
                    paymentModel.Amount = payment.PaymentAmount;
                    paymentModel.PaymentReason = string.Empty;
                    paymentModel.ReferenceNumber = payment.ReceiptNumberForCreditCardProvider;
                    model.Payments = new List<CertifiedPaymentsCreditCardProviderClasses.Payment>();
                    model.Payments.Add(paymentModel);

                    GetTransaction(model, _securityToken, tAdditionalInfo, sbErrorsBuilder, totalConvFee, totalSurchargeFee, ref CerfifiedPaymentsStatus, ref CertifiedPaymentsReferenceNumber);
                }
            }
            catch (WebException ex)
            {
                sbErrorsBuilder.AppendLine((new System.IO.StreamReader(ex.Response.GetResponseStream()).ReadToEnd()));
            }
            catch (Exception ex)
            {
                // Only the exception message is kept here, whereas the inner steps keep the full
                // exception text.
                sbErrorsBuilder.AppendLine(ex.Message);
            }
            finally
            {
                string loggingMsg = string.Empty;

                // Having no error text but no success flag still counts as a failed payment.
                if ((sbErrorsBuilder.Length == 0) && (CerfifiedPaymentsStatus == false))
                {
                    sbErrorsBuilder.AppendLine("Payment failed but no error was returned.");
                }
                if (sbErrorsBuilder.Length != 0)
                {
                    payment.Status = "ERROR";
                    payment.CreditInfo.ErrorMessage = sbErrorsBuilder.ToString();
                    payment.AuthorizationCode = null;

                    //Remove characters that are not supported in the message
                    payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Replace("/", " ").Replace("{", " ").Replace("}", " ");
                    // The cleaned message is passed through Truncate with a limit of 255 before it
                    // is stored.
                    payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Truncate(255);

                    loggingMsg = $"CertifiedPayments FINALLY ERROR - {payment.CreditInfo.ErrorMessage} ";
                }

                if (sbErrorsBuilder.Length == 0)
                {
                    payment.Status = "SUCCESS";
                    payment.CreditInfo.ErrorMessage = string.Empty;
                    payment.AuthorizationCode = CertifiedPaymentsReferenceNumber;
                    // The reference returned by the service is appended to whatever reference the
                    // payment already held.
                    payment.ReferenceNumber = payment.ReferenceNumber + payment.AuthorizationCode;
                    payment.ReferenceNumber = payment.ReferenceNumber.NullSafeTrim();

                    loggingMsg = $"CertifiedPayments FINALLY SUCCESS- {payment.ReceiptNumberForCreditCardProvider} ";
                }

                TraceLogging.LogInfo(loggingMsg);

            }
        }

        /// <summary>
        /// Ignores the repository it is given.
        /// </summary>
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {

        }


    }


        
}
