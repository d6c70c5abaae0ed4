namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ShowcaseCCISPushInterfaceClient : System.ServiceModel.ClientBase<IShowcaseCCISPushInterface>, IShowcaseCCISPushInterface {
        
        public ShowcaseCCISPushInterfaceClient() {
        }
        
        public ShowcaseCCISPushInterfaceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ShowcaseCCISPushInterfaceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShowcaseCCISPushInterfaceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShowcaseCCISPushInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Dictionary<string, string> PushCCIS(int DataExchangeTransactionLogID, int CaseID, System.DateTime dtFromDate, System.DateTime dtToDate) {
            return base.Channel.PushCCIS(DataExchangeTransactionLogID, CaseID, dtFromDate, dtToDate);
        }
        
        public System.Threading.Tasks.Task<Dictionary<string, string>> PushCCISAsync(int DataExchangeTransactionLogID, int CaseID, System.DateTime dtFromDate, System.DateTime dtToDate) {
            return base.Channel.PushCCISAsync(DataExchangeTransactionLogID, CaseID, dtFromDate, dtToDate);
        }
    }
}
