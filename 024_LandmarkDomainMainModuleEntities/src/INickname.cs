using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface INickname
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        string Name { get; set; }
    
        [DataMember]
        string Nickname1 { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }

        #endregion
    }
}
