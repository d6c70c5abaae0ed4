using System;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]

	[global::System.Runtime.Serialization.DataContractAttribute(Name="ProcessPaymentReversalResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[System.SerializableAttribute()]
	public class ProcessPaymentReversalResponse : BaseResponse {
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string MessageField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Guid PaymentIdField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private Transaction[] TransactionsField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Message {
			get {
				return this.MessageField;
			}
			set {
				if ((object.ReferenceEquals(this.MessageField, value) != true)) {
					this.MessageField = value;
					this.RaisePropertyChanged("Message");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid PaymentId {
			get {
				return this.PaymentIdField;
			}
			set {
				if ((this.PaymentIdField.Equals(value) != true)) {
					this.PaymentIdField = value;
					this.RaisePropertyChanged("PaymentId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Transaction[] Transactions {
			get {
				return this.TransactionsField;
			}
			set {
				if ((object.ReferenceEquals(this.TransactionsField, value) != true)) {
					this.TransactionsField = value;
					this.RaisePropertyChanged("Transactions");
				}
			}
		}
	}
}
