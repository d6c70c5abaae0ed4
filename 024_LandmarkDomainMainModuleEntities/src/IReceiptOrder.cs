namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IReceiptOrder {
        
        [DataMemberAttribute()]
        long Id { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ReceiptId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> OrderId { get; set; }
        
        [DataMemberAttribute()]
        long CreateByUserId { get; set; }
        
        [DataMemberAttribute()]
        System.DateTime CreateDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ModifyByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ModifyDate { get; set; }
    }
}
