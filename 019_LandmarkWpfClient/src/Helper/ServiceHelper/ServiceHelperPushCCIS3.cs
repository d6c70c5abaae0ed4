/*
 * Creates and exercises a client for the CCIS pull service. GetCcisService sets up a basic HTTP
 * binding the same way ServiceHelperCCIS3 does, with five-minute timeouts and quotas of 2147483647
 * (int.MaxValue). It differs in how it sets protocols: it adds TLS 1.1 and 1.2 to the process-wide
 * set instead of replacing it. Test opens a client through GetCcisService and runs the case,
 * docket and docket-image pulls in that order.
 */
using Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference;
using System;
using System.Net;
using System.ServiceModel;

namespace Landmark.Wpf.Client.Helper.ServiceHelper

{
    public static class ServiceHelperPushCCIS3
    {

        public static void Test()
        {
            string url = "https://ccisqa.clerk.example/CCIS3Service/CCIS3Service.svc";
            string UCN = "50-2015-TR-061532-AXXX-SB";
            string VisitNo = "4";
            int ImagePageNo = 1;
            string HighResemsolution = "N";
            int StatusCallerCategoryId = 0;


            // Any exception from connecting, from the three calls or from disposing the client is
            // caught and only turned into a local string, so Test never throws to its caller.
            try
            {
                using (var client = GetCcisService(url))
                {
                    CCISCaseResult rslt1 = client.PullCCISCase(UCN, StatusCallerCategoryId);
                    CCISCaseProgressDocketResult rslt2 = client.PullCCISDocket(UCN, 1, 1, StatusCallerCategoryId);

                    // The image call returns raw bytes. Reading Length throws a
                    // NullReferenceException if the service returns null, and the catch below then
                    // absorbs it.
                    byte[] bytes = client.PullDocketImage(UCN, VisitNo, ImagePageNo, HighResemsolution, StatusCallerCategoryId);
                    int length = bytes.Length;

                }
            }
            catch (Exception ex)
            {
                string cc = ex.ToString();
            }
        }

        public static CCISPullServiceClient GetCcisService(string url)
        {
            BasicHttpBinding myBinding = new BasicHttpBinding()
            {
                OpenTimeout = new TimeSpan(0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 5, 0),
                SendTimeout = new TimeSpan(0, 5, 0),
                CloseTimeout = new TimeSpan(0, 5, 0),
            };

            myBinding.MaxBufferPoolSize = 2147483647;
            myBinding.MaxBufferSize = 2147483647;
            myBinding.MaxReceivedMessageSize = 2147483647;
            myBinding.ReaderQuotas.MaxArrayLength = 2147483647;
            myBinding.ReaderQuotas.MaxBytesPerRead = 2147483647;
            myBinding.ReaderQuotas.MaxDepth = 2147483647;
            myBinding.ReaderQuotas.MaxNameTableCharCount = 2147483647;
            myBinding.ReaderQuotas.MaxStringContentLength = 2147483647;

            if (url.StartsWith("https"))
                myBinding.Security.Mode = BasicHttpSecurityMode.Transport;

            // The |= keeps protocols already enabled, such as the TLS 1.2 set by
            // ServiceHelperCCIS3, and adds TLS 1.1 and 1.2. The change applies to the whole
            // process, not just this client.
            ServicePointManager.SecurityProtocol |= (SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12);

            var address = new EndpointAddress(new Uri(url));
            return new CCISPullServiceClient(myBinding, address);
        }
    }
}
