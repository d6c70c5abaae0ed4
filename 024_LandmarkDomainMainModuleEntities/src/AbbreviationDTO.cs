/*
 * Carries the fields of an Abbreviation as a plain data object and copies them one to one between
 * the domain entity and the DTO in both directions. The XML methods hand the DTO to the shared
 * Serializer. ToXML feeds SaveToXML, which writes through a temp file, and the two Load methods
 * turn XML text, or a file's text, back into a DTO.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;


namespace Landmark.Domain.MainModule.Entities
{
    public class AbbreviationDTO
    {
        public AbbreviationDTO() { }
        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Nullable, so both mappings carry a missing modifier or modify date through as null.
        /// </summary>
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        
        /// <summary>
        /// Copies all seven fields. item must not be null, because the first property read would
        /// throw NullReferenceException.
        /// </summary>
        public static AbbreviationDTO GetDTOFromDomainEntity(Abbreviation item)
        {
            return new AbbreviationDTO()
            {
                Id = item.Id,
                Code = item.Code,
                Description = item.Description,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
            };
        }
        /// <summary>
        /// Inverse of GetDTOFromDomainEntity: a round trip through both methods yields an
        /// Abbreviation with the same seven values.
        /// </summary>
        public static Abbreviation GetDomainEntityFromDTO(AbbreviationDTO item)
        {
            return new Abbreviation()
            {
                Id = item.Id,
                Code = item.Code,
                Description = item.Description,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate=item.ModifyDate,
            };
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, string.Empty);
        }
        /// <summary>
        /// Writes the whole text to a temp file before moving it into place. File.Move throws if
        /// the target already exists, so an existing file is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            // GetRandomFileName supplies a fresh name in the temp folder, so separate saves are
            // unlikely to share a temp file.
            string tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpFile, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmpFile, file);
            System.IO.File.Delete(tmpFile);
        }
        public static AbbreviationDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<AbbreviationDTO>(xml, string.Empty);
        }
        public static AbbreviationDTO LoadXMLFromFile(string file)
        {
            // File.ReadAllText throws if the file is missing. The text then goes through the same
            // deserialization as LoadXML.
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<AbbreviationDTO>(xml, string.Empty);
        }
    }
}
