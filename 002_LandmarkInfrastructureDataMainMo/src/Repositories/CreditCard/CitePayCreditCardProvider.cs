/*
 * Sends credit card sales to a CitePay REST endpoint and writes the outcome back onto a receipt
 * payment. CitePayCreditCardProvider.ProcessPayment builds a PaySubmission from the payment and
 * order, passes it to CitePayProvider.PayCasesAndCalcFee, and copies the status, authorization
 * code, reference text and fee onto the payment. CitePayProvider gets its terminal and acceptor
 * ids in one of three ways: from constructor arguments, from a TerminalID.txt file beside the
 * assembly, or from a settings list keyed by machine name. It then posts a JSON "sale" request,
 * dumps the response to a POS folder when that folder exists, and posts an "idle" request whenever
 * a sale fails. SetupSettings must be called before ProcessPayment, because the endpoint is read
 * from the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using RestSharp;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    // the settings for the cite pay credit card provider
    //  ENDPOINT    URL for the endpoint that we will use for the processing
    //  ACCEPTORID_{machinename}    the machine we will run this program on.  This is only necessary if you have transactions on the same server are being processed across multiple credit cards
    //  TERMINALID_{machinename}    Put the terminal id that we want to use (from the provider)
    //  TIMEOUT is in milliseconds. If not found, default is 5 minutes
    public class CitePayCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Assigned only by SetupSettings; ProcessPayment dereferences it for EndPoint, so calling
        /// ProcessPayment first throws.
        /// </summary>
        private CreditCardProviderSetting _settings;

        /// <summary>
        /// No hosted payment page is built here; the result is always an empty string.
        /// </summary>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return string.Empty;
        }

        /// <summary>
        /// No fee lookup happens before a sale; the fee is only known from PayCasesAndCalcFee, so
        /// this always returns 0.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return 0;
        }

        /// <summary>
        /// Empty, matching VendorSupportsTokensForPayments returning false.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        /// <summary>
        /// Empty, like GetTokenFromProvider.
        /// </summary>
        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }
               
        /// <summary>
        /// Runs one sale of 100 against the dev host through the four-argument constructor, so no
        /// TerminalID.txt is read; the returned status is not inspected.
        /// </summary>
        public static void Test()
	    {
            CitePayProvider p = new CitePayProvider("https://api.dev.citepayusa.com", 300000, 1, "ACCEPTOR_ID_PLACEHOLDER");
            PaySubmission ps = new PaySubmission();
            ReturnPaymentAndCalcFeeStatus status = new ReturnPaymentAndCalcFeeStatus();

            ps.PayAmount = 100;
            ps.Description = "Transaction 123";
            ps.RefId = "456";
            ps.PaymentOperator = "Joe";
            status = p.PayCasesAndCalcFee(ps);
	    }

        /// <summary>
        /// Sends one sale and records the result on the payment itself; nothing is returned, so
        /// callers read payment.Status ("SUCCESS" or "ERROR").
        /// </summary>
        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            TraceLogging.LogInfo(string.Format("CITEPAY BEGIN - Name=[{0}] Order=[{1}] Amount=[{2}] PaymentOperator=[{3}]", payment.CreditInfo.LastName, order.Id.ToString(), payment.PaymentAmount.GetValueOrDefault().ToString(), payment.LoggedInUserID.ToString()));

            // The one-argument constructor reads TerminalID.txt and throws on a missing or
            // malformed file; that throw happens outside PayCasesAndCalcFee's try, so it leaves
            // ProcessPayment as an exception rather than an "ERROR" status.
            CitePayProvider p = new CitePayProvider(_settings.EndPoint);
            PaySubmission ps = new PaySubmission();
            ReturnPaymentAndCalcFeeStatus status = new ReturnPaymentAndCalcFeeStatus();

            // A null amount becomes 0; the decimal goes to double here and is rounded back to two
            // decimals when the fee is worked out.
            ps.PayAmount = (double)payment.PaymentAmount.GetValueOrDefault();
            // The order id travels as the request's orderId and the payment id as its
            // transactionReferenceId.
            ps.Description = order.Id.ToString();
            ps.RefId = payment.Id.ToString();
            ps.PaymentOperator = payment.LoggedInUserName;
            status = p.PayCasesAndCalcFee(ps);

            if (status.AuthorizationSuccess)
            {
                payment.Status = "SUCCESS";
                payment.AuthorizationCode = status.AuthorizationInvoice;
                // Cleared because this vendor returns no reusable token.
                payment.PaymentToken = "";
                // Appends rather than replaces, e.g. "R1" with transaction 789 becomes "R1
                // AuthCode= 789".
                payment.ReferenceNumber = payment.ReferenceNumber + "  AuthCode= " + status.AuthorizationInvoice;
                // Either the amount charged above the submitted amount or the vendor's convenience
                // fee; 0 when neither applies.
                payment.OutsideCreditCardFee = status.FeeAmount;
                TraceLogging.LogInfo(string.Format("CITEPAY ACCEPT - {0} Fee:{1}", payment.AuthorizationCode, payment.OutsideCreditCardFee.GetValueOrDefault().ToString("c")));
            }
            else
            {
                // ErrMsg holds the vendor message, the joined HTTP details, or "Communication
                // Failure: " plus the exception text.
                payment.CreditInfo.ErrorMessage = "ERROR: " + status.ErrMsg;
                payment.Status = "ERROR";
                TraceLogging.LogInfo(string.Format("CITEPAY DECLINE - {0} ", payment.CreditInfo.ErrorMessage));
            }

            // NullSafeTrim is used because ReferenceNumber and ErrorMessage can still be null
            // here, for example ErrorMessage after a successful sale.
            TraceLogging.LogInfo(string.Format("CITEPAY END Status={0} Order={1} Ref={2} Message={3}", payment.Status.NullSafeTrim(), order.Id.ToString(), payment.ReferenceNumber.NullSafeTrim(), payment.CreditInfo.ErrorMessage.NullSafeTrim()));
        }

        /// <summary>
        /// The repository is not used by this provider.
        /// </summary>
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
        }

        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _settings = settings;
        }

        // does this vendor support using tokens
        public bool VendorSupportsTokensForPayments()
        {
            // Reports that payments here are not made with stored tokens.
            return false;
        }

        /// <summary>
        /// No void call is made to the vendor; always returns an empty string.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            return string.Empty;
        }

    }

    /// <summary>
    /// Thin client for the CitePay "sale" and "idle" calls, holding the endpoint, timeout and the
    /// terminal and acceptor ids sent with each request.
    /// </summary>
    public class CitePayProvider
    {
        private readonly string _endpoint;
        private readonly int _timeout;
        /// <summary>
        /// Not readonly because InitTerminalIdAndAcceptorId assigns it after construction.
        /// </summary>
        private string _acceptorId;
        private int _terminalId;

        /// <summary>
        /// Stores the values as given, with no checks for a zero terminal id or blank acceptor id.
        /// </summary>
        public CitePayProvider(string endPoint, int timeout, int terminalID, string acceptorID)
        {
            this._endpoint = endPoint;
            this._timeout = timeout;
            this._terminalId = terminalID;
            this._acceptorId = acceptorID;
        }

        /// <summary>
        /// The timeout is 300000 ms, five minutes; the ids come from TerminalID.txt, so this throws
        /// if that file is absent or invalid.
        /// </summary>
        public CitePayProvider(string endPoint)
        {
            this._endpoint = endPoint;
            this._timeout = 300000;
            InitTerminalIdAndAcceptorId();
        }

        /// <summary>
        /// Expects a file holding "terminalId,acceptorId", e.g. "12, ABC" gives terminal 12 and
        /// acceptor "ABC". Each failure is logged and then thrown as a plain Exception.
        /// </summary>
        public void InitTerminalIdAndAcceptorId()
        {
            string applicationDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).NullSafeTrim();
            // Adds the trailing backslash so the file name concatenates into a valid path.
            if (!applicationDirectory.EndsWith(@"\")) applicationDirectory = applicationDirectory + @"\";
            string terminalIdFileName = applicationDirectory + "TerminalID.txt";
            if(System.IO.File.Exists(terminalIdFileName))
            {
                string terminalLine = File.ReadAllText(terminalIdFileName).NullSafeTrim();
                // Without a comma there would be no second part, so that case is rejected before
                // splitting.
                if (!terminalLine.NullSafeTrim().Contains(","))
                {
                    TraceLogging.LogInfo(string.Format("CITEPAY - Missing comma in TerminalID.txt file"));
                    throw new Exception("Missing comma in TerminalID.txt file");
                }
                // Splits on every comma; only the first two parts are read, so "12,ABC,X" still
                // yields acceptor "ABC".
                string[] parts = terminalLine.Split(',');
                string terms = parts[0].NullSafeTrim();
                int tVal = 0;
                // A failed parse leaves 0, so non-numeric text is caught by the zero check below.
                int.TryParse(terms, out tVal);
                this._terminalId = tVal;
                if (_terminalId == 0)
                {
                    TraceLogging.LogInfo(string.Format("CITEPAY - Terminal Id is zero in TerminalID.txt file"));
                    throw new Exception("Terminal Id is zero in TerminalID.txt file");
                }

                this._acceptorId = parts[1].NullSafeTrim();
                if (_acceptorId.IsEmpty())
                {
                    TraceLogging.LogInfo(string.Format("CITEPAY - AcceptorId Id is blank in TerminalID.txt file"));
                    throw new Exception("AcceptorId Id is blank in TerminalID.txt file");
                }
                TraceLogging.LogInfo(string.Format("CITEPAY  TerminalId=[{0}]  AcceptorId=[{1}]  EndPoint=[{2}]  Timeout=[{3}]", _terminalId, _acceptorId, _endpoint, _timeout));
            }
            else
            {
                TraceLogging.LogInfo(string.Format("CITEPAY - Missing TerminalID.txt file"));
                throw new Exception("Missing TerminalID.txt file");
            }
        }

        /// <summary>
        /// Reads "~~Endpoint" and optional TIMEOUT (default 300000 ms), then machine-specific ids;
        /// on a machine named POS1 it looks up ACCEPTORID_POS1 and TERMINALID_POS1.
        /// </summary>
        public CitePayProvider(SortedList<string, string> settings)
        {
            this._endpoint = settings["~~Endpoint"];
            this._timeout = settings.ContainsKey("TIMEOUT") ? Convert.ToInt32(settings["TIMEOUT"]) : 300000;
            if (!settings.ContainsKey("ACCEPTORID_" + Environment.MachineName)) throw new ArgumentException("This machine does not have a valid acceptorId setup, please configure this in PaymentProviderSettings.", "settings");
            int tmp;
            // A missing key, non-numeric text or a zero value all produce the same
            // ArgumentException.
            if (!settings.ContainsKey("TERMINALID_" + Environment.MachineName) ||
                !int.TryParse((string) settings["TERMINALID_" + Environment.MachineName], out tmp) || tmp == 0) throw new ArgumentException("This machine does not have a valid terminalId setup, please configure this in PaymentProviderSettings.", "settings");
            this._acceptorId = settings["ACCEPTORID_" + Environment.MachineName];
            this._terminalId = tmp;
        }

        /// <summary>
        /// Writes one JSON file per response only when a POS folder sits beside the assembly, named
        /// from the current time. Any failure goes to the Application event log, and failures there
        /// are swallowed, so logging never stops a sale.
        /// </summary>
        private void LogResponse(IRestResponse response, long seconds)
        {
            try
            {
                var directory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "POS");
                if (!Directory.Exists(directory)) return;
                // These four RestRequest members are registered with IgnoreProperty because the
                // response carries its request, and they are left out of the dump.
                var resolver = new PropertyRenameAndIgnoreSerializerContractResolver();
                resolver.IgnoreProperty(typeof(RestRequest), nameof(RestRequest.OnBeforeDeserialization));
                resolver.IgnoreProperty(typeof(RestRequest), nameof(RestRequest.OnBeforeRequest));
                resolver.IgnoreProperty(typeof(RestRequest), "ResponseWriter");
                resolver.IgnoreProperty(typeof(RestRequest), "AdvancedResponseWriter");
                // The seconds parameter actually holds the stopwatch's elapsed milliseconds, hence
                // the "ms" label.
                var fileContents = $"Time: {seconds}ms{Environment.NewLine}" +
                                   Newtonsoft.Json.JsonConvert.SerializeObject(response,
                                       new Newtonsoft.Json.JsonSerializerSettings
                                       {
                                           ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
                                           ContractResolver = resolver,
                                           Formatting = Newtonsoft.Json.Formatting.Indented
                                       });
                File.WriteAllText(Path.Combine(directory, $"{System.DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss")}.json"),
                    fileContents);

            }
            catch (System.Exception exception)
            {
                try
                {
                    using (var eventLog = new System.Diagnostics.EventLog("Application"))
                    {
                        eventLog.Source = "Application";
                        // Written as an error entry with event id 101 and category 1.
                        eventLog.WriteEntry(exception.ToString(), EventLogEntryType.Error, 101, 1);
                    }
                }
                catch
                {
                    // ignored
                }

            }
        }

        /// <summary>
        /// Posts one sale and returns a status. Failure can come from a citepayConfig header error,
        /// an HTTP or approval check, null data or an exception, and each of these also sends an
        /// idle request. On success it fills the authorization fields and derives the fee.
        /// </summary>
        public ReturnPaymentAndCalcFeeStatus PayCasesAndCalcFee(PaySubmission paysubmit)
        {
            var retVal = new ReturnPaymentAndCalcFeeStatus();
            try
            {
                // This setting is process-wide, so every later ServicePointManager connection in
                // the process is also limited to TLS 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                
                // Times only the sale call; the elapsed time goes to LogResponse.
                var sw = new Stopwatch();
                sw.Start(); 
                var client = new RestClient(_endpoint) { Timeout = _timeout };
                var request = new RestRequest("sale", Method.POST) { RequestFormat = DataFormat.Json };
                // The ids come from whichever constructor ran; applicationName is fixed as
                // "Landmark".
                request.AddBody(new { amount = paysubmit.PayAmount, terminalId = _terminalId, acceptorId = _acceptorId, orderId = paysubmit.Description, transactionReferenceId = paysubmit.RefId, applicationName = "Landmark", paymentOperator = paysubmit.PaymentOperator});
                var saleResponse = client.Post<SaleResponse>(request);
                sw.Stop();
                LogResponse(saleResponse, sw.ElapsedMilliseconds); 
                // The header name is matched ignoring case; its value is JSON holding an error
                // flag and message, and a set flag ends the sale as failed.
                var configValue = saleResponse.Headers.FirstOrDefault(x => string.Equals("citepayConfig", x.Name, StringComparison.CurrentCultureIgnoreCase));
                if (configValue != null && configValue.Value != null)
                {
                    var citePayConfig = global::RestSharp.SimpleJson.DeserializeObject<CitePayConfig>(configValue.Value.ToString(), new PocoJsonSerializerStrategy());
                    if (citePayConfig.error) return Error(retVal, citePayConfig.errorMessage);
                }

                // Fails here only when the status is not 200 and the data is not approved; the
                // message joins the vendor error, status description, RestSharp error and raw
                // content with newlines.
                if (saleResponse.StatusCode != HttpStatusCode.OK && saleResponse.Data?.isApproved != true) return Error(retVal, saleResponse.Data?.errorMessage + System.Environment.NewLine + saleResponse.StatusDescription + System.Environment.NewLine + saleResponse.ErrorMessage + System.Environment.NewLine + saleResponse.Content);
                var response = saleResponse.Data;
                if (response == null) return Error(retVal, "No response");
                // Approval needs isApproved true, error false and statusCode "approved" in any
                // case. With no errorMessage the text is built as responseCode and statusCode,
                // e.g. "A1 - declined".
                if (!response.isApproved || response.error || !string.Equals(response.statusCode, "approved", StringComparison.CurrentCultureIgnoreCase)) return Error(retVal, string.IsNullOrWhiteSpace(response.errorMessage) ? response.responseCode + " - " + response.statusCode : response.errorMessage);
                retVal.AuthorizationSuccess = true;
                retVal.AuthorizationInvoice = response.transactionId.ToString();
                retVal.AuthorizationMessage = response.responseCode;
                retVal.Amount = response.totalAmount;
                // The float total goes through double to decimal and is rounded to cents. For
                // example, submitted 100.00 and total 103.50 give a fee of 3.50; a total of 100.00
                // with convenienceFeeAmount 2.5 gives 2.5.
                decimal totalAmount = Math.Round((decimal)(double)retVal.Amount, 2);
                decimal submittedAmount = Math.Round((decimal)paysubmit.PayAmount, 2);
                if(totalAmount > submittedAmount) retVal.FeeAmount = totalAmount - submittedAmount;
                else if(response.convenienceFeeAmount>0) retVal.FeeAmount = (decimal)response.convenienceFeeAmount;
            }
            catch (Exception exception)
            {
                // Any exception still signals idle before the failed status is returned.
                Idle();
                retVal.Err = true;
                retVal.ErrMsg = "Communication Failure: " + exception.ToString();
                retVal.AuthorizationSuccess = false;
                return retVal;
            }
            return retVal;
        }

        /// <summary>
        /// Sends idle first, then marks the passed status as failed and returns that same object.
        /// </summary>
        private ReturnPaymentAndCalcFeeStatus Error(ReturnPaymentAndCalcFeeStatus result, string message)
        {
            Idle();
            result.Err = true;
            result.AuthorizationSuccess = false;
            result.ErrMsg = message;
            return result; 
        }

        /// <summary>
        /// Posts the terminal and acceptor ids to "idle" and ignores both the response and any
        /// exception; it uses the sale timeout, so it can block for up to that long.
        /// </summary>
        private void Idle()
        {
            // fire and forget
            try
            {
                var client = new RestClient(_endpoint) { Timeout = _timeout };
                var request = new RestRequest("idle", Method.POST) { RequestFormat = DataFormat.Json };
                request.AddBody(new { terminalId = _terminalId, acceptorId = _acceptorId });
                client.Post(request);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
            
        }
    }

    /// <summary>
    /// Input to PayCasesAndCalcFee: PayAmount is sent as the amount, Description as orderId, RefId
    /// as transactionReferenceId and PaymentOperator as paymentOperator.
    /// </summary>
    public class PaySubmission
    {
        public double PayAmount { get; set; }
        public string Description { get; set; }
        public string RefId { get; set; }
        public string PaymentOperator { get; set; }
    }

    /// <summary>
    /// Result of PayCasesAndCalcFee; on failure Err is true and AuthorizationSuccess false, and
    /// FeeAmount stays 0 unless a fee was derived.
    /// </summary>
    public class ReturnPaymentAndCalcFeeStatus
    {
        public bool Err { get; set; }
        public bool AuthorizationSuccess { get; set; }
        public string ErrMsg { get; set; }
        public string AuthorizationInvoice { get; set; }
        public string AuthorizationMessage { get; set; }
        public float Amount { get; set; }
        public decimal FeeAmount { get; set; }
    }

    /// <summary>
    /// Lowercase names match the JSON fields of the sale response, which RestSharp maps into Data.
    /// </summary>
    public class SaleResponse {
        public bool error { get; set; }
        public string errorMessage { get; set; }
        public object exceptionMessage { get; set; }
        public object developerMessage { get; set; }
        public object exceptionTypeShortName { get; set; }
        public string accountNumber { get; set; }
        public string approvalNumber { get; set; }
        public float approvedAmount { get; set; }
        public string cardHolderName { get; set; }
        public string cardLogo { get; set; }
        public string entryMode { get; set; }
        public bool isApproved { get; set; }
        public string statusCode { get; set; }
        public string terminalName { get; set; }
        public int transactionId { get; set; }
        public string responseCode { get; set; }
        public object hostResponseCode { get; set; }
        public float convenienceFeeAmount { get; set; }
        public string paymentType { get; set; }
        public float totalAmount { get; set; }
        public float subTotalAmount { get; set; }
        public string refId { get; set; }
    }

    /// <summary>
    /// Shape of the JSON carried in the citepayConfig response header.
    /// </summary>
    public class CitePayConfig
    {
        public bool error { get; set; }
        public string errorMessage { get; set; }
    }
}
