namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "TokenizePaymentMethodECheckRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHRequest))]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TokenizePaymentMethodECheckRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AdditionalData[] AdditionalDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientTransactionIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoutingNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SkipValidationField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber
        {
            get
            {
                return this.AccountNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true))
                {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdditionalData[] AdditionalData
        {
            get
            {
                return this.AdditionalDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AdditionalDataField, value) != true))
                {
                    this.AdditionalDataField = value;
                    this.RaisePropertyChanged("AdditionalData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTransactionId
        {
            get
            {
                return this.ClientTransactionIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClientTransactionIdField, value) != true))
                {
                    this.ClientTransactionIdField = value;
                    this.RaisePropertyChanged("ClientTransactionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoutingNumber
        {
            get
            {
                return this.RoutingNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RoutingNumberField, value) != true))
                {
                    this.RoutingNumberField = value;
                    this.RaisePropertyChanged("RoutingNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipValidation
        {
            get
            {
                return this.SkipValidationField;
            }
            set
            {
                if ((this.SkipValidationField.Equals(value) != true))
                {
                    this.SkipValidationField = value;
                    this.RaisePropertyChanged("SkipValidation");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "TokenizePaymentMethodACHRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TokenizePaymentMethodACHRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentMethodField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentMethod
        {
            get
            {
                return this.PaymentMethodField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PaymentMethodField, value) != true))
                {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "TokenizePaymentMethodCardRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TokenizePaymentMethodCardRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AdditionalData[] AdditionalDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientTransactionIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationMonthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationYearField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeySerialNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PinDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SkipValidationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackOneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackThreeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackTwoField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber
        {
            get
            {
                return this.AccountNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true))
                {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdditionalData[] AdditionalData
        {
            get
            {
                return this.AdditionalDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AdditionalDataField, value) != true))
                {
                    this.AdditionalDataField = value;
                    this.RaisePropertyChanged("AdditionalData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTransactionId
        {
            get
            {
                return this.ClientTransactionIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClientTransactionIdField, value) != true))
                {
                    this.ClientTransactionIdField = value;
                    this.RaisePropertyChanged("ClientTransactionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cvv
        {
            get
            {
                return this.CvvField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CvvField, value) != true))
                {
                    this.CvvField = value;
                    this.RaisePropertyChanged("Cvv");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationMonth
        {
            get
            {
                return this.ExpirationMonthField;
            }
            set
            {
                if ((this.ExpirationMonthField.Equals(value) != true))
                {
                    this.ExpirationMonthField = value;
                    this.RaisePropertyChanged("ExpirationMonth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationYear
        {
            get
            {
                return this.ExpirationYearField;
            }
            set
            {
                if ((this.ExpirationYearField.Equals(value) != true))
                {
                    this.ExpirationYearField = value;
                    this.RaisePropertyChanged("ExpirationYear");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeySerialNumber
        {
            get
            {
                return this.KeySerialNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KeySerialNumberField, value) != true))
                {
                    this.KeySerialNumberField = value;
                    this.RaisePropertyChanged("KeySerialNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinData
        {
            get
            {
                return this.PinDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PinDataField, value) != true))
                {
                    this.PinDataField = value;
                    this.RaisePropertyChanged("PinData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipValidation
        {
            get
            {
                return this.SkipValidationField;
            }
            set
            {
                if ((this.SkipValidationField.Equals(value) != true))
                {
                    this.SkipValidationField = value;
                    this.RaisePropertyChanged("SkipValidation");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackOne
        {
            get
            {
                return this.TrackOneField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TrackOneField, value) != true))
                {
                    this.TrackOneField = value;
                    this.RaisePropertyChanged("TrackOne");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackThree
        {
            get
            {
                return this.TrackThreeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TrackThreeField, value) != true))
                {
                    this.TrackThreeField = value;
                    this.RaisePropertyChanged("TrackThree");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackTwo
        {
            get
            {
                return this.TrackTwoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TrackTwoField, value) != true))
                {
                    this.TrackTwoField = value;
                    this.RaisePropertyChanged("TrackTwo");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "GetTransactionStatusRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetTransactionStatusRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OriginalTransactionIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalTransactionID
        {
            get
            {
                return this.OriginalTransactionIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OriginalTransactionIDField, value) != true))
                {
                    this.OriginalTransactionIDField = value;
                    this.RaisePropertyChanged("OriginalTransactionID");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "CanReverseTransactionRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class CanReverseTransactionRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TransactionIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransactionId
        {
            get
            {
                return this.TransactionIdField;
            }
            set
            {
                if ((this.TransactionIdField.Equals(value) != true))
                {
                    this.TransactionIdField = value;
                    this.RaisePropertyChanged("TransactionId");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "CanReversePaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class CanReversePaymentRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid PaymentIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PaymentId
        {
            get
            {
                return this.PaymentIdField;
            }
            set
            {
                if ((this.PaymentIdField.Equals(value) != true))
                {
                    this.PaymentIdField = value;
                    this.RaisePropertyChanged("PaymentId");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "ProcessTransactionReversalRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProcessTransactionReversalRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClerkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationMonthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationYearField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KsnField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long OriginalTransactionIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PinDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RefundCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RefundReasonField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettleMerchantCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Track1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Track2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Track3Field;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber
        {
            get
            {
                return this.AccountNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true))
                {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Clerk
        {
            get
            {
                return this.ClerkField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClerkField, value) != true))
                {
                    this.ClerkField = value;
                    this.RaisePropertyChanged("Clerk");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cvv
        {
            get
            {
                return this.CvvField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CvvField, value) != true))
                {
                    this.CvvField = value;
                    this.RaisePropertyChanged("Cvv");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationMonth
        {
            get
            {
                return this.ExpirationMonthField;
            }
            set
            {
                if ((this.ExpirationMonthField.Equals(value) != true))
                {
                    this.ExpirationMonthField = value;
                    this.RaisePropertyChanged("ExpirationMonth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationYear
        {
            get
            {
                return this.ExpirationYearField;
            }
            set
            {
                if ((this.ExpirationYearField.Equals(value) != true))
                {
                    this.ExpirationYearField = value;
                    this.RaisePropertyChanged("ExpirationYear");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ksn
        {
            get
            {
                return this.KsnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KsnField, value) != true))
                {
                    this.KsnField = value;
                    this.RaisePropertyChanged("Ksn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long OriginalTransactionId
        {
            get
            {
                return this.OriginalTransactionIdField;
            }
            set
            {
                if ((this.OriginalTransactionIdField.Equals(value) != true))
                {
                    this.OriginalTransactionIdField = value;
                    this.RaisePropertyChanged("OriginalTransactionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinData
        {
            get
            {
                return this.PinDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PinDataField, value) != true))
                {
                    this.PinDataField = value;
                    this.RaisePropertyChanged("PinData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RefundComment
        {
            get
            {
                return this.RefundCommentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RefundCommentField, value) != true))
                {
                    this.RefundCommentField = value;
                    this.RaisePropertyChanged("RefundComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RefundReason
        {
            get
            {
                return this.RefundReasonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RefundReasonField, value) != true))
                {
                    this.RefundReasonField = value;
                    this.RaisePropertyChanged("RefundReason");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettleMerchantCode
        {
            get
            {
                return this.SettleMerchantCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SettleMerchantCodeField, value) != true))
                {
                    this.SettleMerchantCodeField = value;
                    this.RaisePropertyChanged("SettleMerchantCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalId
        {
            get
            {
                return this.TerminalIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TerminalIdField, value) != true))
                {
                    this.TerminalIdField = value;
                    this.RaisePropertyChanged("TerminalId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Track1
        {
            get
            {
                return this.Track1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Track1Field, value) != true))
                {
                    this.Track1Field = value;
                    this.RaisePropertyChanged("Track1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Track2
        {
            get
            {
                return this.Track2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Track2Field, value) != true))
                {
                    this.Track2Field = value;
                    this.RaisePropertyChanged("Track2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Track3
        {
            get
            {
                return this.Track3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Track3Field, value) != true))
                {
                    this.Track3Field = value;
                    this.RaisePropertyChanged("Track3");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "ProcessPaymentReversalRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProcessPaymentReversalRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClerkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationMonthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationYearField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FeeMerchantCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FeeMerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KsnField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OriginalPaymentIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PinDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RefundCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RefundReasonField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettleMerchantCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Track1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Track2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Track3Field;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber
        {
            get
            {
                return this.AccountNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true))
                {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Clerk
        {
            get
            {
                return this.ClerkField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClerkField, value) != true))
                {
                    this.ClerkField = value;
                    this.RaisePropertyChanged("Clerk");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cvv
        {
            get
            {
                return this.CvvField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CvvField, value) != true))
                {
                    this.CvvField = value;
                    this.RaisePropertyChanged("Cvv");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationMonth
        {
            get
            {
                return this.ExpirationMonthField;
            }
            set
            {
                if ((this.ExpirationMonthField.Equals(value) != true))
                {
                    this.ExpirationMonthField = value;
                    this.RaisePropertyChanged("ExpirationMonth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationYear
        {
            get
            {
                return this.ExpirationYearField;
            }
            set
            {
                if ((this.ExpirationYearField.Equals(value) != true))
                {
                    this.ExpirationYearField = value;
                    this.RaisePropertyChanged("ExpirationYear");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FeeMerchantCode
        {
            get
            {
                return this.FeeMerchantCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FeeMerchantCodeField, value) != true))
                {
                    this.FeeMerchantCodeField = value;
                    this.RaisePropertyChanged("FeeMerchantCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FeeMerchantPassword
        {
            get
            {
                return this.FeeMerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FeeMerchantPasswordField, value) != true))
                {
                    this.FeeMerchantPasswordField = value;
                    this.RaisePropertyChanged("FeeMerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ksn
        {
            get
            {
                return this.KsnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KsnField, value) != true))
                {
                    this.KsnField = value;
                    this.RaisePropertyChanged("Ksn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid OriginalPaymentId
        {
            get
            {
                return this.OriginalPaymentIdField;
            }
            set
            {
                if ((this.OriginalPaymentIdField.Equals(value) != true))
                {
                    this.OriginalPaymentIdField = value;
                    this.RaisePropertyChanged("OriginalPaymentId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinData
        {
            get
            {
                return this.PinDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PinDataField, value) != true))
                {
                    this.PinDataField = value;
                    this.RaisePropertyChanged("PinData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RefundComment
        {
            get
            {
                return this.RefundCommentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RefundCommentField, value) != true))
                {
                    this.RefundCommentField = value;
                    this.RaisePropertyChanged("RefundComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RefundReason
        {
            get
            {
                return this.RefundReasonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RefundReasonField, value) != true))
                {
                    this.RefundReasonField = value;
                    this.RaisePropertyChanged("RefundReason");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettleMerchantCode
        {
            get
            {
                return this.SettleMerchantCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SettleMerchantCodeField, value) != true))
                {
                    this.SettleMerchantCodeField = value;
                    this.RaisePropertyChanged("SettleMerchantCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalId
        {
            get
            {
                return this.TerminalIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TerminalIdField, value) != true))
                {
                    this.TerminalIdField = value;
                    this.RaisePropertyChanged("TerminalId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Track1
        {
            get
            {
                return this.Track1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Track1Field, value) != true))
                {
                    this.Track1Field = value;
                    this.RaisePropertyChanged("Track1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Track2
        {
            get
            {
                return this.Track2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Track2Field, value) != true))
                {
                    this.Track2Field = value;
                    this.RaisePropertyChanged("Track2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Track3
        {
            get
            {
                return this.Track3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Track3Field, value) != true))
                {
                    this.Track3Field = value;
                    this.RaisePropertyChanged("Track3");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "GetTerminalTotalForPeriodRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetTerminalTotalForPeriodRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProcessingPeriodsSinceNowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProcessingPeriodsSinceNow
        {
            get
            {
                return this.ProcessingPeriodsSinceNowField;
            }
            set
            {
                if ((this.ProcessingPeriodsSinceNowField.Equals(value) != true))
                {
                    this.ProcessingPeriodsSinceNowField = value;
                    this.RaisePropertyChanged("ProcessingPeriodsSinceNow");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalId
        {
            get
            {
                return this.TerminalIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TerminalIdField, value) != true))
                {
                    this.TerminalIdField = value;
                    this.RaisePropertyChanged("TerminalId");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "GetTerminalInformationRequest", Namespace = "http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetTerminalInformationRequest : Landmark.Infrastructure.Data.MainModule.FisPayDirect.BaseRequest
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword
        {
            get
            {
                return this.MerchantPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPasswordField, value) != true))
                {
                    this.MerchantPasswordField = value;
                    this.RaisePropertyChanged("MerchantPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalId
        {
            get
            {
                return this.TerminalIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TerminalIdField, value) != true))
                {
                    this.TerminalIdField = value;
                    this.RaisePropertyChanged("TerminalId");
                }
            }
        }
    }
}
