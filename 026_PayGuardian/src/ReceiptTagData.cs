/*
 * Holds receipt details read from JSON and renders them as an XML-style fragment. ToString opens a
 * Receipt_Info element and then, in a fixed order, appends one tag for each member that is not
 * null. Each tag is built by HttpUtil.FormatXmlTag with an empty third argument. The element is
 * then closed.
 */
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace PayGuardian
{
    public class ReceiptTagData
    {

        /// <summary>
        /// The output tag names differ from the JSON keys: maskedCard is read from JSON but written
        /// out as Masked_Card, and the same pattern holds for most members below.
        /// </summary>
        [JsonProperty(PropertyName = "maskedCard", Required = Required.Default)]
        public string MaskedCard { get; set; }

        [JsonProperty(PropertyName = "pinVerified", Required = Required.Default)]
        public string pinVerified { get; set; }

        [JsonProperty(PropertyName = "chipCardAID", Required = Required.Default)]
        public string ChipCardAID { get; set; }

        [JsonProperty(PropertyName = "ATC", Required = Required.Default)]
        public string ATC { get; set; }

        [JsonProperty(PropertyName = "TC", Required = Required.Default)]
        public string TC { get; set; }

        [JsonProperty(PropertyName = "invoice", Required = Required.Default)]
        public string Invoice { get; set; }

        [JsonProperty(PropertyName = "seq", Required = Required.Default)]
        public string SEQ { get; set; }

        [JsonProperty(PropertyName = "authCode", Required = Required.Default)]
        public string AuthCode { get; set; }

        [JsonProperty(PropertyName = "entryMethod", Required = Required.Default)]
        public string EntryMethod { get; set; }

        [JsonProperty(PropertyName = "totalAmount", Required = Required.Default)]
        public string TotalAmount { get; set; }

        [JsonProperty(PropertyName = "appLabel", Required = Required.Default)]
        public string AppLabel { get; set; }


        /// <summary>
        /// Example: with only MaskedCard and TotalAmount set, the result is Receipt_Info holding
        /// the Masked_Card tag and then the Total_Amount tag; with every member null it is just the
        /// opening and closing Receipt_Info pair.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<Receipt_Info>");

            // Only null is skipped; an empty string is not null and still produces a tag.
            if (MaskedCard != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("Masked_Card", MaskedCard, ""));
            }
            if (pinVerified != null)
            {
                // Unlike the other tags, pinVerified keeps the property's own spelling rather than
                // an underscored name.
                sb.Append(HttpUtil.FormatXmlTag("pinVerified", pinVerified, ""));
            }
            if (ChipCardAID != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("Chip_Card_AID", ChipCardAID, ""));
            }
            if (ATC != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("ATC", ATC, ""));
            }
            if (TC != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("TC", TC, ""));
            }
            if (Invoice != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("Invoice", Invoice, ""));
            }
            if (SEQ != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("SEQ", SEQ, ""));
            }
            if (AuthCode != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("Auth_Code", AuthCode, ""));
            }
            if (EntryMethod != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("Entry_Method", EntryMethod, ""));
            }
            if (TotalAmount != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("Total_Amount", TotalAmount, ""));
            }
            // App_Label is always the last tag, so reordering these blocks changes the order of
            // the output.
            if (AppLabel != null) {
                sb.Append(HttpUtil.FormatXmlTag("App_Label", AppLabel, ""));
                            }

            // The closing element is appended even when no member produced a tag.
            sb.Append("</Receipt_Info>");

            return sb.ToString();
        }

    }
}
