/*
 * Holds a signature capture result read from JSON: result and message text, the signature as file,
 * byte and raw-data strings, and a list of points. ToString builds a SignatureResponse element
 * from the string members that are not null, using HttpUtil.FormatXmlTag; the point list is left
 * out of that output. A private helper turns the points into one delimited string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace PayGuardian
{
    public class SignatureResponseDTO
    {

        [JsonProperty(PropertyName = "Result", Required = Required.Default)]
        public string Result { get; set; }
        [JsonProperty(PropertyName = "respMSG", Required = Required.Default)]
        public string RespMSG { get; set; }
        [JsonProperty(PropertyName = "SigFile", Required = Required.Default)]
        public string SigFile { get; set; }
        [JsonProperty(PropertyName = "sigBytes", Required = Required.Default)]
        public string sigBytes { get; set; }
        [JsonProperty(PropertyName = "rawData", Required = Required.Default)]
        public string rawData { get; set; }
        /// <summary>
        /// Bound to the JSON key pointArray; it stays null when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "pointArray", Required = Required.Default)]
        public List<Points> Points { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<SignatureResponse>");

            // As in the receipt class, only null members are skipped, so an empty string still
            // yields a tag.
            if (Result != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("Result", Result, ""));
            }
            if (RespMSG != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("RespMSG", RespMSG, ""));
            }
            if (SigFile != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("SigFile", SigFile, ""));
            }
            if (sigBytes != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("sigBytes", sigBytes, ""));
            }
            if (rawData != null)
            {
                sb.Append(HttpUtil.FormatXmlTag("rawData", rawData, ""));
            }

            sb.Append("</SignatureResponse>");

            return sb.ToString();
        }

        /// <summary>
        /// Writes each point as x,y followed by ^, then ends the string with ~; points (1,2) and
        /// (3,4) give "1,2^3,4^~". An empty list gives "~", and a null list throws when the loop
        /// starts.
        /// </summary>
        private string pointsPixel()
        {
            // Create Pixels ex: 730,385^733,400^721,3475~
            StringBuilder sb = new StringBuilder();

            foreach (Points p in Points)
            {

                sb.Append(p.x + "," + p.y);
                sb.Append("^");
            }

            sb.Append("~");

            return sb.ToString();
        }

    }
}
