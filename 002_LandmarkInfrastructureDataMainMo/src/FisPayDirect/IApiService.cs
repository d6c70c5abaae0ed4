namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FisPayDirect.IApiService")]
    public interface IApiService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/ProcessHeartbeat", ReplyAction="http://tempuri.org/IApiService/ProcessHeartbeatResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatResponse ProcessHeartbeat(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/ProcessHeartbeat", ReplyAction="http://tempuri.org/IApiService/ProcessHeartbeatResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatResponse> ProcessHeartbeatAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessHeartbeatRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetAvailablePaymentMethods", ReplyAction="http://tempuri.org/IApiService/GetAvailablePaymentMethodsResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsResponse GetAvailablePaymentMethods(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetAvailablePaymentMethods", ReplyAction="http://tempuri.org/IApiService/GetAvailablePaymentMethodsResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsResponse> GetAvailablePaymentMethodsAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetAvailablePaymentMethodsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/AssessFeesForCard", ReplyAction="http://tempuri.org/IApiService/AssessFeesForCardResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse AssessFeesForCard(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForCardRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/AssessFeesForCard", ReplyAction="http://tempuri.org/IApiService/AssessFeesForCardResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse> AssessFeesForCardAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForCardRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/AssessFeesForECheck", ReplyAction="http://tempuri.org/IApiService/AssessFeesForECheckResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse AssessFeesForECheck(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/AssessFeesForECheck", ReplyAction="http://tempuri.org/IApiService/AssessFeesForECheckResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse> AssessFeesForECheckAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/AssessFeesForECheckACH", ReplyAction="http://tempuri.org/IApiService/AssessFeesForECheckACHResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse AssessFeesForECheckACH(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckACHRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/AssessFeesForECheckACH", ReplyAction="http://tempuri.org/IApiService/AssessFeesForECheckACHResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesResponse> AssessFeesForECheckACHAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForECheckACHRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/AssessFeesForTokenizedPaymentMethod", ReplyAction="http://tempuri.org/IApiService/AssessFeesForTokenizedPaymentMethodResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodResponse AssessFeesForTokenizedPaymentMethod(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/AssessFeesForTokenizedPaymentMethod", ReplyAction="http://tempuri.org/IApiService/AssessFeesForTokenizedPaymentMethodResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodResponse> AssessFeesForTokenizedPaymentMethodAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.AssessFeesForTokenizedPaymentMethodRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/SubmitPayment", ReplyAction="http://tempuri.org/IApiService/SubmitPaymentResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentResponse SubmitPayment(Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/SubmitPayment", ReplyAction="http://tempuri.org/IApiService/SubmitPaymentResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentResponse> SubmitPaymentAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.SubmitPaymentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/TokenizePaymentMethodECheck", ReplyAction="http://tempuri.org/IApiService/TokenizePaymentMethodECheckResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckResponse TokenizePaymentMethodECheck(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/TokenizePaymentMethodECheck", ReplyAction="http://tempuri.org/IApiService/TokenizePaymentMethodECheckResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckResponse> TokenizePaymentMethodECheckAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodECheckRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/TokenizePaymentMethodACH", ReplyAction="http://tempuri.org/IApiService/TokenizePaymentMethodACHResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHResponse TokenizePaymentMethodACH(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/TokenizePaymentMethodACH", ReplyAction="http://tempuri.org/IApiService/TokenizePaymentMethodACHResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHResponse> TokenizePaymentMethodACHAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodACHRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/TokenizePaymentMethodCard", ReplyAction="http://tempuri.org/IApiService/TokenizePaymentMethodCardResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardResponse TokenizePaymentMethodCard(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/TokenizePaymentMethodCard", ReplyAction="http://tempuri.org/IApiService/TokenizePaymentMethodCardResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardResponse> TokenizePaymentMethodCardAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.TokenizePaymentMethodCardRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTransactionStatus", ReplyAction="http://tempuri.org/IApiService/GetTransactionStatusResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusResponse GetTransactionStatus(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTransactionStatus", ReplyAction="http://tempuri.org/IApiService/GetTransactionStatusResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusResponse> GetTransactionStatusAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/CanReverseTransaction", ReplyAction="http://tempuri.org/IApiService/CanReverseTransactionResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionResponse CanReverseTransaction(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/CanReverseTransaction", ReplyAction="http://tempuri.org/IApiService/CanReverseTransactionResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionResponse> CanReverseTransactionAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReverseTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/CanReversePayment", ReplyAction="http://tempuri.org/IApiService/CanReversePaymentResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentResponse CanReversePayment(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/CanReversePayment", ReplyAction="http://tempuri.org/IApiService/CanReversePaymentResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentResponse> CanReversePaymentAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.CanReversePaymentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/ProcessTransactionReversal", ReplyAction="http://tempuri.org/IApiService/ProcessTransactionReversalResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalResponse ProcessTransactionReversal(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/ProcessTransactionReversal", ReplyAction="http://tempuri.org/IApiService/ProcessTransactionReversalResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalResponse> ProcessTransactionReversalAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessTransactionReversalRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/ProcessPaymentReversal", ReplyAction="http://tempuri.org/IApiService/ProcessPaymentReversalResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalResponse ProcessPaymentReversal(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/ProcessPaymentReversal", ReplyAction="http://tempuri.org/IApiService/ProcessPaymentReversalResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalResponse> ProcessPaymentReversalAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.ProcessPaymentReversalRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTerminalTotalForPeriod", ReplyAction="http://tempuri.org/IApiService/GetTerminalTotalForPeriodResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodResponse GetTerminalTotalForPeriod(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTerminalTotalForPeriod", ReplyAction="http://tempuri.org/IApiService/GetTerminalTotalForPeriodResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodResponse> GetTerminalTotalForPeriodAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalTotalForPeriodRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTerminalInformation", ReplyAction="http://tempuri.org/IApiService/GetTerminalInformationResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationResponse GetTerminalInformation(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTerminalInformation", ReplyAction="http://tempuri.org/IApiService/GetTerminalInformationResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationResponse> GetTerminalInformationAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalInformationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTerminalHistoryToken", ReplyAction="http://tempuri.org/IApiService/GetTerminalHistoryTokenResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenResponse GetTerminalHistoryToken(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTerminalHistoryToken", ReplyAction="http://tempuri.org/IApiService/GetTerminalHistoryTokenResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenResponse> GetTerminalHistoryTokenAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryTokenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTerminalHistoryByToken", ReplyAction="http://tempuri.org/IApiService/GetTerminalHistoryByTokenResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenResponse GetTerminalHistoryByToken(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTerminalHistoryByToken", ReplyAction="http://tempuri.org/IApiService/GetTerminalHistoryByTokenResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenResponse> GetTerminalHistoryByTokenAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTerminalHistoryByTokenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTransactionStatusByAdvancedSearch", ReplyAction="http://tempuri.org/IApiService/GetTransactionStatusByAdvancedSearchResponse")]
        Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchResponse GetTransactionStatusByAdvancedSearch(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApiService/GetTransactionStatusByAdvancedSearch", ReplyAction="http://tempuri.org/IApiService/GetTransactionStatusByAdvancedSearchResponse")]
        System.Threading.Tasks.Task<Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchResponse> GetTransactionStatusByAdvancedSearchAsync(Landmark.Infrastructure.Data.MainModule.FisPayDirect.GetTransactionByAdvancedSearchRequest request);
    }
}
