using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IUserRole
    {
        #region Primitive Properties

        [DataMember]
        long Id { get; set; }

        [DataMember]
        long UserId { get; set; }

        [DataMember]
        long RoleId { get; set; }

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
        Role Role { get; set; }

        #endregion
    }
}
