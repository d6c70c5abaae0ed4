namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    
    
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IRedactionRequest {
        
        [DataMemberAttribute()]
        long Id { get; set; }
        
        [DataMemberAttribute()]
        string Name { get; set; }
        
        [DataMemberAttribute()]
        string Email { get; set; }
        
        [DataMemberAttribute()]
        string Notes { get; set; }
        
        [DataMemberAttribute()]
        long QueueId { get; set; }
        
        [DataMemberAttribute()]
        long CreateByUserId { get; set; }
        
        [DataMemberAttribute()]
        System.DateTime CreateDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ModifyByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> AcceptedDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> RejectedDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> DocumentId { get; set; }
        
        [DataMemberAttribute()]
        Queue Queue { get; set; }
        
        [DataMemberAttribute()]
        TrackableCollection<RedactionRequestDocument> RedactionRequestDocuments { get; set; }
    }
}
