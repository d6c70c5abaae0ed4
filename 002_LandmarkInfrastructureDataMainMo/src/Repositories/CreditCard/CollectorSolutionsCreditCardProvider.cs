/*
 * Charges a card or electronic-check payment through a SOAP processing gateway and writes the
 * outcome back onto the ReceiptPayment. ProcessPayment drives the sequence. AdditionalInfo.SetInfo
 * copies settings and payment details into the instance's shared additionalInfo object,
 * GetCollectorSolutions builds the SOAP client, GetFeeAmountFromCollectorSolutions asks the
 * gateway for a fee, and ProcessTransaction submits the charge with that fee and returns the PRC
 * value. Every step reports problems by appending to one StringBuilder, and each later step runs
 * only while that builder is still empty, so the first failure stops the chain. SetupSettings must
 * be called before ProcessPayment.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Security;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using Landmark.Infrastructure.Data.MainModule.wsCSI;
using System.ServiceModel;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{

    /// <summary>
    /// Each ProcessPayment call refills the single additionalInfo object held by the instance, so
    /// calls on one instance must not overlap.
    /// </summary>
    public class CollectorSolutionsCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Written to payment.Status when any step left text in the error builder or an exception
        /// reached ProcessPayment.
        /// </summary>
        private const string errorStatus = "ERROR";
        /// <summary>
        /// Written to payment.Status only when the error builder stayed empty through every step.
        /// </summary>
        private const string successStatus = "SUCCESS";

        /// <summary>
        /// Left empty; this provider never reads or stores the repository it is given.
        /// </summary>
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
            //  Don't need this for Collector Solutions  
        }

        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            // Returns an empty string whatever the arguments; no redirect URL is produced by this
            // provider.
            return "";
        }

        /// <summary>
        /// Assigned only by SetupSettings. Until then it is null, and SetInfo's first read of it
        /// throws, which ProcessPayment's catch turns into an ERROR status.
        /// </summary>
        private CreditCardProviderSetting _setting { get; set; }
        /// <summary>
        /// Created once per provider instance, overwritten by SetInfo at the start of every
        /// ProcessPayment, then passed to each later step.
        /// </summary>
        private AdditionalInfo additionalInfo = new AdditionalInfo();

        public CollectorSolutionsCreditCardProvider()
        {
        }

        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;

        }

        /// <summary>
        /// Mutates the payment in place rather than returning a result: Status, AuthorizationCode
        /// and ReferenceNumber on success, and Status and CreditInfo.ErrorMessage on failure. Any
        /// exception is caught here, so callers learn the outcome only from payment.Status.
        /// </summary>
        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            string strPaymentInfo = string.Empty;
            // Holds the gateway's PRC value, which becomes the authorization code; stays empty if
            // the transaction step never ran.
            string PRC = string.Empty;
            // Shared error channel: every helper appends to it instead of returning failure, and
            // its emptiness is the only success test used below.
            StringBuilder sbErrors = new StringBuilder();

            try
            {
                // Can add errors before any network call, for example when the test-account flag
                // is set or a card number's first character is not a digit.
                additionalInfo.SetInfo(_setting, payment, sbErrors);

                if (sbErrors.Length == 0)
                {
                    TraceLogging.LogInfo(
                        string.Format("COLLECTOR SOLUTIONS REQUEST - Name=[{0}] Order=[{1}] Amount=[{2}]"
                            , payment.CreditInfo.LastName
                            , payment.ReceiptNumberForCreditCardProvider
                            , payment.PaymentAmount.GetValueOrDefault().ToString()));

                    // Stays zero if the fee step fails; the transaction step then never runs
                    // because the builder is no longer empty.
                    decimal FeeAmount = 0.00M;

                    // The using block disposes the client after both calls. If building the client
                    // failed it is null; the fee step then throws inside its own try, and the
                    // resulting text blocks the transaction step.
                    using (var cs = GetCollectorSolutions(sbErrors, additionalInfo))
                    {
                        TraceLogging.LogInfo(string.Format("COLLECTOR SOLUTIONS FEE REQUEST "));
                        FeeAmount = GetFeeAmountFromCollectorSolutions(sbErrors, cs, payment, this.additionalInfo);
                        if (sbErrors.Length == 0)
                        {
                            TraceLogging.LogInfo(string.Format("COLLECTOR SOLUTIONS TRANSACTION REQUEST "));
                            // Runs only after a fee of at least 0.01 was accepted, and sends that
                            // fee along with the charge.
                            PRC = ProcessTransaction(sbErrors, cs, FeeAmount, payment, this.additionalInfo);
                        }
                    }
                }

                // Reached with an empty builder only when the settings, fee and transaction steps
                // all succeeded.
                if (sbErrors.Length == 0)
                {
                    payment.Status = successStatus;
                    payment.AuthorizationCode = PRC;
                    // The PRC is appended to whatever ReferenceNumber already held; for example
                    // "R-100 " plus "A1B2" gives "R-100 A1B2" once NullSafeTrim is applied.
                    payment.ReferenceNumber += payment.AuthorizationCode;
                    payment.ReferenceNumber = payment.ReferenceNumber.NullSafeTrim();
                    strPaymentInfo = string.Format("SUCCESS: AuthorizationCode={0} ReferenceNumber={1}", payment.AuthorizationCode, payment.ReferenceNumber);
                }
                else
                {
                    payment.Status = errorStatus;
                    payment.CreditInfo.ErrorMessage = sbErrors.ToString();
                    // Guarantees a non-blank message on failure, because the builder may hold only
                    // whitespace lines.
                    if (string.IsNullOrWhiteSpace(payment.CreditInfo.ErrorMessage))
                    {
                        payment.CreditInfo.ErrorMessage = " Payment failed.  No error message returned.";
                    }
                    strPaymentInfo = string.Format("FAIL: {0}", payment.Status);
                }
            }
            catch (Exception ex)
            {
                payment.Status = errorStatus;
                // Combines any errors gathered before the exception with the exception's own
                // message, so earlier context is kept.
                payment.CreditInfo.ErrorMessage = string.Format("ERROR: {0} {1}", sbErrors.ToString(), ex.Message);
                strPaymentInfo = string.Format("ERROR: Error={0}", payment.CreditInfo.ErrorMessage);
            }
            finally
            {
                // Runs on every path, including success, so ErrorMessage is always normalized
                // before the method returns.
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.NullSafeTrim();
                // Limits the stored message with Truncate(200) and replaces slashes and braces
                // with spaces; the braces matter because the text is later used inside
                // string.Format calls.
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Truncate(200).Replace("/", " ").Replace("{", " ").Replace("}", " ");
                strPaymentInfo = strPaymentInfo.Truncate(255).Replace("/", " ").Replace("{", " ").Replace("}", " ");
                // Logs the outcome on every path, including unexpected exceptions.
                TraceLogging.LogInfo(string.Format("COLLECTOR SOLUTIONS FINALLY - {0}", strPaymentInfo.Truncate(255)));
            }
        }

        /// <summary>
        /// Builds a client with an in-code binding and the endpoint from settings. It never throws:
        /// failures are appended to sbErrors and null is returned.
        /// </summary>
        private ProcessingGatewaySoapClient GetCollectorSolutions(StringBuilder sbErrors, AdditionalInfo AdditionalInfo)
        {
            ProcessingGatewaySoapClient cs = null;

            try
            {
                // Transport mode sends the SOAP calls over HTTPS with no client credential; the
                // gateway identifies the caller by the client key inside each XML request.
                var wsHttpBinding = new BasicHttpBinding()
                {
                    Name = "ProcessingGatewaySoap",
                    CloseTimeout = TimeSpan.FromMinutes(5),
                    OpenTimeout = TimeSpan.FromMinutes(5),
                    ReceiveTimeout = TimeSpan.FromMinutes(10),
                    SendTimeout = TimeSpan.FromMinutes(5),
                    AllowCookies = false,
                    BypassProxyOnLocal = false,
                    HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                    MaxBufferSize = 65536,
                    MaxBufferPoolSize = 524288,
                    MessageEncoding = WSMessageEncoding.Text,
                    TextEncoding = System.Text.Encoding.UTF8,
                    TransferMode = TransferMode.Buffered,
                    UseDefaultWebProxy = true,

                    Security =
                    {
                        Mode = BasicHttpSecurityMode.Transport,
                        Transport =
                        {
                            ClientCredentialType = HttpClientCredentialType.None,
                            ProxyCredentialType = HttpProxyCredentialType.None,
                            Realm = ""
                        },
                        Message =
                        {
                            ClientCredentialType = BasicHttpMessageCredentialType.UserName,
                            AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default
                        }
                    }
                };
                if (wsHttpBinding != null)
                {
                    // Reader quotas cap how deep and large a gateway response may be; responses
                    // beyond these limits, or beyond MaxBufferSize, fail and surface as an error
                    // text.
                    wsHttpBinding.ReaderQuotas.MaxDepth = 32;
                    wsHttpBinding.ReaderQuotas.MaxStringContentLength = 8192;
                    wsHttpBinding.ReaderQuotas.MaxArrayLength = 16384;
                    wsHttpBinding.ReaderQuotas.MaxBytesPerRead = 4096;
                    wsHttpBinding.ReaderQuotas.MaxNameTableCharCount = 16384;
                }

                // An endpoint string that is not a valid absolute URI makes this constructor
                // throw, which the catch below records.
                EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(additionalInfo.EndPoint);
                cs = new ProcessingGatewaySoapClient(wsHttpBinding, endPoint);

                if (cs == null)
                {
                    sbErrors.AppendLine("GetCollectorSolutions() URL configuration error.");
                }
            }
            catch (Exception er)
            {
                sbErrors.AppendLine(er.ToString());
            }
            finally
            {
                // Whenever anything went wrong, the endpoint text is added so the stored error
                // shows which address was tried.
                if (sbErrors.Length > 0)
                {
                    sbErrors.AppendLine(additionalInfo.EndPoint);
                }
            }
            return cs;
        }

        /// <summary>
        /// Returns the fee the gateway quotes for this payment, or zero with an error appended when
        /// the request, response code or FEEAMOUNT node is unusable.
        /// </summary>
        private decimal GetFeeAmountFromCollectorSolutions(StringBuilder sbErrors, ProcessingGatewaySoapClient cs, ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            decimal FeeAmount = 0.00M;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDocument xmlResponse = new XmlDocument();
                // The request carries the client key, the payment amount as text, and the card
                // type worked out by SetInfo.
                string sResponse = GetxmlFee(additionalInfo.ClientKey, payment.PaymentAmount.ToString(), additionalInfo);
                xmlDoc.LoadXml(sResponse);
                // The SOAP call returns a node; its OuterXml is reloaded into a fresh XmlDocument
                // so the helpers below can read DocumentElement.
                xmlResponse.LoadXml(cs.calculateFee(xmlDoc).OuterXml);
                string nodeValue = string.Empty;

                // Because this check also fails when the builder already holds text, an earlier
                // error stops the fee from being read.
                if (IsPositiveResponse(xmlResponse, sbErrors))
                {
                    if (GetNodeValue(xmlResponse, sbErrors, "FEEAMOUNT", out nodeValue))
                    {
                        // TryParse leaves FeeAmount at zero when the text is not a number, so text
                        // such as "abc" is reported by the check below as an invalid fee of 0.
                        Decimal.TryParse(nodeValue, out FeeAmount);
                        // A fee under one cent is treated as an error, so a quoted "0.00" stops
                        // the charge.
                        if (FeeAmount < .01M)
                        {
                            sbErrors.AppendLine(string.Format("Error:  Invalid Fee Amount of {0}.", FeeAmount));
                        }
                    }
                }

            }
            catch (Exception er)
            {
                sbErrors.AppendLine(er.ToString());
            }
            return FeeAmount;
        }

        /// <summary>
        /// Submits the charge and returns the gateway's PRC text, or an empty string with an error
        /// appended. An exception from BuildProcessXMLString, such as an unknown payment method, is
        /// caught here too.
        /// </summary>
        private string ProcessTransaction(StringBuilder sbErrors, ProcessingGatewaySoapClient cs, decimal FeeAmount, ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            string TransactionID = string.Empty;
            string nodeValue = string.Empty;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDocument xmlResponse = new XmlDocument();
                string sResponse = BuildProcessXMLString(payment, additionalInfo, FeeAmount);
                xmlDoc.LoadXml(sResponse);
                // The same SOAP round-trip pattern as the fee request: the returned node's XML is
                // reloaded so it can be queried.
                xmlResponse.LoadXml(cs.processTransaction(xmlDoc).OuterXml);

                if (IsPositiveResponse(xmlResponse, sbErrors))
                {
                    // The PRC node is required; if it is missing or blank the transaction counts
                    // as failed even though the response code was positive.
                    if (GetNodeValue(xmlResponse, sbErrors, "PRC", out nodeValue))
                    {
                        TransactionID = nodeValue;
                    }
                }
            }
            catch (Exception er)
            {
                sbErrors.AppendLine(er.ToString());
            }
            return TransactionID;
        }


        /// <summary>
        /// Serializes the whole document, XML declaration included, for logging only.
        /// </summary>
        private string XmlDocumentToString(XmlDocument xmlDoc)
        {
            using (var stringWriter = new StringWriter())
            using (var xmlTextWriter = XmlWriter.Create(stringWriter))
            {
                xmlDoc.WriteTo(xmlTextWriter);
                xmlTextWriter.Flush();
                return stringWriter.GetStringBuilder().ToString();
            }
        }

        /// <summary>
        /// Decides success from the RESPONSECODE child of the root. The result reflects the entire
        /// shared builder, not just this check, so any text appended earlier also yields false.
        /// </summary>
        private bool IsPositiveResponse(XmlDocument xmlResponse, StringBuilder sbErrors)
        {
            try
            {
                if (xmlResponse == null)
                {
                    sbErrors.AppendLine("ERROR: A null xmlResponse was received.");
                }
                else
                {
                    // A missing RESPONSECODE node makes SelectSingleNode return null, and the
                    // resulting exception is recorded by the catch below.
                    string nodeValue = xmlResponse.DocumentElement.SelectSingleNode("RESPONSECODE").InnerText;

                    // Only the first 100 characters of the response are logged.
                    TraceLogging.LogInfo(
                        string.Format("COLLECTOR SOLUTIONS RESPONSE - {0}"
                            , XmlDocumentToString(xmlResponse).Truncate(100)));

                    // A code counts as positive only if it is at least two characters long and
                    // starts and ends with Y; "YY" passes, while "N311130N" fails and is described
                    // by GetErrorDescription.
                    if (string.IsNullOrWhiteSpace(nodeValue))
                    {
                        sbErrors.AppendLine("ERROR: RESPONSECODE contained only empty text.");
                    }
                    else if (!((nodeValue.Length >= 2) && (nodeValue.StartsWith("Y") && nodeValue.EndsWith("Y"))))
                    {
                        sbErrors.AppendLine(string.Format("ERROR: {0} ", GetErrorDescription(nodeValue)));
                    }
                }
            }
            catch (Exception er)
            {
                sbErrors.AppendLine(er.ToString());
            }

            return (sbErrors.Length > 0 ? false : true);
        }

        /// <summary>
        /// Reads the text of the named child of the root. It returns false when the node is missing
        /// or blank, or when the builder already held errors.
        /// </summary>
        private bool GetNodeValue(XmlDocument xmlResponse, StringBuilder sbErrors, string nodeName, out string nodeValue)
        {
            nodeValue = string.Empty;
            try
            {
                nodeValue = xmlResponse.DocumentElement.SelectSingleNode(nodeName).InnerText;

                if (string.IsNullOrWhiteSpace(nodeValue))
                {
                    sbErrors.AppendLine(string.Format("ERROR: Node {0} was returned without a value.", nodeName));
                }
            }
            catch (Exception er)
            {
                sbErrors.AppendLine(er.ToString());
            }
            return (sbErrors.Length > 0 ? false : true);
        }

        /// <summary>
        /// Maps a gateway response code to readable text. Codes that are not listed fall back to
        /// the response itself with colons turned into spaces.
        /// </summary>
        private string GetErrorDescription(string responseCode)
        {
            string errorMessage = string.Empty;
            // NullSafeTrim is applied first so surrounding whitespace does not stop an exact match
            // in the switch.
            responseCode = responseCode.NullSafeTrim();

            //  Drop any text.
            string checkResponse = responseCode;
            int found = checkResponse.IndexOf(':');
            // When a colon is present, only a prefix taken from before it is compared against the
            // listed codes; the full response is still used for the fallback text.
            if (found > -1)
            {
                checkResponse = checkResponse.Substring(0, found - 1);
            }

            switch (checkResponse)
            {
                //Test URL returns the following values
                //test scenarios using the mock credit card platform and Sandbox ACH platform:

                case "N511111N":
                    errorMessage = "Declined Transaction Test Scenario";
                    break;
                case "N919999N":
                    errorMessage = "General Error Test Scenario";
                    break;
                case "N319999N":
                    errorMessage = "Invalid Data Test Scenario";
                    break;
                    //N311115N 
                case "N311115N":
                    errorMessage = "The AMOUNT value provided in the XML submit was not successfully validated";
                    break;
                //N311117N
                case "N311117N":
                    errorMessage = "The CUSTOMERPAYMENTTYPEID value provided in the XML submit was not successfully validated";
                    break;
                //N311118N
                case "N311118N":
                    errorMessage = "The ITEMAMOUNT value provided in the XML submit was not successfully validated";
                    break;
                //N311119N
                case "N311119N":
                    errorMessage = "The sum of the ITEMAMOUNT element values does not equal the overall AMOUNT element value";
                    break;
                //N311120N
                case "N311120N":
                    errorMessage = "The TRANSACTIONID value provided in the XML submit was not successfully validated";
                    break;
                //N311121N
                case "N311121N":
                    errorMessage = "The AUTHFORCE value provided in the XML submit was not successfully validated";
                    break;
                //N311122N 
                case "N311122N":
                    errorMessage = "The PRC value provided in the XML submit was not successfully validated";
                    break;
                //N311123N
                case "N311123N":
                    errorMessage = "The FEEAMOUNT value provided in the XML submit was not successfully validated";
                    break;
                //N311124N 
                case "N311124N":
                    errorMessage = "The NAME value provided in the XML submit was not successfully validated";
                    break;
                //N311125N 
                case "N311125N":
                    errorMessage = "The ADDRESS value provided in the XML submit was not successfully validated";
                    break;
                //N311126N 
                case "N311126N":
                    errorMessage = "The CITY value provided in the XML submit was not successfully validated";
                    break;
                //N311127N 
                case "N311127N":
                    errorMessage = "The STATE value provided in the XML submit was not successfully validated";
                    break;
                //N311128N 
                case "N311128N":
                    errorMessage = "The ZIP value provided in the XML submit was not successfully validated";
                    break;
                //N311129N 
                case "N311129N":
                    errorMessage = "The CVV2 value provided in the XML submit was not successfully validated";
                    break;
                //N311130N
                case "N311130N":
                    errorMessage = "The CCNUMBER value provided in the XML submit was not successfully validated";
                    break;
                //N311131N
                case "N311131N":
                    errorMessage = "The EXPDATE value provided in the XML submit was not successfully validated";
                    break;

                //N311135N
                case "N311135N":
                    errorMessage = "The EMAIL value provided in the XML submit was not successfully validated";
                    break;

                //N311134N 
                case "N311134N":
                    errorMessage = "The PAYMENTID value provided in the XML submit was not successfully validated";
                    break;

                //N311136N 
                case "N311136N":
                    errorMessage = "The PHONE value provided in the XML submit was not successfully validated";
                    break;
                //N311137N 
                case "N311137N":
                    errorMessage = "The BANKNAME value provided in the XML submit was not successfully validated";
                    break;
                //N311138N 
                case "N311138N":
                    errorMessage = "The CHECKTYPE value provided in the XML submit was not successfully validated";
                    break;
                //N311139N
                case "N311139N":
                    errorMessage = "The CHECKNUMBER value provided in the XML submit was not successfully validated";
                    break;
                //N311140N
                case "N311140N":
                    errorMessage = "The ROUTINGNUMBER value provided in the XML submit was not successfully validated";
                    break;
                //N311141N 
                case "N311141N":
                    errorMessage = "The ACCOUNTNUMBER value provided in the XML submit was not successfully validated";
                    break;
                //N311159N
                case "N311159N":
                    errorMessage = "The ACCOUNTTYPE value provided in the XML submit was not successfully validated";
                    break;
                //N311163N
                case "N311163N":
                    errorMessage = "The ALLOWDUPLICATE value provided in the XML submit was not successfully validated";
                    break;

                // Unlisted codes leave errorMessage empty, which the fallback below handles.
                default:
                    break;
            }

            if (errorMessage == string.Empty)
            {
                // Example: an unlisted "N000000N:Some text" becomes "N000000N Some text".
                errorMessage = responseCode.Replace(":", " ");
            }
            return errorMessage;
        }


        /// <summary>
        /// Builds the transaction request XML by string concatenation. Text values go through
        /// XmlText, or CDataText inside CDATA sections, so user data cannot break the markup. It
        /// throws for a payment method that is neither card nor e-check.
        /// </summary>
        private string BuildProcessXMLString(ReceiptPayment payment, AdditionalInfo additionalInfo, decimal FeeAmount)
        {
            int TransactionType = int.MinValue;
            string sTransID = string.Empty;

            // The channel test ignores case, so "WEB" or "MyWebSite" both count as web. Web
            // payments send customer payment type 1 and the channel plus free-form comments as
            // MISC_TWO; all others send type 2 and the channel alone.
            if (payment.CreditInfo.Channel.ToLower().Contains("web"))
            {
                TransactionType = 1;
                sTransID = string.Format("{0} {1}", payment.CreditInfo.Channel, additionalInfo.FreeFormComments);
            }
            else
            {
                TransactionType = 2;
                sTransID = payment.CreditInfo.Channel;
            }

            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("<?xml version=\"1.0\"?>");


                sb.Append("<TRANSACTION>");
                // The client key is the settings password copied by SetInfo.
                sb.Append("<CLIENTKEY>" + XmlText(additionalInfo.ClientKey) + "</CLIENTKEY>");
                sb.Append("<TRANSACTIONID>" + XmlText(payment.ReceiptNumberForCreditCardProvider) + "</TRANSACTIONID>");
                sb.Append("<COLLECTIONMODE>1</COLLECTIONMODE>");
                sb.Append("<AMOUNT>" + payment.PaymentAmount.ToString() + "</AMOUNT>");
                sb.Append("<FEEAMOUNT>" + FeeAmount.ToString() + "</FEEAMOUNT>");
                // The first and last names share one CDATA section separated by a space; a null
                // part adds nothing to the formatted text.
                sb.Append(string.Format("<NAME><![CDATA[{0} {1}]]></NAME>", CDataText(payment.CreditInfo.FirstName), CDataText(payment.CreditInfo.LastName)));
                sb.Append(string.Format("<ADDRESS><![CDATA[{0}]]></ADDRESS>", CDataText(payment.CreditInfo.Address)));
                sb.Append(string.Format("<CITY><![CDATA[{0}]]></CITY>", CDataText(payment.CreditInfo.City)));
                sb.Append(string.Format("<STATE><![CDATA[{0}]]></STATE>", CDataText(payment.CreditInfo.State)));
                sb.Append(string.Format("<ZIP>{0}</ZIP>", XmlText(payment.CreditInfo.ZipCode)));

                int PaymentType = -1;
                // PaymentMethod was fixed by SetInfo from whether the card number yields a card
                // name.
                if (additionalInfo.PaymentMethod == PaymentMethods.CreditCard)
                {
                    PaymentType = 0;
                    string strYear = payment.CreditInfo.ExpirationYear;
                    // A four-digit year keeps its last two digits, and a one-digit month gains a
                    // leading zero; month "7" with a four-digit year becomes "07" followed by the
                    // year's last two digits, giving MMYY.
                    if (strYear.Length == 4)
                    {
                        strYear = strYear.Right(2);
                    }
                    string strMonth = payment.CreditInfo.ExpirationMonth;
                    if (strMonth.Length == 1)
                    {
                        strMonth = "0" + strMonth;
                    }

                    sb.Append("<EXPDATE>" + XmlText(strMonth + strYear) + "</EXPDATE>");
                    sb.Append("<AUTHFORCE>2</AUTHFORCE>");
                    sb.Append("<CCNUMBER>" + XmlText(payment.CreditInfo.CardNumber) + "</CCNUMBER>");
                    sb.Append("<CVV2>" + XmlText(payment.CreditInfo.CVV) + "</CVV2>");

                }
                else if (additionalInfo.PaymentMethod == PaymentMethods.ECheck)
                {
                    PaymentType = 1;
                    int AccountType = -999;
                    int CheckType = -999;
                    // The account type accepts either words or digits: text starting with "c" (any
                    // case) or "1" becomes 1, and text starting with "s" or "0" becomes 2.
                    if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("c") || payment.CreditInfo.AccountTypeCheckingOrSavings == "1")
                    { AccountType = 1; CheckType = 1; }   //  Checking

                    if (payment.CreditInfo.AccountTypeCheckingOrSavings.ToLower().StartsWith("s") || payment.CreditInfo.AccountTypeCheckingOrSavings == "0")
                    { AccountType = 2; CheckType = 2; }   //  Savings

                    // If neither rule matched, -999 is sent for both types and the gateway's own
                    // validation decides the outcome.
                    sb.Append(string.Format("<ACCOUNTTYPE>{0}</ACCOUNTTYPE>", AccountType));   //  DropDownList

                    sb.Append(string.Format("<CHECKTYPE>{0}</CHECKTYPE>", CheckType));     //  Drop down list

                    sb.Append("<ROUTINGNUMBER>" + XmlText(payment.CreditInfo.ABARoutingNumber) + "</ROUTINGNUMBER>");
                    sb.Append("<ACCOUNTNUMBER>" + XmlText(payment.CreditInfo.AccountNumber) + "</ACCOUNTNUMBER>");
                }
                else
                {
                    PaymentType = 999;
                    // Caught by ProcessTransaction, which records the message and skips the SOAP
                    // call.
                    throw new Exception("Unknown Payment Method is not Echeck or Credit Card");
                }
                // Written after the method-specific elements, using 0 for card and 1 for e-check,
                // the same numbers as the PaymentMethods values.
                sb.Append(string.Format("<PAYMENTMETHOD>{0}</PAYMENTMETHOD>", PaymentType));

                // The request has exactly one line item, whose amount equals the overall AMOUNT,
                // so the item sum always matches the total.
                sb.Append("<LINEITEM>");
                // The receipt number is repeated in TRANSACTIONID, both payment IDs and MISC_ONE.
                sb.Append(string.Format("<PAYMENTID>{0}</PAYMENTID>", XmlText(payment.ReceiptNumberForCreditCardProvider)));
                sb.Append(string.Format("<PAYMENTID_SECONDARY>{0}</PAYMENTID_SECONDARY>", XmlText(payment.ReceiptNumberForCreditCardProvider)));
                sb.Append(string.Format("<CUSTOMERPAYMENTTYPEID>{0}</CUSTOMERPAYMENTTYPEID>", TransactionType));
                sb.Append("<ITEMAMOUNT>" + payment.PaymentAmount.ToString() + "</ITEMAMOUNT>");
                sb.Append(string.Format("<MISC_ONE>{0}</MISC_ONE>", XmlText(payment.ReceiptNumberForCreditCardProvider)));
                sb.Append(string.Format("<MISC_TWO>{0}</MISC_TWO>", XmlText(sTransID)));

                sb.Append("</LINEITEM>");
                sb.Append("</TRANSACTION>");

                return sb.ToString();
            }
            catch (Exception er)
            {
                throw er;
            }
            finally
            {
                //Nothing here
            }
        }



        /// <summary>
        /// Builds the fee-quote request. The payment method is 1 only for e-check; every other
        /// value, including unknown, sends 0.
        /// </summary>
        private string GetxmlFee(string clientCoded, string purchaseAmount, AdditionalInfo additionalInfo)
        {
            int PaymentMethod = 0;
            if (additionalInfo.PaymentMethod == PaymentMethods.ECheck)
            {
                PaymentMethod = 1;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<FEE>");
            sb.AppendLine(string.Format("<CLIENTKEY>{0}</CLIENTKEY>", XmlText(clientCoded)));
            sb.AppendLine(string.Format("<PAYMENTMETHOD>{0}</PAYMENTMETHOD>", PaymentMethod));
            sb.AppendLine(string.Format("<CARDTYPE>{0}</CARDTYPE>", additionalInfo.CardType));
            sb.AppendLine(string.Format("<COLLECTIONMODE>{0}</COLLECTIONMODE>", 1));
            // purchaseAmount is inserted as given, so the caller's formatting of the amount
            // reaches the gateway unchanged.
            sb.AppendLine(string.Format("<AMOUNT>{0}</AMOUNT>", purchaseAmount));
            sb.AppendLine("<LINEITEM>");
            sb.AppendLine(string.Format("<CUSTOMERPAYMENTTYPEID>{0}</CUSTOMERPAYMENTTYPEID>", 1));
            sb.AppendLine(string.Format("<ITEMAMOUNT>{0}</ITEMAMOUNT>", purchaseAmount));
            sb.AppendLine("</LINEITEM>");
            sb.AppendLine("</FEE>");
            return sb.ToString();
        }


        /// <summary>
        /// Escapes the five XML special characters so text is safe as element content; null passes
        /// through and formats as empty.
        /// </summary>
        private static string XmlText(string value)
        {
            return value == null ? null : SecurityElement.Escape(value);
        }

        /// <summary>
        /// Splits any "]]&gt;" across two CDATA sections; "a]]&gt;b" becomes
        /// "a]]]]&gt;&lt;![CDATA[&gt;b", which a parser reads back as "a]]&gt;b".
        /// </summary>
        private static string CDataText(string value)
        {
            return value == null ? null : value.Replace("]]>", "]]]]><![CDATA[>");
        }

        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            // Returns decimal.MinValue as a fixed result; the fee is only obtained inside
            // ProcessPayment.
            return decimal.MinValue;
        }

        public bool VendorSupportsTokensForPayments()
        {
            // Tokens are not supported, so the token methods below do nothing.
            return false;
        }

        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            // Returns a fixed text instead of contacting the gateway.
            return  "NotSupported" ;
        }


        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }


        /// <summary>
        /// The numeric values of CreditCard and ECheck match the PAYMENTMETHOD codes written into
        /// the transaction request.
        /// </summary>
        enum PaymentMethods
        {
            CreditCard = 0,   //    0	Credit
            ECheck = 1,      //1	ACH
            /// <summary>
            /// Starting value in AdditionalInfo; it is replaced on every SetInfo call.
            /// </summary>
            unknown = 9
        }

        /// <summary>
        /// Carries per-payment values copied from settings and the payment so the builders do not
        /// need the settings object.
        /// </summary>
        private class AdditionalInfo
        {
            public PaymentMethods PaymentMethod;
            public int CardType;

            public AdditionalInfo()
            {
                // Starting from empty strings lets the error path in GetCollectorSolutions append
                // EndPoint even before SetInfo has run.
                ClientKey = EndPoint = UserName = FreeFormComments = string.Empty;
                CardType = 0;
                PaymentMethod = PaymentMethods.unknown;
            }

            public string FreeFormComments { get; set; }
            public string ClientKey { get; set; }
            public string EndPoint { get; set; }
            public string UserName { get; set; }

            /// <summary>
            /// Fills every field from the settings and payment and reports problems through
            /// sbErrors instead of throwing. It also writes a default FreeFormComments back onto
            /// the payment when that field is blank.
            /// </summary>
            public void SetInfo(CreditCardProviderSetting settings, ReceiptPayment payment, StringBuilder sbErrors)
            {
                UserName = settings.Username;
                EndPoint = settings.EndPoint;
                // The settings password is used as the gateway client key; UserName is copied but
                // not read elsewhere in this class.
                ClientKey = settings.Password;

                // Setting the test-account flag always produces errors, so no gateway request is
                // sent while it is on.
                if (Convert.ToBoolean(settings.SendRequestToTestAccount))
                {
                    sbErrors.AppendLine("Error: Collector Solutions does not use a SandBox for testing. ");
                    sbErrors.AppendLine(" Use a test settings.Password and settings.EndPoint.  settings.Username is not used by CS.");
                    sbErrors.AppendLine("To test use specific cards or echecks.");
                    sbErrors.AppendLine("CC - 5431111111111111\t1218\t1234\tN511111N : Declined Transaction Test Scenario");
                    sbErrors.AppendLine("ECheck - Rotuing 063210112\tAccount 1111111111\tN919999N : General Error Test Scenario");
                }

                // A blank comment is replaced on the payment itself with a fixed default, so
                // MISC_TWO for web payments is never just the channel.
                if (string.IsNullOrWhiteSpace(payment.CreditInfo.FreeFormComments))
                {
                    payment.CreditInfo.FreeFormComments = "Landmark";
                }
                FreeFormComments = payment.CreditInfo.FreeFormComments;

                // A non-empty card name marks the payment as a card; anything else, including
                // account details, is treated as an e-check.
                if (payment.CreditInfo.CCNumberToName(payment.CreditInfo.CardNumber) != string.Empty)
                {
                    PaymentMethod = PaymentMethods.CreditCard;

                    // CardType is the first digit of the card number, so a number starting with
                    // "5" gives 5. A non-digit first character adds an error, which stops the
                    // charge before any network call. CardType is assigned only on this card path.
                    if (!int.TryParse(payment.CreditInfo.CardNumber.Left(1), out CardType))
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
