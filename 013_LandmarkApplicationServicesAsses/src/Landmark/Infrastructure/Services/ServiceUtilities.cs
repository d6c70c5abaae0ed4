using System;
using System.ServiceModel;

namespace Landmark.Infrastructure.Services
{
    /// <summary>
    /// Channel factories for the outside SOAP services (assessors, revenue export): a basic HTTP
    /// binding, with transport security for an https endpoint, and every timeout set to the given
    /// number of minutes.
    /// </summary>
    public static class ServiceUtilities
    {
        public static ChannelFactory<T> GetChannelFactory<T>(string endpoint, int timeoutMinutes)
        {
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            if (endpoint.StartsWith("HTTPS://", StringComparison.InvariantCultureIgnoreCase))
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            var timeout = TimeSpan.FromMinutes(timeoutMinutes);
            binding.OpenTimeout = binding.CloseTimeout = binding.SendTimeout = binding.ReceiveTimeout = timeout;
            return new ChannelFactory<T>(binding, new EndpointAddress(endpoint));
        }
    }
}
