/*
 * Holds a service-fee outcome, which PaymentResponse reads from its serviceFeeResult key, and
 * renders it as a ServiceFeeResult element. Its children appear in declaration order, and each one
 * appears only when its value is non-null.
 */
using Newtonsoft.Json;
using PayGuardian.Fields.Enum;
using System;
using System.Text;

namespace PayGuardian
{

    public class ServiceFeeResult
    {

        /// <summary>
        /// All seven keys use Required.Default, so an absent key leaves its property null and
        /// ToString then leaves out the matching element.
        /// </summary>
        [JsonProperty(PropertyName = "serviceFeeID", Required = Required.Default)]
        public string serviceFeeID { get; set; }

        [JsonProperty(PropertyName = "authorizationCode", Required = Required.Default)]
        public string authorizationCode { get; set; }

        [JsonProperty(PropertyName = "authorizedAmount", Required = Required.Default)]
        public string authorizedAmount { get; set; }

        [JsonProperty(PropertyName = "gatewayTransID", Required = Required.Default)]
        public string gatewayTransID { get; set; }

        [JsonProperty(PropertyName = "gatewayMessage", Required = Required.Default)]
        public string gatewayMessage { get; set; }

        [JsonProperty(PropertyName = "internalMessage", Required = Required.Default)]
        public string internalMessage { get; set; }

        [JsonProperty(PropertyName = "gatewayResult", Required = Required.Default)]
        public string gatewayResult { get; set; }


        /// <summary>
        /// Writes the tags itself rather than through HttpUtil.FormatXmlTag. An empty string still
        /// produces an element, so serviceFeeID "" gives &lt;serviceFeeID&gt;&lt;/serviceFeeID&gt;.
        /// With every field null, the result is &lt;ServiceFeeResult&gt;&lt;/ServiceFeeResult&gt;.
        /// </summary>
        public override String ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<ServiceFeeResult>");

            if (serviceFeeID != null)
            {
                buf.Append("<serviceFeeID>");
                // Calling ToString on a string returns the same text, so this appends the value
                // unchanged.
                buf.Append(serviceFeeID.ToString());
                buf.Append("</serviceFeeID>");
            }
            if (authorizationCode != null)
            {
                buf.Append("<authorizationCode>");
                buf.Append(authorizationCode.ToString());
                buf.Append("</authorizationCode>");
            }
            if (authorizedAmount != null)
            {
                buf.Append("<authorizedAmount>");
                buf.Append(authorizedAmount.ToString());
                buf.Append("</authorizedAmount>");
            }

            // The remaining four fields use the same null check and tag pattern as the first
            // three, ending with gatewayResult just before the closing tag.
            if (gatewayTransID != null)
            {
                buf.Append("<gatewayTransID>");
                buf.Append(gatewayTransID.ToString());
                buf.Append("</gatewayTransID>");
            }

            if (gatewayMessage != null)
            {
                buf.Append("<gatewayMessage>");
                buf.Append(gatewayMessage.ToString());
                buf.Append("</gatewayMessage>");
            }

            if (internalMessage != null)
            {
                buf.Append("<internalMessage>");
                buf.Append(internalMessage.ToString());
                buf.Append("</internalMessage>");
            }

            if (gatewayResult != null)
            {
                buf.Append("<gatewayResult>");
                buf.Append(gatewayResult.ToString());
                buf.Append("</gatewayResult>");
            }
            buf.Append("</ServiceFeeResult>");
            return buf.ToString();
        }
    }

}
