using System;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IUser
    {
        #region Primitive Properties

        [DataMember]
        long Id { get; set; }

        [DataMember]
        string UserName { get; set; }

        [DataMember]
        string PasswordHash { get; set; }

        [DataMember]
        int PasswordSalt { get; set; }

        [DataMember]
        bool PromptForNewPassword { get; set; }

        [DataMember]
        string SecurityQuestion { get; set; }

        [DataMember]
        string SecurityAnswer { get; set; }

        [DataMember]
        string FirstName { get; set; }

        [DataMember]
        string LastName { get; set; }

        [DataMember]
        string AddressLine1 { get; set; }

        [DataMember]
        string AddressLine2 { get; set; }

        [DataMember]
        string City { get; set; }

        [DataMember]
        string State { get; set; }

        [DataMember]
        string ZipCode { get; set; }

        [DataMember]
        string Email { get; set; }

        [DataMember]
        string Website { get; set; }

        [DataMember]
        string PhoneNumber { get; set; }

        [DataMember]
        Nullable<int> LoginCount { get; set; }

        [DataMember]
        Nullable<int> InvalidLoginAttempts { get; set; }

        [DataMember]
        Nullable<bool> IsLockedOut { get; set; }

        [DataMember]
        Nullable<bool> IsTermsOfUseAgreed { get; set; }

        [DataMember]
        Nullable<bool> Active { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        System.DateTime CreateDate { get; set; }

        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }

        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }

        [DataMember]
        Nullable<long> AgentId { get; set; }

        [DataMember]
        Nullable<int> ComplexityLevel { get; set; }

        [DataMember]
        Nullable<int> IndexingComplexityLevel { get; set; }

        [DataMember]
        string IndexingAgencyId { get; set; }

        [DataMember]
        string IndexingIndexerId { get; set; }

        [DataMember]
        Nullable<bool> IncludeIndexingIDsInExport { get; set; }

        #endregion

        #region Navigation Properties

        [DataMember]
        TrackableCollection<UserRole> UserRoles { get; set; }

        [DataMember]
        TrackableCollection<UserPreference> UserPreferences { get; set; }

        [DataMember]
        TrackableCollection<BelmeTro> BelmeTros { get; set; }

        [DataMember]
        TrackableCollection<BelmeTro> BelmeTros1 { get; set; }

        [DataMember]
        TrackableCollection<PrintHistory> PrintHistories { get; set; }

        #endregion
    }
}
