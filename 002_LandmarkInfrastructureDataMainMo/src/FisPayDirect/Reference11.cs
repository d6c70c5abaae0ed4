namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IApiServiceChannel : Landmark.Infrastructure.Data.MainModule.FisPayDirect.IApiService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ApiServiceClient : System.ServiceModel.ClientBase<Landmark.Infrastructure.Data.MainModule.FisPayDirect.IApiService>, Landmark.Infrastructure.Data.MainModule.FisPayDirect.IApiService {
        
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
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatResponse ProcessHeartbeat(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatRequest request) {
            return base.Channel.ProcessHeartbeat(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatResponse> ProcessHeartbeatAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatRequest request) {
            return base.Channel.ProcessHeartbeatAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsResponse GetAvailablePaymentMethods(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsRequest request) {
            return base.Channel.GetAvailablePaymentMethods(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsResponse> GetAvailablePaymentMethodsAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsRequest request) {
            return base.Channel.GetAvailablePaymentMethodsAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse AssessFeesForCard(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForCardRequest request) {
            return base.Channel.AssessFeesForCard(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse> AssessFeesForCardAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForCardRequest request) {
            return base.Channel.AssessFeesForCardAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse AssessFeesForECheck(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckRequest request) {
            return base.Channel.AssessFeesForECheck(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse> AssessFeesForECheckAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckRequest request) {
            return base.Channel.AssessFeesForECheckAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse AssessFeesForECheckACH(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckACHRequest request) {
            return base.Channel.AssessFeesForECheckACH(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse> AssessFeesForECheckACHAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckACHRequest request) {
            return base.Channel.AssessFeesForECheckACHAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodResponse AssessFeesForTokenizedPaymentMethod(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodRequest request) {
            return base.Channel.AssessFeesForTokenizedPaymentMethod(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodResponse> AssessFeesForTokenizedPaymentMethodAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodRequest request) {
            return base.Channel.AssessFeesForTokenizedPaymentMethodAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentResponse SubmitPayment(Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentRequest request) {
            return base.Channel.SubmitPayment(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentResponse> SubmitPaymentAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentRequest request) {
            return base.Channel.SubmitPaymentAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckResponse TokenizePaymentMethodECheck(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckRequest request) {
            return base.Channel.TokenizePaymentMethodECheck(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckResponse> TokenizePaymentMethodECheckAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckRequest request) {
            return base.Channel.TokenizePaymentMethodECheckAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHResponse TokenizePaymentMethodACH(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHRequest request) {
            return base.Channel.TokenizePaymentMethodACH(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHResponse> TokenizePaymentMethodACHAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHRequest request) {
            return base.Channel.TokenizePaymentMethodACHAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardResponse TokenizePaymentMethodCard(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardRequest request) {
            return base.Channel.TokenizePaymentMethodCard(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardResponse> TokenizePaymentMethodCardAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardRequest request) {
            return base.Channel.TokenizePaymentMethodCardAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusResponse GetTransactionStatus(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusRequest request) {
            return base.Channel.GetTransactionStatus(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusResponse> GetTransactionStatusAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusRequest request) {
            return base.Channel.GetTransactionStatusAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionResponse CanReverseTransaction(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionRequest request) {
            return base.Channel.CanReverseTransaction(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionResponse> CanReverseTransactionAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionRequest request) {
            return base.Channel.CanReverseTransactionAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentResponse CanReversePayment(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentRequest request) {
            return base.Channel.CanReversePayment(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentResponse> CanReversePaymentAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentRequest request) {
            return base.Channel.CanReversePaymentAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalResponse ProcessTransactionReversal(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalRequest request) {
            return base.Channel.ProcessTransactionReversal(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalResponse> ProcessTransactionReversalAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalRequest request) {
            return base.Channel.ProcessTransactionReversalAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalResponse ProcessPaymentReversal(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalRequest request) {
            return base.Channel.ProcessPaymentReversal(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalResponse> ProcessPaymentReversalAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalRequest request) {
            return base.Channel.ProcessPaymentReversalAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodResponse GetTerminalTotalForPeriod(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodRequest request) {
            return base.Channel.GetTerminalTotalForPeriod(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodResponse> GetTerminalTotalForPeriodAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodRequest request) {
            return base.Channel.GetTerminalTotalForPeriodAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationResponse GetTerminalInformation(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationRequest request) {
            return base.Channel.GetTerminalInformation(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationResponse> GetTerminalInformationAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationRequest request) {
            return base.Channel.GetTerminalInformationAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenResponse GetTerminalHistoryToken(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenRequest request) {
            return base.Channel.GetTerminalHistoryToken(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenResponse> GetTerminalHistoryTokenAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenRequest request) {
            return base.Channel.GetTerminalHistoryTokenAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenResponse GetTerminalHistoryByToken(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenRequest request) {
            return base.Channel.GetTerminalHistoryByToken(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenResponse> GetTerminalHistoryByTokenAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenRequest request) {
            return base.Channel.GetTerminalHistoryByTokenAsync(request);
        }
        
        public Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchResponse GetTransactionStatusByAdvancedSearch(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchRequest request) {
            return base.Channel.GetTransactionStatusByAdvancedSearch(request);
        }
        
        public System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchResponse> GetTransactionStatusByAdvancedSearchAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchRequest request) {
            return base.Channel.GetTransactionStatusByAdvancedSearchAsync(request);
        }
    }
}
