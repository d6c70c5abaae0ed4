using System;
using System.ComponentModel;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;


namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="PaymentLineItem", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[global::System.SerializableAttribute()]
	public class PaymentLineItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		[global::System.NonSerializedAttribute()]
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal AmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal FeeAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string LineItemNumberField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal MerchantAmountField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int QuantityField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string SettleMerchantCodeField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string UserPart1Field;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string UserPart2Field;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string UserPart3Field;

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
		public decimal Amount {
			get {
				return this.AmountField;
			}
			set {
				if ((this.AmountField.Equals(value) != true)) {
					this.AmountField = value;
					this.RaisePropertyChanged("Amount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal FeeAmount {
			get {
				return this.FeeAmountField;
			}
			set {
				if ((this.FeeAmountField.Equals(value) != true)) {
					this.FeeAmountField = value;
					this.RaisePropertyChanged("FeeAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string LineItemNumber {
			get {
				return this.LineItemNumberField;
			}
			set {
				if ((object.ReferenceEquals(this.LineItemNumberField, value) != true)) {
					this.LineItemNumberField = value;
					this.RaisePropertyChanged("LineItemNumber");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public decimal MerchantAmount {
			get {
				return this.MerchantAmountField;
			}
			set {
				if ((this.MerchantAmountField.Equals(value) != true)) {
					this.MerchantAmountField = value;
					this.RaisePropertyChanged("MerchantAmount");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int Quantity {
			get {
				return this.QuantityField;
			}
			set {
				if ((this.QuantityField.Equals(value) != true)) {
					this.QuantityField = value;
					this.RaisePropertyChanged("Quantity");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string SettleMerchantCode {
			get {
				return this.SettleMerchantCodeField;
			}
			set {
				if ((object.ReferenceEquals(this.SettleMerchantCodeField, value) != true)) {
					this.SettleMerchantCodeField = value;
					this.RaisePropertyChanged("SettleMerchantCode");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string UserPart1 {
			get {
				return this.UserPart1Field;
			}
			set {
				if ((object.ReferenceEquals(this.UserPart1Field, value) != true)) {
					this.UserPart1Field = value;
					this.RaisePropertyChanged("UserPart1");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string UserPart2 {
			get {
				return this.UserPart2Field;
			}
			set {
				if ((object.ReferenceEquals(this.UserPart2Field, value) != true)) {
					this.UserPart2Field = value;
					this.RaisePropertyChanged("UserPart2");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string UserPart3 {
			get {
				return this.UserPart3Field;
			}
			set {
				if ((object.ReferenceEquals(this.UserPart3Field, value) != true)) {
					this.UserPart3Field = value;
					this.RaisePropertyChanged("UserPart3");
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
