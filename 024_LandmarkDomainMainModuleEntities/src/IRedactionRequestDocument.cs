namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IRedactionRequestDocument {
        
        [DataMemberAttribute()]
        long Id { get; set; }
        
        [DataMemberAttribute()]
        long RedactionRequestId { get; set; }
        
        [DataMemberAttribute()]
        long DocumentId { get; set; }
        
        [DataMemberAttribute()]
        long CreateByUserId { get; set; }
        
        [DataMemberAttribute()]
        System.DateTime CreateDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ModifyByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        
        [DataMemberAttribute()]
        string FileName { get; set; }
        
        [DataMemberAttribute()]
        Document Document { get; set; }
        
        [DataMemberAttribute()]
        RedactionRequest RedactionRequest { get; set; }
    }
}
