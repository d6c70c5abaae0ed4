namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ComponentModel;
    using System.Threading.Tasks;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Root-Element", Namespace="http://TargetNamespace.com/ap001APInvoicesIntfInb", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Root-Element")]
        public RootElement RootElement;
        
        public processRequest() {
        }
        
        public processRequest(RootElement RootElement) {
            this.RootElement = RootElement;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://TargetNamespace.com/ap001APInvoicesIntfInbResponse", Order=0)]
        public Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP.ap001APInvoicesIntfInbResponse ap001APInvoicesIntfInbResponse;
        
        public processResponse() {
        }
        
        public processResponse(Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP.ap001APInvoicesIntfInbResponse ap001APInvoicesIntfInbResponse) {
            this.ap001APInvoicesIntfInbResponse = ap001APInvoicesIntfInbResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://TargetNamespace.com/ap001APInvoicesIntfInb", ConfigurationName="Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP.ap0" +
        "01APInvoicesIntfInbdBp")]
    public interface ap001APInvoicesIntfInbdBp {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tylertech.com/ES/ap001APInvoicesIntfInb/process", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        processResponse process(processRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tylertech.com/ES/ap001APInvoicesIntfInb/process", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<processResponse> processAsync(processRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ap001APInvoicesIntfInbdBpClient : System.ServiceModel.ClientBase<ap001APInvoicesIntfInbdBp>, ap001APInvoicesIntfInbdBp {
        
        public ap001APInvoicesIntfInbdBpClient() {
        }
        
        public ap001APInvoicesIntfInbdBpClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ap001APInvoicesIntfInbdBpClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ap001APInvoicesIntfInbdBpClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ap001APInvoicesIntfInbdBpClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        processResponse ap001APInvoicesIntfInbdBp.process(processRequest request) {
            return base.Channel.process(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP.ap001APInvoicesIntfInbResponse process(RootElement RootElement) {
            processRequest inValue = new processRequest();
            inValue.RootElement = RootElement;
            processResponse retVal = ((ap001APInvoicesIntfInbdBp)(this)).process(inValue);
            return retVal.ap001APInvoicesIntfInbResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<processResponse> ap001APInvoicesIntfInbdBp.processAsync(processRequest request) {
            return base.Channel.processAsync(request);
        }
        
        public System.Threading.Tasks.Task<processResponse> processAsync(RootElement RootElement) {
            processRequest inValue = new processRequest();
            inValue.RootElement = RootElement;
            return ((ap001APInvoicesIntfInbdBp)(this)).processAsync(inValue);
        }
    }
}
