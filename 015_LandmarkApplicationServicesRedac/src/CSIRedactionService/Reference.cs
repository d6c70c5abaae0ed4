namespace Landmark.Application.Services.Redaction.CSIRedaction.CSIRedactionService {
    using System.Diagnostics;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CSIRedactionService.IUwsService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface IUwsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/Submit", ReplyAction="http://tempuri.org/IUwsService/SubmitResponse")]
        string Submit(string subscriberId, string userId, string password, bool useValidationWorkflow, string uwsBundle);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/Status", ReplyAction="http://tempuri.org/IUwsService/StatusResponse")]
        string Status(string subscriberId, string userId, string password, string intellidactId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/Retrieve", ReplyAction="http://tempuri.org/IUwsService/RetrieveResponse")]
        string Retrieve(string subscriberId, string userId, string password, string intellidactId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/Finale", ReplyAction="http://tempuri.org/IUwsService/FinaleResponse")]
        void Finale(string subscriberId, string userId, string password, string intellidactId, string acceptRejectResponse, string rejectReason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/GetRedactionCategories", ReplyAction="http://tempuri.org/IUwsService/GetRedactionCategoriesResponse")]
        string GetRedactionCategories(string subscriberId, string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/GetAuditHistory", ReplyAction="http://tempuri.org/IUwsService/GetAuditHistoryResponse")]
        string GetAuditHistory(string subscriberId, string userId, string password, string intellidactId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/GetQuickIndexData", ReplyAction="http://tempuri.org/IUwsService/GetQuickIndexDataResponse")]
        string GetQuickIndexData(string subscriberId, string userId, string password, string intellidactId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/AddExternalRedaction", ReplyAction="http://tempuri.org/IUwsService/AddExternalRedactionResponse")]
        void AddExternalRedaction(string subscriberId, string userId, string password, string intellidactId, string uwsExternalRedactionBundle);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/Revalidate", ReplyAction="http://tempuri.org/IUwsService/RevalidateResponse")]
        void Revalidate(string subscriberId, string userId, string password, string intellidactId, string uwsBundle, string revalidateReason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUwsService/IndexDataCorrection", ReplyAction="http://tempuri.org/IUwsService/IndexDataCorrectionResponse")]
        void IndexDataCorrection(string subscriberId, string userId, string password, string intellidactId, string uwsBundle, string uwsReturnData);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UwsServiceClient : System.ServiceModel.ClientBase<IUwsService>, IUwsService {
        
        public UwsServiceClient() {
        }
        
        public UwsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UwsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UwsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UwsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string Submit(string subscriberId, string userId, string password, bool useValidationWorkflow, string uwsBundle) {
            return base.Channel.Submit(subscriberId, userId, password, useValidationWorkflow, uwsBundle);
        }
        
        public string Status(string subscriberId, string userId, string password, string intellidactId) {
            return base.Channel.Status(subscriberId, userId, password, intellidactId);
        }
        
        public string Retrieve(string subscriberId, string userId, string password, string intellidactId) {
            return base.Channel.Retrieve(subscriberId, userId, password, intellidactId);
        }
        
        public void Finale(string subscriberId, string userId, string password, string intellidactId, string acceptRejectResponse, string rejectReason) {
            base.Channel.Finale(subscriberId, userId, password, intellidactId, acceptRejectResponse, rejectReason);
        }
        
        public string GetRedactionCategories(string subscriberId, string userId, string password) {
            return base.Channel.GetRedactionCategories(subscriberId, userId, password);
        }
        
        public string GetAuditHistory(string subscriberId, string userId, string password, string intellidactId) {
            return base.Channel.GetAuditHistory(subscriberId, userId, password, intellidactId);
        }
        
        public string GetQuickIndexData(string subscriberId, string userId, string password, string intellidactId) {
            return base.Channel.GetQuickIndexData(subscriberId, userId, password, intellidactId);
        }
        
        public void AddExternalRedaction(string subscriberId, string userId, string password, string intellidactId, string uwsExternalRedactionBundle) {
            base.Channel.AddExternalRedaction(subscriberId, userId, password, intellidactId, uwsExternalRedactionBundle);
        }
        
        public void Revalidate(string subscriberId, string userId, string password, string intellidactId, string uwsBundle, string revalidateReason) {
            base.Channel.Revalidate(subscriberId, userId, password, intellidactId, uwsBundle, revalidateReason);
        }
        
        public void IndexDataCorrection(string subscriberId, string userId, string password, string intellidactId, string uwsBundle, string uwsReturnData) {
            base.Channel.IndexDataCorrection(subscriberId, userId, password, intellidactId, uwsBundle, uwsReturnData);
        }
    }
}
