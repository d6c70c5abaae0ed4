// Stands in for the Authorize.Net SDK's AIM request types (AuthorizeNet.IGatewayRequest, AuthorizationRequest),
// which are not served: the name/value fields of one AIM transaction.
using System.Collections.Specialized;

namespace AuthorizeNet
{
    public interface IGatewayRequest
    {
        NameValueCollection Post { get; }
        void Queue(string key, string value);
    }

    /// <summary>
    /// A card transaction; the x_type field says whether it only authorizes or also captures.
    /// </summary>
    public class AuthorizationRequest : IGatewayRequest
    {
        public AuthorizationRequest(NameValueCollection post)
        {
            Post = post ?? new NameValueCollection();
        }

        public NameValueCollection Post { get; private set; }

        public void Queue(string key, string value)
        {
            Post[key] = value;
        }
    }
}
