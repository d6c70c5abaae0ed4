/*
 * Transfer object for one fee linked to a document type, with one-to-one mapping to and from the
 * DocumentTypeFee entity and XML save and load, plus a list wrapper that maps and persists many
 * fees together. Its mapping copies the same fields that DocumentTypeDTO copies inline for its fee
 * children.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocumentTypeFeeDTO
    {
        /// <summary>
        /// Has no lists to set up, so a new instance only holds default values: Id and
        /// CreateByUserId 0, CreateDate DateTime.MinValue and null elsewhere.
        /// </summary>
        public DocumentTypeFeeDTO()
        {
        }
        public long Id { get; set; }
        public Nullable<long> DocumentTypeId { get; set; }
        public Nullable<long> FeeId { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        /// <summary>
        /// Both ends of the effective period are nullable and are copied without any check that
        /// start precedes end.
        /// </summary>
        public Nullable<DateTime> StartEffectiveDate { get; set; }
        public Nullable<DateTime> EndEffectiveDate { get; set; }

        /// <summary>
        /// Builds the DTO in one object initializer; a null item throws NullReferenceException on
        /// the first property read.
        /// </summary>
        public static DocumentTypeFeeDTO GetDTOFromDomainEntity(DocumentTypeFee item)
        {
            return new DocumentTypeFeeDTO()
            {
                Id = item.Id,
                DocumentTypeId = item.DocumentTypeId,
                FeeId = item.FeeId,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                StartEffectiveDate = item.StartEffectiveDate,
                EndEffectiveDate = item.EndEffectiveDate
            };
        }

        /// <summary>
        /// The inverse mapping, copying the same nine properties into a new detached
        /// DocumentTypeFee.
        /// </summary>
        public static DocumentTypeFee GetDomainEntityFromDTO(DocumentTypeFeeDTO item)
        {
            return new DocumentTypeFee()
            {
                Id = item.Id,
                DocumentTypeId = item.DocumentTypeId,
                FeeId = item.FeeId,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                StartEffectiveDate = item.StartEffectiveDate,
                EndEffectiveDate = item.EndEffectiveDate
            };
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xml = ToXML();
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempPath, xml);
            // Any existing target is removed first; the following delete finds nothing to remove
            // after a successful move.
            File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        public static DocumentTypeFeeDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentTypeFeeDTO>(xml, "");
        }

        public static DocumentTypeFeeDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentTypeFeeDTO>(File.ReadAllText(file), "");
        }
    }


    /// <summary>
    /// Wraps a list of fee DTOs so several fees can be mapped or written as one XML document.
    /// </summary>
    public class DocumentTypeFeeDTOs
    {
        public DocumentTypeFeeDTOs()
        {
            Items = new List<DocumentTypeFeeDTO>();
        }
        public List<DocumentTypeFeeDTO> Items { get; set; }

        /// <summary>
        /// Maps in input order through DocumentTypeFeeDTO.GetDTOFromDomainEntity; an empty sequence
        /// gives an empty Items list.
        /// </summary>
        public static DocumentTypeFeeDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentTypeFee> DocumentTypeFees)
        {
            DocumentTypeFeeDTOs result = new DocumentTypeFeeDTOs();

            DocumentTypeFeeDTO aDocumentTypeFee = null;
            foreach (DocumentTypeFee DocumentTypeFee in DocumentTypeFees)
            {
                aDocumentTypeFee = DocumentTypeFeeDTO.GetDTOFromDomainEntity(DocumentTypeFee);
                result.Items.Add(aDocumentTypeFee);
            }

            return result;
        }

        /// <summary>
        /// Uses only the dtos argument, not this instance's Items; a null dtos or Items throws when
        /// the loop starts.
        /// </summary>
        public List<DocumentTypeFee> GetDomainEntitiesFromDTOs(DocumentTypeFeeDTOs dtos)
        {
            List<DocumentTypeFee> result = new List<DocumentTypeFee>();

            DocumentTypeFee aDocumentTypeFee = null;

            foreach (DocumentTypeFeeDTO dto in dtos.Items)
            {
                aDocumentTypeFee = DocumentTypeFeeDTO.GetDomainEntityFromDTO(dto);
                result.Add(aDocumentTypeFee);
            }

            return result;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xml = ToXML();
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempPath, xml);
            // Unlike DocumentTypeDTOs.SaveToXML there is no File.Exists check; File.Delete returns
            // normally for an absent file as long as its folder exists, and throws
            // DirectoryNotFoundException otherwise.
            File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        public static DocumentTypeFeeDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentTypeFeeDTOs>(xml, "");
        }

        /// <summary>
        /// A missing file makes File.ReadAllText throw before the Serializer is called.
        /// </summary>
        public static DocumentTypeFeeDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentTypeFeeDTOs>(File.ReadAllText(file), "");
        }

    }
}
