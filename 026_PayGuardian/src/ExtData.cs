/*
 * Holds two optional extension objects mapped to the JSON keys signatureResponse and
 * receiptTagData, and renders them as an ExtData wrapper element by joining each present object's
 * own ToString output.
 */
using Newtonsoft.Json;
using PayGuardian.Fields.Enum;
using System;
using System.Text;

namespace PayGuardian {

    public class ExtData {

        [JsonProperty(PropertyName = "signatureResponse", Required = Required.Default)]
        public SignatureResponseDTO signatureResponseDTO { get; set; }

        [JsonProperty(PropertyName = "receiptTagData", Required = Required.Default)]
        public ReceiptTagData receiptTagData { get; set; }


        public override String ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<ExtData>");

            // Each part is skipped when null, so with both absent the result is just
            // <ExtData></ExtData>; when both are present the signature text comes before the
            // receipt text.
            if (signatureResponseDTO != null)
            {               
                buf.Append(signatureResponseDTO.ToString());
            }
            if (receiptTagData != null)
            {
                buf.Append(receiptTagData.ToString());
            }
            
            buf.Append("</ExtData>");
            return buf.ToString();
        }
    }
}
