/*
 * Copies web-account records between the WebUser domain entity and a flat WebUserDTO, and reads or
 * writes that DTO as XML. Both mappers use a single object initializer that sets each property
 * from the matching one on the other side. Unlike UserDTO, it has no child collections, so no
 * loops run and no nested objects are created. ToXML goes through the shared Serializer, and the
 * file methods write through a temp file and read a whole file at once.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Shares its first twenty-seven properties with UserDTO and adds account and subscription
    /// fields, but it does not derive from UserDTO. A change to a shared field has to be made in
    /// both classes and in all four mappers.
    /// </summary>
    public class WebUserDTO
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public string PasswordHash { get; set; }
        /// <summary>
        /// An int here and in UserDTO, copied as is in both directions.
        /// </summary>
        public int PasswordSalt { get; set; }
        public bool PromptForNewPassword { get; set; }
        public string SecurityQuestion { get; set; }
        public string SecurityAnswer { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string PhoneNumber { get; set; }
        public int? LoginCount { get; set; }
        public int? InvalidLoginAttempts { get; set; }
        public bool? IsLockedOut { get; set; }
        public bool? IsTermsOfUseAgreed { get; set; }
        public bool? Active { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public long? AgentId { get; set; }
        /// <summary>
        /// This and the ten properties below exist only on this class. Neither UserDTO mapper
        /// carries them.
        /// </summary>
        public string Country { get; set; }
        public bool? Authenticated { get; set; }
        public int? SubscriberLevel { get; set; }
        public bool? SubscriberPaidUp { get; set; }
        /// <summary>
        /// Nullable, so an account with no master keeps null through both mappers instead of
        /// becoming 0.
        /// </summary>
        public long? MasterAccountId { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// A null PaidToDate stays null both ways. A set value keeps its date, time and
        /// DateTimeKind, because DateTime is copied by value.
        /// </summary>
        public DateTime? PaidToDate { get; set; }
        public bool? WantReceiptEmail { get; set; }
        public int? SubscriptionBank { get; set; }
        public string SubscriptionType { get; set; }

        #region Custom methods for WebUserDTO
        /// <summary>
        /// A null item throws a NullReferenceException when the first property is read, so no
        /// partly filled DTO is returned.
        /// </summary>
        public static WebUserDTO GetDTOFromDomainEntity(WebUser item)
        {
            // The initializer assigns properties in the order listed. Any property left out of the
            // list keeps its default, for example 0 for Id or null for Country.
            return new WebUserDTO
            {
                Id = item.Id,
                UserName = item.UserName,
                PasswordHash = item.PasswordHash,
                PasswordSalt = item.PasswordSalt,
                PromptForNewPassword = item.PromptForNewPassword,
                SecurityQuestion = item.SecurityQuestion,
                SecurityAnswer = item.SecurityAnswer,
                FirstName = item.FirstName,
                LastName = item.LastName,
                AddressLine1 = item.AddressLine1,
                AddressLine2 = item.AddressLine2,
                City = item.City,
                State = item.State,
                ZipCode = item.ZipCode,
                Email = item.Email,
                Website = item.Website,
                PhoneNumber = item.PhoneNumber,
                LoginCount = item.LoginCount,
                InvalidLoginAttempts = item.InvalidLoginAttempts,
                IsLockedOut = item.IsLockedOut,
                IsTermsOfUseAgreed = item.IsTermsOfUseAgreed,
                Active = item.Active,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                AgentId = item.AgentId,
                Country = item.Country,
                Authenticated = item.Authenticated,
                SubscriberLevel = item.SubscriberLevel,
                SubscriberPaidUp = item.SubscriberPaidUp,
                MasterAccountId = item.MasterAccountId,
                CompanyName = item.CompanyName,
                PaidToDate = item.PaidToDate,
                WantReceiptEmail = item.WantReceiptEmail,
                SubscriptionBank = item.SubscriptionBank,
                SubscriptionType = item.SubscriptionType
            };
        }

        /// <summary>
        /// The exact reverse of GetDTOFromDomainEntity. A round trip DTO to WebUser to DTO yields
        /// equal values in all thirty-seven properties.
        /// </summary>
        public static WebUser GetDomainEntityFromDTO(WebUserDTO item)
        {
            // A new WebUser is created on each call, so the caller owns it and no earlier instance
            // is reused.
            return new WebUser
            {
                Id = item.Id,
                UserName = item.UserName,
                PasswordHash = item.PasswordHash,
                PasswordSalt = item.PasswordSalt,
                PromptForNewPassword = item.PromptForNewPassword,
                SecurityQuestion = item.SecurityQuestion,
                SecurityAnswer = item.SecurityAnswer,
                FirstName = item.FirstName,
                LastName = item.LastName,
                AddressLine1 = item.AddressLine1,
                AddressLine2 = item.AddressLine2,
                City = item.City,
                State = item.State,
                ZipCode = item.ZipCode,
                Email = item.Email,
                Website = item.Website,
                PhoneNumber = item.PhoneNumber,
                LoginCount = item.LoginCount,
                InvalidLoginAttempts = item.InvalidLoginAttempts,
                IsLockedOut = item.IsLockedOut,
                IsTermsOfUseAgreed = item.IsTermsOfUseAgreed,
                Active = item.Active,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                AgentId = item.AgentId,
                Country = item.Country,
                Authenticated = item.Authenticated,
                SubscriberLevel = item.SubscriberLevel,
                SubscriberPaidUp = item.SubscriberPaidUp,
                MasterAccountId = item.MasterAccountId,
                CompanyName = item.CompanyName,
                PaidToDate = item.PaidToDate,
                WantReceiptEmail = item.WantReceiptEmail,
                SubscriptionBank = item.SubscriptionBank,
                SubscriptionType = item.SubscriptionType
            };
        }

        // XML SERIALIZING FUNCTIONS

        public string ToXML()
        {
            var thisobj = this;
            // GetType() passes the runtime type, so a derived instance is serialized as its own
            // type.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(thisobj, this.GetType(), false, "");
        }

        /// <summary>
        /// Saves this to the specified file (as an XML).
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            var myObj = ToXML();
            // GetRandomFileName only builds a random name and does not create the file.
            // WriteAllText below creates it.
            var tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // If this write throws, for example when the disk is full, the target file has not
            // been touched yet.
            System.IO.File.WriteAllText(tmpFile, myObj);
            // On .NET Framework the move throws if the target already exists, so an existing target
            // is deleted first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // Within one volume the move is a rename. Across volumes it copies the file and then
            // deletes the source.
            System.IO.File.Move(tmpFile, file);
            System.IO.File.Delete(tmpFile);
        }

        /// <summary>
        /// Loads XML into an instance of this class.
        /// </summary>
        /// <param name="xml">XML string</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static WebUserDTO LoadXML(string xml)
        {
            // The generic argument fixes the result type to WebUserDTO. The text is passed to the
            // same Serializer class that ToXML uses.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<WebUserDTO>(xml, "");
        }

        /// <summary>
        /// Loads XML from file and creates a new instance of this class.
        /// </summary>
        /// <param name="file">The file where the XML is stored.</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static WebUserDTO LoadXMLFromFile(string file)
        {
            // ReadAllText reads the whole file before parsing and detects the encoding from a byte
            // order mark if one is present, otherwise reading UTF-8.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<WebUserDTO>(System.IO.File.ReadAllText(file), "");
        }
        #endregion
    }
}
