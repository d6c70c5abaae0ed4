using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IUserPreference
    {
        #region Primitive Properties

        [DataMember]
        long Id { get; set; }

        [DataMember]
        long UserId { get; set; }

        [DataMember]
        string SettingKey { get; set; }

        [DataMember]
        string SettingValue { get; set; }

        [DataMember]
        string Category { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        System.DateTime CreateDate { get; set; }

        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }

        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }

        [DataMember]
        string Machine { get; set; }
        #endregion

        #region Navigation Properties

        [DataMember]
        User User { get; set; }

        #endregion
    }
}
