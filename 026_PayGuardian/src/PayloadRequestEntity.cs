/*
 * Defines the JSON shape of a payment request as a flat set of string properties, each bound by a
 * Newtonsoft.Json attribute to a fixed JSON key. The keys cover login and session data, card and
 * check details, identity and address fields, healthcare amounts and lodging details.
 * Deserializing fills only the keys present in the payload and leaves every other property null.
 * Because every property is a string, amounts, counts and flags stay as text, and any parsing or
 * validation is left to the code that reads them.
 */
using Newtonsoft.Json;

namespace PayGuardian
{
    /// <summary>
    /// The class has no constructor or logic, so every property starts as null and is set through
    /// its public setter by the serializer or by callers.
    /// </summary>
    public class PayloadRequestEntity
    {
        /// <summary>
        /// This attribute has no Required argument, which behaves like Required.Default on the
        /// other properties: the key may be missing or null without a deserialization error.
        /// </summary>
        [JsonProperty(PropertyName = "username")]
        public string username { get; set; }

        /// <summary>
        /// The JSON key comes from PropertyName, not from the C# name, so "serviceFee" fills
        /// servicefee even though the casing differs. Renaming the property leaves the key
        /// unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "serviceFee", Required = Required.Default)]
        public string servicefee { get; set; }

        /// <summary>
        /// The key string ends with a space, so only a JSON key spelled exactly "manualEntry "
        /// fills manualEntry2. A plain "manualEntry" key fills the manualEntry property at the end
        /// of the class. Editing either string changes which property receives the value.
        /// </summary>
        [JsonProperty(PropertyName = "manualEntry ", Required = Required.Default)]
        public string manualEntry2 { get; set; }

        [JsonProperty(PropertyName = "headless", Required = Required.Default)]
        public string headless { get; set; }

        [JsonProperty(PropertyName = "password", Required = Required.Default)]
        public string password { get; set; }

        [JsonProperty(PropertyName = "sessionId", Required = Required.Default)]
        public string sessionId { get; set; }

        [JsonProperty(PropertyName = "tenderType", Required = Required.Default )]
        public string tenderType { get; set; }

        [JsonProperty(PropertyName = "transType", Required = Required.Default)]
        public string transType { get; set; }

        /// <summary>
        /// invNum and the later InvNum have keys that differ only in the case of the first letter,
        /// and each maps to its own property. A payload {"invNum":"A1","InvNum":"B2"} sets invNum
        /// to "A1" and InvNum to "B2".
        /// </summary>
        [JsonProperty(PropertyName = "invNum", Required = Required.Default)]
        public string invNum { get; set; }

        [JsonProperty(PropertyName = "clerkId", Required = Required.Default)]
        public string clerkId { get; set; }

        [JsonProperty(PropertyName = "transactionId", Required = Required.Default)]
        public string transactionId { get; set; }

        [JsonProperty(PropertyName = "token", Required = Required.Default)]
        public string token { get; set; }

        [JsonProperty(PropertyName = "pnRefNum", Required = Required.Default)]
        public string pnRefNum { get; set; }

        /// <summary>
        /// convenienceFee, serviceFee, sureChargeAmt and cashBackAmt are separate keys. Nothing in
        /// this class combines them or checks them against amount.
        /// </summary>
        [JsonProperty(PropertyName = "convenienceFee", Required = Required.Default)]
        public string convenienceFee { get; set; }

        [JsonProperty(PropertyName = "partial", Required = Required.Default)]
        public string partial { get; set; }

        /// <summary>
        /// Card values are kept as strings, so leading zeros survive. A cvNum of "012" stays "012",
        /// where a numeric type would give 12.
        /// </summary>
        [JsonProperty(PropertyName = "cardNum", Required = Required.Default)]
        public string cardNum { get; set; }

        [JsonProperty(PropertyName = "expDate", Required = Required.Default)]
        public string expDate { get; set; }

        [JsonProperty(PropertyName = "cvNum", Required = Required.Default)]
        public string cvNum { get; set; }

        /// <summary>
        /// magData, track1 to track3 and trackData are independent keys. The class does not
        /// reconcile them, so a payload can carry any mix of them.
        /// </summary>
        [JsonProperty(PropertyName = "magData", Required = Required.Default)]
        public string magData { get; set; }

        [JsonProperty(PropertyName = "nameOnCard", Required = Required.Default)]
        public string nameOnCard { get; set; }

