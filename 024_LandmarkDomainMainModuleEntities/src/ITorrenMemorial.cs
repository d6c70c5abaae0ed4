using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ITorrenMemorial
    {
        #region Primitive Properties

        [DataMember]
        long Id { get; set; }

        [DataMember]
        Nullable<long> TorrenId { get; set; }

        [DataMember]
        Nullable<int> Sequence { get; set; }

        [DataMember]
        string ClerkFileNumber { get; set; }

        [DataMember]
        string DocTypeCode { get; set; }

        [DataMember]
        string InFavorOf { get; set; }

        [DataMember]
        string Terms { get; set; }

        [DataMember]
        Nullable<System.DateTime> InstrumentDate { get; set; }

        [DataMember]
        Nullable<System.DateTime> RegistrationDate { get; set; }

        [DataMember]
        Nullable<bool> Satisfied { get; set; }

        [DataMember]
        Nullable<System.DateTime> SatisfiedDate { get; set; }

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
        Torren Torren { get; set; }

        #endregion
    }
}
