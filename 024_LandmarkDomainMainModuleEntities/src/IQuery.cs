using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IQuery
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        string Code { get; set; }
    
        [DataMember]
        string Description { get; set; }
    
        [DataMember]
        string QueryType { get; set; }
    
        [DataMember]
        string QueryText { get; set; }
    
        [DataMember]
        string QueryGroup { get; set; }
    
        [DataMember]
        string RightName { get; set; }
    
        [DataMember]
        string ProgramControl { get; set; }
    
        [DataMember]
        string Printer { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        bool? ShowOnWeb { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        TrackableCollection<QueryParameter> QueryParameters { get; set; }

        #endregion
    }
}
