using System;
using System.ComponentModel;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="PaymentChargeType", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[global::System.SerializableAttribute()]
	public class PaymentChargeType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		[global::System.NonSerializedAttribute()]
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private PaymentLineItem[] OriginalPaymentLineItemsField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PaymentChargeTypeCodeField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PaymentChargeTypeDescriptionField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PaymentMethodCodeField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal PaymentTotalAmountField;

		[global::System.ComponentModel.BrowsableAttribute(false)]
		public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
			get {
				return this.extensionDataField;
			}
			set {
				this.extensionDataField = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public PaymentLineItem[] OriginalPaymentLineItems {
			get {
				return this.OriginalPaymentLineItemsField;
			}
			set {
				if ((object.ReferenceEquals(this.OriginalPaymentLineItemsField, value) != true)) {
					this.OriginalPaymentLineItemsField = value;
					this.RaisePropertyChanged("OriginalPaymentLineItems");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PaymentChargeTypeCode {
			get {
				return this.PaymentChargeTypeCodeField;
			}
			set {
				if ((object.ReferenceEquals(this.PaymentChargeTypeCodeField, value) != true)) {
					this.PaymentChargeTypeCodeField = value;
					this.RaisePropertyChanged("PaymentChargeTypeCode");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PaymentChargeTypeDescription {
			get {
				return this.PaymentChargeTypeDescriptionField;
			}
			set {
				if ((object.ReferenceEquals(this.PaymentChargeTypeDescriptionField, value) != true)) {
					this.PaymentChargeTypeDescriptionField = value;
					this.RaisePropertyChanged("PaymentChargeTypeDescription");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PaymentMethodCode {
			get {
				return this.PaymentMethodCodeField;
			}
			set {
				if ((object.ReferenceEquals(this.PaymentMethodCodeField, value) != true)) {
					this.PaymentMethodCodeField = value;
					this.RaisePropertyChanged("PaymentMethodCode");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal PaymentTotalAmount {
			get {
				return this.PaymentTotalAmountField;
			}
			set {
				if ((this.PaymentTotalAmountField.Equals(value) != true)) {
					this.PaymentTotalAmountField = value;
					this.RaisePropertyChanged("PaymentTotalAmount");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