        /// <summary>
        /// amount stays as text, so "10.00" is kept exactly as sent. No numeric parsing or rounding
        /// happens here.
        /// </summary>
        [JsonProperty(PropertyName = "amount", Required = Required.Default)]
        public string amount { get; set; }

        [JsonProperty(PropertyName = "zipCode", Required = Required.Default)]
        public string zipCode { get; set; }

        [JsonProperty(PropertyName = "street", Required = Required.Default)]
        public string street { get; set; }

        [JsonProperty(PropertyName = "track1", Required = Required.Default)]
        public string track1 { get; set; }

        [JsonProperty(PropertyName = "track2", Required = Required.Default)]
        public string track2 { get; set; }

        [JsonProperty(PropertyName = "track3", Required = Required.Default)]
        public string track3 { get; set; }

        /// <summary>
        /// pin and pinKey are plain strings with no link between them in this class. Pairing them
        /// is up to the consumer.
        /// </summary>
        [JsonProperty(PropertyName = "pin", Required = Required.Default)]
        public string pin { get; set; }

        [JsonProperty(PropertyName = "pinKey", Required = Required.Default)]
        public string pinKey { get; set; }

        [JsonProperty(PropertyName = "registerNum", Required = Required.Default)]
        public string registerNum { get; set; }

        [JsonProperty(PropertyName = "sureChargeAmt", Required = Required.Default)]
        public string sureChargeAmt { get; set; }

        [JsonProperty(PropertyName = "cashBackAmt", Required = Required.Default)]
        public string cashBackAmt { get; set; }

        [JsonProperty(PropertyName = "checkNum", Required = Required.Default)]
        public string checkNum { get; set; }

        [JsonProperty(PropertyName = "transitNum", Required = Required.Default)]
        public string transitNum { get; set; }

        [JsonProperty(PropertyName = "accountNum", Required = Required.Default)]
        public string accountNum { get; set; }

        /// <summary>
        /// The key is "MICR" in upper case, unlike the camel-case keys elsewhere, and it is
        /// declared exactly that way.
        /// </summary>
        [JsonProperty(PropertyName = "MICR", Required = Required.Default)]
        public string MICR { get; set; }

        [JsonProperty(PropertyName = "nameOnCheck", Required = Required.Default)]
        public string nameOnCheck { get; set; }

        /// <summary>
        /// The key is spelled "driverLicence". Senders must use this spelling for the value to
        /// bind.
        /// </summary>
        [JsonProperty(PropertyName = "driverLicence", Required = Required.Default)]
        public string driverLicence { get; set; }

        [JsonProperty(PropertyName = "socialSecurity", Required = Required.Default)]
        public string socialSecurity { get; set; }

        [JsonProperty(PropertyName = "dateOfBirth", Required = Required.Default)]
        public string dateOfBirth { get; set; }

        [JsonProperty(PropertyName = "phoneNumber", Required = Required.Default)]
        public string phoneNumber { get; set; }

        [JsonProperty(PropertyName = "checkType", Required = Required.Default)]
        public string checkType { get; set; }

        [JsonProperty(PropertyName = "checkAccountType", Required = Required.Default)]
        public string checkAccountType { get; set; }

        [JsonProperty(PropertyName = "email", Required = Required.Default)]
        public string email { get; set; }

        [JsonProperty(PropertyName = "city", Required = Required.Default)]
        public string city { get; set; }

        [JsonProperty(PropertyName = "stateCode", Required = Required.Default)]
        public string stateCode { get; set; }

        [JsonProperty(PropertyName = "transCatCode", Required = Required.Default)]
        public string transCatCode { get; set; }

        [JsonProperty(PropertyName = "accType", Required = Required.Default)]
        public string accType { get; set; }

        [JsonProperty(PropertyName = "holderType", Required = Required.Default)]
        public string holderType { get; set; }

        [JsonProperty(PropertyName = "trackData", Required = Required.Default)]
        public string trackData { get; set; }

        [JsonProperty(PropertyName = "trackIdentifier", Required = Required.Default)]
        public string trackIdentifier { get; set; }

        [JsonProperty(PropertyName = "trackIndicator", Required = Required.Default)]
        public string trackIndicator { get; set; }

        [JsonProperty(PropertyName = "taxAmount", Required = Required.Default)]
        public string taxAmount { get; set; }

