using System;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="GetTerminalTotalForPeriodResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[System.SerializableAttribute()]
	public class GetTerminalTotalForPeriodResponse : BaseResponse {
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string TerminalIdField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal TotalAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal TotalFeeAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal TotalMerchantAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal TotalRefundAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int TotalTransactionCountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal VoidFeeAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal VoidMerchantAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal VoidTotalAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int VoidTransactionCountField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string TerminalId {
			get {
				return this.TerminalIdField;
			}
			set {
				if ((object.ReferenceEquals(this.TerminalIdField, value) != true)) {
					this.TerminalIdField = value;
					this.RaisePropertyChanged("TerminalId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal TotalAmount {
			get {
				return this.TotalAmountField;
			}
			set {
				if ((this.TotalAmountField.Equals(value) != true)) {
					this.TotalAmountField = value;
					this.RaisePropertyChanged("TotalAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal TotalFeeAmount {
			get {
				return this.TotalFeeAmountField;
			}
			set {
				if ((this.TotalFeeAmountField.Equals(value) != true)) {
					this.TotalFeeAmountField = value;
					this.RaisePropertyChanged("TotalFeeAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal TotalMerchantAmount {
			get {
				return this.TotalMerchantAmountField;
			}
			set {
				if ((this.TotalMerchantAmountField.Equals(value) != true)) {
					this.TotalMerchantAmountField = value;
					this.RaisePropertyChanged("TotalMerchantAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal TotalRefundAmount {
			get {
				return this.TotalRefundAmountField;
			}
			set {
				if ((this.TotalRefundAmountField.Equals(value) != true)) {
					this.TotalRefundAmountField = value;
					this.RaisePropertyChanged("TotalRefundAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int TotalTransactionCount {
			get {
				return this.TotalTransactionCountField;
			}
			set {
				if ((this.TotalTransactionCountField.Equals(value) != true)) {
					this.TotalTransactionCountField = value;
					this.RaisePropertyChanged("TotalTransactionCount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal VoidFeeAmount {
			get {
				return this.VoidFeeAmountField;
			}
			set {
				if ((this.VoidFeeAmountField.Equals(value) != true)) {
					this.VoidFeeAmountField = value;
					this.RaisePropertyChanged("VoidFeeAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal VoidMerchantAmount {
			get {
				return this.VoidMerchantAmountField;
			}
			set {
				if ((this.VoidMerchantAmountField.Equals(value) != true)) {
					this.VoidMerchantAmountField = value;
					this.RaisePropertyChanged("VoidMerchantAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal VoidTotalAmount {
			get {
				return this.VoidTotalAmountField;
			}
			set {
				if ((this.VoidTotalAmountField.Equals(value) != true)) {
					this.VoidTotalAmountField = value;
					this.RaisePropertyChanged("VoidTotalAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int VoidTransactionCount {
			get {
				return this.VoidTransactionCountField;
			}
			set {
				if ((this.VoidTransactionCountField.Equals(value) != true)) {
					this.VoidTransactionCountField = value;
					this.RaisePropertyChanged("VoidTransactionCount");
				}
			}
		}
	}
}
