using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IOverride
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        string OverrideType { get; set; }
    
        [DataMember]
        string OverrideReason { get; set; }
    
        [DataMember]
        long? OverrideByUserId { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        long? OrderId { get; set; }

        #endregion
    }
}
