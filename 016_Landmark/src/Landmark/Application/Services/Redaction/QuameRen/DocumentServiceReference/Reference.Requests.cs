namespace Landmark.Application.Services.Redaction.QuameRen.DocumentServiceReference {
    using System;
    using System.CodeDom.Compiler;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindDocumentsInQueryResults", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public class FindDocumentsInQueryResultsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        public string QueryId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DocumentId", IsNullable=false)]
        public int[] DocumentIds;
        
        public FindDocumentsInQueryResultsRequest() {
        }
        
        public FindDocumentsInQueryResultsRequest(string Environment, string QueryId, int[] DocumentIds) {
            this.Environment = Environment;
            this.QueryId = QueryId;
            this.DocumentIds = DocumentIds;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSuggestionList", WrapperNamespace="http://aiINDEX.com/WebService", IsWrapped=true)]
    public class GetSuggestionListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=0)]
        public string Environment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://aiINDEX.com/WebService", Order=1)]
        public ItemToken SuggestionListToken;
        
        public GetSuggestionListRequest() {
        }
        
        public GetSuggestionListRequest(string Environment, ItemToken SuggestionListToken) {
            this.Environment = Environment;
            this.SuggestionListToken = SuggestionListToken;
        }
    }
}
