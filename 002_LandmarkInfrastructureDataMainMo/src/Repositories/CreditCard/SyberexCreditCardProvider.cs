/*
 * Charges a card payment through a REST payment service with four POST calls in sequence to the
 * configured EMV endpoint. It first gets an access token for the payment's terminal ID, then takes
 * the first item offered for that token, which supplies the item key and instance ID. It then
 * fetches a fee for the amount and finally posts the payment. ProcessPayment drives this sequence
 * and writes the outcome back onto the ReceiptPayment, catching every exception so that a failure
 * shows up as Status "ERROR" rather than a throw. Settings used by all four calls come from
 * SetupSettings, which must run first; the remaining provider members return fixed values.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Collections.Generic;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using RestSharp;


namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    public class SyberexCreditCardProvider : Landmark.Domain.MainModule.ICreditCardProvider
    {
        /// <summary>
        /// Endpoint, credentials and terminal map read by every request. It stays null until
        /// SetupSettings runs, and the helpers dereference it inside ProcessPayment's try block, so
        /// an unset value ends as an ERROR status.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardProviderSetting _setting { get; set; }

        #region Boilerplate provider routines
        /// <summary>
        /// Returns decimal.MinValue whatever the inputs; the fee actually recorded comes from
        /// GetFee during ProcessPayment.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;
        }

        /// <summary>
        /// Always empty, so this provider offers no redirect URL.
        /// </summary>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // Not supported
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
            // Not supported
        }

        #endregion


        #region Supporting Methods

        /// <summary>
        /// The token returned here is sent in an "access_token" header, not an Authorization
        /// header, by GetItems, GetFee and PostPayment.
        /// </summary>
        private string GetToken(string termID)
        {
            var client = new RestClient(_setting.EMVEndpoint);

            var request = new RestRequest("oauth/access-token", Method.POST);
            request.AddJsonBody(new
            {
                username = _setting.EMVUsername,
                password = _setting.EMVPassword,
                deviceId = termID
            });

            var response = client.Execute<Dictionary<string, string>>(request);
            // A non-OK HTTP status throws here only when the body lacks a "status" key. A body
            // that has one is judged by the approval check below instead.
            if (response.StatusCode != HttpStatusCode.OK && response.Data?.ContainsKey("status") != true)
                throw new CommunicationException(string.Format("{0} - {1} - {2}{3}{4}", response.ResponseStatus, response.StatusCode, response.StatusDescription, Environment.NewLine, response.ErrorMessage));
            if (response.Data == null)
                throw new CommunicationException("No response.");
            // A missing "status" key is accepted; only a present value other than exactly
            // "approved" is rejected.
            if (response.Data.ContainsKey("status") && response.Data["status"] != "approved")
                throw new CommunicationException("Token not approved.");
            if (!response.Data.ContainsKey("access_token"))
                throw new CommunicationException("No token received.");

            return response.Data["access_token"];
        }

        /// <summary>
        /// Returns only the first item the service lists for the token; its itemKey and instanceId
        /// feed PostPayment. The POST carries no body.
        /// </summary>
        private PaymentRequestItem GetItems(string token)
        {
            var client = new RestClient(_setting.EMVEndpoint);

            var request = new RestRequest("pos/items", Method.POST);
            request.AddHeader("access_token", token);
            request.AddHeader("Content-Type", "application/json");

            var response = client.Execute<PaymentRequest>(request);
            // A non-OK status that still deserialized a body falls through to the item checks, so
            // such a reply is used if it lists items.
            if (response.StatusCode != HttpStatusCode.OK && response.Data == null)
                throw new CommunicationException(string.Format("{0} - {1} - {2}{3}{4}", response.ResponseStatus, response.StatusCode, response.StatusDescription, Environment.NewLine, response.ErrorMessage));
            if (response.Data == null)
                throw new CommunicationException("No response.");
            // The null-conditional comparison makes both a null list and an empty list fail.
            if (!(response.Data.items?.Count > 0))
                throw new CommunicationException("No items received.");

            return response.Data.items[0];
        }

        /// <summary>
        /// Reads the fee as the amount of the first returned item, reusing the PaymentRequest shape
        /// for the reply. Every non-OK status ends in an exception: the detailed message when a
        /// body came back, "No response." otherwise.
        /// </summary>
        private decimal GetFee(string token, decimal amount)
        {
            var client = new RestClient(_setting.EMVEndpoint);

            var request = new RestRequest("pos/fee", Method.POST);
            request.AddHeader("access_token", token);
            request.AddJsonBody(new 
            {
                amount = amount
            });

            var response = client.Execute<PaymentRequest>(request);
            if (response.StatusCode != HttpStatusCode.OK && response.Data != null)
                throw new CommunicationException(string.Format("{0} - {1} - {2}{3}{4}", response.ResponseStatus, response.StatusCode, response.StatusDescription, Environment.NewLine, response.ErrorMessage));
            if (response.Data == null)
                throw new CommunicationException("No response.");
            if (!(response.Data.items?.Count > 0))
                throw new CommunicationException("No fees received.");

            return response.Data.items[0].amount;
        }

        /// <summary>
        /// Replaces the service's item key with a per-terminal one when the payment's TermID
        /// matches an EMVMAP entry's ListValue, ignoring case and surrounding spaces. For example,
        /// TermID " T1 " with an entry of ListValue "t1", Id 4 and Description " K9 " gives "K9".
        /// An entry with Id 0 or a blank Description leaves itemKey unchanged.
        /// </summary>
        private string MAPItemKey(ReceiptPayment payment, string itemKey)
        {
            var termid = "";
            if (payment != null && payment.CreditInfo != null)
                termid = payment.CreditInfo.TermID;

            if (!termid.IsEmpty() && _setting != null && _setting.EMVMAP != null && _setting.EMVMAP.Count > 0)
            {
                var emvMapping = _setting.EMVMAP.FirstOrDefault(t => t.ListValue.NullSafeTrimToLower() == termid.NullSafeTrimToLower());
                if (emvMapping != null && emvMapping.Id != 0 && !emvMapping.Description.IsEmpty())
                    return emvMapping.Description.NullSafeTrim();
            }

            return itemKey;
        }

        /// <summary>
        /// Returns true only when the payment's type, found by id in FeeCalculation.PaymentTypes,
        /// has a description containing "manual" after trimming and lower-casing. A missing list, a
        /// null payment, a type id of 0 or no match all give false, so the nullable result is never
        /// null.
        /// </summary>
        private bool? IsManualCreditCardEntry(ReceiptPayment payment)
        {
            if (FeeCalculation.PaymentTypes == null || FeeCalculation.PaymentTypes.Count == 0 || payment == null || payment.PaymentTypeId.GetValueOrDefault() == 0)
                return false;
            var p = FeeCalculation.PaymentTypes.FirstOrDefault(t => t.Id == payment.PaymentTypeId.GetValueOrDefault());
            if (p == null || p.Id != payment.PaymentTypeId.GetValueOrDefault())
                return false;
            if (p.Description.NullSafeTrimToLower().Contains("manual"))
                return true;
            return false;
        }

        /// <summary>
        /// Same lookup as IsManualCreditCardEntry but tests for "bypass"; a description containing
        /// both words sets both request flags.
        /// </summary>
        private bool? ByPassCreditCardPin(ReceiptPayment payment)
        {
            if (FeeCalculation.PaymentTypes == null || FeeCalculation.PaymentTypes.Count == 0 || payment == null || payment.PaymentTypeId.GetValueOrDefault() == 0)
                return false;
            var p = FeeCalculation.PaymentTypes.FirstOrDefault(t => t.Id == payment.PaymentTypeId.GetValueOrDefault());
            if (p == null || p.Id != payment.PaymentTypeId.GetValueOrDefault())
                return false;
            if (p.Description.NullSafeTrimToLower().Contains("bypass"))
                return true;
            return false;
        }

        /// <summary>
        /// Sends a single item carrying the amount, the instance ID and the terminal-mapped item
        /// key, together with the two entry flags and the logged-in user as cashier. The payment
        /// must be non-null here, because the cashier fields read it directly.
        /// </summary>
        private PaymentResponse PostPayment(string token, string itemKey, string instanceId, decimal amount, ReceiptPayment payment)
        {
            var manual = IsManualCreditCardEntry(payment);
            var bypass = ByPassCreditCardPin(payment);

            var client = new RestClient(_setting.EMVEndpoint);

            var request = new RestRequest("pos/payment", Method.POST);
            request.AddHeader("access_token", token);
            request.AddJsonBody(new PaymentRequest
            {
                manualKeyEntry = manual,
                bypassPin = bypass,
                items = new List<PaymentRequestItem>
                {
                    new PaymentRequestItem
                    {
                        amount = amount,
                        instanceId = instanceId,
                        itemKey = MAPItemKey(payment, itemKey)
                    }
                },
                cashier = new Cashier
                {
                    cashierID = payment.LoggedInUserID.ToString(),
                    firstName = payment.LoggedInUserFirstName,
                    lastName = payment.LoggedInUserLastName,
                },
                applicationInfo = new ApplicationInfo
                {
                    name = "Landmark"
                }
            });

            //Without this, 100% of transaction will take 2 minutes
            client.ConfigureWebRequest(r =>
            {
                // With Expect100Continue off, the body is sent at once instead of after waiting
                // for the server's 100 Continue reply. KeepAlive off closes the connection after
                // each response.
                r.ServicePoint.Expect100Continue = false;
                r.KeepAlive = false;
            });

            var response = client.Execute<PaymentResponse>(request);

            // A reply with OK status and a body is returned whatever its result, so ProcessPayment
            // can record a decline. A non-OK status throws unless the body says "Success".
            if (response.StatusCode != HttpStatusCode.OK && response.Data?.result != "Success")
                throw new CommunicationException(string.Format("{0} - {1} - {2}{3}{4}", response.ResponseStatus, response.StatusCode, response.StatusDescription, Environment.NewLine, response.ErrorMessage));
            if (response.Data == null)
                throw new CommunicationException("No response.");

            return response.Data;
        }

        #endregion

        #region Main Method

        public void ProcessPayment(ReceiptPayment payment, Receipt receipt, Order order)
        {
            try
            {
                // ServicePointManager is process-wide, so this restricts every later connection in
                // the process to TLS 1.2.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                TraceLogging.LogInfo(string.Format("SYBEREX BEGIN - Name=[{0}] Order=[{1}] Amount=[{2}]", payment.CreditInfo.LastName, payment.ReceiptNumberForCreditCardProvider, payment.PaymentAmount.GetValueOrDefault().ToString()));

                // The order is fixed: every later call needs the token, and the payment needs the
                // item's key and instance ID.
                var token = GetToken(payment.CreditInfo.TermID);
                var item = GetItems(token);

                // The fee is stored before the payment is posted, so it stays on the payment even
                // when the post fails or is declined.
                payment.OutsideCreditCardFee = GetFee(token, payment.PaymentAmount.GetValueOrDefault());

                var response = PostPayment(token, item.itemKey, item.instanceId, payment.PaymentAmount.GetValueOrDefault(), payment);

                // Only the exact, case-sensitive "Success" counts as approval.
                if (response.result == "Success")
                {
                    payment.Status = "SUCCESS";
                    payment.AuthorizationCode = response.orderId;
                    // With orderId "555" and ReferenceNumber "R1", this gives PaymentToken "c555"
                    // and ReferenceNumber "R1  AuthCode= 555". A null ReferenceNumber concatenates
                    // as empty.
                    payment.PaymentToken = "c" + response.orderId;
                    payment.ReferenceNumber = payment.ReferenceNumber + "  AuthCode= " + response.orderId;

                    TraceLogging.LogInfo(string.Format("SYBEREX ACCEPT - {0} ", payment.AuthorizationCode));
                }
                else
                {
                    payment.CreditInfo.ErrorMessage = "ERROR: " + response.description;
                    payment.Status = "ERROR";

                    TraceLogging.LogInfo(string.Format("SYBEREX DECLINE - {0} ", payment.CreditInfo.ErrorMessage));

                }
            }
            catch (Exception ex)
            {
                // Concatenating the exception uses its ToString, so the message holds the type,
                // text and stack trace of whatever failed, including the CommunicationExceptions
                // thrown by the helpers.
                payment.CreditInfo.ErrorMessage = "ERROR: " + ex;
                payment.Status = "ERROR";
            }

            if (payment.Status == "SUCCESS" && string.IsNullOrWhiteSpace(payment.AuthorizationCode))//success must have AuthCode
            {
                payment.Status = "ERROR";
                // ErrorMessage is not cleared on the success path, so this text is appended to
                // whatever it already held.
                payment.CreditInfo.ErrorMessage += "Error: SYBEREX did not return a reference number";//enough for InstaVerify to mark this as error, but no auth code to void
            }

            TraceLogging.LogInfo(string.Format("SYBEREX END Status={0} Order={1} Ref={2} Message={3}", payment.Status.NullSafeTrim(), payment.ReceiptNumberForCreditCardProvider, payment.ReferenceNumber.NullSafeTrim(), payment.CreditInfo.ErrorMessage.NullSafeTrim()));
        }

        #endregion

        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            // Always null, so this provider performs no vendor-side void.
            return null;
        }

        /// <summary>
        /// Must be called before ProcessPayment, since every request reads its endpoint and
        /// credentials from here.
        /// </summary>
        public void SetupSettings(Landmark.Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

        public bool VendorSupportsTokensForPayments()
        {
            // False, consistent with the token methods above doing nothing.
            return false;
        }

        /// <summary>
        /// The repository is ignored; nothing in this provider stores payments.
        /// </summary>
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
        }

        /// <summary>
        /// Body of the pos/payment request, and also the shape into which pos/items and pos/fee
        /// replies are read. The lower-case property names match the JSON field names.
        /// </summary>
        public class PaymentRequest
        {
            public bool? manualKeyEntry { get; set; }
            public bool? bypassPin { get; set; }
            public List<PaymentRequestItem> items { get; set; }
            public Cashier cashier { get; set; }
            public ApplicationInfo applicationInfo { get; set; }
        }
        public class PaymentRequestItem
        {
            public decimal amount { get; set; }
            public string instanceId { get; set; }
            public string itemKey { get; set; }
        }
        /// <summary>
        /// A result of "Success" marks approval, orderId becomes the authorization code and token,
        /// and description becomes the decline message.
        /// </summary>
        public class PaymentResponse
        {
            public string result { get; set; }
            public string orderId { get; set; }
            public string description { get; set; }
            public decimal amount { get; set; }
        }
        public class Cashier
        {
            public string cashierID { get; set; }
            public string firstName { get; set; }
            public string lastName { get; set; }
        }
        public class ApplicationInfo
        {
            public string name { get; set; }
        }
    }
}
