/*
 * Holds the fields of one transaction response as read from JSON by Newtonsoft, with each member
 * bound to the key named in its JsonProperty attribute. Every member uses Required.Default, so a
 * key missing from the payload is not an error and leaves that member null. Nearly all values,
 * including amounts, dates, flags and codes, are kept as strings; only the service fee and
 * extended data members hold objects of other types. Nothing here checks, converts or computes a
 * value, so callers must parse and validate what they read.
 */
using System.Web.Script.Serialization;
using Newtonsoft.Json;


namespace PayGuardian
{
    public class PayloadResponseEntity
    {

        /// <summary>
        /// Identifiers, codes and messages are stored exactly as sent; an empty string in the
        /// payload gives "", while an absent key gives null, so callers can tell the two apart.
        /// </summary>
        [JsonProperty(PropertyName = "transactionID", Required = Required.Default)]
        public string transactionID { get; set; }

        [JsonProperty(PropertyName = "entryMode", Required = Required.Default)]
        public string entryMode { get; set; }

        /// <summary>
        /// The JSON key and the property share the mixed-case spelling InvNum, so output written
        /// from this class uses that spelling too.
        /// </summary>
        [JsonProperty(PropertyName = "InvNum", Required = Required.Default)]
        public string InvNum { get; set; }

        /// <summary>
        /// The property is CustomerAccountCode but its JSON key is customerAccountCode, and
        /// Newtonsoft output uses the lowercase key.
        /// </summary>
        [JsonProperty(PropertyName = "customerAccountCode", Required = Required.Default)]
        public string CustomerAccountCode { get; set; }

        [JsonProperty(PropertyName = "tenderType", Required = Required.Default)]
        public string tenderType { get; set; }

        /// <summary>
        /// Read as a nested ServiceFeeResult object; it stays null when the key is absent, so
        /// reading its members needs a null check first.
        /// </summary>
        [JsonProperty(PropertyName = "serviceFeeResult", Required = Required.Default)]
        public ServiceFeeResult serviceFeeResult { get; set; }

        /// <summary>
        /// Nested ExtData object with the same rule: a missing key leaves it null.
        /// </summary>
        [JsonProperty(PropertyName = "extData", Required = Required.Default)]
        public ExtData extData { get; set; }
        [JsonProperty(PropertyName = "requestType", Required = Required.Default)]
        public string requestType { get; set; }

        [JsonProperty(PropertyName = "responseCode", Required = Required.Default)]
        public string responseCode { get; set; }

        [JsonProperty(PropertyName = "responseDescription", Required = Required.Default)]
        public string responseDescription { get; set; }

        [JsonProperty(PropertyName = "token", Required = Required.Default)]
        public string token { get; set; }

        [JsonProperty(PropertyName = "expirationDate", Required = Required.Default)]
        public string expirationDate { get; set; }

        [JsonProperty(PropertyName = "authorizationCode", Required = Required.Default)]
        public string authorizationCode { get; set; }

        [JsonProperty(PropertyName = "referenceNumber", Required = Required.Default)]
        public string referenceNumber { get; set; }

        /// <summary>
        /// Amounts are strings, not numbers: a value such as "10.00" keeps its formatting as sent,
        /// callers parse it themselves, and a missing key gives null rather than zero.
        /// </summary>
        [JsonProperty(PropertyName = "authorizedAmount", Required = Required.Default)]
        public string authorizedAmount { get; set; }

        [JsonProperty(PropertyName = "originalAmount", Required = Required.Default)]
        public string originalAmount { get; set; }

        [JsonProperty(PropertyName = "gatewayTransID", Required = Required.Default)]
        public string gatewayTransID { get; set; }

        [JsonProperty(PropertyName = "gatewayMessage", Required = Required.Default)]
        public string gatewayMessage { get; set; }

        [JsonProperty(PropertyName = "internalMessage", Required = Required.Default)]
        public string internalMessage { get; set; }

        [JsonProperty(PropertyName = "gatewayResult", Required = Required.Default)]
        public string gatewayResult { get; set; }

        [JsonProperty(PropertyName = "AVSMessage", Required = Required.Default)]
        public string AVSMessage { get; set; }

        [JsonProperty(PropertyName = "AVSResult", Required = Required.Default)]
        public string AVSResult { get; set; }

        [JsonProperty(PropertyName = "CVMessage", Required = Required.Default)]
        public string CVMessage { get; set; }

        [JsonProperty(PropertyName = "CVResult", Required = Required.Default)]
        public string CVResult { get; set; }

        [JsonProperty(PropertyName = "transactionCode", Required = Required.Default)]
        public string transactionCode { get; set; }

        /// <summary>
        /// Dates are kept as the text the payload holds, with no parsing, format check or time zone
        /// handling here.
        /// </summary>
        [JsonProperty(PropertyName = "transactionDate", Required = Required.Default)]
        public string transactionDate { get; set; }

        [JsonProperty(PropertyName = "remainingAmount", Required = Required.Default)]
        public string remainingAmount { get; set; }


        /// <summary>
        /// The ISO country and currency codes are strings too, with no check on their length or
        /// content.
        /// </summary>
        [JsonProperty(PropertyName = "isoCountryCode", Required = Required.Default)]
        public string isoCountryCode { get; set; }

