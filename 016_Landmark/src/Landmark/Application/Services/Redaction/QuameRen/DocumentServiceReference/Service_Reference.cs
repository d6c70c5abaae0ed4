namespace Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateSuggestionList", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class CreateSuggestionListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        public string SuggestionListName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Value")]
        public string[] Values;
        
        public CreateSuggestionListRequest() {
        }
        
        public CreateSuggestionListRequest(string Environment, string SuggestionListName, string[] Values) {
            this.Environment = Environment;
            this.SuggestionListName = SuggestionListName;
            this.Values = Values;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInitialInformation", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetInitialInformationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Application;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Environment")]
        public string[] Environments;
        
        public GetInitialInformationRequest() {
        }
        
        public GetInitialInformationRequest(string Application, string[] Environments) {
            this.Application = Application;
            this.Environments = Environments;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAutocompleteSuggestions", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public partial class GetAutocompleteSuggestionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        public string Query;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=2)]
        public string DimensionName;
        
        public GetAutocompleteSuggestionsRequest() {
        }
        
        public GetAutocompleteSuggestionsRequest(string Environment, string Query, string DimensionName) {
            this.Environment = Environment;
            this.Query = Query;
            this.DimensionName = DimensionName;
        }
    }
}
