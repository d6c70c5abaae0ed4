/*
 * Holds one payment transaction as flat properties that Newtonsoft.Json maps to and from JSON
 * keys, covering request inputs such as tender, amounts and address as well as gateway results
 * such as codes, AVS checks and card details. Almost every value is a string, so amounts and dates
 * pass through as text with no parsing here. No key is required, so a key missing from the JSON
 * leaves its property at the default: null for strings, zero for the integers.
 */
using Newtonsoft.Json;

namespace PayGuardian
{
    /// <summary>
    /// Being a struct, it is copied on each assignment or argument pass, so setting a property on a
    /// copy leaves the original unchanged.
    /// </summary>
    public struct TxnData
    {
        [JsonProperty("tenderType", Required = Required.Default)]
        public string TenderType { get; set; }
        [JsonProperty("transType", Required = Required.Default)]
        public string TransType { get; set; }
        [JsonProperty("invNum", Required = Required.Default)]
        public string InvoiceNo { get; set; }
        [JsonProperty("zipCode", Required = Required.Default)]
        public string Zip { get; set; }
        [JsonProperty("street", Required = Required.Default)]
        public string Street { get; set; }
        /// <summary>
        /// Kept as text, so a value such as "10.50" reaches callers exactly as the JSON had it, and
        /// any arithmetic must parse it first.
        /// </summary>
        [JsonProperty("amount", Required = Required.Default)]
        public string Amount { get; set; }
        [JsonProperty("entryMode", Required = Required.Default)]
        public string EntryMode { get; set; }
        /// <summary>
        /// This key differs from invNum only in letter case. Both keys are written on
        /// serialization, and on read each key binds to the property whose name matches it exactly
        /// before any case-insensitive fallback.
        /// </summary>
        [JsonProperty("InvNum", Required = Required.Default)]
        public string InvNum { get; set; }
        [JsonProperty("taxAmount", Required = Required.Default)]
        public string Tax { get; set; }
        [JsonProperty("tipAmount", Required = Required.Default)]
        public string Tip { get; set; }
        [JsonProperty("shippingAmt", Required = Required.Default)]
        public string ShippingAmt { get; set; }
        [JsonProperty("convenienceFee", Required = Required.Default)]
        public string ConvenienceFee { get; set; }

        /// <summary>
        /// Though private, the JsonProperty attribute makes Newtonsoft.Json read and write it, so
        /// it travels in the JSON while staying hidden from code outside the struct.
        /// </summary>
        [JsonProperty("transactionHistoryID", Required = Required.Default)]
        private int TransactionHistoryID { get; set; }
        [JsonProperty("transactionID", Required = Required.Default)]
        public string TxnId { get; set; }
        [JsonProperty("requestType", Required = Required.Default)]
        private int RequestType { get; set; }
        /// <summary>
        /// Unlike the string members this is a non-nullable int, so a JSON null here makes
        /// deserialization fail, while an absent key leaves zero.
        /// </summary>
        [JsonProperty("responseCode", Required = Required.Default)]
        private int ResponseCode { get; set; }
        [JsonProperty("responseDescription", Required = Required.Default)]
        public string ResultText { get; set; }
        /// <summary>
        /// The JSON key token lands under this differently named property, so trace fields by their
        /// JSON key rather than by the property name.
        /// </summary>
        [JsonProperty("token", Required = Required.Default)]
        public string ValCode { get; set; }
        [JsonProperty("expirationDate", Required = Required.Default)]
        public string ExpirationDate { get; set; }
        [JsonProperty("authorizationCode", Required = Required.Default)]
        public string AuthCode { get; set; }
        [JsonProperty("referenceNumber", Required = Required.Default)]
        public string ReferenceNumber { get; set; }
        [JsonProperty("approvedAmount", Required = Required.Default)]
        public string ApprovedAmount { get; set; }
        [JsonProperty("originalAmount", Required = Required.Default)]
        public string OriginalAmount { get; set; }
        /// <summary>
        /// The gateway's own transaction identifier arrives here, kept apart from TxnId, which
        /// holds transactionID.
        /// </summary>
        [JsonProperty("gatewayTransID", Required = Required.Default)]
        public string PNRef { get; set; }
        [JsonProperty("gatewayMessage", Required = Required.Default)]
        public string GatewayMessage { get; set; }
        [JsonProperty("internalMessage", Required = Required.Default)]
        public string InternalMessage { get; set; }
        [JsonProperty("gatewayResult", Required = Required.Default)]
        public string GatewayResult { get; set; }
        /// <summary>
        /// The AVS and CV checks each keep a message and a result side by side, both as the raw
        /// text sent.
        /// </summary>
        [JsonProperty("aVSMessage", Required = Required.Default)]
        public string AVSResponse { get; set; }
        [JsonProperty("aVSResult", Required = Required.Default)]
        public string AVSResult { get; set; }
        [JsonProperty("cVMessage", Required = Required.Default)]
        public string CVResponse { get; set; }
        [JsonProperty("cVResult", Required = Required.Default)]
        public string CVResult { get; set; }
        /// <summary>
        /// No date format is enforced, and the Iso-prefixed dates below are separate keys, not
        /// conversions of this one.
        /// </summary>
        [JsonProperty("transactionDate", Required = Required.Default)]
        public string TxnDate { get; set; }
        [JsonProperty("remainingAmount", Required = Required.Default)]
        public string RemainingAmount { get; set; }
        [JsonProperty("isoCountryCode", Required = Required.Default)]
        public string IsoCountryCode { get; set; }
        [JsonProperty("isoCurrencyCode", Required = Required.Default)]
        public string IsoCurrencyCode { get; set; }
        [JsonProperty("isoTransactionDate", Required = Required.Default)]
        public string IsoTransactionDate { get; set; }
        [JsonProperty("isoRequestDate", Required = Required.Default)]
        public string IsoRequestDate { get; set; }
        [JsonProperty("networkReferenceNumber", Required = Required.Default)]
        public string NetworkReferenceNumber { get; set; }
        [JsonProperty("merchantCategoryCode", Required = Required.Default)]
        public string MerchantCategoryCode { get; set; }
        [JsonProperty("networkMerchantId", Required = Required.Default)]
        public string NetworkMerchantId { get; set; }
        [JsonProperty("networkTerminalId", Required = Required.Default)]
        public string NetworkTerminalId { get; set; }
        [JsonProperty("cardType", Required = Required.Default)]
        public string CardType { get; set; }
        [JsonProperty("cardClass", Required = Required.Default)]
        public string CardClass { get; set; }
        [JsonProperty("cardModifier", Required = Required.Default)]
        public string CardModifier { get; set; }
        [JsonProperty("cardHolderName", Required = Required.Default)]
        public string CardHolderName { get; set; }
        [JsonProperty("maskedPan", Required = Required.Default)]
        public string MaskedPan { get; set; }
        [JsonProperty("responseTypeDescription", Required = Required.Default)]
        public string ResponseTypeDescription { get; set; }
        /// <summary>
        /// A string rather than a bool, so this flag arrives as whatever text the JSON carried.
        /// </summary>
        [JsonProperty("isCommercialCard", Required = Required.Default)]
        public string IsCommercialCard { get; set; }
        [JsonProperty("streetMatchMessage", Required = Required.Default)]
        public string StreetMatchMessage { get; set; }
    }
}
