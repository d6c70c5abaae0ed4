// Stand-in for UwsServiceInterface of UwsWebServLib, the client library of the outside redaction
// service (CSI): each call goes to the service's SOAP operations with the credentials given at
// construction, objects travelling as XML strings.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using UwsWebServLib.Enums;
using UwsWebServLib.UwsObjects;

namespace UwsWebServLib
{
    [ServiceContract(SessionMode = SessionMode.NotAllowed)]
    public interface IUwsService
    {
        [OperationContract(Action = "http://tempuri.org/IUwsService/Submit", ReplyAction = "http://tempuri.org/IUwsService/SubmitResponse")]
        string Submit(string subscriberId, string userId, string password, bool useValidationWorkflow, string uwsBundle);

        [OperationContract(Action = "http://tempuri.org/IUwsService/Status", ReplyAction = "http://tempuri.org/IUwsService/StatusResponse")]
        string Status(string subscriberId, string userId, string password, string intellidactId);

        [OperationContract(Action = "http://tempuri.org/IUwsService/Retrieve", ReplyAction = "http://tempuri.org/IUwsService/RetrieveResponse")]
        string Retrieve(string subscriberId, string userId, string password, string intellidactId);

        [OperationContract(Action = "http://tempuri.org/IUwsService/Finale", ReplyAction = "http://tempuri.org/IUwsService/FinaleResponse")]
        void Finale(string subscriberId, string userId, string password, string intellidactId, string acceptRejectResponse, string rejectReason);

        [OperationContract(Action = "http://tempuri.org/IUwsService/GetQuickIndexData", ReplyAction = "http://tempuri.org/IUwsService/GetQuickIndexDataResponse")]
        string GetQuickIndexData(string subscriberId, string userId, string password, string intellidactId);

        [OperationContract(Action = "http://tempuri.org/IUwsService/IndexDataCorrection", ReplyAction = "http://tempuri.org/IUwsService/IndexDataCorrectionResponse")]
        void IndexDataCorrection(string subscriberId, string userId, string password, string intellidactId, string uwsBundle, string uwsReturnData);
    }

    public class UwsServiceInterface : IDisposable
    {
        private readonly string _subscriberId, _userId, _password;
        private readonly ChannelFactory<IUwsService> _factory;

        /// <summary>A null binding means plain basic HTTP.</summary>
        public UwsServiceInterface(string subscriberId, string userId, string password, string endpoint, Binding binding)
        {
            _subscriberId = subscriberId;
            _userId = userId;
            _password = password;
            _factory = new ChannelFactory<IUwsService>(binding ?? new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(endpoint));
        }

        private IUwsService Channel => _factory.CreateChannel();

        public string Submit(bool useValidationWorkflow, UwsBundleObject bundle)
        {
            return Channel.Submit(_subscriberId, _userId, _password, useValidationWorkflow, bundle.ToXmlString());
        }

        public UwsStatusResponseObject Status(string intellidactId)
        {
            return UwsXmlObject.FromXmlString<UwsStatusResponseObject>(Channel.Status(_subscriberId, _userId, _password, intellidactId));
        }

        public UwsReturnBundleObject Retrieve(string intellidactId)
        {
            return UwsXmlObject.FromXmlString<UwsReturnBundleObject>(Channel.Retrieve(_subscriberId, _userId, _password, intellidactId));
        }

        public void Finale(string intellidactId, DocumentAcceptance acceptance, string rejectReason)
        {
            Channel.Finale(_subscriberId, _userId, _password, intellidactId, acceptance.ToString(), rejectReason);
        }

        public UwsIndexDataSendObject GetIndexData(string intellidactId)
        {
            return UwsXmlObject.FromXmlString<UwsIndexDataSendObject>(Channel.GetQuickIndexData(_subscriberId, _userId, _password, intellidactId));
        }

        public void SendIndexData(string intellidactId, UwsIndexDataRecvObject indexData)
        {
            Channel.IndexDataCorrection(_subscriberId, _userId, _password, intellidactId, null, indexData.ToXmlString());
        }

        public void Dispose()
        {
            if (_factory.State == CommunicationState.Faulted) _factory.Abort(); else _factory.Close();
        }
    }
}
