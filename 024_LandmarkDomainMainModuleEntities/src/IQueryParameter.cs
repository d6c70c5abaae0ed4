using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IQueryParameter
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        long? QueryId { get; set; }
    
        [DataMember]
        string Parameter { get; set; }
    
        [DataMember]
        string Prompt { get; set; }
    
        [DataMember]
        string ParameterType { get; set; }
    
        [DataMember]
        bool? Required { get; set; }
    
        [DataMember]
        string ComboListValue { get; set; }
    
        [DataMember]
        string DefaultValue { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        string GroupName { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        Query Query { get; set; }

        #endregion
    }
}
