namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IFee
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        string Code { get; set; }

        [DataMember]
        string Description { get; set; }

        [DataMember]
        string FeeBasedOn { get; set; }

        [DataMember]
        int RoundToNearest { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        string CalcLog { get; set; }

        [DataMember]
        decimal TotalAmount { get; set; }

        [DataMember]
        decimal DisburseAmount { get; set; }

        [DataMember]
        decimal ReceiptAmount { get; set; }

        [DataMember]
        string ProgramControl { get; set; }

        [DataMember]
        bool? AgentWaive { get; set; }

        [DataMember]
        bool? RbelmeTroWaive { get; set; }

        [DataMember]
        long? FeeSequenceId { get; set; }

        [DataMember]
        bool? Mandatory { get; set; }

        [DataMember]
        bool? Active { get; set; }

        [DataMember]
        string ReportCategory { get; set; }

        [DataMember]
        TrackableCollection<FeeDisbursement> FeeDisbursements { get; set; }
    }
}
