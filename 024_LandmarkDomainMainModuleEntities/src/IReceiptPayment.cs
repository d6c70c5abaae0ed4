namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    
    
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IReceiptPayment {
        
        [DataMemberAttribute()]
        long Id { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ReceiptId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> PaymentTypeId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> PaymentAmountTendered { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> PaymentAmount { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> Refund { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> Change { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> Overage { get; set; }
        
        [DataMemberAttribute()]
        string ReferenceNumber { get; set; }
        
        [DataMemberAttribute()]
        byte[] Signature { get; set; }
        
        [DataMemberAttribute()]
        string Status { get; set; }
        
        [DataMemberAttribute()]
        long CreateByUserId { get; set; }
        
        [DataMemberAttribute()]
        System.DateTime CreateDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ModifyByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> GLNumberId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> CloseOutId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> UVPaymentAmount { get; set; }
        
        [DataMemberAttribute()]
        string AuthorizationCode { get; set; }
        
        [DataMemberAttribute()]
        string Info { get; set; }
        
        [DataMemberAttribute()]
        string DLNumber { get; set; }
        
        [DataMemberAttribute()]
        Nullable<decimal> OutsideCreditCardFee { get; set; }
        
        [DataMemberAttribute()]
        string CreditCardPhoneNumber { get; set; }
        
        [DataMemberAttribute()]
        string CreditCardFirstName { get; set; }
        
        [DataMemberAttribute()]
        string CreditCardLastName { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> InvoiceOrderId { get; set; }
        
        [DataMemberAttribute()]
        string ACHPrevReferenceNumber { get; set; }
        
        [DataMemberAttribute()]
        string Payor { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> NSF { get; set; }
        
        [DataMemberAttribute()]
        string PayorAddress1 { get; set; }
        
        [DataMemberAttribute()]
        string PayorAddress2 { get; set; }
        
        [DataMemberAttribute()]
        string PayorCity { get; set; }
        
        [DataMemberAttribute()]
        string PayorState { get; set; }
        
        [DataMemberAttribute()]
        string PayorZip { get; set; }
        
        [DataMemberAttribute()]
        string PaymentToken { get; set; }
        
        [DataMemberAttribute()]
        string ExternalRequest { get; set; }
        
        [DataMemberAttribute()]
        string PayorLine2 { get; set; }
        
        [DataMemberAttribute()]
        string PayorLine3 { get; set; }
        
        [DataMemberAttribute()]
        string PayorLine4 { get; set; }
        
        [DataMemberAttribute()]
        string PayorCareOf { get; set; }
        
        [DataMemberAttribute()]
        PaymentType PaymentType { get; set; }
        
        [DataMemberAttribute()]
        Receipt Receipt { get; set; }
        
        [DataMemberAttribute()]
        TrackableCollection<ReceiptPaymentImage> ReceiptPaymentImages { get; set; }
    }
}
