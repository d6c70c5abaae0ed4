namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentReference
    {
        #region Scalar Properties
    
        [DataMember]
        long Id { get; set; }
        [DataMember]
        Nullable<long> DocumentId { get; set; }
        [DataMember]
        Nullable<long> DocumentRefId { get; set; }
        [DataMember]
        string DisplayText { get; set; }
        [DataMember]
        long CreateByUserId { get; set; }
        [DataMember]
        System.DateTime CreateDate { get; set; }
        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember]
        string CFNKeyPunch { get; set; }
        [DataMember]
        string BookKeyPunch { get; set; }
        [DataMember]
        string PageKeyPunch { get; set; }
        [DataMember]
        Nullable<int> ReferenceSequence { get; set; }
        [DataMember]
        Nullable<bool> DeletedAfterVerify { get; set; }
        [DataMember]
        Nullable<bool> AddedAfterVerify { get; set; }
        [DataMember]
        Nullable<long> VerifiedByUserId { get; set; }
        [DataMember]
        Nullable<System.DateTime> VerifiedDate { get; set; }
        [DataMember]
        string IndexDisplayText { get; set; }
        [DataMember]
        Nullable<long> IndexDocumentRefId { get; set; }
        [DataMember]
        string VerifyDisplayText { get; set; }
        [DataMember]
        Nullable<long> VerifyDocumentRefId { get; set; }
        [DataMember]
        string VerifierResult { get; set; }
        [DataMember]
        Nullable<int> GroupNumber { get; set; }
        [DataMember]
        Nullable<bool> Confidential { get; set; }

        #endregion

        #region Navigation Properties
    
        [DataMember]
        Document Document { get; set; }
        [DataMember]
        Document DocumentLink { get; set; }

        #endregion
    }
}
