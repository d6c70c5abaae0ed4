namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IGLNumber
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        string Code { get; set; }

        [DataMember]
        string Description { get; set; }

        [DataMember]
        string GLNumber1 { get; set; }

        [DataMember]
        long? DebitGLId { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        string ReportCategory { get; set; }

        [DataMember]
        long? AgentId { get; set; }

        [DataMember]
        string AccountNumber { get; set; }

        [DataMember]
        string FundNumber { get; set; }

        [DataMember]
        string CostCenter { get; set; }

        [DataMember]
        string Bars { get; set; }

        [DataMember]
        string Location { get; set; }

        [DataMember]
        string RefNumber1 { get; set; }

        [DataMember]
        string RefNumber2 { get; set; }

        [DataMember]
        string RefNumber3 { get; set; }

        [DataMember]
        string RefNumber4 { get; set; }

        [DataMember]
        TrackableCollection<DocumentFeeDisbursement> DocumentFeeDisbursements { get; set; }
    }
}
