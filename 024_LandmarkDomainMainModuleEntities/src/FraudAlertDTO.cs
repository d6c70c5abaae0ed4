/*
 * Mirrors a FraudAlert entity field for field and moves it to and from XML. The two static mappers
 * copy all twenty-one properties in both directions, so
 * GetDomainEntityFromDTO(GetDTOFromDomainEntity(x)) gives a new FraudAlert holding the same values
 * as x. Unlike the fee DTO there is no child collection, so both mappings are flat. ToXML feeds
 * this object to the shared Serializer, SaveToXML stores that text through a temporary file, and
 * LoadXML and LoadXMLFromFile rebuild an instance from a string or a file.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class FraudAlertDTO
    {
        /// <summary>
        /// Nothing to set up: nullable fields start null, Id and CreateByUserId start at 0, and
        /// CreateDate starts at DateTime.MinValue.
        /// </summary>
        public FraudAlertDTO()
        {

        }
        public long Id { get; set; }
        public string EMail { get; set; }
        public string PasswordHash { get; set; }
        public Nullable<int> PasswordSalt { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public Nullable<bool> Business { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public string PhoneNumber { get; set; }
        public string Address1 { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string ParcelId { get; set; }
        public string LegalDescription { get; set; }
        public string Language { get; set; }
        public Nullable<bool> SubscribeEmail { get; set; }
        public string LinkGuid { get; set; }
        /// <summary>
        /// Copies each field verbatim, PasswordHash and PasswordSalt included; nothing is
        /// validated, normalized or recomputed. A null item throws NullReferenceException.
        /// </summary>
        public static FraudAlertDTO GetDTOFromDomainEntity(FraudAlert item)
        {
            var dto = new FraudAlertDTO();
            dto.Id = item.Id;
            dto.EMail = item.EMail;
            dto.PasswordHash = item.PasswordHash;
            dto.PasswordSalt = item.PasswordSalt;
            dto.FirstName = item.FirstName;
            dto.LastName = item.LastName;
            dto.FullName = item.FullName;
            dto.Business = item.Business;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.PhoneNumber = item.PhoneNumber;
            dto.Address1 = item.Address1;
            dto.City = item.City;
            dto.Zip = item.Zip;
            dto.ParcelId = item.ParcelId;
            dto.LegalDescription = item.LegalDescription;
            dto.Language = item.Language;
            dto.SubscribeEmail = item.SubscribeEmail;
            dto.LinkGuid = item.LinkGuid;
            return dto;
        }

        /// <summary>
        /// Returns a new, detached entity carrying the DTO's Id; nothing checks whether a record
        /// with that Id exists.
        /// </summary>
        public static FraudAlert GetDomainEntityFromDTO(FraudAlertDTO item)
        {

            var ent = new FraudAlert();
            ent.Id = item.Id;
            ent.EMail = item.EMail;
            ent.PasswordHash = item.PasswordHash;
            ent.PasswordSalt = item.PasswordSalt;
            ent.FirstName = item.FirstName;
            ent.LastName = item.LastName;
            ent.FullName = item.FullName;
            ent.Business = item.Business;
            ent.CreateByUserId = item.CreateByUserId;
            ent.CreateDate = item.CreateDate;
            ent.ModifyByUserId = item.ModifyByUserId;
            ent.ModifyDate = item.ModifyDate;
            ent.PhoneNumber = item.PhoneNumber;
            ent.Address1 = item.Address1;
            ent.City = item.City;
            ent.Zip = item.Zip;
            ent.ParcelId = item.ParcelId;
            ent.LegalDescription = item.LegalDescription;
            ent.Language = item.Language;
            ent.SubscribeEmail = item.SubscribeEmail;
            ent.LinkGuid = item.LinkGuid;
            return ent;
        }

        public string ToXML()
        {
            var response = Serializer.SerializeResponse(this, this.GetType(), false, "");
            return response;
        }
        /// <summary>
        /// Same order as the fee DTO: serialize, write to a random temporary file, delete any
        /// existing target because the two-argument File.Move will not overwrite, then move into
        /// place.
        /// </summary>
        public void SaveToXML(string file)
        {
            var data = ToXML();
            string path = System.IO.Path.Combine(
             System.IO.Path.GetTempPath(),
            System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(path, data);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(path, file);
            System.IO.File.Delete(path);
        }
        public static FraudAlertDTO LoadXML(string xml)
        {
            var dto = Serializer.DeserializeResponse<FraudAlertDTO>(xml, "");
            return dto;
        }
        /// <summary>
        /// Equivalent to LoadXML on the file's whole text; a missing file throws before any
        /// deserializing happens.
        /// </summary>
        public static FraudAlertDTO LoadXMLFromFile(string file)
        {
            string contents = System.IO.File.ReadAllText(file);
            var dto = Serializer.DeserializeResponse<FraudAlertDTO>(contents, "");
            return dto;
        }
    }
}
