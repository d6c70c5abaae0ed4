namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TerminalTransaction", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCF" +
        "Contract")]
    [System.SerializableAttribute()]
    public class TerminalTransaction : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClerkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ConvenienceFeeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LocalTransactionDateStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MerchantAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentMethodCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TotalAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TransactionDateStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TransactionIDField;
        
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
        public string Clerk {
            get {
                return this.ClerkField;
            }
            set {
                if ((object.ReferenceEquals(this.ClerkField, value) != true)) {
                    this.ClerkField = value;
                    this.RaisePropertyChanged("Clerk");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ConvenienceFee {
            get {
                return this.ConvenienceFeeField;
            }
            set {
                if ((this.ConvenienceFeeField.Equals(value) != true)) {
                    this.ConvenienceFeeField = value;
                    this.RaisePropertyChanged("ConvenienceFee");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LocalTransactionDateStamp {
            get {
                return this.LocalTransactionDateStampField;
            }
            set {
                if ((this.LocalTransactionDateStampField.Equals(value) != true)) {
                    this.LocalTransactionDateStampField = value;
                    this.RaisePropertyChanged("LocalTransactionDateStamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalID {
            get {
                return this.TerminalIDField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalIDField, value) != true)) {
                    this.TerminalIDField = value;
                    this.RaisePropertyChanged("TerminalID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TransactionDateStamp {
            get {
                return this.TransactionDateStampField;
            }
            set {
                if ((this.TransactionDateStampField.Equals(value) != true)) {
                    this.TransactionDateStampField = value;
                    this.RaisePropertyChanged("TransactionDateStamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransactionID {
            get {
                return this.TransactionIDField;
            }
            set {
                if ((this.TransactionIDField.Equals(value) != true)) {
                    this.TransactionIDField = value;
                    this.RaisePropertyChanged("TransactionID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AdvancedSearchResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCF" +
        "Contract")]
    [System.SerializableAttribute()]
    public class AdvancedSearchResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillingAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillingNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LocalTransactionDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MerchantAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TransactionDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TransactionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserPart1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserPart2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserPart3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserPart4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserPart5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserPart6Field;
        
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
        public string BillingAddress {
            get {
                return this.BillingAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.BillingAddressField, value) != true)) {
                    this.BillingAddressField = value;
                    this.RaisePropertyChanged("BillingAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingName {
            get {
                return this.BillingNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BillingNameField, value) != true)) {
                    this.BillingNameField = value;
                    this.RaisePropertyChanged("BillingName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LocalTransactionDate {
            get {
                return this.LocalTransactionDateField;
            }
            set {
                if ((this.LocalTransactionDateField.Equals(value) != true)) {
                    this.LocalTransactionDateField = value;
                    this.RaisePropertyChanged("LocalTransactionDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.ReasonField, value) != true)) {
                    this.ReasonField = value;
                    this.RaisePropertyChanged("Reason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TransactionDate {
            get {
                return this.TransactionDateField;
            }
            set {
                if ((this.TransactionDateField.Equals(value) != true)) {
                    this.TransactionDateField = value;
                    this.RaisePropertyChanged("TransactionDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransactionId {
            get {
                return this.TransactionIdField;
            }
            set {
                if ((this.TransactionIdField.Equals(value) != true)) {
                    this.TransactionIdField = value;
                    this.RaisePropertyChanged("TransactionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserPart4 {
            get {
                return this.UserPart4Field;
            }
            set {
                if ((object.ReferenceEquals(this.UserPart4Field, value) != true)) {
                    this.UserPart4Field = value;
                    this.RaisePropertyChanged("UserPart4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserPart5 {
            get {
                return this.UserPart5Field;
            }
            set {
                if ((object.ReferenceEquals(this.UserPart5Field, value) != true)) {
                    this.UserPart5Field = value;
                    this.RaisePropertyChanged("UserPart5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserPart6 {
            get {
                return this.UserPart6Field;
            }
            set {
                if ((object.ReferenceEquals(this.UserPart6Field, value) != true)) {
                    this.UserPart6Field = value;
                    this.RaisePropertyChanged("UserPart6");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ApiServiceClient : System.ServiceModel.ClientBase<IApiService>, IApiService {
        
        public ApiServiceClient() {
        }
        
        public ApiServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ApiServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApiServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApiServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ProcessHeartbeatResponse ProcessHeartbeat(ProcessHeartbeatRequest request) {
            return base.Channel.ProcessHeartbeat(request);
        }
        
        public System.Threading.Tasks.Task<ProcessHeartbeatResponse> ProcessHeartbeatAsync(ProcessHeartbeatRequest request) {
            return base.Channel.ProcessHeartbeatAsync(request);
        }
        
        public GetAvailablePaymentMethodsResponse GetAvailablePaymentMethods(GetAvailablePaymentMethodsRequest request) {
            return base.Channel.GetAvailablePaymentMethods(request);
        }
        
        public System.Threading.Tasks.Task<GetAvailablePaymentMethodsResponse> GetAvailablePaymentMethodsAsync(GetAvailablePaymentMethodsRequest request) {
            return base.Channel.GetAvailablePaymentMethodsAsync(request);
        }
        
        public AssessFeesResponse AssessFeesForCard(AssessFeesForCardRequest request) {
            return base.Channel.AssessFeesForCard(request);
        }
        
        public System.Threading.Tasks.Task<AssessFeesResponse> AssessFeesForCardAsync(AssessFeesForCardRequest request) {
            return base.Channel.AssessFeesForCardAsync(request);
        }
        
        public AssessFeesResponse AssessFeesForECheck(AssessFeesForECheckRequest request) {
            return base.Channel.AssessFeesForECheck(request);
        }
        
        public System.Threading.Tasks.Task<AssessFeesResponse> AssessFeesForECheckAsync(AssessFeesForECheckRequest request) {
            return base.Channel.AssessFeesForECheckAsync(request);
        }
        
        public AssessFeesResponse AssessFeesForECheckACH(AssessFeesForECheckACHRequest request) {
            return base.Channel.AssessFeesForECheckACH(request);
        }
        
        public System.Threading.Tasks.Task<AssessFeesResponse> AssessFeesForECheckACHAsync(AssessFeesForECheckACHRequest request) {
            return base.Channel.AssessFeesForECheckACHAsync(request);
        }
        
        public AssessFeesForTokenizedPaymentMethodResponse AssessFeesForTokenizedPaymentMethod(AssessFeesForTokenizedPaymentMethodRequest request) {
            return base.Channel.AssessFeesForTokenizedPaymentMethod(request);
        }
        
        public System.Threading.Tasks.Task<AssessFeesForTokenizedPaymentMethodResponse> AssessFeesForTokenizedPaymentMethodAsync(AssessFeesForTokenizedPaymentMethodRequest request) {
            return base.Channel.AssessFeesForTokenizedPaymentMethodAsync(request);
        }
        
        public SubmitPaymentResponse SubmitPayment(SubmitPaymentRequest request) {
            return base.Channel.SubmitPayment(request);
        }
        
        public System.Threading.Tasks.Task<SubmitPaymentResponse> SubmitPaymentAsync(SubmitPaymentRequest request) {
            return base.Channel.SubmitPaymentAsync(request);
        }
        
        public TokenizePaymentMethodECheckResponse TokenizePaymentMethodECheck(TokenizePaymentMethodECheckRequest request) {
            return base.Channel.TokenizePaymentMethodECheck(request);
        }
        
        public System.Threading.Tasks.Task<TokenizePaymentMethodECheckResponse> TokenizePaymentMethodECheckAsync(TokenizePaymentMethodECheckRequest request) {
            return base.Channel.TokenizePaymentMethodECheckAsync(request);
        }
        
        public TokenizePaymentMethodACHResponse TokenizePaymentMethodACH(TokenizePaymentMethodACHRequest request) {
            return base.Channel.TokenizePaymentMethodACH(request);
        }
        
        public System.Threading.Tasks.Task<TokenizePaymentMethodACHResponse> TokenizePaymentMethodACHAsync(TokenizePaymentMethodACHRequest request) {
            return base.Channel.TokenizePaymentMethodACHAsync(request);
        }
        
        public TokenizePaymentMethodCardResponse TokenizePaymentMethodCard(TokenizePaymentMethodCardRequest request) {
            return base.Channel.TokenizePaymentMethodCard(request);
        }
        
        public System.Threading.Tasks.Task<TokenizePaymentMethodCardResponse> TokenizePaymentMethodCardAsync(TokenizePaymentMethodCardRequest request) {
            return base.Channel.TokenizePaymentMethodCardAsync(request);
        }
        
        public GetTransactionStatusResponse GetTransactionStatus(GetTransactionStatusRequest request) {
            return base.Channel.GetTransactionStatus(request);
        }
        
        public System.Threading.Tasks.Task<GetTransactionStatusResponse> GetTransactionStatusAsync(GetTransactionStatusRequest request) {
            return base.Channel.GetTransactionStatusAsync(request);
        }
        
        public CanReverseTransactionResponse CanReverseTransaction(CanReverseTransactionRequest request) {
            return base.Channel.CanReverseTransaction(request);
        }
        
        public System.Threading.Tasks.Task<CanReverseTransactionResponse> CanReverseTransactionAsync(CanReverseTransactionRequest request) {
            return base.Channel.CanReverseTransactionAsync(request);
        }
        
        public CanReversePaymentResponse CanReversePayment(CanReversePaymentRequest request) {
            return base.Channel.CanReversePayment(request);
        }
        
        public System.Threading.Tasks.Task<CanReversePaymentResponse> CanReversePaymentAsync(CanReversePaymentRequest request) {
            return base.Channel.CanReversePaymentAsync(request);
        }
        
        public ProcessTransactionReversalResponse ProcessTransactionReversal(ProcessTransactionReversalRequest request) {
            return base.Channel.ProcessTransactionReversal(request);
        }
        
        public System.Threading.Tasks.Task<ProcessTransactionReversalResponse> ProcessTransactionReversalAsync(ProcessTransactionReversalRequest request) {
            return base.Channel.ProcessTransactionReversalAsync(request);
        }
        
        public ProcessPaymentReversalResponse ProcessPaymentReversal(ProcessPaymentReversalRequest request) {
            return base.Channel.ProcessPaymentReversal(request);
        }
        
        public System.Threading.Tasks.Task<ProcessPaymentReversalResponse> ProcessPaymentReversalAsync(ProcessPaymentReversalRequest request) {
            return base.Channel.ProcessPaymentReversalAsync(request);
        }
        
        public GetTerminalTotalForPeriodResponse GetTerminalTotalForPeriod(GetTerminalTotalForPeriodRequest request) {
            return base.Channel.GetTerminalTotalForPeriod(request);
        }
        
        public System.Threading.Tasks.Task<GetTerminalTotalForPeriodResponse> GetTerminalTotalForPeriodAsync(GetTerminalTotalForPeriodRequest request) {
            return base.Channel.GetTerminalTotalForPeriodAsync(request);
        }
        
        public GetTerminalInformationResponse GetTerminalInformation(GetTerminalInformationRequest request) {
            return base.Channel.GetTerminalInformation(request);
        }
        
        public System.Threading.Tasks.Task<GetTerminalInformationResponse> GetTerminalInformationAsync(GetTerminalInformationRequest request) {
            return base.Channel.GetTerminalInformationAsync(request);
        }
        
        public GetTerminalHistoryTokenResponse GetTerminalHistoryToken(GetTerminalHistoryTokenRequest request) {
            return base.Channel.GetTerminalHistoryToken(request);
        }
        
        public System.Threading.Tasks.Task<GetTerminalHistoryTokenResponse> GetTerminalHistoryTokenAsync(GetTerminalHistoryTokenRequest request) {
            return base.Channel.GetTerminalHistoryTokenAsync(request);
        }
        
        public GetTerminalHistoryByTokenResponse GetTerminalHistoryByToken(GetTerminalHistoryByTokenRequest request) {
            return base.Channel.GetTerminalHistoryByToken(request);
        }
        
        public System.Threading.Tasks.Task<GetTerminalHistoryByTokenResponse> GetTerminalHistoryByTokenAsync(GetTerminalHistoryByTokenRequest request) {
            return base.Channel.GetTerminalHistoryByTokenAsync(request);
        }
        
        public GetTransactionByAdvancedSearchResponse GetTransactionStatusByAdvancedSearch(GetTransactionByAdvancedSearchRequest request) {
            return base.Channel.GetTransactionStatusByAdvancedSearch(request);
        }
        
        public System.Threading.Tasks.Task<GetTransactionByAdvancedSearchResponse> GetTransactionStatusByAdvancedSearchAsync(GetTransactionByAdvancedSearchRequest request) {
            return base.Channel.GetTransactionStatusByAdvancedSearchAsync(request);
        }
    }
}
