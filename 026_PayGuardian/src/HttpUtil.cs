// Written from its callers (PaymentPage, Transaction and the ToString methods of the reply
// classes): the HTTP client for the gateway and the XML tag helper.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace PayGuardian
{
    public class HttpUtil
    {
        private static readonly HttpUtil instance = new HttpUtil();
        private readonly HttpClient client = new HttpClient();

        public static HttpUtil Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Returns the reply body, or "" when the gateway answers with an error status. Transport
        /// failures fault the task.
        /// </summary>
        public async Task<string> invokeGetService(string baseUrl, string methodName)
        {
            HttpResponseMessage response = await client.GetAsync(baseUrl + methodName).ConfigureAwait(false);
            return await ReadBody(response).ConfigureAwait(false);
        }

        /// <summary>
        /// Posts the form fields to hostname + methodName; with withJson the JSON payload rides along
        /// in the same form as the field "jsonData".
        /// </summary>
        public async Task<string> invokePostService(FormUrlEncodedContent form, string hostname,
            string methodName, string jsonData, bool withJson)
        {
            string body = await form.ReadAsStringAsync().ConfigureAwait(false);
            if (withJson)
            {
                body += "&jsonData=" + HttpUtility.UrlEncode(jsonData);
            }
            HttpContent content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
            HttpResponseMessage response = await client.PostAsync(hostname + methodName, content).ConfigureAwait(false);
            return await ReadBody(response).ConfigureAwait(false);
        }

        public async Task<bool> invokeDeleteService(string hostname, string methodName)
        {
            HttpResponseMessage response = await client.DeleteAsync(hostname + methodName).ConfigureAwait(false);
            return response.IsSuccessStatusCode;
        }

        private static async Task<string> ReadBody(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                return "";
            }
            return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        public static string FormatXmlTag(string tagName, string value)
        {
            return FormatXmlTag(tagName, value, "");
        }

        /// <summary>
        /// Writes &lt;tagName&gt;value&lt;/tagName&gt;, with defaultValue in place of a null value.
        /// </summary>
        public static string FormatXmlTag(string tagName, string value, string defaultValue)
        {
            return "<" + tagName + ">" + (value ?? defaultValue) + "</" + tagName + ">";
        }
    }
}
