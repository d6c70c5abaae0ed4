using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.IO;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
	public class GovPayNetCreditCardProvider :  Domain.MainModule.ICreditCardProvider
	{
        /// <summary>
        /// These namespace strings must stay identical to the URIs written literally into the
        /// request template. FindElement builds its lookup names from them, and any mismatch makes
        /// every SetValue throw.
        /// </summary>
        public const string csSchemas = @"http://schemas.xmlsoap.org/soap/envelope/";
        public const string csPaymentTypes = @"http://payments.govpaynow.com/ws-soap/schemas/payment-types";
        public const string csPayment = @"http://payments.govpaynow.com/ws-soap/schemas/payment";

        /// <summary>
        /// The instance keeps the request document between calls. Each payment reloads it, so one
        /// instance should not serve two payments at the same time.
        /// </summary>
        XDocument xDocument = null;

        /// <summary>
        /// This sets the TLS protocol for the whole process, not just this provider, and it happens
        /// each time an instance is constructed. It replaces any other protocols that were enabled
        /// before.
        /// </summary>
        public GovPayNetCreditCardProvider()
        {
            //SSL Requirements
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        ///     The settings for the current credit card provider.  See the static
        ///     method CreditCardProvider.BuildProviderForSettings for details.
        /// </summary>
        CreditCardProviderSetting creditCardSetting { get; set; }

        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
            //we don't support storing the token via one time payments.  .
        }

        /// <summary>
        ///     See main interface comments.
        /// </summary>
        /// <returns></returns>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            // This provider has no hosted payment page, so callers get an empty URL.
            return "";
        }
        
        /// <summary>
		///See main interface comments.
		/// </summary>
		/// <param name="creditCardNumber"></param>
		/// <returns></returns>
		public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            // The value -1 is returned in place of a fee from the vendor.
            return -1;
        }

        /// <summary>
        ///     See main interface comments.
        /// </summary>
        /// <returns></returns>
        public bool VendorSupportsTokensForPayments()
        {
            // Tokens are not supported, so the token methods below do nothing.
            return false;
        }

        /// <summary>
        ///     See main interface comments.
        /// </summary>
        /// <returns></returns>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            // This fixed text is returned in place of a void result.
            return "NotSupported";
        }

        /// <summary>
        ///     See main interface comments.
        /// </summary>
        /// <returns></returns>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        /// <summary>
        ///     See main interface comments.
        /// </summary>
        /// <returns></returns>
        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        /// <summary>
        ///     Helper method to gather all the XElements of a desired key.
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        private IEnumerable<XElement> GetSingleDescendent(string entry)
        {
            // Descendants returns matches in document order, so the first match is the element
            // that appears earliest in the template.
            return xDocument.Descendants(entry).Select(anyElement => anyElement);
        }

        /// <summary>
        ///     Helper method to gather all the XElements of a desired key with name space.
        /// </summary>
        /// <param name="namespaceName"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public IEnumerable<XElement> FindElement(string namespaceName, string element)
        {
            //plop in braces to adjust for namespace naming
            namespaceName = "{" + namespaceName + "}";

            //build up the name and space string
            var keyToFind = string.Format("{0}{1}", namespaceName, element);

            //get all the matching items
            var decendents = GetSingleDescendent(keyToFind);

            //if we didn't find anything, that is a problem.
            var countOfItems = (long)decendents.LongCount();
            // Every name passed to SetValue or GetValue must exist in the loaded document. A
            // missing element throws here, and ProcessPayment turns that into an ERROR status.
            if (countOfItems == 0)
            {
                throw new Exception(string.Format("ERROR: NameSpace={0} Element={1} was not found in document.", namespaceName, element));
            }

            return decendents;
        }

        /// <summary>
        ///     Helper method to gather grab the first matching string element of a desired
        ///     key in a master document.
        /// </summary>
        /// <param name="namespaceName"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public string GetValue(string namespaceName, string element)
        {
            var result = string.Empty;

            //assume we wont find it
            long countOfItems = 0;

            //go get the elements
            var decendents = FindElement(namespaceName, element);
            // Only the first match is read; the loop stops after it.
            foreach (var updateMe in decendents)
            {
                countOfItems++;
                result = updateMe.Value;
                break;
            }

            //if we got more than 1 item we have a case ambiguity, throw an error.
            if (countOfItems > 1)
            {
                throw new Exception(string.Format("ERROR: NameSpace={0} Element={1} return duplicate entries.", namespaceName, element));
            }

            return result;
        }

        /// <summary>
        ///     Helper method to gather all the elements of a desired key in a master document and
        ///     update their value.
        /// </summary>
        /// <param name="namespaceName"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public void SetValue(string namespaceName, string element, string newValue)
        {
            //assume we will not find it.
            int countOfItems = 0;

            //go get the elements
            var decendents = FindElement(namespaceName, element);
            // Only the first match in document order is changed. In the template, first, middle
            // and last occur both under billingName and under the defendant field. Setting "first"
            // therefore fills the billing name and leaves the defendant's value as NA.
            foreach (var updateMe in decendents)
            {
                countOfItems++;
                updateMe.Value = newValue;
                break;
            }

            //if we didn't find anything, the client won't know about it unless we throw something.
            if (countOfItems == 0)
            {
                throw new Exception(string.Format("ERROR: NameSpace={0} Element={1} was not found.", namespaceName, element));
            }
        }

        /// <summary>
        ///     Loads the class with an XDoc using the standard Linq XDoc methods.  Uses the 
        ///     xmlText as input.
        /// </summary>
        /// <param name="xmlText">Text that represents a parsable XML document.</param>
        public void LoadXml(string xmlText)
        {
            try
            {
                // This clears the document from the previous payment so no values from an earlier
                // request carry over.
                if (xDocument != null)
                {
                    xDocument.RemoveNodes();
                    xDocument = null;
                }

                xDocument = XDocument.Parse(xmlText);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Provide template XML for GovPayNet services, after te source is loaded
        ///     the information is substituted into the template.
        /// </summary>
        /// <returns></returns>
        public string GetPaymentRequestXml()
        {
            // This template is the complete request body. Every element that SetPaymentValues
            // writes must appear here, or the lookup throws. The namespace prefixes ns2 and ns3
            // map to csPaymentTypes and csPayment. Elements that are never set, such as middle and
            // street2, are sent empty.
            var xml = @"
<SOAP-ENV:Envelope xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/'>
	<SOAP-ENV:Header />
	<SOAP-ENV:Body>
		<ns3:PayRequest
			xmlns:ns2='http://payments.govpaynow.com/ws-soap/schemas/payment-types'
			xmlns:ns3='http://payments.govpaynow.com/ws-soap/schemas/payment'>
			<ns3:plc>9995</ns3:plc>
			<ns3:amounts>
				<ns3:amount>
					<ns2:amount></ns2:amount>
					<ns2:amountId>1</ns2:amountId>
				</ns3:amount>
			</ns3:amounts><noNodeHolder></noNodeHolder>
            <ns3:billingName>
				<ns2:first></ns2:first>
				<ns2:middle></ns2:middle>
				<ns2:last></ns2:last>
			</ns3:billingName>
			<ns3:billingAddress xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'
				xsi:type='ns2:USAddress'>
				<ns2:street></ns2:street>
				<ns2:street2></ns2:street2>
				<ns2:city></ns2:city>
				<ns2:zip></ns2:zip>
				<ns2:state></ns2:state>
			</ns3:billingAddress>
			<ns3:billingCard>
				<ns2:type></ns2:type>
				<ns2:number></ns2:number>
				<ns2:securityCode></ns2:securityCode>
				<ns2:expiration></ns2:expiration>
			</ns3:billingCard>
			<ns3:billingPhone>
				<ns2:areaCode></ns2:areaCode>
				<ns2:prefix></ns2:prefix>
				<ns2:suffix></ns2:suffix>
			</ns3:billingPhone>
             <ns3:payLocationPaymentInformation>
                <ns3:fields>
                    <ns3:field>
                        <ns2:name>Name</ns2:name>
                        <ns2:value>
                            <ns2:defendant>
                                <ns2:first>NA</ns2:first>
                                <ns2:middle>NA</ns2:middle>
                                <ns2:last>NA</ns2:last>
                            </ns2:defendant>
                        </ns2:value>
                    </ns3:field>
                    <ns3:field>
                        <ns2:name>Notes</ns2:name>
                        <ns2:value>
                            <ns2:alphanum>NA</ns2:alphanum>
                        </ns2:value>
                    </ns3:field>
                </ns3:fields>
            </ns3:payLocationPaymentInformation>
		</ns3:PayRequest>
	</SOAP-ENV:Body>
</SOAP-ENV:Envelope> ";

            //do the best we can to keep the xml looking like it does to match the 
            //other providers internal document structure
            return xml.Replace("[_csSchemas]", csSchemas)
                      .Replace("[_csPaymentTypes]", csPaymentTypes)
                      .Replace("[_csPayment]", csPayment);
        }

        /// <summary>
        /// Sets up the stream request so it is complete for the GPN api. 
        /// </summary>
        /// <returns></returns>
        public string InsertBogusLocationPaymentInformation(string xml)
        {
            // This strips the placeholder element that sits between amounts and billingName. It
            // has to run before LoadXml so the empty node is not part of the document that gets
            // posted.
            return xml.Replace("<noNodeHolder></noNodeHolder>", string.Empty);
        }

        /// <summary>
		/// Process the payment.
		/// </summary>
		/// <param name="payment"></param>
		public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // A true test-account flag rejects the payment before any request is built or sent.
            // The endpoint setting alone decides whether the call goes to a test or live account.
            if (creditCardSetting.SendRequestToTestAccount == true)
            {
                payment.CreditInfo.ErrorMessage = "ERROR: The GovPayNet payment provider depends on setting the endpoint to a test/live account.  Set CreditCardProviderUseTestAccount to False. ";
                payment.Status = "ERROR";
                return;

            }
                                    
                        
            var govPayResponse = string.Empty;
            // Any exception from building, sending or reading becomes an ERROR status with the
            // exception text. Nothing is rethrown to the caller.
            try
            {
                // load up our published XML
                LoadXml(InsertBogusLocationPaymentInformation(GetPaymentRequestXml()));

                // replace values for the transaction amount and card information etc.
                SetPaymentValues(payment);

                //log what we are asking the vendor
                TraceLogging.LogInfo(string.Format("GovPayNet REQUEST - Name=[{0}] Order/Receipt=[{1}] Amount=[{2}]", payment.CreditInfo.LastName,
                                                                                                    payment.ReceiptNumberForCreditCardProvider,
                                                                                                    payment.PaymentAmount.GetValueOrDefault().ToString()));

                //prepare to send the customer to check out
                WebRequest request = null;
                // EndPoint, Username and Password come from SetupSettings. That method must have
                // run first, or creditCardSetting is null and the check above throws.
                request = WebRequest.Create(creditCardSetting.EndPoint);
                request.Method = "POST";
                request.ContentType = "text/xml";
                request.Credentials = new NetworkCredential(creditCardSetting.Username, creditCardSetting.Password);


                //checkout and give the vendor our XML for processing
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // The whole document, SOAP envelope included, is posted as text/xml.
                    streamWriter.WriteLine(xDocument.ToString());
                    streamWriter.Close();
                }

                //wait for the reply
                using (var webResponse = request.GetResponse())
                using (var stream = webResponse.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    govPayResponse = streamReader.ReadToEnd();
                }

                //process the results.
                var governmentCode = GetGovPayResponseCode(govPayResponse);
                // Only the exact code PAY-0 counts as success. Any other value, including the
                // "Could not locate code" fallback, takes the error path.
                if (governmentCode == "PAY-0")  //we got a good code from GPN
                {
                    var referenceId = GetGovPayReferenceNumber(govPayResponse);
                    var cardAuthCode = GetGovPayCardAuthCode(govPayResponse);
                    payment.Status = "SUCCESS";
                    payment.AuthorizationCode = cardAuthCode;
                    // The gateway reference id is appended to the existing reference number under
                    // the label AuthCode. The card authorization code goes into AuthorizationCode
                    // instead.
                    payment.ReferenceNumber = payment.ReferenceNumber + "  AuthCode=" + referenceId; 
                }
                else  //we got a bad code
                {
                    // The raw response body is included so the gateway's own text is kept. The
                    // final block then shortens it to 255 characters, so the code at the end may
                    // be cut off.
                    payment.CreditInfo.ErrorMessage = "ERROR: " + govPayResponse + " - " + governmentCode;
                    payment.Status = "ERROR";
                }
            }
            catch (Exception ex)
            {
                {
                    payment.Status = "ERROR";
                    payment.CreditInfo.ErrorMessage = ex.Message;
                }
            }

            //limiting field lengths because this error is being returned the first piece of a stringy blob
            //for debugging 
            if (!string.IsNullOrWhiteSpace(payment.CreditInfo.ErrorMessage) || payment.Status != "SUCCESS")
            {
                // A failed payment must never keep an authorization code.
                payment.AuthorizationCode = null;  //on any error, set to null (examples so far: text was to long, etc) 
                // Slashes and braces become spaces before the message is stored and logged.
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Replace(@"/", " ")
                                                                                  .Replace("{", " ")
                                                                                  .Replace("}", " ");

                //in an attempt to deal with very long strings, we can only put 255 chars in there. 
                payment.CreditInfo.ErrorMessage = payment.CreditInfo.ErrorMessage.Truncate(255);
               

                //log the answer we finally gave back to the world
                TraceLogging.LogInfo(string.Format("GovPayNet FINALLY ERROR - {0} ", payment.CreditInfo.ErrorMessage)); 
            }
            else
            {
                //log the answer we finally gave back to the world
                TraceLogging.LogInfo(string.Format("GovPayNet FINALLY SUCCESS- {0} ", payment.ReceiptNumberForCreditCardProvider));
            }
        }

        /// <summary>
        /// Update all the convenient XML values for this particular transaction.
        /// </summary>
        private void SetPaymentValues(ReceiptPayment payment)
        {
            // PaymentAmount is nullable; with no value it formats as an empty string, which is
            // what gets sent.
            SetValue(csPaymentTypes, "amount", payment.PaymentAmount.ToString());
            SetValue(csPaymentTypes, "amountId", "1");

            //go ahead and put in the demographic information
            SetValue(csPaymentTypes, "first", payment.CreditInfo.FirstName);
            SetValue(csPaymentTypes, "last", payment.CreditInfo.LastName);
            SetValue(csPaymentTypes, "street", payment.CreditInfo.Address);
            SetValue(csPaymentTypes, "city", payment.CreditInfo.City);
            SetValue(csPaymentTypes, "zip", payment.CreditInfo.ZipCode);
            SetValue(csPaymentTypes, "state", payment.CreditInfo.State);

            //we must map to the vendor's card type codes
            var cardType = string.Empty;
            // Card types other than these four leave the type element empty, and the request is
            // still sent.
            switch (payment.CreditInfo.CardType)
            {
                case "MASTERCARD":
                    cardType = "MC";
                    break;
                case "DISCOVER":
                    cardType = "DI";
                    break;
                case "AMEX":
                    cardType = "AX";
                    break;
                case "VISA":
                    cardType = "VI";
                    break;
            }

            SetValue(csPaymentTypes, "type", cardType);
            SetValue(csPaymentTypes, "number", payment.CreditInfo.CardNumber);
            SetValue(csPaymentTypes, "securityCode", payment.CreditInfo.CVV);
            // Month and year are left-padded and cut to their last two digits to form MMYY. For
            // example, month "3" and year "2027" give "0327".
            SetValue(csPaymentTypes, "expiration", string.Format("{0}{1}", StringExtensions.Right("00" + payment.CreditInfo.ExpirationMonth, 2), (StringExtensions.Right("00" + payment.CreditInfo.ExpirationYear, 2))));

            //for the phone number, we have to strip out the noise because the data arrives in the format that was on screen.
            var stripChars = payment.CreditInfo.PhoneNumber.Replace(" ", "")
                                                           .Replace("(", "")
                                                           .Replace(")", "")
                                                           .Replace("-", "")
                                                           .Replace(".", "");
            // Only a 10-digit result is split. Anything else leaves all three phone elements
            // empty. For example, "(555) 123-4567" becomes "5551234567", which splits into 555,
            // 123 and 4567.
            if (stripChars.Length == 10)
            {
                SetValue(csPaymentTypes, "areaCode", stripChars.Substring(0, 3));
                SetValue(csPaymentTypes, "prefix", stripChars.Substring(3, 3));
                SetValue(csPaymentTypes, "suffix", stripChars.Substring(6));
            }
        }


        /// <summary>
        ///     Small helper to read in xml, and hand back the GovPayNet response code,
        ///     if one can be found.
        /// </summary>
        /// <param name="GovPayResponse">Response from vendor XML</param>
        /// <returns></returns>
        private string GetGovPayResponseCode(string GovPayResponse)
        {
            // This fallback is returned only for an empty or whitespace response.
            var result = "Could not locate code";

            if (string.IsNullOrWhiteSpace(GovPayResponse))
            {
                return result;
            }
            else
            {
                //ns2:code
                var startLookFor = GovPayResponse.LastIndexOf("<ns2:code>") + "<ns2:code>".Length;
                GovPayResponse = GovPayResponse.Substring(startLookFor);

                //should look like
                //09122400921</ns2:code>

                var endLookFor = GovPayResponse.LastIndexOf("</ns2:code>");
                result = GovPayResponse.Substring(0, endLookFor).Trim();

                return result;
            }
        }

        /// <summary>
        ///     Small helper to read in xml, and hand back the GovPayNet reference number,
        ///     if one can be found.
        /// </summary>
        /// <param name="GovPayResponse">Response from vendor XML</param>
        /// <returns></returns>
        private string GetGovPayReferenceNumber(string GovPayResponse)
        {
            var result = "Could not locate reference number";

            if (string.IsNullOrWhiteSpace(GovPayResponse))
            {
                return result;
            }
            else
            {
                //ns2:transactionReferenceId
                var startIndex = GovPayResponse.LastIndexOf("<ns2:transactionReferenceId>");
                if (startIndex < 0)
                {
                    return result;
                }
                var startLookFor = startIndex + "<ns2:transactionReferenceId>".Length;
                GovPayResponse = GovPayResponse.Substring(startLookFor);

                //should look like
                //09122400921</ns2:transactionReferenceId>

                var endLookFor = GovPayResponse.LastIndexOf("</ns2:transactionReferenceId>");
                result = GovPayResponse.Substring(0, endLookFor).Trim();

                return result;
            }
        }

        /// <summary>
        ///     Small helper to read in xml, and hand back the GovPayNet card authorization code,
        ///     if one can be found.
        /// </summary>
        /// <param name="GovPayResponse">Response from vendor XML</param>
        /// <returns></returns>
        private string GetGovPayCardAuthCode(string GovPayResponse)
        {
            var result = "Could not locate card auth code";

            if (string.IsNullOrWhiteSpace(GovPayResponse))
            {
                return result;
            }
            else
            {
                //ns2:cardAuthCode
                var startIndex = GovPayResponse.LastIndexOf("<ns2:cardAuthCode>");
                if (startIndex < 0)
                {
                    return result;
                }
                var startLookFor = startIndex + "<ns2:cardAuthCode>".Length;
                GovPayResponse = GovPayResponse.Substring(startLookFor);

                var endLookFor = GovPayResponse.LastIndexOf("</ns2:cardAuthCode>");
                result = GovPayResponse.Substring(0, endLookFor).Trim();

                return result;
            }
        }

        /// <summary>
        ///     Assigns settings to the provider.
        /// </summary>
        /// <param name="settings"></param>
        public void SetupSettings(CreditCardProviderSetting settings)
        {
            this.creditCardSetting = settings;
        }
    }
}
