using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IProjectAccount
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        string AccountNumber { get; set; }
    
        [DataMember]
        string AccountName { get; set; }
    
        [DataMember]
        string Project { get; set; }
    
        [DataMember]
        string Organization { get; set; }
    
        [DataMember]
        string Expenditure { get; set; }
    
        [DataMember]
        string Task { get; set; }
    
        [DataMember]
        string Award { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }

        #endregion
    }
}
