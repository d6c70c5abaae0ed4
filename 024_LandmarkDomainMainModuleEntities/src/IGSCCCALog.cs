namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IGSCCCALog
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        long? BelmeTroId { get; set; }

        [DataMember]
        long? OrderId { get; set; }

        [DataMember]
        DateTime? APICallDate { get; set; }

        [DataMember]
        string FilingID { get; set; }

        [DataMember]
        string PackageGUID { get; set; }

        [DataMember]
        string EndPoint { get; set; }

        [DataMember]
        string Parameters { get; set; }

        [DataMember]
        string XMLRequest { get; set; }

        [DataMember]
        string XMLResponse { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        string ResponseStatus { get; set; }

        [DataMember]
        string ImageShare { get; set; }

        [DataMember]
        string ImagePath { get; set; }
    }
}
