using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport
{
    /// <summary>
    /// Bindings of the PELVITIX finance interfaces: SOAP 1.1 text messages over HTTPS, with room
    /// for the large batches an export sends.
    /// </summary>
    public static class PELVITIXHelper
    {
        public static Binding GetCustomBinding_ARAP(string endpoint)
        {
            if (!new Uri(endpoint).Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The PELVITIX endpoint must be https: " + endpoint, "endpoint");
            var encoding = new TextMessageEncodingBindingElement(MessageVersion.Soap11, System.Text.Encoding.UTF8);
            encoding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            var transport = new HttpsTransportBindingElement { MaxReceivedMessageSize = int.MaxValue, MaxBufferPoolSize = int.MaxValue };
            return new CustomBinding(encoding, transport)
            {
                SendTimeout = TimeSpan.FromMinutes(10),
                ReceiveTimeout = TimeSpan.FromMinutes(10)
            };
        }
    }
}
