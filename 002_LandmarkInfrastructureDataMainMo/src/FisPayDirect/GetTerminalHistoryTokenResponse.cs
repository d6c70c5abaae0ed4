using System;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="GetTerminalHistoryTokenResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[System.SerializableAttribute()]
	public class GetTerminalHistoryTokenResponse : BaseResponse {
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int RecordCountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string TokenIdField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int RecordCount {
			get {
				return this.RecordCountField;
			}
			set {
				if ((this.RecordCountField.Equals(value) != true)) {
					this.RecordCountField = value;
					this.RaisePropertyChanged("RecordCount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string TokenId {
			get {
				return this.TokenIdField;
			}
			set {
				if ((object.ReferenceEquals(this.TokenIdField, value) != true)) {
					this.TokenIdField = value;
					this.RaisePropertyChanged("TokenId");
				}
			}
		}
	}

}
