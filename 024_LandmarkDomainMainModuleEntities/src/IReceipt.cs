namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    
    
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IReceipt {
        
        [DataMemberAttribute()]
        long Id { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> AgentId { get; set; }
        
        [DataMemberAttribute()]
        string ReceiptName { get; set; }
        
        [DataMemberAttribute()]
        string Address1 { get; set; }
        
        [DataMemberAttribute()]
        string Address2 { get; set; }
        
        [DataMemberAttribute()]
        string City { get; set; }
        
        [DataMemberAttribute()]
        string State { get; set; }
        
        [DataMemberAttribute()]
        string Zip { get; set; }
        
        [DataMemberAttribute()]
        string Status { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ReceiptNumber { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> CashierByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> CashierDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> VoidByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> VoidDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> VoidedReceiptId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> LockByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> LockDate { get; set; }
        
        [DataMemberAttribute()]
        long CreateByUserId { get; set; }
        
        [DataMemberAttribute()]
        System.DateTime CreateDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ModifyByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> PriorCashierDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> AllowOneTimeOrigDayRevision { get; set; }
        
        [DataMemberAttribute()]
        string WillCall { get; set; }
        
        [DataMemberAttribute()]
        string AttentionTo { get; set; }
        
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
        string Notes { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> Printed { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> OriginalCashierDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<int> PostCount { get; set; }
        
        [DataMemberAttribute()]
        string TellerLastReceiptNumber { get; set; }
        
        [DataMemberAttribute()]
        string TellerLastReceiptCashier { get; set; }
        
        [DataMemberAttribute()]
        string TellerAllReceiptNumber { get; set; }
        
        [DataMemberAttribute()]
        string TellerAllReceiptCashier { get; set; }
        
        [DataMemberAttribute()]
        User CashierByUser { get; set; }
        
        [DataMemberAttribute()]
        User LockedByUser { get; set; }
        
        [DataMemberAttribute()]
        User VoidByUser { get; set; }
        
        [DataMemberAttribute()]
        TrackableCollection<ReceiptPayment> ReceiptPayments { get; set; }
        
        [DataMemberAttribute()]
        TrackableCollection<ReceiptGL> ReceiptGLs { get; set; }
        
        [DataMemberAttribute()]
        TrackableCollection<ReceiptOrder> ReceiptOrders { get; set; }
    }
}