        [JsonProperty(PropertyName = "tipAmount", Required = Required.Default)]
        public string tipAmount { get; set; }

        [JsonProperty(PropertyName = "shippingAmt", Required = Required.Default)]
        public string shippingAmt { get; set; }


        /// <summary>
        /// entryMode is a free-form string. No set of allowed values is enforced here.
        /// </summary>
        [JsonProperty(PropertyName = "entryMode", Required = Required.Default)]
        public string entryMode { get; set; }

        [JsonProperty(PropertyName = "InvNum", Required = Required.Default)]
        public string InvNum { get; set; }

        [JsonProperty(PropertyName = "taxRate", Required = Required.Default)]
        public string taxRate { get; set; }

        /// <summary>
        /// The healthcare amounts healthCareAmt, transitAmt, prescriptionAmt, visionAmt, dentalAmt
        /// and clinicAmt are separate string keys. No total is computed from them.
        /// </summary>
        [JsonProperty(PropertyName = "healthCareAmt", Required = Required.Default)]
        public string healthCareAmt { get; set; }

        [JsonProperty(PropertyName = "transitAmt", Required = Required.Default)]
        public string transitAmt { get; set; }

        [JsonProperty(PropertyName = "prescriptionAmt", Required = Required.Default)]
        public string prescriptionAmt { get; set; }

        [JsonProperty(PropertyName = "visionAmt", Required = Required.Default)]
        public string visionAmt { get; set; }

        [JsonProperty(PropertyName = "dentalAmt", Required = Required.Default)]
        public string dentalAmt { get; set; }

        [JsonProperty(PropertyName = "clinicAmt", Required = Required.Default)]
        public string clinicAmt { get; set; }

        /// <summary>
        /// isQualifiedIIAS is a string, not a bool, so values such as "true" arrive as text for the
        /// consumer to interpret.
        /// </summary>
        [JsonProperty(PropertyName = "isQualifiedIIAS", Required = Required.Default)]
        public string isQualifiedIIAS { get; set; }

        /// <summary>
        /// The lodging fields from roomNumber through lodgingItem are all optional strings. Dates
        /// and counts such as checkInDate and lodgingItemCount are not parsed.
        /// </summary>
        [JsonProperty(PropertyName = "roomNumber", Required = Required.Default)]
        public string roomNumber { get; set; }

        [JsonProperty(PropertyName = "folioNumber", Required = Required.Default)]
        public string folioNumber { get; set; }

        [JsonProperty(PropertyName = "roomRateAmount", Required = Required.Default)]
        public string roomRateAmount { get; set; }

        [JsonProperty(PropertyName = "roomTaxAmount", Required = Required.Default)]
        public string roomTaxAmount { get; set; }

        [JsonProperty(PropertyName = "lodgingChargeType", Required = Required.Default)]
        public string lodgingChargeType { get; set; }

        [JsonProperty(PropertyName = "checkOutDate", Required = Required.Default)]
        public string checkOutDate { get; set; }

        [JsonProperty(PropertyName = "stayDuration", Required = Required.Default)]
        public string stayDuration { get; set; }

        [JsonProperty(PropertyName = "departureAdjAmount", Required = Required.Default)]
        public string departureAdjAmount { get; set; }

        [JsonProperty(PropertyName = "specialProgramType", Required = Required.Default)]
        public string specialProgramType { get; set; }

        [JsonProperty(PropertyName = "lodgingItemCount", Required = Required.Default)]
        public string lodgingItemCount { get; set; }

        [JsonProperty(PropertyName = "checkInDate", Required = Required.Default)]
        public string checkInDate { get; set; }

        [JsonProperty(PropertyName = "lodgingItem", Required = Required.Default)]
        public string lodgingItem { get; set; }

        /// <summary>
        /// softwareVendor and integrationMethod are ordinary optional keys with no default value,
        /// so they stay null unless the payload supplies them.
        /// </summary>
        [JsonProperty(PropertyName = "softwareVendor", Required = Required.Default)]
        public string softwareVendor { get; set; }

        [JsonProperty(PropertyName = "integrationMethod", Required = Required.Default)]
        public string integrationMethod { get; set; }

        /// <summary>
        /// This is the property bound to the plain "manualEntry" key. It is distinct from
        /// manualEntry2, whose key carries a trailing space.
        /// </summary>
        [JsonProperty(PropertyName = "manualEntry", Required = Required.Default)]
        public string manualEntry { get; set; }
    }
}
