namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface PPIServiceFacadeSoap
    {
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitPPIRecurringPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, double paymentAmount, string checkNumber, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.FeeEntry feeEntry);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitPPIRecurringPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, double paymentAmount, string checkNumber, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.FeeEntry feeEntry);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPaymentTypeSegment[] GetPPIPaymentTypeSegments(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPaymentTypeSegment[]> GetPPIPaymentTypeSegmentsAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFeeResponse GetPPIPaymentFee(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, double paymentAmount, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PaymentCategory method, string clientAccountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFeeResponse> GetPPIPaymentFeeAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, double paymentAmount, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PaymentCategory method, string clientAccountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.VelocityFeeResponse GetVelocityFee(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, double amount, string paymentType, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.VelocityFeeResponse> GetVelocityFeeAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, double amount, string paymentType, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitPPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment payment);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitPPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment payment);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse ModifyPPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment payment);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> ModifyPPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment payment);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFinalizeResponse FinalizePPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string confirmationNumber, double newPaymentSegmentAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFinalizeResponse> FinalizePPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string confirmationNumber, double newPaymentSegmentAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse ModifyPPICustomer(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPICustomer customer);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> ModifyPPICustomerAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPICustomer customer);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse VoidPPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> VoidPPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse RefundPPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments, bool isRefundMemo, bool isDiffpaymentAccount, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment ppiPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> RefundPPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments, bool isRefundMemo, bool isDiffpaymentAccount, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment ppiPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse CapturePayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> CapturePaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse GetIVRTransferOptions(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentType);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> GetIVRTransferOptionsAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentType);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIValidateCustomerResponse ValidatePPICustomer(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIValidateCustomerResponse> ValidatePPICustomerAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse ValidateFinancialInfo(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFinancialType financialType, string input);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> ValidateFinancialInfoAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFinancialType financialType, string input);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPITransactionReason[] GetReasonCodes(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIReasonCategoryEnum reasonCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPITransactionReason[]> GetReasonCodesAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIReasonCategoryEnum reasonCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitPPIReturnOrChargeback(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitPPIReturnOrChargebackAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitCustomerAccount(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPICustomerAccount accountInformation);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitCustomerAccountAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPICustomerAccount accountInformation);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIWalletResponse SubmitWalletInformation(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.WalletRequest walletRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIWalletResponse> SubmitWalletInformationAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.WalletRequest walletRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIGetWalletResponse GetWalletInformation(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string walletID);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIGetWalletResponse> GetWalletInformationAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string walletID);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitPPIPaymentUsingWallet(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIWalletPayment ppiWalletPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action = "ns:PPIServiceFacadeWSImpl/processRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitPPIPaymentUsingWalletAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIWalletPayment ppiWalletPayment);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface PPIServiceFacadeSoapChannel : Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIServiceFacadeSoap, System.ServiceModel.IClientChannel
    {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PPIServiceFacadeSoapClient : System.ServiceModel.ClientBase<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIServiceFacadeSoap>, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIServiceFacadeSoap
    {
        
        public PPIServiceFacadeSoapClient()
        {
        }
        
        public PPIServiceFacadeSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public PPIServiceFacadeSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PPIServiceFacadeSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PPIServiceFacadeSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitPPIRecurringPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, double paymentAmount, string checkNumber, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.FeeEntry feeEntry)
        {
            return base.Channel.SubmitPPIRecurringPayment(token, paymentId, paymentAmount, checkNumber, feeEntry);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitPPIRecurringPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, double paymentAmount, string checkNumber, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.FeeEntry feeEntry)
        {
            return base.Channel.SubmitPPIRecurringPaymentAsync(token, paymentId, paymentAmount, checkNumber, feeEntry);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPaymentTypeSegment[] GetPPIPaymentTypeSegments(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token)
        {
            return base.Channel.GetPPIPaymentTypeSegments(token);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPaymentTypeSegment[]> GetPPIPaymentTypeSegmentsAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token)
        {
            return base.Channel.GetPPIPaymentTypeSegmentsAsync(token);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFeeResponse GetPPIPaymentFee(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, double paymentAmount, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PaymentCategory method, string clientAccountNumber)
        {
            return base.Channel.GetPPIPaymentFee(token, paymentAmount, method, clientAccountNumber);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFeeResponse> GetPPIPaymentFeeAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, double paymentAmount, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PaymentCategory method, string clientAccountNumber)
        {
            return base.Channel.GetPPIPaymentFeeAsync(token, paymentAmount, method, clientAccountNumber);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.VelocityFeeResponse GetVelocityFee(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, double amount, string paymentType, string accountNumber)
        {
            return base.Channel.GetVelocityFee(token, amount, paymentType, accountNumber);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.VelocityFeeResponse> GetVelocityFeeAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, double amount, string paymentType, string accountNumber)
        {
            return base.Channel.GetVelocityFeeAsync(token, amount, paymentType, accountNumber);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitPPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment payment)
        {
            return base.Channel.SubmitPPIPayment(token, payment);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitPPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment payment)
        {
            return base.Channel.SubmitPPIPaymentAsync(token, payment);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse ModifyPPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment payment)
        {
            return base.Channel.ModifyPPIPayment(token, paymentId, payment);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> ModifyPPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment payment)
        {
            return base.Channel.ModifyPPIPaymentAsync(token, paymentId, payment);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFinalizeResponse FinalizePPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string confirmationNumber, double newPaymentSegmentAmount)
        {
            return base.Channel.FinalizePPIPayment(token, confirmationNumber, newPaymentSegmentAmount);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFinalizeResponse> FinalizePPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string confirmationNumber, double newPaymentSegmentAmount)
        {
            return base.Channel.FinalizePPIPaymentAsync(token, confirmationNumber, newPaymentSegmentAmount);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse ModifyPPICustomer(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPICustomer customer)
        {
            return base.Channel.ModifyPPICustomer(token, paymentId, customer);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> ModifyPPICustomerAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPICustomer customer)
        {
            return base.Channel.ModifyPPICustomerAsync(token, paymentId, customer);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse VoidPPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments)
        {
            return base.Channel.VoidPPIPayment(token, paymentId, code, comments);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> VoidPPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments)
        {
            return base.Channel.VoidPPIPaymentAsync(token, paymentId, code, comments);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse RefundPPIPayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments, bool isRefundMemo, bool isDiffpaymentAccount, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment ppiPayment)
        {
            return base.Channel.RefundPPIPayment(token, paymentId, code, comments, isRefundMemo, isDiffpaymentAccount, ppiPayment);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> RefundPPIPaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments, bool isRefundMemo, bool isDiffpaymentAccount, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIPayment ppiPayment)
        {
            return base.Channel.RefundPPIPaymentAsync(token, paymentId, code, comments, isRefundMemo, isDiffpaymentAccount, ppiPayment);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse CapturePayment(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId)
        {
            return base.Channel.CapturePayment(token, paymentId);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> CapturePaymentAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId)
        {
            return base.Channel.CapturePaymentAsync(token, paymentId);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse GetIVRTransferOptions(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentType)
        {
            return base.Channel.GetIVRTransferOptions(token, paymentType);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> GetIVRTransferOptionsAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentType)
        {
            return base.Channel.GetIVRTransferOptionsAsync(token, paymentType);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIValidateCustomerResponse ValidatePPICustomer(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string accountNumber)
        {
            return base.Channel.ValidatePPICustomer(token, accountNumber);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIValidateCustomerResponse> ValidatePPICustomerAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string accountNumber)
        {
            return base.Channel.ValidatePPICustomerAsync(token, accountNumber);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse ValidateFinancialInfo(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFinancialType financialType, string input)
        {
            return base.Channel.ValidateFinancialInfo(token, financialType, input);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> ValidateFinancialInfoAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIFinancialType financialType, string input)
        {
            return base.Channel.ValidateFinancialInfoAsync(token, financialType, input);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPITransactionReason[] GetReasonCodes(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIReasonCategoryEnum reasonCategory)
        {
            return base.Channel.GetReasonCodes(token, reasonCategory);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPITransactionReason[]> GetReasonCodesAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIReasonCategoryEnum reasonCategory)
        {
            return base.Channel.GetReasonCodesAsync(token, reasonCategory);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitPPIReturnOrChargeback(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments)
        {
            return base.Channel.SubmitPPIReturnOrChargeback(token, paymentId, code, comments);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitPPIReturnOrChargebackAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string paymentId, string code, string comments)
        {
            return base.Channel.SubmitPPIReturnOrChargebackAsync(token, paymentId, code, comments);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitCustomerAccount(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPICustomerAccount accountInformation)
        {
            return base.Channel.SubmitCustomerAccount(token, accountInformation);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitCustomerAccountAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPICustomerAccount accountInformation)
        {
            return base.Channel.SubmitCustomerAccountAsync(token, accountInformation);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIWalletResponse SubmitWalletInformation(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.WalletRequest walletRequest)
        {
            return base.Channel.SubmitWalletInformation(token, walletRequest);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIWalletResponse> SubmitWalletInformationAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.WalletRequest walletRequest)
        {
            return base.Channel.SubmitWalletInformationAsync(token, walletRequest);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIGetWalletResponse GetWalletInformation(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string walletID)
        {
            return base.Channel.GetWalletInformation(token, walletID);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIGetWalletResponse> GetWalletInformationAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, string walletID)
        {
            return base.Channel.GetWalletInformationAsync(token, walletID);
        }
        
        public Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse SubmitPPIPaymentUsingWallet(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIWalletPayment ppiWalletPayment)
        {
            return base.Channel.SubmitPPIPaymentUsingWallet(token, ppiWalletPayment);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIResponse> SubmitPPIPaymentUsingWalletAsync(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIAuthenticationToken token, Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PPIWalletPayment ppiWalletPayment)
        {
            return base.Channel.SubmitPPIPaymentUsingWalletAsync(token, ppiWalletPayment);
        }
    }
}
