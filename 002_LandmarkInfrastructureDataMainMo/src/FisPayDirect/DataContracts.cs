namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect
{
    /// <summary>
    /// Fees assessed for a payment.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AssessFeesResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class AssessFeesResponse : BaseResponse
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TokenId { get; set; }
    }

    /// <summary>
    /// The payment methods a merchant takes.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAvailablePaymentMethodsResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class GetAvailablePaymentMethodsResponse : BaseResponse
    {
    }

    /// <summary>
    /// A check that the service answers.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessHeartbeatRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class ProcessHeartbeatRequest : BaseRequest
    {
    }

    /// <summary>
    /// A search of transactions.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTransactionByAdvancedSearchRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class GetTransactionByAdvancedSearchRequest : BaseRequest
    {
    }

    /// <summary>
    /// A token for a terminal's history.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTerminalHistoryTokenRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class GetTerminalHistoryTokenRequest : BaseRequest
    {
    }

    /// <summary>
    /// A terminal's history by token.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTerminalHistoryByTokenRequest", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class GetTerminalHistoryByTokenRequest : BaseRequest
    {
    }

    /// <summary>
    /// A named value sent along with a request or reply.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalData", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class AdditionalData
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }

    /// <summary>
    /// The payer's billing details.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="BillingInfo", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class BillingInfo
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingCity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingState { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingPostalCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingPhone { get; set; }
    }

    /// <summary>
    /// One item a payment pays for.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="LineItem", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class LineItem
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ItemAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ItemQuantity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal MerchantAmount { get; set; }
    }

    /// <summary>
    /// The merchant that takes a payment or its fee.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Merchant", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class Merchant
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettleMerchantCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPassword { get; set; }
    }

    /// <summary>
    /// A transaction of a submitted payment.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Transaction", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
    public partial class Transaction
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RCString { get; set; }
    }

}
