#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ePayments.com/PPIPayment")]
    public enum PaymentCategory {
        
        None,
        
        CreditCard,
        
        DebitCard,
        
        Check,
        
        Ach,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ePayments.com/PPIPayment")]
    public enum PPIReasonCategoryEnum {
        
        Void,
        
        Refund,
        
        ChargeBack,
        
        Return,
        
        ReturnACH,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ePayments.com/PPI")]
    public enum PaymentVehicleInformationCheckType {
        
        None,
        
        Business,
        
        Personal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ePayments.com/PPI")]
    public enum WalletActionEnum {
        
        None,
        
        AddToken,
        
        ModifyToken,
        
        DeleteToken,
        
        DeleteWallet,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ePayments.com/PPI")]
    public enum PPIPaymentSourceEnum {
        
        Unspecified,
        
        Agent,
        
        IVR,
        
        Mail,
        
        Web,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.com/ws", ConfigurationName="PPIServiceFacadeSoap")]
    public interface PPIServiceFacadeSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitPPIRecurringPayment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse SubmitPPIRecurringPayment(PPIAuthenticationToken token, string paymentId, double paymentAmount, string checkNumber, FeeEntry feeEntry);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitPPIRecurringPayment", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> SubmitPPIRecurringPaymentAsync(PPIAuthenticationToken token, string paymentId, double paymentAmount, string checkNumber, FeeEntry feeEntry);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetPPIPaymentTypeSegments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIPaymentTypeSegment[] GetPPIPaymentTypeSegments(PPIAuthenticationToken token);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetPPIPaymentTypeSegments", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIPaymentTypeSegment[]> GetPPIPaymentTypeSegmentsAsync(PPIAuthenticationToken token);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetPPIPaymentFee", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIFeeResponse GetPPIPaymentFee(PPIAuthenticationToken token, double paymentAmount, PaymentCategory method, string clientAccountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetPPIPaymentFee", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIFeeResponse> GetPPIPaymentFeeAsync(PPIAuthenticationToken token, double paymentAmount, PaymentCategory method, string clientAccountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetVelocityFee", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        VelocityFeeResponse GetVelocityFee(PPIAuthenticationToken token, double amount, string paymentType, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetVelocityFee", ReplyAction="*")]
        System.Threading.Tasks.Task<VelocityFeeResponse> GetVelocityFeeAsync(PPIAuthenticationToken token, double amount, string paymentType, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitPPIPayment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse SubmitPPIPayment(PPIAuthenticationToken token, PPIPayment payment);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitPPIPayment", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> SubmitPPIPaymentAsync(PPIAuthenticationToken token, PPIPayment payment);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/ModifyPPIPayment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse ModifyPPIPayment(PPIAuthenticationToken token, string paymentId, PPIPayment payment);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/ModifyPPIPayment", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> ModifyPPIPaymentAsync(PPIAuthenticationToken token, string paymentId, PPIPayment payment);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/FinalizePPIPayment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIFinalizeResponse FinalizePPIPayment(PPIAuthenticationToken token, string confirmationNumber, double newPaymentSegmentAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/FinalizePPIPayment", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIFinalizeResponse> FinalizePPIPaymentAsync(PPIAuthenticationToken token, string confirmationNumber, double newPaymentSegmentAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/ModifyPPICustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse ModifyPPICustomer(PPIAuthenticationToken token, string paymentId, PPICustomer customer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/ModifyPPICustomer", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> ModifyPPICustomerAsync(PPIAuthenticationToken token, string paymentId, PPICustomer customer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/VoidPPIPayment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse VoidPPIPayment(PPIAuthenticationToken token, string paymentId, string code, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/VoidPPIPayment", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> VoidPPIPaymentAsync(PPIAuthenticationToken token, string paymentId, string code, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/RefundPPIPayment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse RefundPPIPayment(PPIAuthenticationToken token, string paymentId, string code, string comments, bool isRefundMemo, bool isDiffpaymentAccount, PPIPayment ppiPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/RefundPPIPayment", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> RefundPPIPaymentAsync(PPIAuthenticationToken token, string paymentId, string code, string comments, bool isRefundMemo, bool isDiffpaymentAccount, PPIPayment ppiPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/CapturePayment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse CapturePayment(PPIAuthenticationToken token, string paymentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/CapturePayment", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> CapturePaymentAsync(PPIAuthenticationToken token, string paymentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetIVRTransferOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse GetIVRTransferOptions(PPIAuthenticationToken token, string paymentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetIVRTransferOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> GetIVRTransferOptionsAsync(PPIAuthenticationToken token, string paymentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/ValidatePPICustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIValidateCustomerResponse ValidatePPICustomer(PPIAuthenticationToken token, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/ValidatePPICustomer", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIValidateCustomerResponse> ValidatePPICustomerAsync(PPIAuthenticationToken token, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/ValidateFinancialInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse ValidateFinancialInfo(PPIAuthenticationToken token, PPIFinancialType financialType, string input);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/ValidateFinancialInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> ValidateFinancialInfoAsync(PPIAuthenticationToken token, PPIFinancialType financialType, string input);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetReasonCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPITransactionReason[] GetReasonCodes(PPIAuthenticationToken token, PPIReasonCategoryEnum reasonCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetReasonCodes", ReplyAction="*")]
        System.Threading.Tasks.Task<PPITransactionReason[]> GetReasonCodesAsync(PPIAuthenticationToken token, PPIReasonCategoryEnum reasonCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitPPIReturnOrChargeback", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse SubmitPPIReturnOrChargeback(PPIAuthenticationToken token, string paymentId, string code, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitPPIReturnOrChargeback", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> SubmitPPIReturnOrChargebackAsync(PPIAuthenticationToken token, string paymentId, string code, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitCustomerAccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse SubmitCustomerAccount(PPIAuthenticationToken token, PPICustomerAccount accountInformation);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitCustomerAccount", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> SubmitCustomerAccountAsync(PPIAuthenticationToken token, PPICustomerAccount accountInformation);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitWalletInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIWalletResponse SubmitWalletInformation(PPIAuthenticationToken token, WalletRequest walletRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitWalletInformation", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIWalletResponse> SubmitWalletInformationAsync(PPIAuthenticationToken token, WalletRequest walletRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetWalletInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIGetWalletResponse GetWalletInformation(PPIAuthenticationToken token, string walletID);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/GetWalletInformation", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIGetWalletResponse> GetWalletInformationAsync(PPIAuthenticationToken token, string walletID);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitPPIPaymentUsingWallet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[ServiceKnownType(typeof(PPIPaymentBase))]
        PPIResponse SubmitPPIPaymentUsingWallet(PPIAuthenticationToken token, PPIWalletPayment ppiWalletPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.com/ws/SubmitPPIPaymentUsingWallet", ReplyAction="*")]
        System.Threading.Tasks.Task<PPIResponse> SubmitPPIPaymentUsingWalletAsync(PPIAuthenticationToken token, PPIWalletPayment ppiWalletPayment);
    }
}

#pragma warning restore 1591
