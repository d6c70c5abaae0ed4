namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    
    
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IRedact {
        
        [DataMemberAttribute()]
        long Id { get; set; }
        
        [DataMemberAttribute()]
        string SourceImagePath { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> DateSent { get; set; }
        
        [DataMemberAttribute()]
        Nullable<int> RedactionStatus { get; set; }
        
        [DataMemberAttribute()]
        string RedactedImagePath { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> DateReturned { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> LastImageCheck { get; set; }
        
        [DataMemberAttribute()]
        string LastCheckInformation { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> HasRedactions { get; set; }
        
        [DataMemberAttribute()]
        Nullable<int> ErrorCode { get; set; }
        
        [DataMemberAttribute()]
        string ErrorInformation { get; set; }
        
        [DataMemberAttribute()]
        string RedactKey { get; set; }
        
        [DataMemberAttribute()]
        long CreateByUserId { get; set; }
        
        [DataMemberAttribute()]
        System.DateTime CreateDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ModifyByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        
        [DataMemberAttribute()]
        TrackableCollection<Document> Documents { get; set; }
        
        [DataMemberAttribute()]
        TrackableCollection<Document> Documents1 { get; set; }
    }
}
