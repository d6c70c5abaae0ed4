/*
 * Hands a payment off to an external hosted payment page and reads the outcome back from the
 * stored payment row. SetReceiptPaymentRepository and SetupSettings must be called first.
 * ProcessPayment saves a new payment, builds the post fields with a crypt-signed token and stores
 * them with the endpoint in ExternalRequest. It then passes a local ExternalPost URL, guarded by
 * GetToken of the payment id, to CreditInfo.ExternalCreditCardAction. Afterwards it reloads the
 * row untracked and copies its Status, AuthorizationCode and ReferenceNumber, so the result is
 * whatever the stored row holds by then.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using Newtonsoft.Json;
using PasswordSharp;
using FENRIZA.Domain.Core;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    class GovernmentWindowCreditCardProvider : ICreditCardProvider
    {
        private IReceiptPaymentRepository _paymentRepository;
        /// <summary>
        /// Placed on both sides of the input before hashing in GetToken.
        /// </summary>
        public const string _salt = @"TOKEN_SALT_PLACEHOLDER";

        private CreditCardProviderSetting _setting { get; set; }

        public GovernmentWindowCreditCardProvider() { }

        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
            _paymentRepository = repository;
        }

        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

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
            // no token support
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // no token support
        }


        /// <summary>
        /// Hashes salt + input + salt with SHA-256, Base64-encodes it without '=' padding, then
        /// strips every non-alphanumeric character such as '+' and '/'. The same id always gives
        /// the same token.
        /// </summary>
        public static string GetToken(string i)
        {
            var regextToRemoveInvalidCharacters = new Regex("[^a-zA-Z0-9]");

            return regextToRemoveInvalidCharacters.Replace(GetSHA256Hash(_salt + i + _salt), "");
        }

        private static string GetSHA256Hash(string input)
        {
            var hash = global::System.Security.Cryptography.SHA256.Create().ComputeHash(new UTF8Encoding().GetBytes(input));

            return Convert.ToBase64String(hash).TrimEnd("=".ToCharArray());
        }

        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            try
            {
                // A new payment (Id 0) is saved first so it has an Id for the return and post
                // URLs.
                if (payment.Id == 0)
                {
                    _paymentRepository.Add(payment);
                    _paymentRepository.UnitOfWork.CommitAndRefreshChanges();
                }


                // A payment whose Status is already set to anything other than ERROR is left
                // unchanged, so only new or failed payments are sent out again.
                if (!string.IsNullOrWhiteSpace(payment.Status) && payment.Status != "ERROR")
                {
                    return;
                }
                var returnURL =
                    string.Format("{0}/Cart/ExternalCreditCardPost?id={1}", _setting.WebsiteUrl, payment.Id);

                // office, payonly and pos are fixed values, note carries the order id, and amount
                // uses two decimals, e.g. 12.5 becomes "12.50".
                var postdata = new GovernmentWindowPostData
                {
                    amount = payment.PaymentAmount.GetValueOrDefault().ToString("0.00"),
                    office = "records",
                    note = order.Id.ToString(),
                    payonly = "yes",
                    return_url = returnURL,
                    pos = "true",
                };

                // The signed string is the properties except token, ordinal-sorted by name, joined
                // as name=value with '&'. For example:
                // amount=12.50&note=7&office=records&payonly=yes&pos=true&return_url=…
                var stringToSign =
                    string.Join("&",
                        postdata.GetType().GetProperties()
                        .OrderBy(x=>x.Name)
                        .Where(x => x.Name != "token")
                        .Select(x => string.Format("{0}={1}", x.Name, x.GetValue(postdata, null))
                        ));

                // Crypt is called with "$5$" plus the setting's Password as its salt, and only the
                // text after the last '$' in the result is kept as the token.
                var fullHash = CryptUtils.Crypt(stringToSign, "$5$" + _setting.Password + "$");
                var arrOfsToken = fullHash.Split('$');
                postdata.token = arrOfsToken[arrOfsToken.Length - 1];

                // The endpoint and the JSON post fields are stored in ExternalRequest, separated
                // by "|||", and committed before the hand-off call.
                payment.ExternalRequest = _setting.EndPoint + "|||" + JsonConvert.SerializeObject(postdata);
                _paymentRepository.Modify(payment);
                _paymentRepository.UnitOfWork.CommitAndRefreshChanges();


                payment.CreditInfo.ExternalCreditCardAction(string.Format(
                    "{0}/Cart/ExternalPost?id={1}&token={2}", _setting.WebsiteUrl, payment.Id, GetToken(payment.Id.ToString())));

                // AsNoTracking reads the row from the database rather than returning the tracked
                // payment instance, so changes saved in the meantime are seen.
                var returning =
                    _paymentRepository.GetFilteredElementsNoList(x => x.Id == payment.Id).AsNoTracking()
                        .FirstOrDefault();

                // An empty or ERROR status in the stored row means no payment was made.
                if (string.IsNullOrWhiteSpace(returning.Status) || returning.Status == "ERROR")
                {
                    payment.Status = "ERROR";
                    payment.CreditInfo.ErrorMessage = "GovernmentWindow ERROR: No payment made.";
                    TraceLogging.LogInfo(payment.CreditInfo.ErrorMessage);
                }
                else
                {
                    payment.Status = returning.Status;
                    payment.AuthorizationCode = returning.AuthorizationCode;
                    payment.ReferenceNumber = returning.ReferenceNumber;
                }
            }
            catch (Exception ex)
            {
                payment.Status = "ERROR";
                payment.CreditInfo.ErrorMessage = "GovernmentWindow ERROR: " + ex.ToString();
                TraceLogging.LogInfo(payment.CreditInfo.ErrorMessage);
            }
        }
    }

    /// <summary>
    /// Property names are the post field names and are used as written, both in the signed string
    /// and in the JSON, so renaming one changes what is sent and signed.
    /// </summary>
    class GovernmentWindowPostData
    {
        public string amount { get; set; }
        public string office { get; set; }
        public string note { get; set; }
        public string payonly { get; set; }
        public string return_url { get; set; }
        public string token { get; set; }
        public string pos { get; set; }
    }
}
