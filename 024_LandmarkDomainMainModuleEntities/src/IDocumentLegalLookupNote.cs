namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentLegalLookupNote
    {
        #region Scalar Properties
    
        [DataMember]
        long Id { get; set; }
        [DataMember]
        Nullable<long> DocumentLegalLookupId { get; set; }
        [DataMember]
        Nullable<int> Sequence { get; set; }
        [DataMember]
        string NoteType { get; set; }
        [DataMember]
        string Notes { get; set; }
        [DataMember]
        long CreateByUserId { get; set; }
        [DataMember]
        System.DateTime CreateDate { get; set; }
        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }

        #endregion

        #region Navigation Properties
    
        [DataMember]
        DocumentLegalLookup DocumentLegalLookup { get; set; }

        #endregion
    }
}
