namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract" +
        "")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForCardRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckACHRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatRequest))]
    public partial class BaseRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCodeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantCode {
            get {
                return this.MerchantCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantCodeField, value) != true)) {
                    this.MerchantCodeField = value;
                    this.RaisePropertyChanged("MerchantCode");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAvailablePaymentMethodsRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract" +
        "")]
    [System.SerializableAttribute()]
    public partial class GetAvailablePaymentMethodsRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;
        
        /// <summary>
        /// Defines the password of the specific merchant.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword {
            get {
                return this.MerchantPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true)) {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }
    }
}
