namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentLegalLookupDetail
    {
        #region Scalar Properties
    
        [DataMember]
        long Id { get; set; }
        [DataMember]
        Nullable<long> DocumentLegalLookupId { get; set; }
        [DataMember]
        Nullable<int> Sequence { get; set; }
        [DataMember]
        string County { get; set; }
        [DataMember]
        string Section { get; set; }
        [DataMember]
        string Township { get; set; }
        [DataMember]
        string Range { get; set; }
        [DataMember]
        string Subdivision { get; set; }
        [DataMember]
        string LegalCode { get; set; }
        [DataMember]
        string LegalGroup { get; set; }
        [DataMember]
        string Block { get; set; }
        [DataMember]
        string FromLot { get; set; }
        [DataMember]
        string ToLot { get; set; }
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
