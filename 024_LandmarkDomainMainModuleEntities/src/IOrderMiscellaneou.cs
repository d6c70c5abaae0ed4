using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IOrderMiscellaneou
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        long? OrderId { get; set; }
    
        [DataMember]
        long? DocumentTypeId { get; set; }
    
        [DataMember]
        string Comments { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        decimal? Consideration1 { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        DocumentType DocumentType { get; set; }
        [DataMember]
        Order Order { get; set; }
        [DataMember]
        User CreateByUser { get; set; }
        [DataMember]
        User ModifyByUser { get; set; }

        #endregion
    }
}
