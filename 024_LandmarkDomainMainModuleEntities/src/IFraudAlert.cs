namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IFraudAlert
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        string EMail { get; set; }

        [DataMember]
        string PasswordHash { get; set; }

        [DataMember]
        int? PasswordSalt { get; set; }

        [DataMember]
        string FirstName { get; set; }

        [DataMember]
        string LastName { get; set; }

        [DataMember]
        string FullName { get; set; }

        [DataMember]
        bool? Business { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        string PhoneNumber { get; set; }

        [DataMember]
        string Address1 { get; set; }

        [DataMember]
        string City { get; set; }

        [DataMember]
        string Zip { get; set; }

        [DataMember]
        string ParcelId { get; set; }

        [DataMember]
        string LegalDescription { get; set; }

        [DataMember]
        string Language { get; set; }

        [DataMember]
        bool? SubscribeEmail { get; set; }

        [DataMember]
        string LinkGuid { get; set; }
    }
}
