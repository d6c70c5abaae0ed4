/*
 * Deserialization target for the server reply in PaymentPage.processRequest.
 * transactionResponseDTO fills paymentResponse; both properties may be absent.
 */
using Newtonsoft.Json;

namespace PayGuardian
{
    public class ShowPageResponse
    {

        /// <summary>
        /// Will get Transaction response data.
        /// </summary>
        [JsonProperty(PropertyName = "transactionResponseDTO", Required = Required.Default)]
        public PaymentResponse paymentResponse { get; set; }


        [JsonProperty(PropertyName = "payloadResponseEntity", Required = Required.Default)]
        public PayloadResponseEntity payloadResponseEntity { get; set; }

    }
}
