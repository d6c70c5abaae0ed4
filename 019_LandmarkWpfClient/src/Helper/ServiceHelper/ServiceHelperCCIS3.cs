/*
 * Builds a WCF client for the CCIS get service at an address the caller supplies. It uses a basic
 * HTTP binding with five-minute open, receive, send and close timeouts, and raises every message
 * and reader quota to the int maximum so large replies are not rejected.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;


namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    public static class ServiceHelperCCIS3
    {
        public static CcisGetClient GetCcisService(string url)
        {
            BasicHttpBinding myBinding = new BasicHttpBinding()
            {
                OpenTimeout = new TimeSpan(0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 5, 0),
                SendTimeout = new TimeSpan(0, 5, 0),
                CloseTimeout = new TimeSpan(0, 5, 0),
            };

            myBinding.MaxBufferPoolSize = 2147483647;
            myBinding.MaxBufferSize = int.MaxValue;
            myBinding.MaxReceivedMessageSize = 2147483647;
            myBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            myBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            myBinding.ReaderQuotas.MaxDepth = int.MaxValue;
            myBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            myBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            // The check is case-sensitive, so only URLs starting with lowercase "https" switch to
            // transport security. All others keep the binding's default mode.
            if (url.StartsWith("https"))
                myBinding.Security.Mode = BasicHttpSecurityMode.Transport;

            // This plain assignment changes a process-wide setting and replaces any protocols
            // enabled earlier with TLS 1.2 alone.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var address = new EndpointAddress(new Uri(url));
            return new CcisGetClient(myBinding, address);
        }
    }
}
