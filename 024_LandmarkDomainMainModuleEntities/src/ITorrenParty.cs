using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ITorrenParty
    {
        #region Primitive Properties

        [DataMember]
        long Id { get; set; }

        [DataMember]
        Nullable<long> TorrenId { get; set; }

        [DataMember]
        Nullable<int> Sequence { get; set; }

        [DataMember]
        string FullName { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        System.DateTime CreateDate { get; set; }

        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }

        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }

        [DataMember]
        string Address1 { get; set; }

        [DataMember]
        string Address2 { get; set; }

        [DataMember]
        string City { get; set; }

        [DataMember]
        string State { get; set; }

        [DataMember]
        string County { get; set; }

        [DataMember]
        string Zip { get; set; }
        #endregion

        #region Navigation Properties

        [DataMember]
        Torren Torren { get; set; }

        #endregion
    }
}
