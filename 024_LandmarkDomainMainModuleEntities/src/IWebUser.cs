using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IWebUser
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
        string Country { get; set; }

        [DataMember]
        Nullable<bool> Authenticated { get; set; }

        [DataMember]
        Nullable<int> SubscriberLevel { get; set; }

        [DataMember]
        Nullable<bool> SubscriberPaidUp { get; set; }

        [DataMember]
        Nullable<long> MasterAccountId { get; set; }

        [DataMember]
        string CompanyName { get; set; }

        [DataMember]
        Nullable<System.DateTime> PaidToDate { get; set; }

        [DataMember]
        Nullable<bool> WantReceiptEmail { get; set; }

        [DataMember]
        Nullable<int> SubscriptionBank { get; set; }

        [DataMember]
        string SubscriptionType { get; set; }
        #endregion
    }
}
