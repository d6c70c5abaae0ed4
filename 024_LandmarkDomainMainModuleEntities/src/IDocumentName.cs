namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentName
    {
        #region Scalar Properties
    
        [DataMember]
        long Id { get; set; }
        [DataMember]
        long DocumentId { get; set; }
        [DataMember]
        string LastName { get; set; }
        [DataMember]
        string FirstName { get; set; }
        [DataMember]
        string MiddleName { get; set; }
        [DataMember]
        string PrefixName { get; set; }
        [DataMember]
        string SuffixName { get; set; }
        [DataMember]
        string FullName { get; set; }
        [DataMember]
        Nullable<int> NameSequence { get; set; }
        [DataMember]
        Nullable<int> NameType { get; set; }
        [DataMember]
        long CreateByUserId { get; set; }
        [DataMember]
        System.DateTime CreateDate { get; set; }
        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember]
        bool DeletedAfterVerify { get; set; }
        [DataMember]
        bool AddedAfterVerify { get; set; }
        [DataMember]
        Nullable<long> VerifiedByUserId { get; set; }
        [DataMember]
        Nullable<System.DateTime> VerifiedDate { get; set; }
        [DataMember]
        string IndexName { get; set; }
        [DataMember]
        string VerifyName { get; set; }
        [DataMember]
        string VerifierResult { get; set; }
        [DataMember]
        string CompressedName { get; set; }
        [DataMember]
        string LastNameSoundex { get; set; }
        [DataMember]
        Nullable<int> GroupNumber { get; set; }
        [DataMember]
        Nullable<bool> Confidential { get; set; }

        #endregion

        #region Navigation Properties
    
        [DataMember]
        Document Document { get; set; }

        #endregion
    }
}
