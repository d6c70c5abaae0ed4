/*
 * Charges a ReceiptPayment as either a card or a bank e-check through the generated
 * ApiServiceClient SOAP client. SetupSettings must run first, because it splits the setting's
 * pipe-delimited Username and Password into the merchant, settle and fee-merchant credentials that
 * every request uses. The public ProcessPayment builds an AdditionalInfo, which picks the payment
 * method and collects error text, and ProcessTransaction sends it down the card or e-check
 * tokenize path. Both paths end in the shared private ProcessPayment, which assesses fees and
 * submits the tokenized payment. Failures are written into AdditionalInfo.sbErrors instead of
 * being thrown, and an empty buffer at the end is what makes a payment SUCCESS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core;
using Newtonsoft.Json;
using System.Net;
using System.Security.Cryptography;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using System.ServiceModel.Security;
using System.ServiceModel;
using Landmark.Infrastructure.Data.MainModule.FisPayDirect;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    public class FISCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Two credential sets: the first code, settle code and password belong to the merchant
        /// taking the payment, and the fee codes and password go into the FeeMerchant of the fee
        /// request.
        /// </summary>
        string _merchantCode;
        string _settleCode;
        string _merchantPassword;
        string _merchantFeeCode;
        string _settleFeeCode;
        string _merchantFeePassword;


        /// <summary>
        /// Values written to payment.Status to record the outcome of ProcessPayment.
        /// </summary>
        const string errorStatus = "ERROR";
        const string successStatus = "SUCCESS";

        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
        }

        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        /// <summary>
        /// Set by SetupSettings; its EndPoint builds both clients, and AdditionalInfo.SetInfo
        /// receives it.
        /// </summary>
        Landmark.Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardProviderSetting _setting { get; set; }
        public FISCreditCardProvider() { }

        public void SetupSettings(Landmark.Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardProviderSetting settings)
        {
            _setting = settings;

            // Username must split into exactly four parts, in the order merchant, settle, fee
            // merchant, fee settle, e.g. "M|S|FM|FS"; a null Username or any other count leaves
            // all four codes null.
            var username = _setting.Username?.Split('|');
            if (username?.Length == 4)
            {
                _merchantCode = username[0];
                _settleCode = username[1];
                _merchantFeeCode = username[2];
                _settleFeeCode = username[3];
            }

            // Password must split into exactly two parts, e.g. "p|fp" gives merchant password p
            // and fee password fp; a single "p" leaves both null.
            var password = _setting.Password?.Split('|');
            if (password?.Length == 2)
            {
                _merchantPassword = password[0];
                _merchantFeePassword = password[1];
            }
        }

        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            string status = "";
            string authorizationCode = string.Empty;
            // Sets TLS 1.2 through ServicePointManager, which applies process-wide to later
            // connections, not only to this call.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            // Created before the try so the catch block can still report error text gathered
            // before an exception.
            AdditionalInfo additionalInfo = new AdditionalInfo();
            try
            {
                TraceLogging.LogInfo(string.Format("FIS REQUEST - Name=[{0}] Order=[{1}] Amount=[{2}]", payment.CreditInfo.LastName, payment.ReceiptNumberForCreditCardProvider, payment.PaymentAmount.GetValueOrDefault().ToString()));

                // Chooses card or e-check and may already record an error for a card number not
                // starting with a digit; the transaction still runs, but that error makes the
                // result ERROR below.
                additionalInfo.SetInfo(_setting, payment);

                TraceLogging.LogInfo("FIS TRANSACTION REQUEST ");
                string ResponseText = string.Empty;
                // The result is the payment id as text on success and null on failure, so success
                // is judged by the error buffer rather than by this value.
                authorizationCode = ProcessTransaction(payment, additionalInfo);

                if (additionalInfo.sbErrors.Length == 0)
                {
                    payment.Status = successStatus;
                    payment.AuthorizationCode = authorizationCode;
                    // Appends the payment id to any existing ReferenceNumber, e.g. "R1" and id
                    // "abc" give "R1abc"; a null ReferenceNumber yields just the id, since string
                    // concatenation treats null as empty.
                    payment.ReferenceNumber += payment.AuthorizationCode;
                    payment.ReferenceNumber = payment.ReferenceNumber.NullSafeTrim();
                    status = string.Format("FIS SUCCESS: AuthorizationCode={0} ReferenceNumber={1}", payment.AuthorizationCode, payment.ReferenceNumber);
                }
                else
                {
                    payment.Status = errorStatus;
                    payment.CreditInfo.ErrorMessage = additionalInfo.sbErrors.ToString();
                    status = string.Format("FIS FAIL: {0}", payment.Status);
                }
            }
            catch (System.Exception ex)
            {
                payment.Status = errorStatus;
                payment.CreditInfo.ErrorMessage = string.Format("ERROR: {0} {1}", additionalInfo.sbErrors.ToString(), ex.Message);
                status = string.Format("ERROR: Error={0}", payment.CreditInfo.ErrorMessage);
            }
            finally
            {
                // Runs on every outcome: the error message loses '/', '{' and '}' and is cut to
                // 200 characters, and the status text gets the same cleaning with a 255 cap before
                // it is logged.
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.NullSafeTrim();
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage
                    .Replace("/", " ")
                    .Replace("{", " ")
                    .Replace("}", " ")
                    .Truncate(200);

                status = status
                    .Replace("/", " ")
                    .Replace("{", " ")
                    .Replace("}", " ")
                    .Truncate(255);

                // this field only holds 255 chars
                TraceLogging.LogInfo(string.Format("FIS FINALLY - {0}", status.Truncate(255)));
            }
        }
        #region overloads
        /// <summary>
        /// Exceptions from the request methods, including int.Parse on the expiry fields, are
        /// caught here and their messages added to sbErrors, so the caller sees errors rather than
        /// exceptions.
        /// </summary>
        private string ProcessTransaction(ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            try
            {
                if (additionalInfo.PaymentMethod == PaymentMethods.CreditCard)
                    return ProcessCreditCardPayment(payment, additionalInfo);

                if (additionalInfo.PaymentMethod == PaymentMethods.ECheck)
                    return ProcessCreditCardECheck(payment, additionalInfo);
            }
            catch (WebException ex)
            {
                additionalInfo.sbErrors.AppendLine(ex.Message);
            }
            catch (Exception ex)
            {
                additionalInfo.sbErrors.AppendLine(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Tokenizes a bank account and passes the token to the shared fee-and-submit step. Account
        /// and routing numbers lose '(', ')', '-' and spaces, e.g. "12-34 5" becomes "12345".
        /// </summary>
        private string ProcessCreditCardECheck(ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            var client = new Landmark.Infrastructure.Data.MainModule.FisPayDirect.ApiServiceClient(_setting.EndPoint);

            var request = new TokenizePaymentMethodECheckRequest()
            {
                AccountNumber = (payment.CreditInfo.AccountNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty)),
                MerchantPassword = _merchantPassword,
                RoutingNumber = (payment.CreditInfo.ABARoutingNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty)),
                SkipValidation = false,
                MerchantCode = _merchantCode,
                ClientTransactionId = "",
                AdditionalData = new AdditionalData[]
                {
                    new AdditionalData()
                    {
                        // The payer's full name goes in Name and the amount as text in Value; a
                        // null amount becomes "0".
                        Name = payment.CreditInfo.FirstName + " " + payment.CreditInfo.LastName,
                        Value = payment.PaymentAmount.GetValueOrDefault().ToString(),
                    }
                },
            };

            var tokenizeResult = client.TokenizePaymentMethodECheck(request);

            // Any tokenize error message ends the payment with null; a heading line and each
            // returned message are added to sbErrors.
            if (tokenizeResult.ErrorMessages.Length > 0)
            {
                additionalInfo.sbErrors.AppendLine("Error getting token");
                foreach (var err in tokenizeResult.ErrorMessages)
                    additionalInfo.sbErrors.AppendLine(err);

                return null;
            }

            return ProcessPayment(payment, additionalInfo, client, tokenizeResult.TokenId);
        }

        /// <summary>
        /// Shared by both payment methods: assesses fees on the token, then submits the payment
        /// with the token returned by the fee call rather than the original one. Returns the
        /// payment id as text, or null with the reasons in sbErrors.
        /// </summary>
        private string ProcessPayment(
            ReceiptPayment payment
            , AdditionalInfo additionalInfo
            , Landmark.Infrastructure.Data.MainModule.FisPayDirect.ApiServiceClient tServiceReference
            , string tokenId)
        {
            var client = tServiceReference;
            // Billing phone and postal code have '(', ')', '-' and spaces removed, like the
            // e-check account numbers, and the fee merchant credentials travel in FeeMerchant.
            var feeRequest = new AssessFeesForTokenizedPaymentMethodRequest()
            {
                AuthorizationOnly = false,
                ClientTransactionId = "",
                TokenID = tokenId,
                IsDiscountConvenienceFeeModel = false,
                LineItems = new LineItem[]
                    {
                        new LineItem()
                        {
                            // One line item carries the whole amount as both item and merchant
                            // amount; a null amount is sent as 0.
                            ItemAmount = payment.PaymentAmount.GetValueOrDefault(),
                            ItemQuantity = 1,
                            MerchantAmount = payment.PaymentAmount.GetValueOrDefault()
                        }
                    },
                MerchantPassword = _merchantPassword,
                SettleMerchantCode = _settleCode,
                MerchantCode = _merchantCode,
                Clerk = "",
                ClientIP = "",
                TerminalId = "",
                UserPart1 = payment.CreditInfo.FirstName + " " + payment.CreditInfo.LastName,
                UserPart2 = "",
                UserPart3 = "",
                UserPart4 = "",
                UserPart5 = "",
                UserPart6 = "",
                VoiceAuthCode = string.Empty,
                FeeMerchant = new Merchant()
                {
                    MerchantCode = _merchantFeeCode,
                    SettleMerchantCode = _settleFeeCode,
                    MerchantPassword = _merchantFeePassword,
                },
                BillingInfo = new BillingInfo()
                {

                    BillingState = payment.CreditInfo.State,
                    BillingAddress = payment.CreditInfo.Address,
                    BillingCity = payment.CreditInfo.City,
                    BillingPhone = payment.CreditInfo.PhoneNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty),
                    BillingName = payment.CreditInfo.FirstName + " " + payment.CreditInfo.LastName,
                    BillingPostalCode = payment.CreditInfo.ZipCode.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty),

                }
            };

            // Fee errors stop processing before SubmitPayment, so nothing is charged when fees
            // cannot be assessed.
            var feeResult = client.AssessFeesForTokenizedPaymentMethod(feeRequest);

            if (feeResult.ErrorMessages.Length > 0)
            {
                additionalInfo.sbErrors.AppendLine("Error assessing fees");
                foreach (var err in feeResult.ErrorMessages)
                    additionalInfo.sbErrors.AppendLine(err);

                return null;
            }


            // fee calculated, so lets make the payment
            var paymentResults = tServiceReference.SubmitPayment(new SubmitPaymentRequest()
            {
                MerchantCode = _merchantCode,
                TokenId = feeResult.TokenId,
                ClientTransactionId = ""
            });

            // Success needs a non-empty PaymentId and no transaction whose Message contains
            // "UNSUCCESSFUL"; the ?. with == true treats a null Transactions list as having no
            // failed transactions.
            if (paymentResults.PaymentId == Guid.Empty || paymentResults.Transactions?.Any(x => x.Message.Contains("UNSUCCESSFUL")) == true)
            {
                additionalInfo.sbErrors.AppendLine("Error submitting payment");
                // Failed transactions are reported by their RCString values, one per line; without
                // them the overall Message is used, and ErrorMessages are added in both cases.
                if (paymentResults.Transactions?.Any(x => x.Message.Contains("UNSUCCESSFUL")) == true)
                    additionalInfo.sbErrors.AppendLine(String.Join(Environment.NewLine, paymentResults.Transactions
                        .Where(x => x.Message.Contains("UNSUCCESSFUL"))
                        .Select(x => x.RCString)));
                else
                    additionalInfo.sbErrors.AppendLine(paymentResults.Message);

                foreach (var err in paymentResults.ErrorMessages)
                    additionalInfo.sbErrors.AppendLine(err);

                return null;
            }

            // This id becomes the payment's AuthorizationCode in the public ProcessPayment.
            return paymentResults.PaymentId.ToString();
        }

        /// <summary>
        /// Tokenizes the card number, CVV and expiry, then continues through the shared
        /// fee-and-submit step. ExpirationMonth and ExpirationYear must be integer text, or
        /// int.Parse throws before any service call.
        /// </summary>
        private string ProcessCreditCardPayment(ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            // get the token
            var client = GetClient();
            var request = new TokenizePaymentMethodCardRequest()
            {
                AccountNumber = payment.CreditInfo.CardNumber,
                ClientTransactionId = "",
                MerchantPassword = _merchantPassword,
                Cvv = payment.CreditInfo.CVV,
                ExpirationMonth = int.Parse(payment.CreditInfo.ExpirationMonth),
                ExpirationYear = int.Parse(payment.CreditInfo.ExpirationYear),
                SkipValidation = false,
                MerchantCode = _merchantCode,
                TrackOne = "",
                TrackTwo = "",
                TrackThree = "",
                PinData = "",
                KeySerialNumber = "",
                AdditionalData = new AdditionalData[]
                {
                    new AdditionalData()
                    {
                        Name = payment.CreditInfo.FirstName + " " + payment.CreditInfo.LastName,
                        Value = payment.PaymentAmount.GetValueOrDefault().ToString(),
                    }
                },
            };

            var tokenizeResult = client.TokenizePaymentMethodCard(request);

            // As on the e-check path, any tokenize error message ends the card payment with null.
            if (tokenizeResult.ErrorMessages.Length > 0)
            {
                additionalInfo.sbErrors.AppendLine("Error getting token");
                foreach (var err in tokenizeResult.ErrorMessages)
                    additionalInfo.sbErrors.AppendLine(err);

                return null;
            }

            return ProcessPayment(payment, additionalInfo, client, tokenizeResult.TokenId);
        }

        private Landmark.Infrastructure.Data.MainModule.FisPayDirect.ApiServiceClient GetClient()
        {
            var endpoint = new EndpointAddress(_setting.EndPoint);
            var binding = new BasicHttpBinding();
            if (_setting.EndPoint.StartsWith("HTTPS://", StringComparison.InvariantCultureIgnoreCase))
                binding.Security.Mode = BasicHttpSecurityMode.Transport;

            var client = new Landmark.Infrastructure.Data.MainModule.FisPayDirect.ApiServiceClient(binding, endpoint);

            return client;
        }
        #endregion

        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;
        }

        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }

        /// <summary>
        /// Voids are not sent to the gateway; the fixed text "NotSupported" is returned instead.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            return "NotSupported";
        }

        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // no token support
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // no token support
        }

        public void GetResponse(
            System.Text.StringBuilder sbErrors,
            string jsonString,
            out decimal feeAmount,
            out string status,
            out string paymentReceiptConfirmation)
        {
            sbErrors.Clear();
            feeAmount = 0.00M;
            status = string.Empty;
            paymentReceiptConfirmation = string.Empty;

        }

        private string GetErrorDescription(string responseCode)
        {
            var description = string.Empty;

            return description;
        }

        /// <summary>
        /// unknown is the starting value in AdditionalInfo until SetInfo chooses CreditCard or
        /// ECheck.
        /// </summary>
        private enum PaymentMethods
        {
            CreditCard = 0
            , ECheck = 1
            , unknown = 9
        }

        /// <summary>
        /// Per-call state passed between ProcessPayment and the private request methods; sbErrors
        /// is their only failure channel, and an empty buffer at the end means success.
        /// </summary>
        private class AdditionalInfo
        {
            public StringBuilder sbErrors;
            public PaymentMethods PaymentMethod;
            public string FreeFormComments { get; set; }

            public string URL_Fee { get; set; }
            public string URL_Payment { get; set; }
            /// <summary>
            /// First digit of the card number, set by SetInfo; stays 0 when unset or not a digit.
            /// </summary>
            public int CardType;
            public bool writeRequestAndResponseToTextLog { get; set; }
            public AdditionalInfo()
            {
                sbErrors = new StringBuilder();
                URL_Fee = URL_Payment = FreeFormComments = string.Empty;
                CardType = 0;
                PaymentMethod = PaymentMethods.unknown;
                writeRequestAndResponseToTextLog = false;
            }

            /// <summary>
            /// A card number that CCNumberToName maps to a non-empty name selects CreditCard; any
            /// other value selects ECheck.
            /// </summary>
            public void SetInfo(CreditCardProviderSetting settings, ReceiptPayment payment)
            {
                // we will pass this payment processors name on to their reporting data
                if (string.IsNullOrWhiteSpace(payment.CreditInfo.FreeFormComments))
                {
                    payment.CreditInfo.FreeFormComments = "Landmark";
                }
                FreeFormComments = payment.CreditInfo.FreeFormComments;

                if (payment.CreditInfo.CCNumberToName(payment.CreditInfo.CardNumber) != string.Empty)
                {
                    PaymentMethod = PaymentMethods.CreditCard;
                    // The first character, taken with Left(1), must parse as an int; a value like
                    // "X" fails TryParse, leaves CardType 0 and records an error.
                    if (int.TryParse(payment.CreditInfo.CardNumber.Left(1), out this.CardType) == false)
                    {
                        sbErrors.AppendLine("Error: Invalid card type for card " + payment.CreditInfo.CardNumber);
                    }
                }
                else
                {
                    PaymentMethod = PaymentMethods.ECheck;
                }
            }


        }
    }
}
