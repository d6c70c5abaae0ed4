using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IParcelJurisdiction
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        string ParcelID { get; set; }
    
        [DataMember]
        string OldJurisdiction { get; set; }
    
        [DataMember]
        string NewJurisdiction { get; set; }
    
        [DataMember]
        DateTime? EffectiveDate { get; set; }
    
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
