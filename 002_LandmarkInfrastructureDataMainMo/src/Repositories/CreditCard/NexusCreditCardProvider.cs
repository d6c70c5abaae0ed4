/*
 * Charges a receipt payment through a remote JSON payment service, by card when the card number
 * maps to a card name and otherwise by bank account (ACH). SetupSettings must run first, since
 * ProcessPayment reads the endpoint, credentials and sandbox flag from the stored settings.
 * ProcessPayment fills the shared AdditionalInfo field and passes it to PopulateCreditCard or
 * PopulateECheck to build the request body, posts it, and reads the reply's ResponseCode. It
 * records the result on the payment itself as Status, AuthorizationCode, ReferenceNumber and
 * CreditInfo.ErrorMessage rather than returning or throwing. The remaining interface members are
 * fixed replies: no fee lookup, no tokens, no voids and no payment URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using PayGuardian;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    public class NexusCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// Null until SetupSettings runs; a ProcessPayment call before then throws inside its outer
        /// try and leaves the payment in ERROR.
        /// </summary>
        private CreditCardProviderSetting _setting { get; set; }
        /// <summary>
        /// One instance is reused by every ProcessPayment call on this provider, and each call
        /// overwrites both of its values before building a request.
        /// </summary>
        private AdditionalInfo additionalInfo = new AdditionalInfo();
       
        public NexusCreditCardProvider()
        {
            
        }
        public void SetupSettings(Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

        /// <summary>
        /// Returns -1 whatever card number or amount is passed.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return -1M;
        }
        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }
        public string VoidPaymentWithVendor(Domain.MainModule.Entities.ReceiptPayment payment)
        {
            return "NotSupported";
          
        }
        public void GetTokenFromProvider(Domain.MainModule.Entities.ReceiptPayment payment, Domain.MainModule.Entities.Receipt receipt, Domain.MainModule.Entities.Order order)
        {
        }
         public void PayProviderWithToken(Domain.MainModule.Entities.ReceiptPayment payment, Domain.MainModule.Entities.Receipt receipt, Domain.MainModule.Entities.Order order)
         {
             //nothing to be done
         }

        /// <summary>
        /// Blocks on each async call with .Result, so the caller waits up to the 6m30s client
        /// timeout for the service to reply.
        /// </summary>
        public void ProcessPayment(Domain.MainModule.Entities.ReceiptPayment payment, Domain.MainModule.Entities.Receipt receipt, Domain.MainModule.Entities.Order order)
        {
            string _strRawOutput=String.Empty;
            try
             {

                 //processing begins
                 string url = _setting.EndPoint;
                 // ORs TLS 1.1 and 1.2 into the process-wide ServicePointManager setting, so the
                 // change also reaches other connections made by this process and keeps any
                 // protocols already enabled.
                 System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                 HttpClient client = new HttpClient();
                 client.BaseAddress = new Uri(url);
                 client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                 HttpRequestMessage message = new HttpRequestMessage();
                 client.Timeout = new TimeSpan(hours: 0, minutes: 6, seconds: 30);
                 // The bool is stored as its text ("True" or "False"), which Convert.ToBoolean in
                 // the populate methods turns back into a bool.
                 additionalInfo.UseSandbox = _setting.SendRequestToTestAccount.ToString();
                 // A blank comment is replaced with "Landmark" on the payment itself, and that
                 // value is sent to the service as InitiatedBy.
                 if (String.IsNullOrWhiteSpace(payment.CreditInfo.FreeFormComments))
                 {
                     payment.CreditInfo.FreeFormComments = "Landmark";
                 }
                    
                 additionalInfo.FreeFormComments = payment.CreditInfo.FreeFormComments;
                  TraceLogging.LogInfo(String.Format("NEXUS REQUEST - Name=[{0}] Order/Receipt=[{1}] Amount=[{2}]", payment.CreditInfo.LastName, payment.ReceiptNumberForCreditCardProvider, payment.PaymentAmount.GetValueOrDefault().ToString()));

                    HttpResponseMessage response = null;
                    // A non-empty card name from the card number picks the card endpoint; an empty
                    // one sends the payment as ACH to a separate endpoint with a different body.
                    if (payment.CreditInfo.CCNumberToName(payment.CreditInfo.CardNumber) != string.Empty)
                    {
                        CCPayment p = PopulateCreditCard(payment, additionalInfo);
                        response = client.PostAsJsonAsync("api/CCPayments", p).Result;
                    }
                    else//ACH
                    {
                        ACHPayment p = PopulateECheck(payment, additionalInfo);
                        response =client.PostAsJsonAsync("api/ACHPayments", p).Result;   
                    }        
                    
                    // Reads the body as a generic object and serializes it back to JSON text, so
                    // the parsing below and the error messages work from one string.
                    var res = response.Content.ReadAsAsync<object>().Result;
                    _strRawOutput = JsonConvert.SerializeObject(res);                    
                    TraceLogging.LogInfo(String.Format("NEXUS RESPONSE - {0}", _strRawOutput.NullSafeTrim().Truncate(80)));
                    string outcome = string.Empty;
                    string result = string.Empty;
                    string message1 = string.Empty;
                 try
                    {
                        // JObject.Parse throws if the reply is not a JSON object, for example an
                        // array; the catch below then appends that exception's message and outcome
                        // stays empty, so the payment fails.
                        dynamic deserializedProduct = JObject.Parse(_strRawOutput);                        
                        // A reply without ResponseCode is a decline ("D"), and the whole raw reply
                        // becomes the error text.
                        if (deserializedProduct.ResponseCode == null)
                        {
                            message1 = _strRawOutput;
                            outcome = "D";
                        }
                        else
                        {
                            outcome = deserializedProduct.ResponseCode.ToString().ToUpper();
                        }
                        // "P" is treated as approved, so it goes through the same ConfirmationId
                        // handling as "A".
                        if (outcome == "P")
                        {
                            outcome = "A";
                            TraceLogging.LogInfo("INFO: This payment was already made in the last 7 days.  Same account, referenece number, cc and amount.  It will be treated as authorizated");
                        }
                        if (outcome == "A")
                        {
                            result = deserializedProduct.ConfirmationId.ToString();
                        }
                        else if (deserializedProduct.ErrorMessage != null)
                        {
                            message1 = deserializedProduct.ErrorMessage.ToString();
                        }
                    }
                 catch (Exception ex)
                 {
                     message1 += ex.Message;
                 }
                 if (outcome == "A")
                 {
                     payment.Status = "SUCCESS";                            
                     //ConfirmationId contains the Order# from the vendor
                     payment.AuthorizationCode = result;
                     // The confirmation id is appended to whatever ReferenceNumber the payment
                     // already has, then NullSafeTrim is applied to the result.
                     payment.ReferenceNumber += payment.AuthorizationCode;
                     payment.ReferenceNumber=payment.ReferenceNumber.NullSafeTrim();
                 }
                 else
                 {
                     payment.CreditInfo.ErrorMessage = message1;
                     // Every failed path leaves a non-empty ErrorMessage, so the final check below
                     // always sees text.
                     if (String.IsNullOrWhiteSpace(payment.CreditInfo.ErrorMessage))
                     {
                         payment.CreditInfo.ErrorMessage = " Payment failed.  No error message returned.";
                     }
                     payment.Status = "ERROR";
                    
                 }
             }
            catch(Exception ex)
            {                 
                 // Network, timeout, missing-settings and similar failures arrive here and mark
                 // the payment as ERROR with the exception text.
                 payment.CreditInfo.ErrorMessage = "ERROR: " + ex.Message;
                 payment.Status = "ERROR";
             }
             finally
             {

             }
            // This also checks ErrorMessage, so a payment that arrives with ErrorMessage text
            // already set ends up here even when its status is SUCCESS, and its AuthorizationCode
            // is cleared.
            if (!String.IsNullOrWhiteSpace(payment.CreditInfo.ErrorMessage) || payment.Status != "SUCCESS")
            {
                //Error Happened
                payment.AuthorizationCode = null;
                // Slashes and braces, such as those in a raw JSON reply used as the message, are
                // replaced by spaces in the stored message.
                payment.CreditInfo.ErrorMessage=payment.CreditInfo.ErrorMessage.Replace("/", " ").Replace("{", " ").Replace("}", " ");
                string z = payment.CreditInfo.ErrorMessage.Truncate(255);
                TraceLogging.LogInfo(String.Format("NEXUS FINALLY ERROR - {0} ", payment.CreditInfo.ErrorMessage));
            }
            else
            {
                //success
                TraceLogging.LogInfo(String.Format("NEXUS FINALLY SUCCESS- {0} ", payment.ReceiptNumberForCreditCardProvider));
            }
        }
        /// <summary>
        /// Builds the card request from the settings and the payment's CreditInfo; the totals are
        /// computed here and not by the service.
        /// </summary>
        private CCPayment PopulateCreditCard(Domain.MainModule.Entities.ReceiptPayment payment, AdditionalInfo additionalInfo)
        {
            CCPayment cc = new CCPayment();
            cc.UserName = _setting.Username;
            cc.Password = _setting.Password;
            // Relies on UseSandbox holding bool text; the empty string it starts with would make
            // Convert.ToBoolean throw, so ProcessPayment must set it first.
            cc.UseSandbox = Convert.ToBoolean(additionalInfo.UseSandbox);
            cc.ReferenceNumber = payment.ReceiptNumberForCreditCardProvider;
            cc.NameOnCard = string.Format("{0} {1}", payment.CreditInfo.FirstName, payment.CreditInfo.LastName);
            cc.FirstName = payment.CreditInfo.FirstName;
            cc.LastName = payment.CreditInfo.LastName;           
            cc.Amount=  string.Format(payment.PaymentAmount.GetValueOrDefault().ToString(), "###0.00");
            cc.CCNumber = payment.CreditInfo.CardNumber;
            // Month text followed by the year passed through Right(2): a month of "07" with a
            // result of "27" gives "0727".
            cc.ExpDate = String.Format("{0}{1}", payment.CreditInfo.ExpirationMonth, payment.CreditInfo.ExpirationYear.Right(2));
            cc.CVVNNumber = payment.CreditInfo.CVV;
            cc.Address = payment.CreditInfo.Address;
            cc.Zip = payment.CreditInfo.ZipCode;
            decimal outSideFeeRounded = payment.OutsideCreditCardFee.GetValueOrDefault();
            // Rounds the outside fee to cents, with midpoints going away from zero: 2.345 becomes
            // 2.35.
            outSideFeeRounded = Math.Round(outSideFeeRounded, 2, MidpointRounding.AwayFromZero);
            cc.ConvFee = outSideFeeRounded.ToString();  
            // Parses Amount back from text and adds the fee. An amount of 100 plus a fee of 2.35
            // gives a TotalAmount of "102.35".
            decimal totalAmount = Convert.ToDecimal(cc.Amount) + Convert.ToDecimal(cc.ConvFee);
            totalAmount = Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero);
            cc.TotalAmount = totalAmount.ToString();           
            cc.City = payment.CreditInfo.City;
            cc.State = payment.CreditInfo.State;
            // Uses the same card-name lookup that sent this payment down the card path, so it is
            // non-empty here.
            cc.CardType = payment.CreditInfo.CCNumberToName(payment.CreditInfo.CardNumber);             
            cc.InitiatedBy = additionalInfo.FreeFormComments;
            cc.HomePhone = payment.CreditInfo.PhoneNumber;
            cc.WorkPhone = string.Empty;
            cc.PendingTransactionTimeout = "7";             
            return cc;
        }
        /// <summary>
        /// Builds the ACH body with the same identity, address and amount fields as the card body,
        /// plus bank account fields and no card data.
        /// </summary>
        private ACHPayment PopulateECheck(Domain.MainModule.Entities.ReceiptPayment payment, AdditionalInfo additionalInfo)
        {            
            ACHPayment ach = new ACHPayment();
            ach.UserName = _setting.Username;
            ach.Password = _setting.Password;
            ach.UseSandbox = Convert.ToBoolean(additionalInfo.UseSandbox);
            ach.ReferenceNumber = payment.ReceiptNumberForCreditCardProvider;
            ach.Amount = string.Format(payment.PaymentAmount.GetValueOrDefault().ToString(), "###0.00");
            ach.Address = payment.CreditInfo.Address;
            ach.Zip = payment.CreditInfo.ZipCode;
            // The ACH body never carries a fee.
            ach.ConvFee = "0.00";  
            // TotalAmount is Amount with scale two because decimal addition keeps the larger
            // scale: "50.5" plus 0.00 gives "50.50".
            ach.TotalAmount = (Convert.ToDecimal(ach.Amount) + Convert.ToDecimal(ach.ConvFee)).ToString();                       
            ach.FirstName = payment.CreditInfo.FirstName;
            ach.LastName = payment.CreditInfo.LastName;
            ach.City = payment.CreditInfo.City;
            ach.State = payment.CreditInfo.State;            
            ach.InitiatedBy = additionalInfo.FreeFormComments;
            ach.HomePhone = payment.CreditInfo.PhoneNumber;
            ach.WorkPhone = string.Empty;
            //checking or savings, so long as one of these words is present
            ach.AccountType = payment.CreditInfo.AccountTypeCheckingOrSavings;
            //routing number
            ach.RoutingNumber = payment.CreditInfo.ABARoutingNumber;
            ach.AccountNumber = payment.CreditInfo.AccountNumber;
            ach.AccountHolderName = payment.CreditInfo.AccountHolder;
            ach.PendingTransactionTimeout = "7";
            return ach;

        }
        /// <summary>
        /// Carries values between ProcessPayment and the populate methods; both start as empty
        /// strings.
        /// </summary>
        class AdditionalInfo
        {
            public AdditionalInfo()
            {
                UseSandbox = FreeFormComments = String.Empty;
            }
            public string UseSandbox { get; set; }
            public string FreeFormComments { get; set; }

        }
        /// <summary>
        /// Card request body serialized as JSON by PostAsJsonAsync, so its property names become
        /// the JSON field names the card endpoint receives.
        /// </summary>
        class CCPayment
        {
            public string UserName { get; set; }
            public string Password { get; set; }
            public bool UseSandbox { get; set; }
            public string ReferenceNumber { get; set; }
            public string NameOnCard { get; set; }
            public string Amount { get; set; }
            public string CCNumber { get; set; }
            public string ExpDate { get; set; }
            public string CVVNNumber { get; set; }
            public string Address { get; set; }
            public string Zip { get; set; }
            public string ConvFee { get; set; }
            public string TotalAmount { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string CardType { get; set; }
            public string InitiatedBy { get; set; }
            public string HomePhone { get; set; }
            public string WorkPhone { get; set; }
            public string PendingTransactionTimeout { get; set; }

            public CCPayment()
            {

            }
        }
        /// <summary>
        /// ACH request body serialized as JSON the same way, so renaming a property changes the
        /// field sent to the ACH endpoint.
        /// </summary>
        class ACHPayment
        {
            public string UserName { get; set; }
            public string Password { get; set; }
            public bool UseSandbox { get; set; }
            public string ReferenceNumber { get; set; }
            public string Amount { get; set; }           
            public string Address { get; set; }
            public string Zip { get; set; }
            public string ConvFee { get; set; }
            public string TotalAmount { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string City { get; set; }
            public string State { get; set; }            
            public string InitiatedBy { get; set; }
            public string HomePhone { get; set; }
            public string WorkPhone { get; set; }
            public string AccountType { get; set; }//checking or saving
            public string RoutingNumber { get; set; }
            public string AccountNumber { get; set; }
            public string AccountHolderName { get; set; }
            public string PendingTransactionTimeout { get; set; }
            public ACHPayment()
            {

            }
        }
      

        /// <summary>
        /// Returns an empty string whatever its arguments are.
        /// </summary>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        /// <summary>
        /// Ignores the repository it is given.
        /// </summary>
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
            
        }
    }
}
