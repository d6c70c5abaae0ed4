using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IQueue
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        int? QueueType { get; set; }
    
        [DataMember]
        long? DocumentId { get; set; }
    
        [DataMember]
        string Description { get; set; }
    
        [DataMember]
        string Comment { get; set; }
    
        [DataMember]
        long? OwnerId { get; set; }
    
        [DataMember]
        string OwnerName { get; set; }
    
        [DataMember]
        DateTime? CompleteDate { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        bool? Hold { get; set; }
    
        [DataMember]
        long? HoldId { get; set; }
    
        [DataMember]
        DateTime? HoldDate { get; set; }
    
        [DataMember]
        long? OrderId { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        Document Document { get; set; }
        [DataMember]
        Order Order { get; set; }
        [DataMember]
        TrackableCollection<RedactionRequest> RedactionRequests { get; set; }

        #endregion
    }
}
