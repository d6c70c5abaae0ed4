/*
 * Models a card payment postback with an order id, a fee amount held as text and a nested product
 * holding a payment id and token. GetToken derives a salted hash token for a value. LoadXML pulls
 * attribute values out of raw XML text through GetField, while ToXML and LoadXMLFromFile use the
 * shared Serializer.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Landmark.Domain.MainModule.Entities
{
    public class ExternalCreditCardPostBack
    {
        public const string _salt = "YOUR_TOKEN_SALT_HERE";

        /// <summary>
        /// The same input always gives the same token. The salt is placed before and after the
        /// input, the whole is SHA-256 hashed and Base64-encoded with '=' padding trimmed, and
        /// every non-alphanumeric character ('+' or '/') is then removed, so the token is at most
        /// 43 characters.
        /// </summary>
        public static string GetToken(string i)
        {
            string hashdTokenString = GetSHA256Hash(_salt + i + _salt);
            Regex rgx = new Regex("[^a-zA-Z0-9]");
            return rgx.Replace(hashdTokenString, "");
        }

        private static string GetSHA256Hash(string input)
        {
            SHA256CryptoServiceProvider sha256Hasher = new SHA256CryptoServiceProvider();
            var hashBytes = sha256Hasher.ComputeHash(Encoding.UTF8.GetBytes(input));
            return Convert.ToBase64String(hashBytes).TrimEnd("=".ToCharArray());
        }
        public String OrderId { get; set; }
        public String TotalFeeAmount { get; set; }
        /// <summary>
        /// TotalFeeAmount is parsed on every read, and null or unparsable text yields 0.
        /// </summary>
        public decimal Fees
        {
            get
            {
                decimal f = 0;
                decimal.TryParse(TotalFeeAmount, out f);
                return f;
            }
        }
        public ExternalCreditCardPostBackProduct Product { get; set; }
        #region Persistence Methods
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        public void SaveToXML(string file)
        {
            string encryptedInDbClaims = ToXML();
            var tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempPath, encryptedInDbClaims);
            // File.Move throws if the target file already exists, so an existing file is deleted
            // first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempPath, file);
            System.IO.File.Delete(tempPath);
        }

        public static ExternalCreditCardPostBack LoadXML(string xml)
        {
            ExternalCreditCardPostBack returnObject = new ExternalCreditCardPostBack();
            returnObject.Product = new ExternalCreditCardPostBackProduct();
            returnObject.OrderId = GetField("OrderID",xml);
            returnObject.TotalFeeAmount = GetField("TotalFeeAmount", xml);
            returnObject.Product.PaymentId = GetField("PaymentId", xml);
            returnObject.Product.Token = GetField("Token", xml);
            return returnObject;
        }
        /// <summary>
        /// Finds a space, the field name, '=' and a double quote, then returns the text up to the
        /// next quote, so field OrderID in &lt;p OrderID="42" /&gt; gives 42. A missing or unclosed
        /// attribute gives an empty string. Matching is case-sensitive, and the leading space stops
        /// a name from matching the tail of a longer one.
        /// </summary>
        public static string GetField(string field, string xml)
        {
            string quoteString = "\"";
            string fieldString = " " + field + "=" + quoteString;
            int startIndex = xml.IndexOf(fieldString);
            int endIndex = startIndex > -1 ? xml.IndexOf(quoteString, startIndex + fieldString.Length) : -1;
            if (startIndex > -1 && endIndex > startIndex)
            {
                return xml.Substring(startIndex + fieldString.Length, endIndex - startIndex - fieldString.Length);
            }
            return "";
        }

        public static ExternalCreditCardPostBack LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<ExternalCreditCardPostBack>(System.IO.File.ReadAllText(file));
        }
        #endregion
    }
}
