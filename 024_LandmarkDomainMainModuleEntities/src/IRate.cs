using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IRate
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        string RateType { get; set; }
    
        [DataMember]
        string RateKey { get; set; }
    
        [DataMember]
        DateTime? StartEffectiveDate { get; set; }
    
        [DataMember]
        DateTime? EndEffectiveDate { get; set; }
    
        [DataMember]
        decimal? RateValue { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }

        #endregion
    }
}
