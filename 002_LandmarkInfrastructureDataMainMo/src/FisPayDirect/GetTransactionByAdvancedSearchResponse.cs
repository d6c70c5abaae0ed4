using System;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]

	[global::System.Runtime.Serialization.DataContractAttribute(Name="GetTransactionByAdvancedSearchResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[System.SerializableAttribute()]
	
	public class GetTransactionByAdvancedSearchResponse : BaseResponse {
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private AdvancedSearchResponse[] SearchResultsField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public AdvancedSearchResponse[] SearchResults {
			get {
				return this.SearchResultsField;
			}
			set {
				if ((object.ReferenceEquals(this.SearchResultsField, value) != true)) {
					this.SearchResultsField = value;
					this.RaisePropertyChanged("SearchResults");
				}
			}
		}
	}
}
