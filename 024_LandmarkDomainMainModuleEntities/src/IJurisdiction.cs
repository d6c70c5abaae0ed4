namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IJurisdiction
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        string Code { get; set; }

        [DataMember]
        string Description { get; set; }

        [DataMember]
        long? CIP1FundAccountId { get; set; }

        [DataMember]
        long? CIP1InterestAccountId { get; set; }

        [DataMember]
        long? CIP1PenaltyAccountId { get; set; }

        [DataMember]
        long? CIP2FundAccountId { get; set; }

        [DataMember]
        long? CIP2InterestAccountId { get; set; }

        [DataMember]
        long? CIP2PenaltyAccountId { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        string LocationCode { get; set; }

        [DataMember]
        string County { get; set; }
    }
}
