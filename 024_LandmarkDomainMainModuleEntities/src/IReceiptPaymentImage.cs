namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IReceiptPaymentImage {
        
        [DataMemberAttribute()]
        long Id { get; set; }
        
        [DataMemberAttribute()]
        long ReceiptPaymentId { get; set; }
        
        [DataMemberAttribute()]
        string ImageType { get; set; }
        
        [DataMemberAttribute()]
        Nullable<int> ImageSequence { get; set; }
        
        [DataMemberAttribute()]
        string ImageShare { get; set; }
        
        [DataMemberAttribute()]
        string ImagePath { get; set; }
        
        [DataMemberAttribute()]
        string ImageExtension { get; set; }
        
        [DataMemberAttribute()]
        byte[] ImageBytes { get; set; }
        
        [DataMemberAttribute()]
        Nullable<int> Security { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> Redacted { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> Endorsed { get; set; }
        
        [DataMemberAttribute()]
        string BookType { get; set; }
        
        [DataMemberAttribute()]
        string BookNumber { get; set; }
        
        [DataMemberAttribute()]
        string PageNumber { get; set; }
        
        [DataMemberAttribute()]
        string ClerkFileNumber { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> HasSignature { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> BadImageQuality { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> RescanImage { get; set; }
        
        [DataMemberAttribute()]
        long CreateByUserId { get; set; }
        
        [DataMemberAttribute()]
        System.DateTime CreateDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<long> ModifyByUserId { get; set; }
        
        [DataMemberAttribute()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        
        [DataMemberAttribute()]
        Nullable<bool> HideFromWeb { get; set; }
        
        [DataMemberAttribute()]
        ReceiptPayment ReceiptPayment { get; set; }
    }
}
