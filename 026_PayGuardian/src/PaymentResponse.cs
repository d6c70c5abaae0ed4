/*
 * Holds the outcome of a payment operation as properties mapped to JSON keys, and renders it as an
 * XML-like string. ToString appends an element through HttpUtil.FormatXmlTag for each non-null
 * property in a fixed order, always adds IsCommercialCard and inserts receiptTagData as it stands.
 * It then rebuilds RawResponse by calling GenerateRawResponse and wraps that text too. Because
 * ToString assigns RawResponse, each call replaces what RawResponse held before, for example a
 * value set by deserialization. The nested serviceFeeResult and ExtData objects, and fields such
 * as entryMode and InvNum, are not written by ToString.
 */
using PayGuardian.Fields.Enum;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PayGuardian
{
    /// <summary>
    /// Guid fixes the COM class identity. AutoDual exposes a dual class interface built from the
    /// public members, so adding, removing or reordering public members changes that interface's
    /// layout for COM clients.
    /// </summary>
    [Guid("8B7707BE-0594-4c31-93E9-5CDE385E08E2")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PaymentResponse
    {
        /// <summary>
        /// Every mapping uses Required.Default, so Newtonsoft accepts a missing or null key and
        /// leaves the property at its default: null for strings and objects, false for
        /// IsCommercialCard.
        /// </summary>
        [JsonProperty(PropertyName = "resultCode", Required = Required.Default)]
        public string ResultCode { get; set; }

        [JsonProperty(PropertyName = "entryMode", Required = Required.Default)]
        public string entryMode { get; set; }

        /// <summary>
        /// InvNum, NetworkReferenceNumber and ATC declare capitalised keys, and Newtonsoft uses
        /// those spellings when writing JSON; when reading, Newtonsoft also matches keys regardless
        /// of case.
        /// </summary>
        [JsonProperty(PropertyName = "InvNum", Required = Required.Default)]
        public string InvNum { get; set; }

        [JsonProperty(PropertyName = "tenderType", Required = Required.Default)]
        public string tenderType { get; set; }

        [JsonProperty(PropertyName = "customerAccountCode", Required = Required.Default)]
        public string CustomerAccountCode{ get; set; }

        [JsonProperty(PropertyName = "softwareVendor", Required = Required.Default)]
        public string SoftwareVendor{ get; set; }

        [JsonProperty(PropertyName = "integrationMethod", Required = Required.Default)]
        public string IntegrationMethod{ get; set; }

        [JsonProperty(PropertyName = "serviceFeeResult", Required = Required.Default)]
        public ServiceFeeResult serviceFeeResult { get; set; }

        [JsonProperty(PropertyName = "resultTxt", Required = Required.Default)]
        public string ResultTxt { get; set; }

        [JsonProperty(PropertyName = "message", Required = Required.Default)]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "message1", Required = Required.Default)]
        public string Message1 { get; set; }

        [JsonProperty(PropertyName = "message2", Required = Required.Default)]
        public string Message2 { get; set; }

        [JsonProperty(PropertyName = "refNum", Required = Required.Default)]
        public string RefNum { get; set; }

        [JsonProperty(PropertyName = "authCode", Required = Required.Default)]
        public string AuthCode { get; set; }

        [JsonProperty(PropertyName = "avsResponse", Required = Required.Default)]
        public string AvsResponse { get; set; }

        [JsonProperty(PropertyName = "cvResponse", Required = Required.Default)]
        public string CvResponse { get; set; }

        /// <summary>
        /// Timestamp and IsoRequestDate are kept as the strings received; no date parsing happens
        /// in this class.
        /// </summary>
        [JsonProperty(PropertyName = "timestamp", Required = Required.Default)]
        public string Timestamp { get; set; }

        [JsonProperty(PropertyName = "hostCode", Required = Required.Default)]
        public string HostCode { get; set; }

        [JsonProperty(PropertyName = "requestedAmount", Required = Required.Default)]
        public string RequestedAmount { get; set; }

        [JsonProperty(PropertyName = "submittedAmount", Required = Required.Default)]
        public string SubmittedAmount { get; set; }

        [JsonProperty(PropertyName = "tipAmount", Required = Required.Default)]
        public string TipAmount { get; set; }

        [JsonProperty(PropertyName = "cashBackAmount", Required = Required.Default)]
        public string CashBackAmount { get; set; }

        [JsonProperty(PropertyName = "approvedAmount", Required = Required.Default)]
        public string ApprovedAmount { get; set; }

        [JsonProperty(PropertyName = "remainingBalance", Required = Required.Default)]
        public string RemainingBalance { get; set; }

        [JsonProperty(PropertyName = "hostResponse", Required = Required.Default)]
        public string HostResponse { get; set; }

        [JsonProperty(PropertyName = "bogusAccountNumber", Required = Required.Default)]
        public string BogusAccountNumber { get; set; }

        [JsonProperty(PropertyName = "cardType", Required = Required.Default)]
        public string CardType { get; set; }

        /// <summary>
        /// A non-nullable Boolean, so a response without isCommercialCard reads as false and cannot
        /// be told apart from an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "isCommercialCard", Required = Required.Default)]
        public Boolean IsCommercialCard { get; set; }

        /// <summary>
        /// This is the ExtData object type, while PaymentRequest.ExtData is a plain string with the
        /// same name.
        /// </summary>
        [JsonProperty(PropertyName = "extData", Required = Required.Default)]
        public ExtData ExtData { get; set; }

        /// <summary>
        /// Settable, but ToString overwrites it with GenerateRawResponse output each time it runs.
        /// </summary>
        [JsonProperty(PropertyName = "rawResponse", Required = Required.Default)]
        public string RawResponse { get; set; }

        [JsonProperty(PropertyName = "token", Required = Required.Default)]
        public string Token { get; set; }

        [JsonProperty(PropertyName = "expirationDate", Required = Required.Default)]
        public string ExpirationDate { get; set; }

        [JsonProperty(PropertyName = "gatewayMessage", Required = Required.Default)]
        public string GatewayMessage { get; set; }

        [JsonProperty(PropertyName = "internalMessage", Required = Required.Default)]
        public string InternalMessage { get; set; }

        [JsonProperty(PropertyName = "gatewayResult", Required = Required.Default)]
        public string GatewayResult { get; set; }

        [JsonProperty(PropertyName = "aVSMessage", Required = Required.Default)]
        public string AVSMessage { get; set; }

        [JsonProperty(PropertyName = "cVMessage", Required = Required.Default)]
        public string CVMessage { get; set; }

        [JsonProperty(PropertyName = "transactionCode", Required = Required.Default)]
        public string TransactionCode { get; set; }

        [JsonProperty(PropertyName = "remainingAmount", Required = Required.Default)]
        public string RemainingAmount { get; set; }

        [JsonProperty(PropertyName = "isoCountryCode", Required = Required.Default)]
        public string IsoCountryCode { get; set; }

        [JsonProperty(PropertyName = "isoCurrencyCode", Required = Required.Default)]
        public string IsoCurrencyCode { get; set; }

        [JsonProperty(PropertyName = "isoRequestDate", Required = Required.Default)]
        public string IsoRequestDate { get; set; }

        [JsonProperty(PropertyName = "NetworkReferenceNumber", Required = Required.Default)]
        public string NetworkReferenceNumber { get; set; }

        [JsonProperty(PropertyName = "merchantCategoryCode", Required = Required.Default)]
        public string MerchantCategoryCode { get; set; }

        [JsonProperty(PropertyName = "networkMerchantId", Required = Required.Default)]
        public string NetworkMerchantId { get; set; }

        [JsonProperty(PropertyName = "networkTerminalId", Required = Required.Default)]
        public string NetworkTerminalId { get; set; }

        [JsonProperty(PropertyName = "responseTypeDescription", Required = Required.Default)]
        public string ResponseTypeDescription { get; set; }

        [JsonProperty(PropertyName = "streetMatchMessage", Required = Required.Default)]
        public string StreetMatchMessage { get; set; }

        /// <summary>
        /// A string here, although ExtData.receiptTagData is a ReceiptTagData object; ToString
        /// appends this string with no wrapping element.
        /// </summary>
        [JsonProperty(PropertyName = "receiptTagData", Required = Required.Default)]
        public string receiptTagData { get; set; }

        [JsonProperty(PropertyName = "issuerTagData", Required = Required.Default)]
        public string issuerTagData { get; set; }

        [JsonProperty(PropertyName = "tokenResponse", Required = Required.Default)]
        public string tokenResponse { get; set; }

        [JsonProperty(PropertyName = "chipCardAID", Required = Required.Default)]
        public string chipCardAID { get; set; }

        [JsonProperty(PropertyName = "entryMethod", Required = Required.Default)]
        public string entryMethod { get; set; }

        [JsonProperty(PropertyName = "ATC", Required = Required.Default)]
        public string ATC { get; set; }

        [JsonProperty(PropertyName = "appLabel", Required = Required.Default)]
        public string appLabel { get; set; }

        [JsonProperty(PropertyName = "cardClass", Required = Required.Default)]
        public string CardClass { get; set; }

        [JsonProperty(PropertyName = "cardModifier", Required = Required.Default)]
        public string CardModifier { get; set; }

        [JsonProperty(PropertyName = "cardHolderName", Required = Required.Default)]
        public string CardHolderName { get; set; }


        
        /// <summary>
        /// Builds the string in one pass. Each optional element is written only when its property
        /// is non-null, so an empty string still gives an element while null gives nothing. The
        /// output order is the order of the Append calls, which differs from the declaration order;
        /// for example, CustomerAccountCode follows RequestedAmount.
        /// </summary>
        public override String ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<PaymentResponse>");

            if (ResultCode != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("ResultCode", ResultCode));
            }
            if (ResultTxt != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("ResultTxt", ResultTxt));
            }
            if (Message != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("Message", Message));
            }
            if (Message1 != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("Message1", Message1));
            }
            if (Message2 != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("Message2", Message2));
            }
            if (RefNum != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("RefNum", RefNum));
            }
            if (AuthCode != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("AuthCode", AuthCode));
            }
            if (AvsResponse != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("AvsResponse", AvsResponse));
            }
            if (CvResponse != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("CvResponse", CvResponse));
            }
            if (Timestamp != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("Timestamp", Timestamp));
            }
            if (HostCode != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("HostCode", HostCode));
            }
            if (RequestedAmount != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("RequestedAmount", RequestedAmount));
            }
            if (CustomerAccountCode != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("CustomerAccountCode", CustomerAccountCode));
            }
            if (SoftwareVendor != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("SoftwareVendor", SoftwareVendor));
            }
            if (IntegrationMethod != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("IntegrationMethod", IntegrationMethod));
            }
            if (ApprovedAmount != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("ApprovedAmount", ApprovedAmount));
            }
            if (RemainingBalance != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("RemainingBalance", RemainingBalance));
            }
            if (HostResponse != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("HostResponse", HostResponse));
            }
            if (BogusAccountNumber != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("BogusAccountNumber", BogusAccountNumber));
            }
            if (CardType != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("CardType", CardType));
            }
            // Written every time because a Boolean is never null; Boolean.ToString gives "True" or
            // "False", so the element text is capitalised.
            buf.Append(HttpUtil.FormatXmlTag("IsCommercialCard", IsCommercialCard.ToString()));
            // Appended as it stands rather than through FormatXmlTag, so its text sits directly
            // between IsCommercialCard and Token, and any element around it has to come from the
            // string itself.
            if(receiptTagData != null)
            {
                buf.Append(receiptTagData);
            }
            if (Token != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("Token", Token));
            }
            if (ExpirationDate != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("ExpirationDate", ExpirationDate));
            }
            if (GatewayMessage != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("GatewayMessage", GatewayMessage));
            }
            if (InternalMessage != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("InternalMessage", InternalMessage));
            }
            if (GatewayResult != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("GatewayResult", GatewayResult));
            }
            if (AVSMessage != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("AVSMessage", AVSMessage));
            }
            if (CVMessage != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("CVMessage", CVMessage));
            }
            if (TransactionCode != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("TransactionCode", TransactionCode));
            }
            if (RemainingAmount != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("RemainingAmount", RemainingAmount));
            }
            if (IsoCountryCode != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("IsoCountryCode", IsoCountryCode));
            }
            if (IsoCurrencyCode != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("IsoCurrencyCode", IsoCurrencyCode));
            }
            if (IsoRequestDate != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("IsoRequestDate", IsoRequestDate));
            }
            if (NetworkReferenceNumber != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("NetworkReferenceNumber", NetworkReferenceNumber));
            }
            if (MerchantCategoryCode != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("MerchantCategoryCode", MerchantCategoryCode));
            }
            if (NetworkMerchantId != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("NetworkMerchantId", NetworkMerchantId));
            }
            if (NetworkTerminalId != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("NetworkTerminalId", NetworkTerminalId));
            }
            if (ResponseTypeDescription != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("ResponseTypeDescription", ResponseTypeDescription));
            }
            if (StreetMatchMessage != null)
            {
                buf.Append(HttpUtil.FormatXmlTag("StreetMatchMessage", StreetMatchMessage));
            }
            // Regenerates RawResponse from the current fields and stores it before writing it, so
            // a RawResponse value assigned earlier never reaches this output.
            RawResponse = GenerateRawResponse();
            // A null or empty value still produces an empty RawResponse element, so the element is
            // present in every output.
            if (RawResponse == null || RawResponse.Length == 0)
            {
                buf.Append("<RawResponse></RawResponse>");
            }
            else
            {
                // The CDATA section from GenerateRawResponse is appended unchanged, so the
                // embedded document sits inside this element as character data.
                buf.Append("<RawResponse>");
                buf.Append(RawResponse);
                buf.Append("</RawResponse>");
            }
            

            buf.Append("</PaymentResponse>");
            return buf.ToString();
        }

        
        private string GenerateExtDataResponse()
        {
            StringBuilder buf = new StringBuilder();

            return buf.ToString();
        }

        /// <summary>
        /// Builds a second, flatter XML document from some of the same properties and wraps it in a
        /// CDATA section, so it can sit inside the outer string as text. Unlike ToString, it passes
        /// each property to FormatXmlTag even when the property is null, so every listed element is
        /// emitted in a fixed order whichever fields were filled.
        /// </summary>
        private string GenerateRawResponse()
        {
            StringBuilder buf = new StringBuilder();

            // The CDATA opener comes before the XML declaration, and the closing ]]> is appended
            // last together with </Response>, so the whole document, declaration included, is
            // character data.
            buf.Append("<![CDATA[<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            buf.Append ("<Response xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://gateway.example/\">");
            // Element names here differ from the property names: Result carries ResultCode,
            // RespMSG carries ResultTxt and PNRef carries RefNum.
            buf.Append(HttpUtil.FormatXmlTag("Result", ResultCode));
            buf.Append(HttpUtil.FormatXmlTag("RespMSG", ResultTxt));
            buf.Append(HttpUtil.FormatXmlTag("Message", Message));
            buf.Append(HttpUtil.FormatXmlTag("AuthCode", AuthCode));
            buf.Append(HttpUtil.FormatXmlTag("PNRef", RefNum));
            buf.Append(HttpUtil.FormatXmlTag("HostCode", HostCode));
            // AvsResponse and CvResponse each feed two elements: AvsResponse goes to GetAVSResult
            // and GetStreetMatchTXT, and CvResponse goes to GetAVSResultTXT and GetZipMatchTXT.
            buf.Append(HttpUtil.FormatXmlTag("GetAVSResult", AvsResponse));
            buf.Append(HttpUtil.FormatXmlTag("GetAVSResultTXT", CvResponse));
            buf.Append(HttpUtil.FormatXmlTag("GetStreetMatchTXT", AvsResponse));
            buf.Append(HttpUtil.FormatXmlTag("GetZipMatchTXT", CvResponse));
            buf.Append(HttpUtil.FormatXmlTag("GetCommercialCard", IsCommercialCard.ToString()));
            // Built by string concatenation rather than FormatXmlTag: the InvNum entry takes
            // HostCode, CardType is written inline, and BatchNum is always an empty element. A
            // null value joins as empty text, so HostCode "H1" with CardType null gives
            // <ExtData>InvNum=H1,CardType=,BatchNum=<BatchNum></BatchNum></ExtData>.
            buf.Append("<ExtData>InvNum=" + HostCode + ",CardType="+ CardType +",BatchNum=<BatchNum></BatchNum></ExtData>");
            buf.Append("</Response>]]>");
            return buf.ToString();
        }
    }

}
