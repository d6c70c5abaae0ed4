using System;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="GetTerminalHistoryByTokenResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[System.SerializableAttribute()]
	public class GetTerminalHistoryByTokenResponse : BaseResponse {
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int NextRecordField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private TerminalTransaction[] TerminalTransactionsField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string TokenIdField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int NextRecord {
			get {
				return this.NextRecordField;
			}
			set {
				if ((this.NextRecordField.Equals(value) != true)) {
					this.NextRecordField = value;
					this.RaisePropertyChanged("NextRecord");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public TerminalTransaction[] TerminalTransactions {
			get {
				return this.TerminalTransactionsField;
			}
			set {
				if ((object.ReferenceEquals(this.TerminalTransactionsField, value) != true)) {
					this.TerminalTransactionsField = value;
					this.RaisePropertyChanged("TerminalTransactions");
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
