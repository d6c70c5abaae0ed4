/*
 * Sends card, e-check and stored-token payments to a remote payment gateway, and handles voids,
 * token creation and a browser-based EMV flow. Each public operation builds a fresh AdditionalInfo
 * from the settings given to SetupSettings, then builds an XML request and posts it through
 * PostData. The reply is read by ParseResponse and judged by CheckStatus, and the outcome is
 * written back onto the ReceiptPayment. Errors pile up in AdditionalInfo.sbErrors, and an
 * operation counts as failed whenever that builder is not empty. SetupSettings must run before any
 * payment call. SetReceiptPaymentRepository is also needed for the EMV path, which saves the
 * payment and reads it back from the database.
 */
using System;
using System.Collections.Generic;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;
using System.Xml;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Linq;
using System.Data.Entity;
using System.Data.SqlClient;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    /// <summary>
    /// Point and Pay
    /// </summary>
    /// 
    internal class PointAndPayCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Give receipt payment repository, for acquiring, saving and updating data related to UpDating ReceiptPayment table.
        /// </summary>
        IReceiptPaymentRepository _paymentRepository;

        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
            _paymentRepository = repository;
        }

        /// <summary>
        /// The two values written to payment.Status. The EMV path treats a blank status or
        /// errorStatus as not yet paid, and any other status as already settled.
        /// </summary>
        const string errorStatus = "ERROR";
        const string successStatus = "SUCCESS";

        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        #region vendorSettings and DLL Methods
        /// <summary>
        /// Holds the settings from SetupSettings. It is read by every AdditionalInfo.SetInfo call
        /// and for the site URL in the EMV flow, so it must be set before any payment method runs.
        /// </summary>
        private CreditCardProviderSetting _setting { get; set; }

        #region None-DLL Methods and Properties

        /// <summary>
        /// Wrapped around the payment id on both sides before hashing in GetToken. The same id
        /// therefore always yields the same token, so a token can be checked by computing it again.
        /// </summary>
        public const string _salt = "TOKEN_SALT_PLACEHOLDER"; // used for token gen

        /// <summary>
        /// Sets the process-wide ServicePointManager protocol to TLS 1.2. This affects every
        /// HttpWebRequest in the AppDomain, not only the ones made here.
        /// </summary>
        public PointAndPayCreditCardProvider()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Placeholder values for the address elements that CreateTokenGetRequestXML fills in place
        /// of real address data.
        /// </summary>
        private string cFiller = "NA";
        private string cFillerRegionCode = "NA";
        private string cFillerCountryCode = "US";

        /// <summary>
        /// No fee lookup is made here; decimal.MinValue is returned whatever the card number or
        /// amount.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;
        }

        /// <summary>
        /// Always true, so ProcessPayment picks the token path whenever payment.PaymentToken is not
        /// blank.
        /// </summary>
        public bool VendorSupportsTokensForPayments()
        {
            return true;
        }

        /// <summary>
        /// Stores the settings by reference. Later calls to SetInfo read whatever the object holds
        /// at that time.
        /// </summary>
        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;
        }


        /// <summary>
        /// Process payment - with the token when one is present, otherwise as an EMV payment or by authorize and capture.
        /// </summary>
        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            //If the vendor supports tokens, then use the token:
            if (
                VendorSupportsTokensForPayments() &&
                !(string.IsNullOrWhiteSpace(payment.PaymentToken))
                )
            {
                // A non-blank stored token takes priority over card data. PayProviderWithToken
                // replaces payment.CreditInfo, so card fields set by the caller are not used on
                // this path.
                PayProviderWithToken(payment, receipt, order);
            }
            else
            {
                // FeeCalculation decides from the payment type id whether this is an EMV card. If
                // it is, the payment goes through the browser hand-off rather than a server-side
                // post.
                if (FeeCalculation.IsEMVCreditCard(payment.PaymentTypeId))
                {
                    ProcessEMVPayment(payment, receipt, order);
                }
                else
                {
                    // This is the plain server-to-server path: one XML request carries the card or
                    // account data and the amount.
                    ProcessPaymentAuthorizeCapture(payment, receipt, order);
                }
            }
        }




        /// <summary>
        /// Sets up and checks a browser-side EMV payment. It saves the payment to get an id, stores
        /// the gateway URL and the post fields in ExternalRequest, and calls
        /// ExternalCreditCardAction with a callback URL that carries the id and its token. It then
        /// reads the row back from the database to learn the result. Any exception marks the
        /// payment as failed with the exception text.
        /// </summary>
        public void ProcessEMVPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            try
            {
                // An id of 0 means the payment has not been saved yet. It is added and committed
                // first so that payment.Id exists for the token, the post data and the callback
                // URL below.
                if (payment.Id == 0)
                {
                    _paymentRepository.Add(payment);
                    _paymentRepository.UnitOfWork.CommitAndRefreshChanges();
                }

                // A payment that already has a non-error status is left alone. This stops a
                // settled payment from being sent again when this method is called a second time.
                if (!string.IsNullOrWhiteSpace(payment.Status) && payment.Status != errorStatus)
                {
                    return;
                }
                // SetInfo below creates sbErrors and copies the vendor settings. Nothing on this
                // object should be read before that call.
                var additionalInfo = new AdditionalInfo();

                TraceLogging.LogInfo($"POINTANDPAY REQUEST EMV - Name=[{payment.CreditInfo.LastName}] Order=[{payment.ReceiptNumberForCreditCardProvider}] Amount=[{payment.PaymentAmount.GetValueOrDefault().ToString()}]");
                additionalInfo.SetInfo(_setting, payment);

                var paymentUrl = additionalInfo.EMV_URL;

                // Both the success and cancel callbacks are built from the configured website URL.
                // A trailing slash in WebsiteUrl would give a double slash in the path.
                var siteUrl = _setting.WebsiteUrl;
                var paymentCallBackUrl = siteUrl + "/Cart/ExternalPostPointAndPay";
                var paymentcancelURL = siteUrl + "/Cart/ExternalPostPointAndPayCancel";
                // The token is computed from the payment id as a string, for example "42". The
                // same value is used again in the ExternalPost URL below, so both carry the same
                // token for this payment.
                var postdata = new PointandPayWindowPostData(additionalInfo.Partnercode, paymentCallBackUrl, paymentcancelURL, additionalInfo.ProductID, payment.PaymentAmount.GetValueOrDefault(), order.Id, order.Email, payment.Id.ToString(), GetToken(payment.Id.ToString()));


                // The URL and the JSON-serialized post fields are stored in one column, joined by
                // the "|||" separator. Whatever reads ExternalRequest later must split on that
                // same separator.
                payment.ExternalRequest = paymentUrl + "|||" + JsonConvert.SerializeObject(postdata);
                _paymentRepository.Modify(payment);
                _paymentRepository.UnitOfWork.CommitAndRefreshChanges();

                //Save to db and commit first (above).
                payment.CreditInfo.ExternalCreditCardAction($"{siteUrl}/Cart/ExternalPost?id={payment.Id}&token={GetToken(payment.Id.ToString())}");

                // The row is read again with AsNoTracking, so the values come from the database
                // rather than from the instance this context already tracks. This is how a status
                // written to the row since the commit above is seen.
                var updatedPayment = _paymentRepository.GetFilteredElementsNoList(x => x.Id == payment.Id).AsNoTracking().FirstOrDefault();
                // No status, or ERROR, in the stored row means no payment was recorded, so the
                // in-memory payment is marked failed with a fixed message.
                if (string.IsNullOrWhiteSpace(updatedPayment.Status) || updatedPayment.Status == errorStatus)
                {
                    payment.Status = errorStatus;
                    payment.CreditInfo.ErrorMessage = "PointandPay EMV ERROR: No payment made.";
                    TraceLogging.LogInfo(payment.CreditInfo.ErrorMessage);
                }
                else
                {
                    // Otherwise the stored status, authorization code and reference number are
                    // copied onto the caller's payment instance.
                    payment.Status = updatedPayment.Status;
                    payment.AuthorizationCode = updatedPayment.AuthorizationCode;
                    payment.ReferenceNumber = updatedPayment.ReferenceNumber;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace from ToString, goes into
                // ErrorMessage. No truncation is applied on this path.
                payment.Status = errorStatus;
                payment.CreditInfo.ErrorMessage = "PointandPay EMV ERROR: " + ex.ToString();
                TraceLogging.LogInfo(payment.CreditInfo.ErrorMessage);
            }
        }

        /// <summary>
        /// Builds a token from a string by hashing it with the salt on both sides, then dropping
        /// every character that is not an ASCII letter or digit. The result is deterministic: the
        /// same input always gives the same token.
        /// </summary>
        public static string GetToken(string i)
        {
            const string _rgx = "[^a-zA-Z0-9]";
            // SHA-256 gives 32 bytes, which become 44 Base64 characters with one "=" of padding.
            // GetSHA256Hash trims that padding, leaving 43 characters.
            var token = GetSHA256Hash(_salt + i + _salt);
            var rgx = new Regex(_rgx);
            // This strips "+" and "/" from the Base64 text, so a token is at most 43 characters
            // and may be shorter. The result can be placed in a URL query string without escaping.
            token = rgx.Replace(token, ""); // remove unwanted chars
            return token;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the input with SHA-256 and returns the hash as Base64 without
        /// trailing "=" padding.
        /// </summary>
        private static string GetSHA256Hash(string input)
        {
            using (var shA256 = new SHA256CryptoServiceProvider())
            {
                var buffer = new UTF8Encoding().GetBytes(input);
                var hash = shA256.ComputeHash(buffer);
                // TrimEnd removes every trailing "=" character, not just one.
                return Convert.ToBase64String(hash).TrimEnd("=".ToCharArray());
            }
        }




        /// <summary>
        /// Charges a card or e-check in one request. ProcessTransaction does the post and reports
        /// failure only through additionalInfo.sbErrors. This method turns an empty builder into
        /// SUCCESS, storing the returned order number as the authorization code, and a non-empty
        /// builder into ERROR with that text. The finally block cleans up and shortens the error
        /// text on every path.
        /// </summary>
        public void ProcessPaymentAuthorizeCapture(ReceiptPayment payment, Receipt receipt, Order order)
        {
            string recordPaymentError = "";
            string tokenResult = string.Empty;

            AdditionalInfo additionalInfo = null;

            try
            {
                additionalInfo = new AdditionalInfo();

                TraceLogging.LogInfo(string.Format("POINTANDPAY REQUEST - Name=[{0}] Order=[{1}] Amount=[{2}]", payment.CreditInfo.LastName, payment.ReceiptNumberForCreditCardProvider, payment.PaymentAmount.GetValueOrDefault().ToString()));

                additionalInfo.SetInfo(_setting, payment);

                // The value returned is the gateway's order number (or payment id), not a card
                // token, even though the variable is named tokenResult.
                tokenResult = ProcessTransaction(payment, additionalInfo);

                // Success is decided only by whether any error text was gathered. The settings
                // check in SetInfo, CheckStatus and the exception handlers all write to sbErrors.
                if (additionalInfo.sbErrors.Length == 0)
                {
                    payment.Status = successStatus;  // " Payment approved";
                    payment.AuthorizationCode = tokenResult;
                    // The order number is appended to any reference number already on the payment.
                    // For example, a reference of "R-1 " plus order "778" gives "R-1 778", and the
                    // trim below removes only the outer spaces.
                    payment.ReferenceNumber += payment.AuthorizationCode;
                    payment.ReferenceNumber = payment.ReferenceNumber.NullSafeTrim();
                    recordPaymentError = string.Format("POINTANDPAY SUCCESS: AuthorizationCode={0} ReferenceNumber={1}", payment.AuthorizationCode, payment.ReferenceNumber);
                }
                else
                {
                    // If sbErrors holds only whitespace, the message below takes its place, so a
                    // failed payment always carries some text.
                    payment.Status = errorStatus;
                    payment.CreditInfo.ErrorMessage = additionalInfo.sbErrors.ToString();
                    if (string.IsNullOrWhiteSpace(payment.CreditInfo.ErrorMessage))
                    {
                        payment.CreditInfo.ErrorMessage = " Payment failed.  No error message returned.";
                    }
                    recordPaymentError = string.Format("POINTANDPAY FAIL: {0}", payment.Status);
                }
            }
            catch (Exception ex)
            {
                TraceLogging.LogInfo("ERROR: " + ex.ToString());
                payment.Status = errorStatus;
                // The gathered gateway errors are combined with the exception message. This relies
                // on additionalInfo and its sbErrors having been created before the exception was
                // thrown.
                payment.CreditInfo.ErrorMessage = string.Format("ERROR: {0} {1}", additionalInfo.sbErrors.ToString(), ex.Message);
                recordPaymentError = string.Format("ERROR: Error={0}", payment.CreditInfo.ErrorMessage);
            }
            finally
            {
                // The cleanup runs on every path, so success, failure and exception all leave
                // ErrorMessage trimmed.
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.NullSafeTrim();
                // The characters "/", "{" and "}" become spaces and the text is cut to 200
                // characters. The log text on the next line is cut to 255 characters.
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Replace("/", " ").Replace("{", " ").Replace("}", " ").Truncate(200);  //US4841
                recordPaymentError = recordPaymentError.Replace("/", " ").Replace("{", " ").Replace("}", " ").Truncate(255);

                TraceLogging.LogInfo(string.Format("POINTANDPAY FINALLY - {0}", recordPaymentError.Truncate(255)));
            }
        }

        /// <summary>
        /// Posts the charge and reads the reply. It returns the order number, or an empty string
        /// when none was found. Failures are not thrown: each one is added to
        /// additionalInfo.sbErrors, either by CheckStatus, by the duplicate-payment check or by the
        /// catch block.
        /// </summary>
        private string ProcessTransaction(ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            string tokenResult = string.Empty;

            try
            {
                // The request is built from the payment and the vendor settings; its Action
                // element is PaymentCredit or PaymentEcheck, chosen by isEcheck.
                string postData = CreateCapturePaymentRequestXML(payment, additionalInfo);

                //post the data to the processor
                string response = PostData(postData, additionalInfo);

                // ParseResponse fills four out values. Here the card token lands in tokenResult2
                // and is ignored, while the order number lands in tokenResult, which is the
                // method's return value.
                string errors, tokenResult2, status;

                // A "duplicate payment" reply means this receipt number was already sent. The
                // order number from that first request is looked up with a Query by the same
                // receipt number instead of reading this reply. On this path CheckStatus is not
                // called; the query must report an approved status and an order number, or the
                // payment is recorded as failed.
                if (response.NullSafeTrimToLower().Contains("duplicate payment"))
                {
                    //This can happen if we are resilient in the application and decide to retry on a problem.
                    TraceLogging.LogInfo("Duplicate Payment return response from point and pay");

                    //Try to retrieve the order number that was used in the first request.
                    AdditionalInfo additionalInfoQuery = null;
                    // The query uses its own AdditionalInfo with a fresh error builder. Its errors
                    // are not merged into the caller's builder, except for the text added by the
                    // check below.
                    additionalInfoQuery = new AdditionalInfo();
                    additionalInfoQuery.SetInfo(_setting, payment);
                    string postDataQuery = CreateQueryRequestXML(payment, additionalInfoQuery);
                    string responseQuery = PostData(postDataQuery, additionalInfoQuery);
                    // ParseResponse puts "1" in status when the reply has no status element, so a
                    // query reply without a status fails the check below.
                    ParseResponse(responseQuery, out tokenResult2, out errors, out status, out tokenResult);

                    // An approved query needs both a status that is "0" or contains "approve", and
                    // a non-empty order number. For example, status "Approved" with order number
                    // "5531" passes, while status "0" with no order number still fails.
                    if (!(status.NullSafeTrimToLower() == "0" || status.NullSafeTrimToLower().Contains("approve")) || tokenResult.IsEmpty())
                    {
                        additionalInfo.sbErrors.AppendLine("Duplicate.  " + errors);
                    }

                    //This is an error condition and should be logged.
                    if (tokenResult.IsEmpty())
                    {
                        TraceLogging.LogInfo("Could not get ordernumber from point and pay");
                        TraceLogging.LogInfo(responseQuery);
                    }

                }
                else
                {
                    //Parse and return response data
                    ParseResponse(response, out tokenResult2, out errors, out status, out tokenResult);

                    //[US8501]
                    int statusCode = CheckStatus(additionalInfo, ref errors, status);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged in full, but only its message is added to sbErrors, and
                // that message becomes the payment's error text.
                TraceLogging.LogInfo("ERROR: " + ex.ToString());
                // Because PostData wraps every failure, an HTTP or network error arrives here as a
                // message that starts with the PostData prefix text.
                additionalInfo.sbErrors.AppendLine(ex.Message);
            }

            // On any failure this may still be empty. The caller does not rely on it being empty,
            // because it checks sbErrors instead.
            return tokenResult;
        }

        /// <summary>
        /// Sends the XML to the configured payment URL as a form post and returns the reply body as
        /// text. Any failure is rethrown as a plain Exception whose message has a fixed prefix and
        /// then the original message, so callers never see a WebException coming out of this
        /// method.
        /// </summary>
        private string PostData(string postData, AdditionalInfo additionalInfo)
        {
            string result = string.Empty;

            HttpWebRequest reqPost = null;

            try
            {
                // An empty or relative URL_Payment makes the Uri constructor throw. This happens,
                // for example, when SetInfo found no vendor settings, and the error then surfaces
                // through the catch below.
                Uri uri = new Uri(additionalInfo.URL_Payment);
                reqPost = (HttpWebRequest)WebRequest.Create(uri);
                reqPost.Method = "POST";
                reqPost.ContentType = "application/x-www-form-urlencoded";

                // UTF-8 is used both to encode the form body and to decode the reply.
                UTF8Encoding encoding = new UTF8Encoding();
                // The XML is sent URL-encoded, as a single form field named "instream".
                byte[] postBytes = encoding.GetBytes("instream=" + WebUtility.UrlEncode(postData));

                // ContentLength must be set before the request stream is opened. It counts the
                // encoded bytes, not the characters.
                reqPost.ContentLength = postBytes.Length;

                Stream stream = reqPost.GetRequestStream();
                stream.Write(postBytes, 0, postBytes.Length);
                stream.Close();

                // GetResponse throws a WebException for error HTTP statuses, so the check below
                // only catches other non-OK success codes.
                HttpWebResponse webResponse = (HttpWebResponse)reqPost.GetResponse();

                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("HTTP status code \"" + webResponse.StatusCode.ToString() + "\" returned from server");
                }

                // The reply is read whole into memory. The reader and response are closed only on
                // the normal path.
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), encoding);
                result = streamReader.ReadToEnd();

                streamReader.Close();
                webResponse.Close();
            }
            catch (Exception ex)
            {
                TraceLogging.LogInfo("ERROR: " + ex.ToString());
                string msg = "PostData() to credit card provider reported: " +
                    Environment.NewLine + ex.Message;
                // The new exception does not keep the original as its inner exception, so its type
                // and stack trace appear only in the log line above.
                throw new Exception(msg);
            }

            return result;
        }

        /// <summary>
        /// Builds the XML for a one-time charge. Under root, data and struct it adds the
        /// credentials, office and channel, signer fields, the receipt number as the order id, the
        /// card or e-check fields, and finally a Products/Product block with product id, SVA and
        /// amount.
        /// </summary>
        private string CreateCapturePaymentRequestXML(ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("root");
            XmlElement data = doc.CreateElement("data");
            XmlElement dataStruct = doc.CreateElement("struct");
            XmlElement Products = doc.CreateElement("Products");
            XmlElement Product = doc.CreateElement("Product");

            doc.AppendChild(root);
            root.AppendChild(data);
            data.AppendChild(dataStruct);

            //Partner

            string Password = additionalInfo.Password.NullSafeTrim();
            // Each setting is trimmed with a null-safe trim, so missing settings become empty or
            // null element text rather than throwing here.
            string PartnerCd = additionalInfo.Partnercode.NullSafeTrim();
            string UserName = additionalInfo.UserCode.NullSafeTrim();
            string OfficeCD = additionalInfo.OfficeCd.NullSafeTrim();
            string ProductID = additionalInfo.ProductID.NullSafeTrim();
            string SVA = additionalInfo.SVA.NullSafeTrim();


            // Element order follows the order of these calls, because each InsertDataNode appends
            // a child to the end.
            InsertDataNode(doc, dataStruct, "PartnerCD", PartnerCd);
            InsertDataNode(doc, dataStruct, "UserName", UserName);
            InsertDataNode(doc, dataStruct, "Password", Password);

            //Request
            string ChannelCD = "2";   //2=WEB, 3=COUNTER
            // Any channel other than "counter" (in any letter case) is sent as web. This line
            // reads Channel directly, so CreditInfo.Channel must not be null here.
            if (payment.CreditInfo.Channel.ToLower() == "counter")
            {
                ChannelCD = "3";
            }
            InsertDataNode(doc, dataStruct, "OfficeCD", OfficeCD);
            InsertDataNode(doc, dataStruct, "ChannelCD", ChannelCD);


            InsertDataNode(doc, dataStruct, "SignerFirstName", payment.CreditInfo.FirstName);
            InsertDataNode(doc, dataStruct, "SignerMiddleName", "");
            InsertDataNode(doc, dataStruct, "SignerLastName", payment.CreditInfo.LastName);
            InsertDataNode(doc, dataStruct, "SignerAddressLine1", "");
            InsertDataNode(doc, dataStruct, "SignerAddressLine2", "");
            InsertDataNode(doc, dataStruct, "SignerAddressCity", "");
            InsertDataNode(doc, dataStruct, "SignerAddressRegionCode", "");
            // Dashes and dots are removed from the postal code. For example, "12345-6789" becomes
            // "123456789".
            InsertDataNode(doc, dataStruct, "SignerAddressPostalCode", payment.CreditInfo.ZipCode.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());
            InsertDataNode(doc, dataStruct, "SignerAddressCountryCode", "");
            InsertDataNode(doc, dataStruct, "SignerDateOfBirth", "");
            InsertDataNode(doc, dataStruct, "SignerPhoneNumber", "");
            InsertDataNode(doc, dataStruct, "Notes", string.Empty);

            // The receipt number is sent as the order id. The Query request later looks the
            // payment up by this same value, so it must stay stable across retries.
            InsertDataNode(doc, dataStruct, "FENRIZAOrderId", payment.ReceiptNumberForCreditCardProvider); //ReceiptNumber


            // isEcheck is set by SetInfo: true when the card number does not map to a card name.
            // Exactly one of these two blocks runs, since the second tests the same flag.
            if (additionalInfo.isEcheck == false)
            {
                InsertDataNode(doc, dataStruct, "Action", "PaymentCredit");
                // The card number and CVV have their dashes and dots removed before they are sent.
                InsertDataNode(doc, dataStruct, "ChargeAccountNumber", payment.CreditInfo.CardNumber.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());
                InsertDataNode(doc, dataStruct, "ChargeCVN", payment.CreditInfo.CVV.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());

                // The month is zero-padded in place on the payment object itself. "7" becomes
                // "07", and an empty month becomes "00".
                while (payment.CreditInfo.ExpirationMonth.Length < 2)
                {
                    payment.CreditInfo.ExpirationMonth = "0" + payment.CreditInfo.ExpirationMonth;
                }

                // The expiry is month plus the last two characters of the year. Month "07" with a
                // four-digit year ending in "29" gives "0729".
                InsertDataNode(doc, dataStruct, "ChargeExpirationMMYY", payment.CreditInfo.ExpirationMonth + payment.CreditInfo.ExpirationYear.Right(2));
            }

            // The checking-or-savings flag is taken from the first letter, ignoring case. Any
            // other value sends an empty CheckType.
            if (additionalInfo.isEcheck)
            {
                InsertDataNode(doc, dataStruct, "Action", "PaymentEcheck");
                InsertDataNode(doc, dataStruct, "CheckAccountNumber", payment.CreditInfo.AccountNumber.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());
                InsertDataNode(doc, dataStruct, "CheckRoutingNumber", payment.CreditInfo.ABARoutingNumber.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());
                string cs = string.Empty;
                if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("c"))
                {
                    cs = "C";
                }
                else if(payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("s"))
                {
                    cs = "S";
                }
                    
                // CheckType is always sent on the e-check path, even when it is empty.
                InsertDataNode(doc, dataStruct, "CheckType", cs);
            }
            

            // Products is appended after all struct fields, so it comes last in the struct.
            dataStruct.AppendChild(Products);
            Products.AppendChild(Product);

            InsertDataNode(doc, Product, "ProductID", ProductID);
            InsertDataNode(doc, Product, "SVA", SVA);
            // A null amount turns into empty text. Otherwise "$" and "," are stripped from the
            // text form of the decimal.
            InsertDataNode(doc, Product, "Amount", payment.PaymentAmount.ToString().Replace("$", "").Replace(",", "").Trim());
            
            return doc.OuterXml;
        }

        /// <summary>
        /// Create an XML data node and
        /// Insert the node into the doc.
        /// Appends the node to the
        /// parent element.
        /// If node value is null then
        /// inserts an empty node.
        /// </summary>
        /// <param name="doc">the xml doc to add the
        /// node to</param>
        /// <param name="parentElem">parent element for
        /// the new node</param>
        /// <param name="nodeName">name of xml node to
        /// add</param>
        /// <param name="nodeValue">value of the node to add</param>

        private void InsertDataNode(XmlDocument doc, XmlElement parentElem, string nodeName, string nodeValue)
        {
            // The node name is trimmed, so a name with stray spaces still forms a valid element
            // name.
            XmlElement nodeElement = doc.CreateElement(nodeName.Trim());
            // Setting InnerText escapes characters such as "<" and "&", so user-entered names
            // cannot change the XML structure.
            nodeElement.InnerText = nodeValue;
            parentElem.AppendChild(nodeElement);
        }

        /// <summary>
        /// Dirty little function for determining what type of error was delivered by vendor.
        /// </summary>
        /// <param name="errorsMsgUgly"></param>
        /// <returns></returns>
        private string CleanUpErrorMessages(string errorsMsgUgly)
        {
            // Maps raw gateway error text to a short fixed message when it mentions one of four
            // known fields. Any other text is returned unchanged, in its original case. Empty text
            // is returned as is and is not logged.
            var errorMsgPretty = errorsMsgUgly;

            if (errorMsgPretty != string.Empty)
            {
                //Log this to see all errors
                TraceLogging.LogInfo(string.Format("POINTANDPAY RAW RESPONSE - [{0}]", errorsMsgUgly));

                // Only the copy used for matching is lowercased; the unmatched path returns the
                // original text.
                errorsMsgUgly = errorsMsgUgly.ToLower();
                if (errorsMsgUgly.Contains("chargeaccountnumber provided"))
                {
                    errorMsgPretty = "Charge Account Number provided is invalid.";
                }
                else if (errorsMsgUgly.Contains("chargeexpirationmmyy provided"))
                {
                    errorMsgPretty = "Charge Expiration MMYY provided is invalid.";
                }
                else if (errorsMsgUgly.Contains("checkroutingnumber provided"))
                {
                    errorMsgPretty = "Check Routing Number is invalid.";
                }
                else if (errorsMsgUgly.Contains("checkaccountnumber provided"))
                {
                    errorMsgPretty = "Check Account Number is invalid.";
                }
            }

            // The checks run in order and the first match wins. Text that mentions both the charge
            // account number and the expiry yields only the account number message.
            return errorMsgPretty;
        }

        #endregion None-DLL Methods

        #region Void Methods and Properties

        /// <summary>
        /// Void a vendor payment.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            // Stays empty unless the finally block finds a failure, so callers treat an empty
            // return as success.
            string result = string.Empty;
            // Starts at int.MinValue so that an exception thrown before CheckStatus runs still
            // counts as a failure in the finally block.
            int statusCode = int.MinValue;
            AdditionalInfo additionalInfo = null;

            try
            {
                // CreditInfo is replaced with a new object before SetInfo, which reads and may set
                // FreeFormComments on it. Any card data the caller had on the payment is dropped.
                payment.CreditInfo = new CreditCardInformation();
                additionalInfo = new AdditionalInfo();

                TraceLogging.LogInfo(string.Format("POINTANDPAY VOID REQUEST - ReferenceNumber=[{0}] ", payment.ReferenceNumber));

                additionalInfo.SetInfo(_setting, payment);

                // The reference number goes into the void request as the order number. The
                // PayProviderWithToken and ProcessPaymentAuthorizeCapture methods append the
                // gateway order number to ReferenceNumber.
                string postData = CreateVoidRequestXML(additionalInfo, payment.ReferenceNumber);

                //post the data to the processor
                string token, status, errors, orderNumber;

                // PostData wraps its own failures in a plain Exception, so those reach the general
                // catch below rather than the WebException one.
                string response = PostData(postData, additionalInfo);

                // Only the status and errors are used here; the token and order number in the
                // reply are not needed for a void.
                ParseResponse(response, out token, out errors, out status, out orderNumber);

                //[US8501]
                statusCode = CheckStatus(additionalInfo, ref errors, status);
            }
            catch (WebException wex)
            {
                // This reads the body of the failed HTTP reply, so the gateway's own error text is
                // recorded instead of the exception message.
                string resp = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();
                additionalInfo.sbErrors.AppendLine(resp);

            }
            catch (Exception ex)
            {
                additionalInfo.sbErrors.AppendLine(ex.Message.ToString());
            }
            finally
            {
                string logging = string.Empty;
                // Either a non-zero status or any gathered error text counts as failure. For
                // example, status 0 with a settings error still fails.
                if (statusCode != 0 || additionalInfo.sbErrors.Length > 0)
                {
                    result = "Point&Pay Reported:  " + additionalInfo.sbErrors.ToString();
                    logging = string.Format("POINTANDPAY VOID FAILED FINALLY - {0}", result.Truncate(255));
                }
                else
                {
                    logging = string.Format("POINTANDPAY VOID SUCCESS FINALLY - {0}", payment.ReferenceNumber);
                }
                TraceLogging.LogInfo(logging);
            }
            // The result is returned after the finally block has set it.
            return result;
        }

        /// <summary>
        /// Builds a void request: the credentials, Action "Void" and the order number with its
        /// dashes removed. For example, "ABC-123" is sent as "ABC123".
        /// </summary>
        private string CreateVoidRequestXML(AdditionalInfo additionalInfo, string orderNumber)
        {

            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("root");
            XmlElement data = doc.CreateElement("data");
            XmlElement dataStruct = doc.CreateElement("struct");


            doc.AppendChild(root);
            root.AppendChild(data);
            data.AppendChild(dataStruct);

            //Partner

            string Password = additionalInfo.Password.NullSafeTrim();
            string PartnerCd = additionalInfo.Partnercode.NullSafeTrim();
            string UserName = additionalInfo.UserCode.NullSafeTrim();
            string OfficeCD = additionalInfo.OfficeCd.NullSafeTrim();
            string ProductID = additionalInfo.ProductID.NullSafeTrim();
            string SVA = additionalInfo.SVA.NullSafeTrim();


            InsertDataNode(doc, dataStruct, "PartnerCD", PartnerCd);
            InsertDataNode(doc, dataStruct, "UserName", UserName);
            InsertDataNode(doc, dataStruct, "Password", Password);

            // Only dashes are removed; spaces and other characters in the reference number are
            // kept.
            orderNumber = orderNumber.Replace("-", string.Empty);
            InsertDataNode(doc, dataStruct, "Action", "Void");
            InsertDataNode(doc, dataStruct, "OrderNumber", orderNumber);

            return doc.OuterXml;

        }
        #endregion Void Methods

        #region Token Get Methods and Properties

        /// <summary>
        /// Get the token from Point and Pay.  This will be the calls to Point and Pay to store the credit card and get the token back.
        /// When this method is complete - it should have called Point and Pay - and set payment.PaymentToken to the value that Point and Pay returned.
        /// We are using this for recurring payments.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // Starts at int.MinValue so any exception before CheckStatus leaves the call marked as
            // failed.
            int statusCode = int.MinValue;
            AdditionalInfo additionalInfo = null;
            // These start out empty so that the finally block can read token safely even when the
            // call failed early.
            string token = "", errors = "", status = "", orderNumber = "";

            try
            {
                // SetInfo must run before sbErrors is used. The catch and finally blocks rely on
                // additionalInfo having been created here.
                additionalInfo = new AdditionalInfo();

                TraceLogging.LogInfo(string.Format("POINTANDPAY GET TOKEN - Name=[{0}] Order=[{1}] Amount=[{2}]", payment.CreditInfo.LastName, payment.ReceiptNumberForCreditCardProvider, payment.PaymentAmount.GetValueOrDefault().ToString()));

                additionalInfo.SetInfo(_setting, payment);

                // The Action element is CreatePaymentTokenCredit or CreatePaymentTokenEcheck,
                // chosen by isEcheck. The request also carries an amount and the receipt number.
                string postData = CreateTokenGetRequestXML(payment, additionalInfo);

                string response = PostData(postData, additionalInfo);

                //Parse and return response data
                ParseResponse(response, out token, out errors, out status, out orderNumber);

                // The status decides success. Error text from the reply is added to sbErrors only
                // when the status is not zero.
                statusCode = CheckStatus(additionalInfo, ref errors, status);
            }
            catch (WebException wex)
            {
                // Records the body of a failed HTTP reply as the error text.
                string resp = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();
                additionalInfo.sbErrors.AppendLine(resp);
            }
            catch (Exception ex)
            {
                additionalInfo.sbErrors.AppendLine(ex.Message.ToString());
            }
            finally
            {
                string logging = string.Empty;
                // Failure sets ERROR and copies the gathered errors onto the payment, cut to 255
                // characters.
                if (statusCode != 0 || additionalInfo.sbErrors.Length > 0)
                {
                    payment.Status = errorStatus;
                    // Truncation happens before the blank check, so whitespace-only errors still
                    // get replaced by the fixed message below.
                    payment.CreditInfo.ErrorMessage = additionalInfo.sbErrors.ToString().Truncate(255);
                    if (string.IsNullOrWhiteSpace(payment.CreditInfo.ErrorMessage))
                        payment.CreditInfo.ErrorMessage = " Payment failed.  No error message returned.";

                    logging = string.Format("POINTANDPAY GET TOKEN FAIL FINALLY - {0}", additionalInfo.sbErrors.ToString().Truncate(255));
                }
                else
                {
                    // A success reply with no token element still counts as success, and stores
                    // the fixed text "No token #" as the token.
                    if (string.IsNullOrWhiteSpace(token))
                        token = "No token #";

                    payment.Status = successStatus;  // " Payment approved";
                    payment.CreditInfo.ErrorMessage = string.Empty;
                    // On success the error message is cleared, so an error from an earlier attempt
                    // does not stay on the payment.
                    payment.PaymentToken = token;
                    logging = string.Format("POINTANDPAY GET TOKEN SUCCESS FINALLY - {0}", payment.PaymentToken);
                }
                TraceLogging.LogInfo(logging);
            }
        }

        /// <summary>
        /// Builds the token-creation request. Its layout follows the capture request, but filler
        /// values are used for the address lines, city, region and country. The receipt number
        /// order id and the Products block are placed after the card or e-check fields.
        /// </summary>
        private string CreateTokenGetRequestXML(ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("root");
            XmlElement data = doc.CreateElement("data");
            XmlElement dataStruct = doc.CreateElement("struct");
            XmlElement Products = doc.CreateElement("Products");
            XmlElement Product = doc.CreateElement("Product");

            doc.AppendChild(root);
            root.AppendChild(data);
            data.AppendChild(dataStruct);

            //Start: Partner

            string Password = additionalInfo.Password.NullSafeTrim();
            string PartnerCd = additionalInfo.Partnercode.NullSafeTrim();
            string UserName = additionalInfo.UserCode.NullSafeTrim();
            string OfficeCD = additionalInfo.OfficeCd.NullSafeTrim();
            string ProductID = additionalInfo.ProductID.NullSafeTrim();
            string SVA = additionalInfo.SVA.NullSafeTrim();


            InsertDataNode(doc, dataStruct, "PartnerCD", PartnerCd);
            InsertDataNode(doc, dataStruct, "UserName", UserName);
            InsertDataNode(doc, dataStruct, "Password", Password);
            InsertDataNode(doc, dataStruct, "OfficeCD", OfficeCD);
            // SignerDateOfBirth is inserted here with a fixed value and again further down with an
            // empty value, so the request carries two such elements.
            InsertDataNode(doc, dataStruct, "SignerDateOfBirth", "01/01/1990");

            //Start: Request
            string ChannelCD = "2";   //2=WEB, 3=COUNTER
            if (payment.CreditInfo.Channel.ToLower() == "counter")
            {
                ChannelCD = "3";
            }
            // OfficeCD is appended a second time here, so it also appears twice in the request.
            InsertDataNode(doc, dataStruct, "OfficeCD", OfficeCD);
            InsertDataNode(doc, dataStruct, "ChannelCD", ChannelCD);



            InsertDataNode(doc, dataStruct, "SignerFirstName", payment.CreditInfo.FirstName);
            InsertDataNode(doc, dataStruct, "SignerMiddleName", "");
            InsertDataNode(doc, dataStruct, "SignerLastName", payment.CreditInfo.LastName);
            // The address elements get the filler values from the fields; only the postal code
            // comes from the payment.
            InsertDataNode(doc, dataStruct, "SignerAddressLine1", cFiller);
            InsertDataNode(doc, dataStruct, "SignerAddressLine2", cFiller);
            InsertDataNode(doc, dataStruct, "SignerAddressCity", cFiller);
            InsertDataNode(doc, dataStruct, "SignerAddressRegionCode", cFillerRegionCode);
            InsertDataNode(doc, dataStruct, "SignerAddressPostalCode", payment.CreditInfo.ZipCode.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());
            InsertDataNode(doc, dataStruct, "SignerAddressCountryCode", cFillerCountryCode);
            InsertDataNode(doc, dataStruct, "SignerDateOfBirth", "");
            InsertDataNode(doc, dataStruct, "SignerPhoneNumber", "");
            InsertDataNode(doc, dataStruct, "Notes", string.Empty);


            // The month is zero-padded in place here too, as in the capture request, and the
            // expiry is built as MMYY.
            if (additionalInfo.isEcheck == false)
            {
                InsertDataNode(doc, dataStruct, "Action", "CreatePaymentTokenCredit");
                InsertDataNode(doc, dataStruct, "ChargeAccountNumber", payment.CreditInfo.CardNumber.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());
                InsertDataNode(doc, dataStruct, "ChargeCVN", payment.CreditInfo.CVV.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());

                while (payment.CreditInfo.ExpirationMonth.Length < 2)
                {
                    payment.CreditInfo.ExpirationMonth = "0" + payment.CreditInfo.ExpirationMonth;
                }

                InsertDataNode(doc, dataStruct, "ChargeExpirationMMYY", payment.CreditInfo.ExpirationMonth + payment.CreditInfo.ExpirationYear.Right(2));
            }

            if (additionalInfo.isEcheck)
            {
                InsertDataNode(doc, dataStruct, "Action", "CreatePaymentTokenEcheck");
                InsertDataNode(doc, dataStruct, "CheckAccountNumber", payment.CreditInfo.AccountNumber.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());
                InsertDataNode(doc, dataStruct, "CheckRoutingNumber", payment.CreditInfo.ABARoutingNumber.NullSafeTrim().Replace("-", "").Replace(".", "").Trim());
                string cs = string.Empty;
                if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("c"))
                {
                    cs = "C";
                }
                else if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("s"))
                {
                    cs = "S";
                }

                InsertDataNode(doc, dataStruct, "CheckType", cs);
            }

            // The receipt number is sent after the payment fields here, while the capture request
            // sends it before them.
            InsertDataNode(doc, dataStruct, "FENRIZAOrderId", payment.ReceiptNumberForCreditCardProvider);

            dataStruct.AppendChild(Products);
            Products.AppendChild(Product);

            InsertDataNode(doc, Product, "ProductID", ProductID);
            InsertDataNode(doc, Product, "SVA", SVA);
            // The amount is formatted the same way as in the capture request.
            InsertDataNode(doc, Product, "Amount", payment.PaymentAmount.ToString().Replace("$", "").Replace(",", "").Trim());
            return doc.OuterXml;
        }
        #endregion Token Get Methods

        #region Token Pay Methods and Properties

        /// <summary>
        /// Charges a stored token. A normal reply is judged by CheckStatus. If the reply says the
        /// token is no longer eligible, the payment is looked up by receipt number and counts as
        /// approved only if that query reports approval. On success the order number becomes the
        /// authorization code and is appended to the reference number.
        /// </summary>
        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
            int statusCode = int.MinValue;
            AdditionalInfo additionalInfo = null;
            string token = "", errors = "", status = "", orderNumber = "";
            try
            {
                // CreditInfo is replaced before SetInfo, so no card data goes out with a token
                // payment, and the channel seen by CreateTokenPayRequestXML comes from this new
                // object.
                payment.CreditInfo = new CreditCardInformation();
                additionalInfo = new AdditionalInfo();

                TraceLogging.LogInfo(string.Format("POINTANDPAY PAY WITH TOKEN - PaymentToken=[{0}] ", payment.PaymentToken));

                additionalInfo.SetInfo(_setting, payment);

                string postData = CreateTokenPayRequestXML(payment, additionalInfo);

                string response = PostData(postData, additionalInfo);

                // The ineligible-token message is matched anywhere in the trimmed, lowercased
                // reply.
                if (response.NullSafeTrimToLower().Contains("is no longer eligible for use"))
                {
                    //The token is no longer eligible, so query the payment by its order id
                    //to find out whether it was approved and to get its order number.

                    string postDataQuery = CreateQueryRequestXML(payment, additionalInfo);
                    // The query reuses this call's AdditionalInfo, so any query failure text lands
                    // in the same sbErrors that the finally block checks.
                    string responseQuery = PostData(postDataQuery, additionalInfo);
                    ParseResponse(responseQuery, out token, out errors, out status, out orderNumber);  //get orderNumber, etc.

                    // The status is checked without CheckStatus, so the query's error text is
                    // never added. A missing status element comes back as "1" from ParseResponse
                    // and counts as not approved.
                    if (status.NullSafeTrimToLower() == "0" ||
                        status.NullSafeTrimToLower().Contains("approve")
                        )
                    {
                        // Only an approved query lifts statusCode from int.MinValue to 0. Every
                        // other result stays a failure.
                        statusCode = 0;
                    }

                    //This is an error condition and should be logged.
                    if (orderNumber.IsEmpty())
                    {
                        TraceLogging.LogInfo("Could not get ordernumber from point and pay");
                        TraceLogging.LogInfo(responseQuery);
                    }
                    // A fixed denial message is recorded because the real decline reason cannot be
                    // obtained through an expired token.
                    if (statusCode != 0)
                    {
                        // This message becomes payment.CreditInfo.ErrorMessage in the finally
                        // block.
                        string newErrorMsg = "Denied: Point and Pay denied payment, but token has expired " +
                            "so reason cannot be obtained here - contact Point and Pay to determine " +
                            "why payment was declined.";
                        additionalInfo.sbErrors.AppendLine(newErrorMsg);
                    }
                }
                else
                {
                    //Normal operation:
                    ParseResponse(response, out token, out errors, out status, out orderNumber);

                    // Here the gateway's error text is added to sbErrors for any non-zero status,
                    // and "Unknown error." is added when that text is empty.
                    statusCode = CheckStatus(additionalInfo, ref errors, status);
                }
            }
            catch (WebException wex)
            {
                string resp = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();
                additionalInfo.sbErrors.AppendLine(resp);
            }
            catch (Exception ex)
            {
                additionalInfo.sbErrors.AppendLine(ex.Message.ToString());
            }
            finally
            {
                string logging = string.Empty;
                // A failure needs either a non-zero status or any error text. An approved query
                // with an empty order number still succeeds, with the "No order#" text below.
                if (statusCode != 0 || additionalInfo.sbErrors.Length > 0)
                {
                    payment.Status = errorStatus;
                    // CreditInfo can be null here if the exception came before the assignment at
                    // the top of the try block.
                    if (payment.CreditInfo == null)
                        payment.CreditInfo = new CreditCardInformation();

                    payment.CreditInfo.ErrorMessage = additionalInfo.sbErrors.ToString();
                    logging = string.Format("POINTANDPAY PAY WITH TOKEN FAIL FINALLY - {0}", additionalInfo.sbErrors.ToString().Truncate(255));
                }
                else
                {
                    payment.Status = successStatus;  // " Payment approved";
                    // A missing order number is replaced by fixed text. This means
                    // AuthorizationCode is never blank after a successful token payment.
                    if (string.IsNullOrWhiteSpace(orderNumber))
                    {
                        orderNumber = "No order#";
                    }
                    // The order number is appended to the existing reference number without
                    // trimming. For example, "REF" plus "991" gives "REF991".
                    payment.AuthorizationCode = orderNumber;
                    payment.ReferenceNumber += payment.AuthorizationCode;
                    logging = string.Format("POINTANDPAY PAY WITH TOKEN SUCCESS FINALLY - {0}", payment.ReferenceNumber);
                }
                TraceLogging.LogInfo(logging);
            }
        }

        /// <summary>
        /// Builds the token payment request: the credentials, Action "PaymentByToken", office,
        /// channel, token, the receipt number as order id, IncludeCDEs, and the Products block with
        /// the amount.
        /// </summary>
        private string CreateTokenPayRequestXML(ReceiptPayment payment, AdditionalInfo additionalInfo)
        {

            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("root");
            XmlElement data = doc.CreateElement("data");
            XmlElement dataStruct = doc.CreateElement("struct");
            XmlElement Products = doc.CreateElement("Products");
            XmlElement Product = doc.CreateElement("Product");


            doc.AppendChild(root);
            root.AppendChild(data);
            data.AppendChild(dataStruct);

            //Partner

            string Password = additionalInfo.Password.NullSafeTrim();
            string PartnerCd = additionalInfo.Partnercode.NullSafeTrim();
            string UserName = additionalInfo.UserCode.NullSafeTrim();
            string OfficeCD = additionalInfo.OfficeCd.NullSafeTrim();
            string ProductID = additionalInfo.ProductID.NullSafeTrim();
            string SVA = additionalInfo.SVA.NullSafeTrim();


            InsertDataNode(doc, dataStruct, "PartnerCD", PartnerCd);
            InsertDataNode(doc, dataStruct, "UserName", UserName);
            InsertDataNode(doc, dataStruct, "Password", Password);

            InsertDataNode(doc, dataStruct, "Action", "PaymentByToken");

            InsertDataNode(doc, dataStruct, "OfficeCD", OfficeCD);
            // This request defaults to the counter channel, unlike the other requests. Only a
            // Channel equal to "web" (in any letter case) sends the web code.
            string ChannelCD = "3";   //2=WEB, 3=COUNTER
            // The null-conditional check lets this run with a new, empty CreditInfo or with none
            // at all.
            if (payment.CreditInfo?.Channel != null && payment.CreditInfo.Channel.ToLower() == "web")
            {
                ChannelCD = "2";
            }
            InsertDataNode(doc, dataStruct, "ChannelCD", ChannelCD);
            // The token is sent exactly as stored, without trimming.
            InsertDataNode(doc, dataStruct, "Token", payment.PaymentToken);
            InsertDataNode(doc, dataStruct, "Notes", string.Empty);

            InsertDataNode(doc, dataStruct, "FENRIZAOrderId", payment.ReceiptNumberForCreditCardProvider); //ReceiptNumber
            // FENRIZAOrderId is the receipt number. A later Query by ExternalID uses this same value
            // to find the payment.
            InsertDataNode(doc, dataStruct, "IncludeCDEs", "true");

            dataStruct.AppendChild(Products);
            Products.AppendChild(Product);

            InsertDataNode(doc, Product, "ProductID", ProductID);
            InsertDataNode(doc, Product, "SVA", SVA);
            InsertDataNode(doc, Product, "Amount", payment.PaymentAmount.ToString().Replace("$", "").Replace(",", "").Trim());

            return doc.OuterXml;
        }

        /// <summary>
        /// Builds a Query request that looks up an earlier transaction by receipt number. It is
        /// used after a duplicate-payment reply and after an ineligible-token reply.
        /// </summary>
        private string CreateQueryRequestXML(ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("root");
            XmlElement data = doc.CreateElement("data");
            XmlElement dataStruct = doc.CreateElement("struct");

            doc.AppendChild(root);
            root.AppendChild(data);
            data.AppendChild(dataStruct);
            //Partner

            string Password = additionalInfo.Password.NullSafeTrim();
            string PartnerCd = additionalInfo.Partnercode.NullSafeTrim();
            string UserName = additionalInfo.UserCode.NullSafeTrim();
            string OfficeCD = additionalInfo.OfficeCd.NullSafeTrim();
            string ProductID = additionalInfo.ProductID.NullSafeTrim();
            string SVA = additionalInfo.SVA.NullSafeTrim();


            InsertDataNode(doc, dataStruct, "PartnerCD", PartnerCd);
            InsertDataNode(doc, dataStruct, "UserName", UserName);
            InsertDataNode(doc, dataStruct, "Password", Password);
            // The product, SVA and office values are read above but are not part of a query
            // request.
            InsertDataNode(doc, dataStruct, "Action", "Query");
            // The lookup key is the receipt number sent as FENRIZAOrderId in the payment and token
            // requests.
            InsertDataNode(doc, dataStruct, "ExternalID", payment.ReceiptNumberForCreditCardProvider); //ReceiptNumber

            return doc.OuterXml;

        }
        #endregion Token Pay Methods

        #region Common Methods

        /// <summary>
        /// Pulls four values out of the reply text by plain string search rather than an XML
        /// parser: token, errors, status and an order number. Each one starts empty, and status
        /// falls back to "1" when it is missing or blank. The order number comes from an
        /// ordernumber element, or else from a paymentid element.
        /// </summary>
        private void ParseResponse(string response, out string token, out string errors, out string status, out string orderNumber)
        {
            token = string.Empty;
            errors = string.Empty;
            status = string.Empty;
            orderNumber = string.Empty;
            // Tags are found in the lowercased copy, so matching ignores case. The values
            // themselves are cut from the original reply, so their case is kept.
            string lResponse = response.ToLower();

            string startTag = "<token>";
            string endTag = "</token>";
            int startPos = lResponse.IndexOf(startTag);
            int endPos = lResponse.IndexOf(endTag);

            // A value is taken only when both the opening and closing tags exist and the closing
            // tag comes after the opening one. Only the first occurrence of each tag is used.
            if (startPos > -1 && endPos > startPos)
            {
                // The value runs from just after the opening tag to the next "<". For example,
                // "<Status>0</Status>" gives "0".
                token = response.Substring(startPos + startTag.Length);
                // endPos is reused here as an offset into the cut-out text, not into the full
                // reply.
                endPos = token.IndexOf("<");
                token = token.Substring(0, endPos);
            }
            startTag = "<errors>";
            endTag = "</errors>";
            startPos = lResponse.IndexOf(startTag);
            endPos = lResponse.IndexOf(endTag);

            if (startPos > -1 && endPos > startPos)
            {
                errors = response.Substring(startPos + startTag.Length);
                endPos = errors.IndexOf("<");
                errors = errors.Substring(0, endPos).NullSafeTrim();
            }
            startTag = "<status>";
            endTag = "</status>";
            startPos = lResponse.IndexOf(startTag);
            endPos = lResponse.IndexOf(endTag);

            if (startPos > -1 && endPos > startPos)
            {
                status = response.Substring(startPos + startTag.Length);
                endPos = status.IndexOf("<");
                status = status.Substring(0, endPos);
            }

            // A missing or blank status becomes "1". This makes CheckStatus, and the approval
            // checks in the query paths, treat the reply as not approved.
            if (string.IsNullOrWhiteSpace(status))
            {
                status = "1";
            }

            // A paymentid element is used only when no usable ordernumber element is found.
            startTag = "<ordernumber>";
            endTag = "</ordernumber>";
            startPos = lResponse.IndexOf(startTag);
            endPos = lResponse.IndexOf(endTag);

            if (startPos > -1 && endPos > startPos)
            {
                orderNumber = response.Substring(startPos + startTag.Length);
                endPos = orderNumber.IndexOf("<");
                orderNumber = orderNumber.Substring(0, endPos);
            }
            else
            {
                // The fallback uses the same first-occurrence, cut-to-next-"<" rule as the other
                // tags.
                startTag = "<paymentid>";
                endTag = "</paymentid>";
                startPos = lResponse.IndexOf(startTag);
                endPos = lResponse.IndexOf(endTag);

                if (startPos > -1 && endPos > startPos)
                {
                    orderNumber = response.Substring(startPos + startTag.Length);
                    endPos = orderNumber.IndexOf("<");
                    orderNumber = orderNumber.Substring(0, endPos);
                }
            }
        }

        /// <summary>
        /// Check status truly determines if the status is an error or not.
        /// </summary>
        /// <param name="tAdditionalInfo"></param>
        /// <param name="errors"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private int CheckStatus(AdditionalInfo tAdditionalInfo, ref string errors, string status)
        {
            // Errors are mapped to their short form before being added, so the caller's errors
            // variable also holds the cleaned text afterward.
            errors = CleanUpErrorMessages(errors);

            // TryParse sets statusInt to 0 when it fails. That is why a non-numeric status
            // containing "approve" ends up as 0, meaning success.
            int statusInt = 0;
            // A status that does not parse as an integer counts as 1 unless it mentions approval.
            // Every non-zero status adds the gateway's error text, and "Unknown error." when there
            // is no error text.
            if (!int.TryParse(status, out statusInt) && !status.NullSafeTrimToLower().Contains("approve"))
            {
                // For example, "Declined" becomes 1, while "Approved" stays at 0 and "2" parses to
                // 2.
                statusInt = 1;
            }
            // Status 2 is reported with a "Duplicate." prefix. Every other non-zero status adds
            // the plain error text.
            if (statusInt == 2)
            {
                tAdditionalInfo.sbErrors.AppendLine("Duplicate.  " + errors);
            }
            else if (statusInt != 0)
            {
                tAdditionalInfo.sbErrors.AppendLine(errors);
            }

            //A status other than success without any error text
            //still has to be reported as an error.
            if (statusInt != 0)
            {
                // With status 2 and no error text, both "Duplicate.  " and "Unknown error." are
                // added on separate lines.
                if (errors.NullSafeTrim() == string.Empty)
                {
                    tAdditionalInfo.sbErrors.AppendLine("Unknown error.");
                }
            }

            // Callers use the returned code together with sbErrors: a zero code with errors from
            // another step still counts as failure.
            return statusInt;
        }

        #endregion Common Methods
        #endregion External Methods and Properties

        #region Internal Classes and Enum

        //To add a new additional information to pass around to the different payment vendors

        private class AdditionalInfo

        {
            /// <summary>
            /// URL_Fee, URL_Payment and FreeFormComments start as empty strings. All other strings
            /// stay null, and sbErrors stays null, until SetInfo runs.
            /// </summary>
            public AdditionalInfo()
            {
                this.URL_Fee = this.URL_Payment = this.FreeFormComments = string.Empty;
                writeRequestAndResponseToTextLog = false;
            }
            /// <summary>
            /// Collects error text, one line per error. Callers treat a non-empty builder as a
            /// failed operation.
            /// </summary>
            public StringBuilder sbErrors { get; set; }

            public string FreeFormComments { get; set; }
            public string URL_Fee { get; set; }
            public string URL_Payment { get; set; }
            public string EMV_URL { get; set; }
            public string UserCode { get; set; }
            public string Password { get; set; }
            public string Partnercode { get; set; }
            public string OfficeCd { get; set; }
            public string ProductID { get; set; }
            public string SVA { get; set; }

            /// <summary>
            /// True when the card number does not map to a card name, and then the e-check fields
            /// and actions are used instead of card ones.
            /// </summary>
            public bool isEcheck { get; set; }

            public bool writeRequestAndResponseToTextLog { get; set; }


            /// <summary>
            /// Resets the error builder, copies the vendor credentials and URLs from the settings,
            /// gives the payment a default comment, and decides between card and e-check. Each
            /// operation calls this once on a fresh object before building a request.
            /// </summary>
            public void SetInfo(CreditCardProviderSetting settings, ReceiptPayment payment)
            {
                // A new builder is created on each call, so errors from an earlier SetInfo on the
                // same object are discarded.
                sbErrors = new StringBuilder();
                // Without vendor-specific settings, a setup error is recorded and the credentials
                // and URLs keep their constructor values. The later request then fails, and the
                // operation is reported as failed because sbErrors is not empty.
                if (!settings.CreditCardProviderVendorSpecific.vendorHasAddtionalSettings)
                {
                    sbErrors.AppendLine("Set setting 'CreditCardProviderVendorSpecific' to 'PointAndPay'. Also set all settings that start with 'PointAndPay'.");
                }
                else
                {
                    // The cast expects the vendor settings to be of this vendor's type whenever
                    // they report having extra settings; any other type makes the cast throw.
                    var vendorSpecific = (CreditCardProviderPointAndPaySpecific)settings.CreditCardProviderVendorSpecific;
                    this.UserCode = vendorSpecific.userCode;
                    this.Password = vendorSpecific.password;
                    this.Partnercode = vendorSpecific.partnercode;
                    this.OfficeCd = vendorSpecific.officeCd;
                    this.ProductID = vendorSpecific.productID;
                    this.SVA = vendorSpecific.SVA;
                    this.URL_Fee = vendorSpecific.URL_Fee;
                    this.URL_Payment = vendorSpecific.URL_Payment;
                    this.writeRequestAndResponseToTextLog = vendorSpecific.writeRequestAndResponseToTextLog;
                    this.EMV_URL = vendorSpecific.EMV_URL;
                }

                // A blank comment on the payment is replaced with "Landmark". This writes to the
                // payment itself, not only to this object.
                if (string.IsNullOrWhiteSpace(payment.CreditInfo.FreeFormComments))
                {
                    payment.CreditInfo.FreeFormComments = "Landmark";
                }
                this.FreeFormComments = payment.CreditInfo.FreeFormComments;
                // Card versus e-check is decided by whether CCNumberToName returns a name for the
                // card number. An empty result selects the e-check fields.
                if (payment.CreditInfo.CCNumberToName(payment.CreditInfo.CardNumber) != string.Empty)
                {
                    isEcheck = false;
                }
                else
                {
                    isEcheck = true;
                }
            }
        }

        /// <summary>
        /// Numeric codes for the payment methods this provider handles.
        /// </summary>
        private enum PaymentMethods
        {
            CreditCard = 0,
            ECheck = 1,
            unknown = 9
        }
        #endregion Internal Classes and Enum
    }
}
