namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentReferenceGA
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
        string CFNKeyPunch { get; set; }
        [DataMember]
        string BookKeyPunch { get; set; }
        [DataMember]
        string PageKeyPunch { get; set; }
        [DataMember]
        long CreateByUserId { get; set; }
        [DataMember]
        System.DateTime CreateDate { get; set; }
        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember]
        Nullable<long> GADocumentId { get; set; }
        [DataMember]
        Nullable<int> ReferenceSequence { get; set; }

        #endregion

        #region Navigation Properties
    
        [DataMember]
        DocumentGA DocumentGA { get; set; }

        #endregion
    }
}
