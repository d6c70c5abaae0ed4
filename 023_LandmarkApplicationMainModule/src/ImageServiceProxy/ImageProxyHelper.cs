/*
 * Builds a SOAP client for the image file service from the endpoint address held on a
 * LandmarkConnection. The binding's security mode follows the address scheme, and its timeouts and
 * size limits are raised before a new client is returned on each call.
 */
using Landmark.Domain.MainModule.Entities.Business;
using System;
using System.ServiceModel;

namespace Landmark.Application.MainModule.ImageServiceProxy
{
    public static class ImageProxyHelper
    {
        /// <returns>The image service client.</returns>
        public static IFileAccess GetImageService(LandmarkConnection connection)
        {
            // ToUpper makes the check case-insensitive, so an address starting with lowercase
            // https still gets transport security, while any other address gets a binding with no
            // security mode set.
            BasicHttpBinding myBinding = connection.imageservice_endpoint_address.ToUpper().StartsWith("HTTPS") ?
            new BasicHttpBinding(BasicHttpSecurityMode.Transport) :
            new BasicHttpBinding();

            EndpointAddress myEndPointAdr = new EndpointAddress(connection.imageservice_endpoint_address);
            // Each timeout is five minutes, which leaves room for slow transfers of large files.
            myBinding.CloseTimeout = new TimeSpan(0, 5, 0);
            myBinding.OpenTimeout = new TimeSpan(0, 5, 0);
            myBinding.ReceiveTimeout = new TimeSpan(0, 5, 0);
            myBinding.SendTimeout = new TimeSpan(0, 5, 0);
            // WCF's default message and reader limits are far smaller; raising them all to
            // int.MaxValue lets large byte arrays pass through SaveFile and GetFile.
            myBinding.MaxBufferPoolSize = int.MaxValue;
            myBinding.MaxBufferSize = int.MaxValue;
            myBinding.MaxReceivedMessageSize = int.MaxValue;
            myBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            myBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            myBinding.ReaderQuotas.MaxDepth = int.MaxValue;
            myBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            myBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return new FileAccessClient(myBinding, myEndPointAdr);
        }
    }
}
