namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface ICheckRequest
    {


        [DataMember()]
        long Id { get; set; }


        [DataMember()]
        long? OrderId { get; set; }


        [DataMember()]
        decimal? Amount { get; set; }


        [DataMember()]
        DateTime? RequestDate { get; set; }


        [DataMember()]
        string ReceiptName { get; set; }


        [DataMember()]
        string Address1 { get; set; }


        [DataMember()]
        string Address2 { get; set; }


        [DataMember()]
        string City { get; set; }


        [DataMember()]
        string State { get; set; }


        [DataMember()]
        string Zip { get; set; }


        [DataMember()]
        string Status { get; set; }


        [DataMember()]
        string Note { get; set; }


        [DataMember()]
        long? CashierByUserId { get; set; }


        [DataMember()]
        DateTime? CashierDate { get; set; }


        [DataMember()]
        long? VoidByUserId { get; set; }


        [DataMember()]
        DateTime? VoidDate { get; set; }


        [DataMember()]
        DateTime? PriorCashierDate { get; set; }


        [DataMember()]
        string Location { get; set; }


        [DataMember()]
        long? CheckRequestNumber { get; set; }


        [DataMember()]
        string CheckNumber { get; set; }


        [DataMember()]
        DateTime? CheckDate { get; set; }


        [DataMember()]
        decimal? EscrowBalanceBefore { get; set; }


        [DataMember()]
        decimal? EscrowAmountApplied { get; set; }


        [DataMember()]
        decimal? EscrowBalanceAfter { get; set; }


        [DataMember()]
        long CreateByUserId { get; set; }


        [DataMember()]
        DateTime CreateDate { get; set; }


        [DataMember()]
        long? ModifyByUserId { get; set; }


        [DataMember()]
        DateTime? ModifyDate { get; set; }


        [DataMember()]
        string CheckNameLine2 { get; set; }


        [DataMember()]
        string CheckNameLine3 { get; set; }


        [DataMember()]
        string CheckNameLine4 { get; set; }


        [DataMember()]
        string CheckNameCareOf { get; set; }


        [DataMember()]
        Landmark.Domain.MainModule.Entities.Order Order { get; set; }

    }
}