        [JsonProperty(PropertyName = "isoCurrencyCode", Required = Required.Default)]
        public string isoCurrencyCode { get; set; }

        [JsonProperty(PropertyName = "isoTransactionDate", Required = Required.Default)]
        public string isoTransactionDate { get; set; }

        [JsonProperty(PropertyName = "isoRequestDate", Required = Required.Default)]
        public string isoRequestDate { get; set; }

        [JsonProperty(PropertyName = "networkReferenceNumber", Required = Required.Default)]
        public string networkReferenceNumber { get; set; }

        [JsonProperty(PropertyName = "merchantCategoryCode", Required = Required.Default)]
        public string merchantCategoryCode { get; set; }

        [JsonProperty(PropertyName = "networkMerchantId", Required = Required.Default)]
        public string networkMerchantId { get; set; }

        [JsonProperty(PropertyName = "networkTerminalId", Required = Required.Default)]
        public string networkTerminalId { get; set; }

        /// <summary>
        /// This property is bound to the JSON key resultCode, not cardType, so it takes whatever
        /// value the payload sends under resultCode.
        /// </summary>
        [JsonProperty(PropertyName = "resultCode", Required = Required.Default)]
        public string cardType { get; set; }

        [JsonProperty(PropertyName = "maskedPan", Required = Required.Default)]
        public string maskedPan { get; set; }

        [JsonProperty(PropertyName = "responseTypeDescription", Required = Required.Default)]
        public string responseTypeDescription { get; set; }

        /// <summary>
        /// A yes/no flag held as text; it is not converted to bool, so callers must compare the
        /// string themselves.
        /// </summary>
        [JsonProperty(PropertyName = "isCommercialCard", Required = Required.Default)]
        public string isCommercialCard { get; set; }
        [JsonProperty(PropertyName = "streetMatchMessage", Required = Required.Default)]
        public string streetMatchMessage { get; set; }


        /// <summary>
        /// Check-related values follow the same optional handling; a payload that omits them leaves
        /// each one null.
        /// </summary>
        [JsonProperty(PropertyName = "checkType", Required = Required.Default)]
        public string checkType { get; set; }   
        
        [JsonProperty(PropertyName = "driverLicence", Required = Required.Default)]
        public string driverLicence { get; set; }

        [JsonProperty(PropertyName = "dateOfBirth", Required = Required.Default)]
        public string dateOfBirth { get; set; }

        [JsonProperty(PropertyName = "phoneNumber", Required = Required.Default)]
        public string phoneNumber { get; set; }

        [JsonProperty(PropertyName = "nameOnCheck", Required = Required.Default)]
        public string nameOnCheck { get; set; }
        
        [JsonProperty(PropertyName = "stateCode", Required = Required.Default)]
        public string stateCode { get; set; }

        /// <summary>
        /// Tax, tip and cash-back amounts are strings like the other amounts, so a missing key
        /// gives null, not zero.
        /// </summary>
        [JsonProperty(PropertyName = "taxAmount", Required = Required.Default)]
        public string taxAmount { get; set; }

        [JsonProperty(PropertyName = "tipAmount", Required = Required.Default)]
        public string tipAmount { get; set; }

        [JsonProperty(PropertyName = "cashBackAmt", Required = Required.Default)]
        public string cashBackAmt { get; set; }

        [JsonProperty(PropertyName = "zipCode", Required = Required.Default)]
        public string zipCode { get; set; }

        [JsonProperty(PropertyName = "street", Required = Required.Default)]
        public string street { get; set; }

        [JsonProperty(PropertyName = "merchantName", Required = Required.Default)]
        public string merchantName { get; set; }


        /// <summary>
        /// Held as a plain string, not as a ReceiptTagData object, so its contents are not split
        /// into receipt fields by this class.
        /// </summary>
        [JsonProperty(PropertyName = "receiptTagData", Required = Required.Default)]
        public string receiptTagData { get; set; }

        /// <summary>
        /// Issuer tag data is likewise kept as one unparsed string.
        /// </summary>
        [JsonProperty(PropertyName = "issuerTagData", Required = Required.Default)]
        public string issuerTagData { get; set; }

        [JsonProperty(PropertyName = "tokenResponse", Required = Required.Default)]
        public string tokenResponse { get; set; }

        [JsonProperty(PropertyName = "chipCardAID", Required = Required.Default)]
        public string chipCardAID { get; set; }

        [JsonProperty(PropertyName = "entryMethod", Required = Required.Default)]
        public string entryMethod { get; set; }

        /// <summary>
        /// The ATC value is kept as sent, with no numeric conversion.
        /// </summary>
        [JsonProperty(PropertyName = "ATC", Required = Required.Default)]
        public string ATC { get; set; }

        [JsonProperty(PropertyName = "appLabel", Required = Required.Default)]
        public string appLabel { get; set; }

        [JsonProperty(PropertyName = "cardClass", Required = Required.Default)]
        public string cardClass { get; set; }

        [JsonProperty(PropertyName = "cardModifier", Required = Required.Default)]
        public string cardModifier { get; set; }

        [JsonProperty(PropertyName = "cardHolderName", Required = Required.Default)]
        public string cardHolderName { get; set; }

    }
}
