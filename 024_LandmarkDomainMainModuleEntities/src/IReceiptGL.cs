namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IReceiptGL {
        
        [DataMemberAttribute()]
        long Id { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ReceiptId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> DocumentFeeId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> FeeId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> FeeGLId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ReceiptPaymentId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> PaymentTypeId { get; set; }
        
        [DataMemberAttribute()]
        string PaymentRefNum { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> PaymentGLId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> Amount { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ReceiptDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ReceiptByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> ReverseEntry { get; set; }
        
        [DataMemberAttribute()]
        long CreateByUserId { get; set; }
        
        [DataMemberAttribute()]
        System.DateTime CreateDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ModifyByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> DocumentID { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> DocumentFeeDisbursementId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> OrderId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> DeferredOrderId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> AgentId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> EscrowBalanceBefore { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> EscrowAmountApplied { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> EscrowBalanceAfter { get; set; }
        
        [DataMemberAttribute()]
        string Location { get; set; }
        
        [DataMemberAttribute()]
        Nullable<int> ACHHoldStatus { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ACHPrevCashierDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ACHPrevCasheirByID { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> FeeGLAgentId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> NSF { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ReverseId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> CheckRequestId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> CloseOutId { get; set; }
        
        [DataMemberAttribute()]
        Receipt Receipt { get; set; }
    }
}
