namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
    
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssessFeesForTokenizedPaymentMethodResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public class AssessFeesForTokenizedPaymentMethodResponse : AssessFeesResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AdditionalData[] AdditionalDataField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdditionalData[] AdditionalData {
            get {
                return this.AdditionalDataField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalDataField, value) != true)) {
                    this.AdditionalDataField = value;
                    this.RaisePropertyChanged("AdditionalData");
                }
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubmitPaymentResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public class SubmitPaymentResponse : BaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid PaymentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Transaction[] TransactionsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenizePaymentMethodECheckResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TokenizePaymentMethodACHResponse))]
    public class TokenizePaymentMethodECheckResponse : BaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientTransactionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FinancialInstitutionNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayMethodDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoutingNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true)) {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTransactionId {
            get {
                return this.ClientTransactionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientTransactionIdField, value) != true)) {
                    this.ClientTransactionIdField = value;
                    this.RaisePropertyChanged("ClientTransactionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FinancialInstitutionName {
            get {
                return this.FinancialInstitutionNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FinancialInstitutionNameField, value) != true)) {
                    this.FinancialInstitutionNameField = value;
                    this.RaisePropertyChanged("FinancialInstitutionName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayMethodDescription {
            get {
                return this.PayMethodDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.PayMethodDescriptionField, value) != true)) {
                    this.PayMethodDescriptionField = value;
                    this.RaisePropertyChanged("PayMethodDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoutingNumber {
            get {
                return this.RoutingNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.RoutingNumberField, value) != true)) {
                    this.RoutingNumberField = value;
                    this.RaisePropertyChanged("RoutingNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenizePaymentMethodACHResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public class TokenizePaymentMethodACHResponse : TokenizePaymentMethodECheckResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentMethodField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentMethod {
            get {
                return this.PaymentMethodField;
            }
            set {
                if ((object.ReferenceEquals(this.PaymentMethodField, value) != true)) {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenizePaymentMethodCardResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public class TokenizePaymentMethodCardResponse : BaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientTransactionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpirationMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpirationYearField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayMethodDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true)) {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTransactionId {
            get {
                return this.ClientTransactionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientTransactionIdField, value) != true)) {
                    this.ClientTransactionIdField = value;
                    this.RaisePropertyChanged("ClientTransactionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpirationMonth {
            get {
                return this.ExpirationMonthField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpirationMonthField, value) != true)) {
                    this.ExpirationMonthField = value;
                    this.RaisePropertyChanged("ExpirationMonth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpirationYear {
            get {
                return this.ExpirationYearField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpirationYearField, value) != true)) {
                    this.ExpirationYearField = value;
                    this.RaisePropertyChanged("ExpirationYear");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayMethodDescription {
            get {
                return this.PayMethodDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.PayMethodDescriptionField, value) != true)) {
                    this.PayMethodDescriptionField = value;
                    this.RaisePropertyChanged("PayMethodDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTransactionStatusResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public class GetTransactionStatusResponse : BaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountHolderNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AcctNbrDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AcctNbrFirst6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AcctNbrLast4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ConvenienceFeeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool L2GClosedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LocalTransDateStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MerchantAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayMethodCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RefundedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusDescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TransDateStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TransactionAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TransactionIDField;
        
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountHolderName {
            get {
                return this.AccountHolderNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountHolderNameField, value) != true)) {
                    this.AccountHolderNameField = value;
                    this.RaisePropertyChanged("AccountHolderName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcctNbrData {
            get {
                return this.AcctNbrDataField;
            }
            set {
                if ((object.ReferenceEquals(this.AcctNbrDataField, value) != true)) {
                    this.AcctNbrDataField = value;
                    this.RaisePropertyChanged("AcctNbrData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcctNbrFirst6 {
            get {
                return this.AcctNbrFirst6Field;
            }
            set {
                if ((object.ReferenceEquals(this.AcctNbrFirst6Field, value) != true)) {
                    this.AcctNbrFirst6Field = value;
                    this.RaisePropertyChanged("AcctNbrFirst6");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcctNbrLast4 {
            get {
                return this.AcctNbrLast4Field;
            }
            set {
                if ((object.ReferenceEquals(this.AcctNbrLast4Field, value) != true)) {
                    this.AcctNbrLast4Field = value;
                    this.RaisePropertyChanged("AcctNbrLast4");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthCode {
            get {
                return this.AuthCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthCodeField, value) != true)) {
                    this.AuthCodeField = value;
                    this.RaisePropertyChanged("AuthCode");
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
        public bool L2GClosed {
            get {
                return this.L2GClosedField;
            }
            set {
                if ((this.L2GClosedField.Equals(value) != true)) {
                    this.L2GClosedField = value;
                    this.RaisePropertyChanged("L2GClosed");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LocalTransDateStamp {
            get {
                return this.LocalTransDateStampField;
            }
            set {
                if ((this.LocalTransDateStampField.Equals(value) != true)) {
                    this.LocalTransDateStampField = value;
                    this.RaisePropertyChanged("LocalTransDateStamp");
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayMethodCode {
            get {
                return this.PayMethodCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PayMethodCodeField, value) != true)) {
                    this.PayMethodCodeField = value;
                    this.RaisePropertyChanged("PayMethodCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RC {
            get {
                return this.RCField;
            }
            set {
                if ((object.ReferenceEquals(this.RCField, value) != true)) {
                    this.RCField = value;
                    this.RaisePropertyChanged("RC");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RCString {
            get {
                return this.RCStringField;
            }
            set {
                if ((object.ReferenceEquals(this.RCStringField, value) != true)) {
                    this.RCStringField = value;
                    this.RaisePropertyChanged("RCString");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Refunded {
            get {
                return this.RefundedField;
            }
            set {
                if ((this.RefundedField.Equals(value) != true)) {
                    this.RefundedField = value;
                    this.RaisePropertyChanged("Refunded");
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
        public string StatusDesc {
            get {
                return this.StatusDescField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusDescField, value) != true)) {
                    this.StatusDescField = value;
                    this.RaisePropertyChanged("StatusDesc");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TransDateStamp {
            get {
                return this.TransDateStampField;
            }
            set {
                if ((this.TransDateStampField.Equals(value) != true)) {
                    this.TransDateStampField = value;
                    this.RaisePropertyChanged("TransDateStamp");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TransactionAmount {
            get {
                return this.TransactionAmountField;
            }
            set {
                if ((this.TransactionAmountField.Equals(value) != true)) {
                    this.TransactionAmountField = value;
                    this.RaisePropertyChanged("TransactionAmount");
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
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CanReverseTransactionResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public class CanReverseTransactionResponse : BaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ReversalEligibility EligibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TransactionIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReversalEligibility Eligibility {
            get {
                return this.EligibilityField;
            }
            set {
                if ((this.EligibilityField.Equals(value) != true)) {
                    this.EligibilityField = value;
                    this.RaisePropertyChanged("Eligibility");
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
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CanReversePaymentResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public class CanReversePaymentResponse : BaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ReversalEligibility EligibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid PaymentIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReversalEligibility Eligibility {
            get {
                return this.EligibilityField;
            }
            set {
                if ((this.EligibilityField.Equals(value) != true)) {
                    this.EligibilityField = value;
                    this.RaisePropertyChanged("Eligibility");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessTransactionReversalResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public class ProcessTransactionReversalResponse : BaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AVSResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CVVResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ConvenienceFeeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LocalTransDateStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MerchantAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long OriginalTransactionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessorAuthCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TransDateStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TransactionAmountField;
        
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AVSResponseCode {
            get {
                return this.AVSResponseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AVSResponseCodeField, value) != true)) {
                    this.AVSResponseCodeField = value;
                    this.RaisePropertyChanged("AVSResponseCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CVVResponseCode {
            get {
                return this.CVVResponseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CVVResponseCodeField, value) != true)) {
                    this.CVVResponseCodeField = value;
                    this.RaisePropertyChanged("CVVResponseCode");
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
        public System.DateTime LocalTransDateStamp {
            get {
                return this.LocalTransDateStampField;
            }
            set {
                if ((this.LocalTransDateStampField.Equals(value) != true)) {
                    this.LocalTransDateStampField = value;
                    this.RaisePropertyChanged("LocalTransDateStamp");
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long OriginalTransactionId {
            get {
                return this.OriginalTransactionIdField;
            }
            set {
                if ((this.OriginalTransactionIdField.Equals(value) != true)) {
                    this.OriginalTransactionIdField = value;
                    this.RaisePropertyChanged("OriginalTransactionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessorAuthCode {
            get {
                return this.ProcessorAuthCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessorAuthCodeField, value) != true)) {
                    this.ProcessorAuthCodeField = value;
                    this.RaisePropertyChanged("ProcessorAuthCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RC {
            get {
                return this.RCField;
            }
            set {
                if ((this.RCField.Equals(value) != true)) {
                    this.RCField = value;
                    this.RaisePropertyChanged("RC");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RCString {
            get {
                return this.RCStringField;
            }
            set {
                if ((object.ReferenceEquals(this.RCStringField, value) != true)) {
                    this.RCStringField = value;
                    this.RaisePropertyChanged("RCString");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TransDateStamp {
            get {
                return this.TransDateStampField;
            }
            set {
                if ((this.TransDateStampField.Equals(value) != true)) {
                    this.TransDateStampField = value;
                    this.RaisePropertyChanged("TransDateStamp");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TransactionAmount {
            get {
                return this.TransactionAmountField;
            }
            set {
                if ((this.TransactionAmountField.Equals(value) != true)) {
                    this.TransactionAmountField = value;
                    this.RaisePropertyChanged("TransactionAmount");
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
    }
}
