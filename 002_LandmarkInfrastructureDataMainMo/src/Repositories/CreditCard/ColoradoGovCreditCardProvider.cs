/*
 * Implements ICreditCardProvider by sending one order to a CheckoutService3 web service client,
 * and declares plain request types for a separate payment API alongside it. SetupSettings must run
 * before ProcessPayment, which reads the endpoint, credentials and test-account flag from the
 * stored setting. ProcessPayment builds an OrderInfo, a service client and its credentials, then
 * checks the payment. Each helper adds exception text to one shared StringBuilder instead of
 * throwing. Any text in that builder stops the order from being sent and becomes the payment's
 * error message with status ERROR. The token, fee, URL and void operations return fixed values or
 * do nothing.
 */
using System;
using System.Data.Entity.SqlServer;
using System.Linq.Expressions;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using PayGuardian;


namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    /// <summary>
    /// The only state is the settings object, which stays null on a new instance until
    /// SetupSettings is called.
    /// </summary>
    public class ColoradoGovCreditCardProvider : ICreditCardProvider
    {
        /// <summary>
        /// The repository is ignored, and nothing in this provider reads or stores receipt
        /// payments.
        /// </summary>
        public void SetReceiptPaymentRepository(IReceiptPaymentRepository repository)
        {
        }

        /// <summary>
        /// Holds the endpoint, username, password and test-account flag that ProcessPayment reads.
        /// </summary>
        private CreditCardProviderSetting _setting { get; set; }

        public ColoradoGovCreditCardProvider()
        {
        }

        public void SetupSettings(CreditCardProviderSetting settings)
        {
            _setting = settings;
        }

        /// <summary>
        /// Returns an empty string, so callers get no redirect URL from this provider.
        /// </summary>
        public string GetPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            return "";
        }

        /// <summary>
        /// Returns decimal.MinValue without calling any vendor, so callers get no real fee from
        /// here.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            return decimal.MinValue;
        }

        /// <summary>
        /// This provider does not support tokens
        /// </summary>
        /// <returns></returns>
        public bool VendorSupportsTokensForPayments()
        {
            return false;
        }

        /// <summary>
        /// Tokenized payments are not supported
        /// </summary>
        /// <param name="payment"></param>
        /// <returns></returns>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            return "NotSupported";
        }
        /// <summary>
        /// Does nothing, matching VendorSupportsTokensForPayments returning false.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
            //no-op
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
            //no-op
        }

        /// <summary>
        /// Results come back only through the payment object. On failure CreditInfo.ErrorMessage
        /// gets the collected text and Status becomes ERROR. On success neither field is changed.
        /// </summary>
        public void ProcessPayment(ReceiptPayment landMarkPayment, Receipt landMarkReceipt, Order landMarkOrder)
        {
            // The test flag is rejected outright because the endpoint setting alone chooses a test
            // or live account. With the flag true, nothing is built or sent.
            if (_setting.SendRequestToTestAccount == true)
            {
                landMarkPayment.CreditInfo.ErrorMessage =
                    "ERROR: The ColoradoGovCreditCardProvider payment provider depends on setting CreidtCardProviderEndPoint  to direct to a test/live account.  Set CreditCardProviderUseTestAccount to False. ";
                landMarkPayment.Status = "ERROR";
            }
            else
            {
                StringBuilder errorMessages = new StringBuilder();

                string username = _setting.Username;
                string password = _setting.Password;
                string endPoint = _setting.EndPoint;

                string errorName = String.Empty;

                // The three setup calls run before validation, and each records its own
                // exceptions. If one fails it returns null, but its message already makes
                // errorMessages non-empty, so PopulateItems and ExcuteOrder never receive that
                // null.
                OrderInfo order = SetGetOrderInfo(ref errorMessages, landMarkPayment, landMarkReceipt, landMarkOrder);
                CheckoutService3 serv = SetCheckoutService3(ref errorMessages, endPoint);
                System.Net.NetworkCredential nc = SetNetworkCredential(ref errorMessages, serv, username, password);

                //  Land Mark Error Handling
                string fenrizaReceiptNumber = landMarkPayment.ReceiptNumberForCreditCardProvider;
                // A receipt number made only of whitespace counts as missing.
                if (String.IsNullOrWhiteSpace(fenrizaReceiptNumber))
                {
                    errorMessages.AppendLine("Error: FENRIZA Receipt Number is required.");
                }

                // Amounts under one cent fail. For example, 0.005 is rejected and 0.01 passes,
                // while zero and negative amounts also fail.
                double paymentAmount = Convert.ToDouble(landMarkPayment.PaymentAmount);
                if (paymentAmount < 0.01)
                {
                    errorMessages.AppendLine("The amount is invalid.");
                }
                // Items are added and the order is sent only when setup and validation recorded no
                // messages.
                if (errorMessages.Length == 0)
                {
                    PopulateItems(ref errorMessages, order, landMarkPayment, landMarkReceipt, landMarkOrder);
                    string returnData = ExcuteOrder(ref errorMessages, serv, order);
                }
                // This second check also picks up errors that PopulateItems or ExcuteOrder added
                // while sending.
                if (errorMessages.Length > 0)
                {
                    landMarkPayment.CreditInfo.ErrorMessage = errorMessages.ToString();
                    landMarkPayment.Status = "ERROR";
                }
            }
        }

        /// <summary>
        /// Returns the token from createOrder, or an empty string when errors already exist or the
        /// call throws.
        /// </summary>
        private string ExcuteOrder(ref StringBuilder errorMessages, CheckoutService3 serv, OrderInfo order)
        {
            string token = String.Empty;
            // Skips the remote call when PopulateItems has just recorded an error.
            if (errorMessages.Length > 0) return token;

            try
            {

                token = serv.createOrder(order);
                string response = "New order created with token: " + token;

            }
            catch (Exception ex)
            {
                // The token is still empty if createOrder itself threw, so the token line is
                // written only when the failure came after it was assigned.
                if (!String.IsNullOrWhiteSpace(token))
                {
                    errorMessages.AppendFormat("Token returned = [{0}]", token);
                }

                errorMessages.AppendLine(ex.ToString());
            }
            return token;
        }

        /// <summary>
        /// Replaces order.itemsInfo with one item at quantity 1 whose unit cost is the whole
        /// payment amount. For example, a 25.50 payment becomes one item with unitCost 25.50.
        /// </summary>
        private void PopulateItems(ref StringBuilder errorMessages, OrderInfo order, ReceiptPayment landMarkPayment, Receipt landMarkReceipt, Order landMarkOrder)
        {
            // add items to transaction
            ItemInfo[] itemList = new ItemInfo[1];
            try
            {
                ItemInfo item = new ItemInfo();
                item.sku = "test-fee"; // type of transaction
                item.description = "This is a test fee."; // type of transaction
                item.quantity = 1;
                item.unitCost = Convert.ToDecimal(landMarkPayment.PaymentAmount);

                itemList[0] = item;

                order.itemsInfo = itemList;
            }
            catch (Exception ex)
            {
                errorMessages.AppendLine(ex.ToString());
            }
        }

        /// <summary>
        /// Sets only applicationName, to the same value SetGetOrderInfo already assigns.
        /// </summary>
        private void PopulateOrder(ref StringBuilder errorMessages, OrderInfo order)
        {
            try
            {
                order.applicationName = "misc-checkout-transaction"; // type of transaction
            }
            catch (Exception ex)
            {
                errorMessages.AppendLine(ex.ToString());
            }

        }

        /// <summary>
        /// Instantiates, propagates and return an OrderInfo object.
        /// </summary>
        /// <param name="errorMessages"></param>
        /// <param name="landMarkPayment"></param>
        /// <param name="landMarkReceipt"></param>
        /// <param name="landMarkOrder"></param>
        /// <returns></returns>
        private OrderInfo SetGetOrderInfo(ref StringBuilder errorMessages, ReceiptPayment landMarkPayment, Receipt landMarkReceipt, Order landMarkOrder)
        {
            // If filling the order throws, the partly built object is dropped and null is
            // returned, with the exception text recorded.
            OrderInfo order = null;
            try
            {
                order = new OrderInfo();

                order.applicationName = "misc-checkout-transaction"; // always certain values for the application that is calling the service

                // the value of this field will depend on the uniqueness of the field values and the requirements of your application
                // using the Landmark Id from the receipt is a guess at this time
                order.localReferenceId = landMarkReceipt.Id.ToString();

                // The account holder sections are created empty. Only the recipient, marked as the
                // account holder, carries the name, zip code and phone from the card info.
                order.accountHolderInfo = new AccountHolderInfo();
                order.accountHolderInfo.accountInfo = new AccountInfo();
                order.accountHolderInfo.address = new Address();

                order.recipientInfo = new PersonInfo();
                order.recipientInfo.address = new Address();
                order.recipientInfo.address.address1 = "looks like some address is required";
                order.recipientInfo.address.address2 = String.Empty;
                order.recipientInfo.address.address3 = String.Empty;
                order.recipientInfo.address.city = "some city";
                order.recipientInfo.address.state = "some state";
                order.recipientInfo.address.zipCode = landMarkPayment.CreditInfo.ZipCode;
                order.recipientInfo.emailAddress = String.Empty;
                order.recipientInfo.firstName = landMarkPayment.CreditInfo.FirstName;
                order.recipientInfo.lastName = landMarkPayment.CreditInfo.LastName;
                order.recipientInfo.personIsAccountHolder = true;

                order.recipientInfo.phoneNumber = new PhoneNumber();
                // The area code is taken with Left(3) from the stored phone number, while phone
                // keeps the whole stored value.
                order.recipientInfo.phoneNumber.areaCode = landMarkPayment.CreditInfo.PhoneNumber.Left(3);
                order.recipientInfo.phoneNumber.phone = landMarkPayment.CreditInfo.PhoneNumber;

                order.notes = new MapEntry[1];
                order.notes[0] = new MapEntry();
                order.notes[0].key = "1";
                order.notes[0].value = "value for key 1";

                // Every order is sent with exactly one transaction entry, marked captured = true.
                order.transactionsInfo = new TransactionInfo[1];
                order.transactionsInfo[0] = new TransactionInfo();
                order.transactionsInfo[0].captured = true;
            }
            catch (Exception ex)
            {
                order = null;
                errorMessages.AppendLine(ex.ToString());
            }
            return order;
        }

        /// <summary>
        /// Create a CheckoutService3 Object 
        /// </summary>
        /// <param name="errorMessages"></param>
        /// <param name="url">Vendor EndPoint</param>
        /// <returns></returns>
        private CheckoutService3 SetCheckoutService3(ref StringBuilder errorMessages, string url)
        {
            // If creating the client or setting its Url fails, this returns null and records a
            // message.
            CheckoutService3 serv = null;
            try
            {
                serv = new CheckoutService3();
                serv.Url = url;
            }
            catch (Exception ex)
            {
                serv = null;
                errorMessages.AppendLine(ex.ToString());
            }
            return serv;
        }

        /// <summary>
        /// Setup Vendor Security
        /// </summary>
        /// <param name="errorMessages"></param>
        /// <param name="serv">CheckoutService3 object</param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private System.Net.NetworkCredential SetNetworkCredential(ref StringBuilder errorMessages, CheckoutService3 serv, string user, string password)
        {
            NetworkCredential netCredential = null;

            try
            {
                netCredential = new NetworkCredential(user, password);
                // A null serv, or a Url that the Uri constructor cannot parse, throws here and is
                // caught below. NetworkCredential.GetCredential returns the same credential for
                // any URI and scheme.
                ICredentials credentials = netCredential.GetCredential(new Uri(serv.Url), "Basic");
                serv.UseDefaultCredentials = false;
                serv.Credentials = credentials;
                // PreAuthenticate makes the client send the credentials with the first request
                // instead of waiting for an authentication challenge.
                serv.PreAuthenticate = true;
            }
            catch (Exception ex)
            {
                netCredential = null;
                errorMessages.AppendLine(ex.ToString());
            }
            return netCredential;
        }
    }

    /// <summary>
    /// Request shape for another payment API, shared by the card and e-check variants. Its
    /// lineItems property holds entries of the lowercase lineItems class declared below.
    /// </summary>
    public class MagicPay
    {
        public string clientKey { get; set; }
        public Billing billing { get; set; }
        public List<lineItems> lineItems { get; set; } //will contain Collection of lineItem

        public int authForce { get; set; }
        public string notes { get; set; }
        public bool allowDuplicate { get; set; }
        public string transactionIdentifier { get; set; }
        public int collectionMode { get; set; }
        public decimal fee { get; set; }
    }

    /// <summary>
    /// Adds the card number, expiration and CVV fields to the shared request.
    /// </summary>
    public class MagicPayCreditCard : MagicPay
    {
        /// <summary>
        /// Credit Card Number
        /// </summary>
        public string cardNumber { get; set; }
        /// <summary>
        /// Expiration date in the format:MMYY
        /// </summary>
        public string expiration { get; set; }
        /// <summary>
        /// CVV for the card
        /// </summary>
        public string cvv2 { get; set; }
    }

    /// <summary>
    /// Adds bank account and check fields. effectiveDate is a string, not a DateTime, so its format
    /// is set by whoever fills it.
    /// </summary>
    public class MagicPayECheck : MagicPay
    {
        public string bankName { get; set; }
        public int accountType { get; set; }
        public int checkType { get; set; }
        public string routingNumber { get; set; }
        public string accountNumber { get; set; }
        public string checkNumber { get; set; }
        public string effectiveDate { get; set; }
    }

    /// <summary>
    /// Payer contact and address data, stored as free-form strings.
    /// </summary>
    public class Billing
    {
        public string phone { get; set; }
        public string name { get; set; }
        public string address { get; set; }
        public string addressLine2 { get; set; }
        public string city { get; set; }
        public string county { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public string email { get; set; }
    }

    /// <summary>
    /// One charge line: amount is a string rather than a decimal, and identifiers can hold several
    /// values.
    /// </summary>
    public class lineItems
    {
        public List<string> identifiers { get; set; }
        public string amount { get; set; }
        public string paymentType { get; set; }
    }

    /// <summary>
    /// Fee request that shares clientKey, collectionMode and lineItems with MagicPay and adds
    /// integer paymentMethod and cardType codes.
    /// </summary>
    public class Fee
    {
        public string clientKey { get; set; }
        public int paymentMethod { get; set; }
        public int cardType { get; set; }
        public int collectionMode { get; set; }
        public List<lineItems> lineItems { get; set; }
    }


}
