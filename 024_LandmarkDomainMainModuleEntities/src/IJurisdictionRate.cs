namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IJurisdictionRate
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        long? JurisdictionID { get; set; }

        [DataMember]
        DateTime? StartEffectiveDate { get; set; }

        [DataMember]
        DateTime? EndEffectiveDate { get; set; }

        [DataMember]
        decimal? RateValue1 { get; set; }

        [DataMember]
        decimal? RateValue2 { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }
    }
}
