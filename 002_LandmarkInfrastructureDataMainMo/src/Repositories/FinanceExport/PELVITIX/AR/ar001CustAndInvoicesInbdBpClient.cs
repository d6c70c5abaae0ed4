namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AR {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Root-Element", Namespace="http://TargetNamespace.com/ar001CustAndInvoicesInbd", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Root-Element")]
        public RootElement RootElement;
        
        public processRequest() {
        }
        
        public processRequest(RootElement RootElement) {
            this.RootElement = RootElement;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://TargetNamespace.com/ar001CustAndInvoicesInbdResponse", Order=0)]
        public ar001CustAndInvoicesInbdResponse ar001CustAndInvoicesInbdResponse;
        
        public processResponse() {
        }
        
        public processResponse(ar001CustAndInvoicesInbdResponse ar001CustAndInvoicesInbdResponse) {
            this.ar001CustAndInvoicesInbdResponse = ar001CustAndInvoicesInbdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ar001CustAndInvoicesInbdBp {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:sap-com:document:sap:soap:functions:mc-style:ZLANDMRK_SF_FI:ar001CustAndInvoicesIn" +
            "bdRequest", ReplyAction="*")]
        processResponse process(processRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:sap-com:document:sap:soap:functions:mc-style:ZLANDMRK_SF_FI:ar001CustAndInvoicesIn" +
            "bdRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<processResponse> processAsync(processRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ar001CustAndInvoicesInbdBpClient : System.ServiceModel.ClientBase<ar001CustAndInvoicesInbdBp>, ar001CustAndInvoicesInbdBp {
        
        public ar001CustAndInvoicesInbdBpClient() {
        }
        
        public ar001CustAndInvoicesInbdBpClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ar001CustAndInvoicesInbdBpClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ar001CustAndInvoicesInbdBpClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ar001CustAndInvoicesInbdBpClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        processResponse Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AR.ar001CustAndInvoicesInbdBp.process(processRequest request) {
            return base.Channel.process(request);
        }
        
        public ar001CustAndInvoicesInbdResponse process(RootElement RootElement) {
            processRequest inValue = new processRequest();
            inValue.RootElement = RootElement;
            processResponse retVal = ((ar001CustAndInvoicesInbdBp)(this)).process(inValue);
            return retVal.ar001CustAndInvoicesInbdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<processResponse> Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AR.ar001CustAndInvoicesInbdBp.processAsync(processRequest request) {
            return base.Channel.processAsync(request);
        }
        
        public System.Threading.Tasks.Task<processResponse> processAsync(RootElement RootElement) {
            processRequest inValue = new processRequest();
            inValue.RootElement = RootElement;
            return ((ar001CustAndInvoicesInbdBp)(this)).processAsync(inValue);
        }
    }
}
