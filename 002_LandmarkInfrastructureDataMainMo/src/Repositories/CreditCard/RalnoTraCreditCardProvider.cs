/*
 * Runs card or check sales and voids through PayGuardian's PaymentPage. It uses the endpoint and
 * credentials from SetupSettings and the repository from SetReceiptPaymentRepository, so both
 * setters must run before ProcessPayment. ProcessPayment saves a new payment, sends a SALE and
 * writes the status, authorization code and reference number back onto the payment. It turns
 * declines and exceptions into an ERROR status with a message instead of throwing.
 * VoidPaymentWithVendor sends a VOID for the stored reference number and returns an empty string
 * on success or error text otherwise.
 */
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using Landmark.Domain.MainModule;
using PayGuardian;
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;
using Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard;
using System.Reflection;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    public class RalnoTraCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Holds the endpoint, username and password that every request copies; it stays null until
        /// SetupSettings is called.
        /// </summary>
        private CreditCardProviderSetting _setting { get; set; }
        /// <summary>
        /// Used only to insert and commit a payment whose Id is still 0.
        /// </summary>
        private IReceiptPaymentRepository _paymentRepository;

        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
            _paymentRepository = repository;
        }

        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;
        }

        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            try
            {
                // An Id of 0 marks a payment not yet stored, so it is added and committed before
                // the provider is called, and a record exists even if the call fails.
                if (payment.Id == 0)
                {
                    _paymentRepository.Add(payment);
                    _paymentRepository.UnitOfWork.CommitAndRefreshChanges();
                }

                TraceLogging.LogInfo(string.Format("RALNOTRA BEGIN - Name=[{0}] Order=[{1}] Amount=[{2}]", payment.CreditInfo.LastName, payment.ReceiptNumberForCreditCardProvider, payment.PaymentAmount.GetValueOrDefault().ToString()));
                var page = new PaymentPage();
                var request = page.PaymentRequest;

                // Missing values count as 0, and rounding goes away from zero: a fee of 1.005
                // becomes 1.01. The total is amount plus the unrounded fee, then rounded, so 10.00
                // + 1.005 gives 11.01.
                var outsideCreditCardFee = System.Math.Round(payment.OutsideCreditCardFee.GetValueOrDefault(), 2, System.MidpointRounding.AwayFromZero);
                var amountTotal = System.Math.Round(payment.PaymentAmount.GetValueOrDefault() + payment.OutsideCreditCardFee.GetValueOrDefault(), 2, System.MidpointRounding.AwayFromZero);

                request.convenienceFee = outsideCreditCardFee.ToString();
                request.Amount = amountTotal.ToString();
                request.PaylinkHostName = _setting.EndPoint;
                request.Username = _setting.Username;
                request.Password = _setting.Password;
                request.TransType = TransType.SALE;
                request.InvNum = payment.ReceiptNumberForCreditCardProvider;
                // ProgramControl is lowercased first, so "Credit Card" selects CREDIT; any other
                // value, such as "Check", selects CHECK.
                request.TenderType = payment.PayType.ProgramControl.ToLower().StartsWith("credit") ? TenderType.CREDIT : TenderType.CHECK;

                var assVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString().Replace('.', '-');
                request.softwareVendor = "Landmark-" + assVersion;

                ShowPageResult result = page.ShowPage();

                if (result != null)
                {
                    // Success needs all three conditions. For example, an OK page result whose
                    // response has ResultCode "1" still takes the decline branch and records
                    // result.msg.
                    if (result.code == ShowPageResultCode.OK && page.PaymentResponse != null && page.PaymentResponse.ResultCode == "0")
                    {
                        payment.Status = "SUCCESS";
                        payment.AuthorizationCode = page.PaymentResponse.AuthCode;
                        payment.ReferenceNumber = page.PaymentResponse.RefNum;
                        TraceLogging.LogInfo("RALNOTRA ACCEPT - " + payment.AuthorizationCode);
                    }
                    else
                    {
                        payment.CreditInfo.ErrorMessage = "ERROR: " + result.msg;
                        payment.Status = "ERROR";
                        TraceLogging.LogInfo(string.Format("RALNOTRA DECLINE - {0} ", payment.CreditInfo.ErrorMessage));
                    }
                }
                else { throw new System.Exception("RalnoTra did not return a response."); }
            }
            catch (System.Exception e)
            {
                // This also catches the no-response exception thrown above. The whole exception
                // text goes into the error message, and the caller learns of the failure only
                // through the ERROR status.
                payment.CreditInfo.ErrorMessage = "ERROR: " + e;
                payment.Status = "ERROR";
            }
            // Logged after success, decline and exception alike. NullSafeTrim covers fields, such
            // as the reference number, that a failed attempt leaves unset.
            TraceLogging.LogInfo(string.Format("RALNOTRA END Status={0} Order={1} Ref={2} Message={3}", payment.Status.NullSafeTrim(), payment.ReceiptNumberForCreditCardProvider, payment.ReferenceNumber.NullSafeTrim(), payment.CreditInfo.ErrorMessage.NullSafeTrim()));
        }

        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }

        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            string result = "";
            // A void is matched by the provider's reference number, so without one no request is
            // sent.
            if (!string.IsNullOrWhiteSpace(payment.ReferenceNumber))
            {
                try
                {
                    TraceLogging.LogInfo(string.Format("RALNOTRA VOID REQUEST - ReferenceNumber=[{0}] ", payment.ReferenceNumber));
                    var page = new PaymentPage();
                    var request = page.PaymentRequest;

                    // The void amount uses UVPaymentAmount plus the fee, rounded the same way as
                    // in ProcessPayment.
                    var amountTotal = System.Math.Round(payment.UVPaymentAmount.GetValueOrDefault() + payment.OutsideCreditCardFee.GetValueOrDefault(), 2, System.MidpointRounding.AwayFromZero);

                    request.Amount = amountTotal.ToString();
                    request.PaylinkHostName = _setting.EndPoint;
                    request.Username = _setting.Username;
                    request.Password = _setting.Password;
                    var assVersion = Assembly.GetEntryAssembly().GetName().Version.ToString().Replace('.', '-');
                    request.softwareVendor = "Contoso Labs Landmark-" + assVersion;
                    request.Headless = "TRUE";
                    request.TransType = TransType.VOID;
                    request.TenderType = payment.PayType.ProgramControl.ToLower().StartsWith("credit") ? TenderType.CREDIT : TenderType.CHECK;
                    request.OrigRefNum = payment.ReferenceNumber;

                    ShowPageResult eZresult = page.ShowPage();

                    if (eZresult != null)
                    {
                        // Only the page result code is checked here, not a response ResultCode, so
                        // an OK code counts as a successful void.
                        if (eZresult.code == ShowPageResultCode.OK)
                        {
                            TraceLogging.LogInfo("RALNOTRA VOID SUCCESS - " + payment.ReferenceNumber);
                        }
                        else
                        {
                            result = "RalnoTra Reported: " + eZresult.msg;
                            TraceLogging.LogInfo(string.Format("RALNOTRA VOID FAILED - {0} ", result));
                        }
                    }
                    else { throw new System.Exception("RalnoTra did not return a response."); }

                }
                catch (System.Exception e)
                {
                    // Exceptions become returned text, so callers detect any failure by a
                    // non-empty string.
                    result = string.Format("RALNOTRA VOID FAILED - {0}", e);
                }
            }
            else
            {
                result = "No reference number for payment, cannot call credit card provider to void.";
            }

            // An empty string means the void succeeded; any other value describes why it did not.
            return result;
        }
    }
}
