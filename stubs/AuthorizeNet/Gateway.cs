// Stands in for the Authorize.Net SDK's AIM gateway (AuthorizeNet.IGateway, Gateway, IGatewayResponse), which is
// not served: posts the request's fields with the merchant's login and key to the AIM endpoint and reads the
// pipe-delimited reply (1 = approved; reason text, authorization code and transaction id at their AIM positions).
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;

namespace AuthorizeNet
{
    public interface IGateway
    {
        IGatewayResponse Send(IGatewayRequest request);
    }

    public interface IGatewayResponse
    {
        bool Approved { get; }
        string Message { get; }
        string AuthorizationCode { get; }
        string TransactionID { get; }
    }

    public class Gateway : IGateway
    {
        private const string LiveUrl = "https://secure2.authorize.net/gateway/transact.dll";
        private const string TestUrl = "https://test.authorize.net/gateway/transact.dll";
        private readonly string _login;
        private readonly string _transactionKey;
        private readonly bool _testMode;

        public Gateway(string apiLogin, string transactionKey, bool testMode)
        {
            _login = apiLogin;
            _transactionKey = transactionKey;
            _testMode = testMode;
        }

        public IGatewayResponse Send(IGatewayRequest request)
        {
            var fields = new NameValueCollection(request.Post)
            {
                ["x_login"] = _login,
                ["x_tran_key"] = _transactionKey,
                ["x_version"] = "3.1",
                ["x_delim_data"] = "TRUE",
                ["x_delim_char"] = "|",
                ["x_encap_char"] = "",
                ["x_relay_response"] = "FALSE",
                ["x_test_request"] = _testMode ? "TRUE" : "FALSE"
            };
            using (var client = new WebClient())
            {
                var reply = client.UploadValues(_testMode ? TestUrl : LiveUrl, "POST", fields);
                return new GatewayResponse(Encoding.UTF8.GetString(reply));
            }
        }
    }

    internal class GatewayResponse : IGatewayResponse
    {
        private readonly string[] _fields;

        public GatewayResponse(string reply)
        {
            _fields = (reply ?? "").Split('|');
        }

        private string Field(int index)
        {
            return index < _fields.Length ? _fields[index] : "";
        }

        public bool Approved { get { return Field(0) == "1"; } }
        public string Message { get { return Field(3); } }
        public string AuthorizationCode { get { return Field(4); } }
        public string TransactionID { get { return Field(6); } }
    }
}
