namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssessFeesForCardRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFCo" +
        "ntract")]
    public partial class AssessFeesForCardRequest : BaseRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AuthorizationOnlyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillingInfo BillingInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClerkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientIPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientTransactionIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationMonthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationYearField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Merchant FeeMerchantField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDiscountConvenienceFeeModelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeySerialNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LineItem[] LineItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PinDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettleMerchantCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackOneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackThreeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackTwoField;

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

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VoiceAuthCodeField;

        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AuthorizationOnly {
            get {
                return this.AuthorizationOnlyField;
            }
            set {
                if ((this.AuthorizationOnlyField.Equals(value) != true)) {
                    this.AuthorizationOnlyField = value;
                    this.RaisePropertyChanged("AuthorizationOnly");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillingInfo BillingInfo {
            get {
                return this.BillingInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.BillingInfoField, value) != true)) {
                    this.BillingInfoField = value;
                    this.RaisePropertyChanged("BillingInfo");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientIP {
            get {
                return this.ClientIPField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientIPField, value) != true)) {
                    this.ClientIPField = value;
                    this.RaisePropertyChanged("ClientIP");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cvv {
            get {
                return this.CvvField;
            }
            set {
                if ((object.ReferenceEquals(this.CvvField, value) != true)) {
                    this.CvvField = value;
                    this.RaisePropertyChanged("Cvv");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationMonth {
            get {
                return this.ExpirationMonthField;
            }
            set {
                if ((this.ExpirationMonthField.Equals(value) != true)) {
                    this.ExpirationMonthField = value;
                    this.RaisePropertyChanged("ExpirationMonth");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationYear {
            get {
                return this.ExpirationYearField;
            }
            set {
                if ((this.ExpirationYearField.Equals(value) != true)) {
                    this.ExpirationYearField = value;
                    this.RaisePropertyChanged("ExpirationYear");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Merchant FeeMerchant {
            get {
                return this.FeeMerchantField;
            }
            set {
                if ((object.ReferenceEquals(this.FeeMerchantField, value) != true)) {
                    this.FeeMerchantField = value;
                    this.RaisePropertyChanged("FeeMerchant");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDiscountConvenienceFeeModel {
            get {
                return this.IsDiscountConvenienceFeeModelField;
            }
            set {
                if ((this.IsDiscountConvenienceFeeModelField.Equals(value) != true)) {
                    this.IsDiscountConvenienceFeeModelField = value;
                    this.RaisePropertyChanged("IsDiscountConvenienceFeeModel");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeySerialNumber {
            get {
                return this.KeySerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.KeySerialNumberField, value) != true)) {
                    this.KeySerialNumberField = value;
                    this.RaisePropertyChanged("KeySerialNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LineItem[] LineItems {
            get
            {
                return this.LineItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.LineItemsField, value) != true)) {
                    this.LineItemsField = value;
                    this.RaisePropertyChanged("LineItems");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinData {
            get {
                return this.PinDataField;
            }
            set {
                if ((object.ReferenceEquals(this.PinDataField, value) != true)) {
                    this.PinDataField = value;
                    this.RaisePropertyChanged("PinData");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackOne {
            get {
                return this.TrackOneField;
            }
            set {
                if ((object.ReferenceEquals(this.TrackOneField, value) != true)) {
                    this.TrackOneField = value;
                    this.RaisePropertyChanged("TrackOne");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackThree {
            get {
                return this.TrackThreeField;
            }
            set {
                if ((object.ReferenceEquals(this.TrackThreeField, value) != true)) {
                    this.TrackThreeField = value;
                    this.RaisePropertyChanged("TrackThree");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackTwo {
            get {
                return this.TrackTwoField;
            }
            set {
                if ((object.ReferenceEquals(this.TrackTwoField, value) != true)) {
                    this.TrackTwoField = value;
                    this.RaisePropertyChanged("TrackTwo");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoiceAuthCode {
            get {
                return this.VoiceAuthCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.VoiceAuthCodeField, value) != true)) {
                    this.VoiceAuthCodeField = value;
                    this.RaisePropertyChanged("VoiceAuthCode");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssessFeesForECheckRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFCo" +
        "ntract")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssessFeesForECheckACHRequest))]
    public partial class AssessFeesForECheckRequest : BaseRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillingInfo BillingInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClerkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientIPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientTransactionIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Merchant FeeMerchantField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDiscountConvenienceFeeModelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LineItem[] LineItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoutingNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettleMerchantCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIdField;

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

        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillingInfo BillingInfo {
            get {
                return this.BillingInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.BillingInfoField, value) != true)) {
                    this.BillingInfoField = value;
                    this.RaisePropertyChanged("BillingInfo");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientIP {
            get {
                return this.ClientIPField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientIPField, value) != true)) {
                    this.ClientIPField = value;
                    this.RaisePropertyChanged("ClientIP");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Merchant FeeMerchant {
            get {
                return this.FeeMerchantField;
            }
            set {
                if ((object.ReferenceEquals(this.FeeMerchantField, value) != true)) {
                    this.FeeMerchantField = value;
                    this.RaisePropertyChanged("FeeMerchant");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDiscountConvenienceFeeModel {
            get {
                return this.IsDiscountConvenienceFeeModelField;
            }
            set {
                if ((this.IsDiscountConvenienceFeeModelField.Equals(value) != true)) {
                    this.IsDiscountConvenienceFeeModelField = value;
                    this.RaisePropertyChanged("IsDiscountConvenienceFeeModel");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LineItem[] LineItems {
            get
            {
                return this.LineItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.LineItemsField, value) != true)) {
                    this.LineItemsField = value;
                    this.RaisePropertyChanged("LineItems");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssessFeesForECheckACHRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFCo" +
        "ntract")]
    public partial class AssessFeesForECheckACHRequest : AssessFeesForECheckRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ECheckPaymentMethodCodeField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ECheckPaymentMethodCode {
            get {
                return this.ECheckPaymentMethodCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ECheckPaymentMethodCodeField, value) != true)) {
                    this.ECheckPaymentMethodCodeField = value;
                    this.RaisePropertyChanged("ECheckPaymentMethodCode");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssessFeesForTokenizedPaymentMethodRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFCo" +
        "ntract")]
    public partial class AssessFeesForTokenizedPaymentMethodRequest : BaseRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AuthorizationOnlyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillingInfo BillingInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClerkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientIPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientTransactionIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Merchant FeeMerchantField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDiscountConvenienceFeeModelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LineItem[] LineItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettleMerchantCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenIDField;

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

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VoiceAuthCodeField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AuthorizationOnly {
            get {
                return this.AuthorizationOnlyField;
            }
            set {
                if ((this.AuthorizationOnlyField.Equals(value) != true)) {
                    this.AuthorizationOnlyField = value;
                    this.RaisePropertyChanged("AuthorizationOnly");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillingInfo BillingInfo {
            get {
                return this.BillingInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.BillingInfoField, value) != true)) {
                    this.BillingInfoField = value;
                    this.RaisePropertyChanged("BillingInfo");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientIP {
            get {
                return this.ClientIPField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientIPField, value) != true)) {
                    this.ClientIPField = value;
                    this.RaisePropertyChanged("ClientIP");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Merchant FeeMerchant {
            get {
                return this.FeeMerchantField;
            }
            set {
                if ((object.ReferenceEquals(this.FeeMerchantField, value) != true)) {
                    this.FeeMerchantField = value;
                    this.RaisePropertyChanged("FeeMerchant");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDiscountConvenienceFeeModel {
            get {
                return this.IsDiscountConvenienceFeeModelField;
            }
            set {
                if ((this.IsDiscountConvenienceFeeModelField.Equals(value) != true)) {
                    this.IsDiscountConvenienceFeeModelField = value;
                    this.RaisePropertyChanged("IsDiscountConvenienceFeeModel");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LineItem[] LineItems {
            get
            {
                return this.LineItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.LineItemsField, value) != true)) {
                    this.LineItemsField = value;
                    this.RaisePropertyChanged("LineItems");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TokenID {
            get {
                return this.TokenIDField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenIDField, value) != true)) {
                    this.TokenIDField = value;
                    this.RaisePropertyChanged("TokenID");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoiceAuthCode {
            get {
                return this.VoiceAuthCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.VoiceAuthCodeField, value) != true)) {
                    this.VoiceAuthCodeField = value;
                    this.RaisePropertyChanged("VoiceAuthCode");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubmitPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFCo" +
        "ntract")]
    public partial class SubmitPaymentRequest : BaseRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientTransactionIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentChargeTypeCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenIdField;

        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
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
}
