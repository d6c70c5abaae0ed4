using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IPrintHistory
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        long? MasterUserId { get; set; }
    
        [DataMember]
        long? DocumentId { get; set; }
    
        [DataMember]
        DateTime? PrintDate { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        long? UserId { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        User User { get; set; }

        #endregion
    }
}
