using System;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ITorren
    {
        #region Primitive Properties

        [DataMember]
        long Id { get; set; }

        [DataMember]
        Nullable<long> CurrentCertificateNumber { get; set; }

        [DataMember]
        Nullable<System.DateTime> CurrentCertificateDate { get; set; }

        [DataMember]
        Nullable<long> CurrentBookNumber { get; set; }

        [DataMember]
        Nullable<long> CurrentPageNumber { get; set; }

        [DataMember]
        Nullable<long> CurrentTitleNumber { get; set; }

        [DataMember]
        Nullable<long> FromCertificateNumber { get; set; }

        [DataMember]
        Nullable<System.DateTime> FromCertificateDate { get; set; }

        [DataMember]
        Nullable<long> FromBookNumber { get; set; }

        [DataMember]
        Nullable<long> FromPageNumber { get; set; }

        [DataMember]
        Nullable<long> OrigCertificateNumber { get; set; }

        [DataMember]
        Nullable<System.DateTime> OrigCertificateDate { get; set; }

        [DataMember]
        Nullable<long> OrigBookNumber { get; set; }

        [DataMember]
        Nullable<long> OrigPageNumber { get; set; }

        [DataMember]
        string Status { get; set; }

        [DataMember]
        string DocumentClerkFileNumber { get; set; }

        [DataMember]
        string Lots { get; set; }

        [DataMember]
        string Block { get; set; }

        [DataMember]
        string Subdivision { get; set; }

        [DataMember]
        string Section { get; set; }

        [DataMember]
        string Township { get; set; }

        [DataMember]
        string Range { get; set; }

        [DataMember]
        string MapPage { get; set; }

        [DataMember]
        string LegalDescription { get; set; }

        [DataMember]
        string Remarks { get; set; }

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
        TrackableCollection<TorrenMemorial> TorrenMemorials { get; set; }

        [DataMember]
        TrackableCollection<TorrenParty> TorrenParties { get; set; }

        #endregion
    }
}
