/*
 * Converts user records between the domain User entity and a flat UserDTO, and reads or writes
 * that DTO as XML. The two static mappers copy every scalar property one to one, then walk five
 * child collections and build a new child object for each item, so the result shares no child
 * objects with its source. The constructor creates the DTO's lists, so the DTO-side loops can call
 * Add at once. The domain-side mapper calls Add on the new User's collections. ToXML hands the
 * object to the shared Serializer, and SaveToXML, LoadXML and LoadXMLFromFile wrap that for
 * strings and files.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Data carrier with public getters and setters and no validation. Any property, including each
    /// list, can be set to any value, null included.
    /// </summary>
    public class UserDTO
    {
        /// <summary>
        /// The five lists start out empty and never null, so GetDTOFromDomainEntity can Add to them
        /// directly. A DTO built here and mapped back gives a User with no children.
        /// </summary>
        public UserDTO()
        {
            UserRoles = new List<UserRoleDTO>();
            UserPreferences = new List<UserPreferenceDTO>();
            BelmeTros = new List<BelmeTroDTO>();
            BelmeTros1 = new List<BelmeTroDTO>();
            PrintHistories = new List<PrintHistoryDTO>();
        }

        /// <summary>
        /// Copied unchanged in both directions. Neither mapper creates or resets an identity value.
        /// </summary>
        public long Id { get; set; }
        public string UserName { get; set; }
        public string PasswordHash { get; set; }
        /// <summary>
        /// Held as an int, unlike PasswordHash, which is a string. Both mappers copy it as is.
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
        /// <summary>
        /// Nullable counters and flags keep null through both mappers. A missing LoginCount stays
        /// null and does not become 0.
        /// </summary>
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
        public int? ComplexityLevel { get; set; }
        public int? IndexingComplexityLevel { get; set; }
        public string IndexingAgencyId { get; set; }
        public string IndexingIndexerId { get; set; }
        public bool? IncludeIndexingIDsInExport { get; set; }
        /// <summary>
        /// The setter is public, so a caller can swap in another list or null. A null here makes
        /// the UserRoles loop in GetDomainEntityFromDTO throw a NullReferenceException.
        /// </summary>
        public List<UserRoleDTO> UserRoles { get; set; }
        public List<UserPreferenceDTO> UserPreferences { get; set; }
        public List<BelmeTroDTO> BelmeTros { get; set; }
        /// <summary>
        /// This is kept apart from BelmeTros and is mapped by its own loop into the matching domain
        /// collection. The two lists are never merged.
        /// </summary>
        public List<BelmeTroDTO> BelmeTros1 { get; set; }
        public List<PrintHistoryDTO> PrintHistories { get; set; }

        #region Custom methods for UserDTO
        /// <summary>
        /// A null item throws a NullReferenceException on the first property read. A null child
        /// collection on item throws when its foreach starts. Example: a User with 2 roles and no
        /// print histories gives a DTO with UserRoles.Count 2 and an empty PrintHistories list,
        /// never null.
        /// </summary>
        public static UserDTO GetDTOFromDomainEntity(User item)
        {
            // The constructor supplies the empty target lists that the loops below append to.
            UserDTO retVal = new UserDTO();
            retVal.Id = item.Id;
            retVal.UserName = item.UserName;
            retVal.PasswordHash = item.PasswordHash;
            retVal.PasswordSalt = item.PasswordSalt;
            retVal.PromptForNewPassword = item.PromptForNewPassword;
            retVal.SecurityQuestion = item.SecurityQuestion;
            retVal.SecurityAnswer = item.SecurityAnswer;
            retVal.FirstName = item.FirstName;
            retVal.LastName = item.LastName;
            retVal.AddressLine1 = item.AddressLine1;
            retVal.AddressLine2 = item.AddressLine2;
            retVal.City = item.City;
            retVal.State = item.State;
            retVal.ZipCode = item.ZipCode;
            retVal.Email = item.Email;
            retVal.Website = item.Website;
            retVal.PhoneNumber = item.PhoneNumber;
            retVal.LoginCount = item.LoginCount;
            retVal.InvalidLoginAttempts = item.InvalidLoginAttempts;
            retVal.IsLockedOut = item.IsLockedOut;
            retVal.IsTermsOfUseAgreed = item.IsTermsOfUseAgreed;
            retVal.Active = item.Active;
            retVal.CreateByUserId = item.CreateByUserId;
            retVal.CreateDate = item.CreateDate;
            retVal.ModifyByUserId = item.ModifyByUserId;
            retVal.ModifyDate = item.ModifyDate;
            retVal.AgentId = item.AgentId;
            retVal.ComplexityLevel = item.ComplexityLevel;
            retVal.IndexingComplexityLevel = item.IndexingComplexityLevel;
            retVal.IndexingAgencyId = item.IndexingAgencyId;
            retVal.IndexingIndexerId = item.IndexingIndexerId;
            retVal.IncludeIndexingIDsInExport = item.IncludeIndexingIDsInExport;

            // A new UserRoleDTO is built for each role, so changing the DTO later leaves the
            // domain role untouched. UserId is copied as stored and not set from the parent. A
            // role with UserId 7 under a user with Id 5 still reads 7.
            foreach (var item0 in item.UserRoles)
            {
                UserRoleDTO dto0 = new UserRoleDTO();
                dto0.Id = item0.Id;
                dto0.UserId = item0.UserId;
                dto0.RoleId = item0.RoleId;
                dto0.CreateByUserId = item0.CreateByUserId;
                dto0.CreateDate = item0.CreateDate;
                dto0.ModifyByUserId = item0.ModifyByUserId;
                dto0.ModifyDate = item0.ModifyDate;
                retVal.UserRoles.Add(dto0);
            }

            // Copies all ten preference fields, Machine included. Two preferences with the same
            // SettingKey both come through, in source order.
            foreach (var item0 in item.UserPreferences)
            {
                UserPreferenceDTO dto0 = new UserPreferenceDTO();
                dto0.Id = item0.Id;
                dto0.UserId = item0.UserId;
                dto0.SettingKey = item0.SettingKey;
                dto0.SettingValue = item0.SettingValue;
                dto0.Category = item0.Category;
                dto0.CreateByUserId = item0.CreateByUserId;
                dto0.CreateDate = item0.CreateDate;
                dto0.ModifyByUserId = item0.ModifyByUserId;
                dto0.ModifyDate = item0.ModifyDate;
                dto0.Machine = item0.Machine;
                retVal.UserPreferences.Add(dto0);
            }

            // Each record is mapped with the same field set as the BelmeTros1 loop below. Keep the
            // two loops identical when BelmeTroDTO gains fields.
            foreach (var item0 in item.BelmeTros)
            {
                BelmeTroDTO dto0 = new BelmeTroDTO();
                dto0.Id = item0.Id;
                dto0.SubmitDate = item0.SubmitDate;
                dto0.ReturnDate = item0.ReturnDate;
                dto0.OrderId = item0.OrderId;
                dto0.Status = item0.Status;
                dto0.Errors = item0.Errors;
                dto0.CreateByUserId = item0.CreateByUserId;
                dto0.CreateDate = item0.CreateDate;
                dto0.ModifyByUserId = item0.ModifyByUserId;
                dto0.ModifyDate = item0.ModifyDate;
                dto0.CrossRefID = item0.CrossRefID;
                dto0.PackageSubmittedS = item0.PackageSubmittedS;
                dto0.PackageReturnedS = item0.PackageReturnedS;
                dto0.CrossRefNum = item0.CrossRefNum;
                dto0.ServiceHost = item0.ServiceHost;
                retVal.BelmeTros.Add(dto0);
            }

            // Items go into BelmeTros1, never into BelmeTros. Order and duplicates are kept exactly
            // as the source enumerates them.
            foreach (var item0 in item.BelmeTros1)
            {
                BelmeTroDTO dto0 = new BelmeTroDTO();
                dto0.Id = item0.Id;
                dto0.SubmitDate = item0.SubmitDate;
                dto0.ReturnDate = item0.ReturnDate;
                dto0.OrderId = item0.OrderId;
                dto0.Status = item0.Status;
                dto0.Errors = item0.Errors;
                dto0.CreateByUserId = item0.CreateByUserId;
                dto0.CreateDate = item0.CreateDate;
                dto0.ModifyByUserId = item0.ModifyByUserId;
                dto0.ModifyDate = item0.ModifyDate;
                dto0.CrossRefID = item0.CrossRefID;
                dto0.PackageSubmittedS = item0.PackageSubmittedS;
                dto0.PackageReturnedS = item0.PackageReturnedS;
                dto0.CrossRefNum = item0.CrossRefNum;
                dto0.ServiceHost = item0.ServiceHost;
                retVal.BelmeTros1.Add(dto0);
            }

            // MasterUserId and UserId are separate fields and each is copied on its own. Neither
            // is derived from the parent user's Id.
            foreach (var item0 in item.PrintHistories)
            {
                PrintHistoryDTO dto0 = new PrintHistoryDTO();
                dto0.Id = item0.Id;
                dto0.MasterUserId = item0.MasterUserId;
                dto0.DocumentId = item0.DocumentId;
                dto0.PrintDate = item0.PrintDate;
                dto0.CreateByUserId = item0.CreateByUserId;
                dto0.CreateDate = item0.CreateDate;
                dto0.ModifyByUserId = item0.ModifyByUserId;
                dto0.ModifyDate = item0.ModifyDate;
                dto0.UserId = item0.UserId;
                retVal.PrintHistories.Add(dto0);
            }


            // Only string references are shared with item. Strings are immutable, so later edits
            // to either object do not reach the other.
            return retVal;
        }

        /// <summary>
        /// The mirror of GetDTOFromDomainEntity. It needs a non-null item with all five lists
        /// non-null. An empty list gives an empty collection on the User.
        /// </summary>
        public static User GetDomainEntityFromDTO(UserDTO item)
        {
            // The loops below call Add on retVal's collections, so this depends on User's
            // constructor creating them.
            User retVal = new User();
            retVal.Id = item.Id;
            retVal.UserName = item.UserName;
            retVal.PasswordHash = item.PasswordHash;
            retVal.PasswordSalt = item.PasswordSalt;
            retVal.PromptForNewPassword = item.PromptForNewPassword;
            retVal.SecurityQuestion = item.SecurityQuestion;
            retVal.SecurityAnswer = item.SecurityAnswer;
            retVal.FirstName = item.FirstName;
            retVal.LastName = item.LastName;
            retVal.AddressLine1 = item.AddressLine1;
            retVal.AddressLine2 = item.AddressLine2;
            retVal.City = item.City;
            retVal.State = item.State;
            retVal.ZipCode = item.ZipCode;
            retVal.Email = item.Email;
            retVal.Website = item.Website;
            retVal.PhoneNumber = item.PhoneNumber;
            retVal.LoginCount = item.LoginCount;
            retVal.InvalidLoginAttempts = item.InvalidLoginAttempts;
            retVal.IsLockedOut = item.IsLockedOut;
            retVal.IsTermsOfUseAgreed = item.IsTermsOfUseAgreed;
            retVal.Active = item.Active;
            retVal.CreateByUserId = item.CreateByUserId;
            retVal.CreateDate = item.CreateDate;
            retVal.ModifyByUserId = item.ModifyByUserId;
            retVal.ModifyDate = item.ModifyDate;
            retVal.AgentId = item.AgentId;
            retVal.ComplexityLevel = item.ComplexityLevel;
            retVal.IndexingComplexityLevel = item.IndexingComplexityLevel;
            retVal.IndexingAgencyId = item.IndexingAgencyId;
            retVal.IndexingIndexerId = item.IndexingIndexerId;
            retVal.IncludeIndexingIDsInExport = item.IncludeIndexingIDsInExport;

            // Each UserRole is a new object that carries over the DTO's Id. An existing key such
            // as 12 stays 12 instead of turning into a new row identity.
            foreach (var item0 in item.UserRoles)
            {
                UserRole dom0 = new UserRole();
                dom0.Id = item0.Id;
                dom0.UserId = item0.UserId;
                dom0.RoleId = item0.RoleId;
                dom0.CreateByUserId = item0.CreateByUserId;
                dom0.CreateDate = item0.CreateDate;
                dom0.ModifyByUserId = item0.ModifyByUserId;
                dom0.ModifyDate = item0.ModifyDate;
                retVal.UserRoles.Add(dom0);
            }

            foreach (var item0 in item.UserPreferences)
            {
                UserPreference dom0 = new UserPreference();
                dom0.Id = item0.Id;
                dom0.UserId = item0.UserId;
                dom0.SettingKey = item0.SettingKey;
                dom0.SettingValue = item0.SettingValue;
                dom0.Category = item0.Category;
                dom0.CreateByUserId = item0.CreateByUserId;
                dom0.CreateDate = item0.CreateDate;
                dom0.ModifyByUserId = item0.ModifyByUserId;
                dom0.ModifyDate = item0.ModifyDate;
                dom0.Machine = item0.Machine;
                retVal.UserPreferences.Add(dom0);
            }

            // Same field set as the BelmeTros1 loop below. Both loops must change together.
            foreach (var item0 in item.BelmeTros)
            {
                BelmeTro dom0 = new BelmeTro();
                dom0.Id = item0.Id;
                dom0.SubmitDate = item0.SubmitDate;
                dom0.ReturnDate = item0.ReturnDate;
                dom0.OrderId = item0.OrderId;
                dom0.Status = item0.Status;
                dom0.Errors = item0.Errors;
                dom0.CreateByUserId = item0.CreateByUserId;
                dom0.CreateDate = item0.CreateDate;
                dom0.ModifyByUserId = item0.ModifyByUserId;
                dom0.ModifyDate = item0.ModifyDate;
                dom0.CrossRefID = item0.CrossRefID;
                dom0.PackageSubmittedS = item0.PackageSubmittedS;
                dom0.PackageReturnedS = item0.PackageReturnedS;
                dom0.CrossRefNum = item0.CrossRefNum;
                dom0.ServiceHost = item0.ServiceHost;
                retVal.BelmeTros.Add(dom0);
            }

            // Fills only retVal.BelmeTros1. A record that appears in both DTO lists becomes two
            // separate BelmeTro objects with equal field values.
            foreach (var item0 in item.BelmeTros1)
            {
                BelmeTro dom0 = new BelmeTro();
                dom0.Id = item0.Id;
                dom0.SubmitDate = item0.SubmitDate;
                dom0.ReturnDate = item0.ReturnDate;
                dom0.OrderId = item0.OrderId;
                dom0.Status = item0.Status;
                dom0.Errors = item0.Errors;
                dom0.CreateByUserId = item0.CreateByUserId;
                dom0.CreateDate = item0.CreateDate;
                dom0.ModifyByUserId = item0.ModifyByUserId;
                dom0.ModifyDate = item0.ModifyDate;
                dom0.CrossRefID = item0.CrossRefID;
                dom0.PackageSubmittedS = item0.PackageSubmittedS;
                dom0.PackageReturnedS = item0.PackageReturnedS;
                dom0.CrossRefNum = item0.CrossRefNum;
                dom0.ServiceHost = item0.ServiceHost;
                retVal.BelmeTros1.Add(dom0);
            }

            // Field for field the reverse of the PrintHistories loop in GetDTOFromDomainEntity.
            // Both must list the same nine fields.
            foreach (var item0 in item.PrintHistories)
            {
                PrintHistory dom0 = new PrintHistory();
                dom0.Id = item0.Id;
                dom0.MasterUserId = item0.MasterUserId;
                dom0.DocumentId = item0.DocumentId;
                dom0.PrintDate = item0.PrintDate;
                dom0.CreateByUserId = item0.CreateByUserId;
                dom0.CreateDate = item0.CreateDate;
                dom0.ModifyByUserId = item0.ModifyByUserId;
                dom0.ModifyDate = item0.ModifyDate;
                dom0.UserId = item0.UserId;
                retVal.PrintHistories.Add(dom0);
            }


            // The User is returned with all five collections filled. Nothing ties it back to the
            // DTO it came from.
            return retVal;
        }

        // XML SERIALIZING FUNCTIONS

        public string ToXML()
        {
            var thisobj = this;
            // Passing GetType() gives the runtime type, so an instance of a derived class is
            // serialized as that derived type, not as UserDTO.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(thisobj, this.GetType(), false, "");
        }

        /// <summary>
        /// Saves this to the specified file (as an XML).
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            // Serialization runs before any file is created. If it throws, no temp file exists and
            // the target file is not changed.
            var myObj = ToXML();
            // Writing to a random name in the temp folder first means the target path is only
            // touched once the full text is on disk.
            var tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // WriteAllText creates or overwrites the temp file and, with no encoding given, writes
            // UTF-8.
            System.IO.File.WriteAllText(tmpFile, myObj);
            // File.Copy with overwrite replaces an existing target file and works when the
            // temp folder is on another volume.
            System.IO.File.Copy(tmpFile, file, true);
            // Runs only after the copy succeeds. If Copy throws, the temp file stays in the temp
            // folder.
            System.IO.File.Delete(tmpFile);
        }

        /// <summary>
        /// Loads XML into an instance of this class.
        /// </summary>
        /// <param name="xml">XML string</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static UserDTO LoadXML(string xml)
        {
            // The generic argument fixes the result type to UserDTO. It calls the same Serializer
            // class that ToXML uses, with the same empty last argument.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserDTO>(xml, "");
        }

        /// <summary>
        /// Loads XML from file and creates a new instance of this class.
        /// </summary>
        /// <param name="file">The file where the XML is stored.</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static UserDTO LoadXMLFromFile(string file)
        {
            // ReadAllText loads the whole file into memory first and throws FileNotFoundException
            // when the path does not exist. Nothing is deserialized in that case.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserDTO>(System.IO.File.ReadAllText(file), "");
        }
        #endregion
    }
}
