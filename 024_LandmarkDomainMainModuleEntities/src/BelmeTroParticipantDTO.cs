/*
 * Maps one submission participant between its entity and a flat transfer object, and persists that
 * object as XML. The two static mappers copy the same fifteen properties with object initializers,
 * in the same order, and share nothing but that field list. The XML methods use the same
 * stage-then-move save and text-based load as the other transfer objects. BelmeTroDTO repeats this
 * copy inline rather than calling these mappers.
 */
using System;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Transfer object for one participant in a submission; BelmeTroId links it back to its parent
    /// submission.
    /// </summary>
    public class BelmeTroParticipantDTO
    {
        /// <summary>
        /// Sets nothing, so every property starts at its type default: 0 for Id and CreateByUserId,
        /// DateTime.MinValue for CreateDate, and null for the rest.
        /// </summary>
        public BelmeTroParticipantDTO()
        {
        }
        public Int64 Id { get; set; }
        /// <summary>
        /// Nullable, so a participant can exist without a parent link. The mappers copy null
        /// through rather than filling it in.
        /// </summary>
        public Int64? BelmeTroId { get; set; }
        public Int64? OrderId { get; set; }
        public DateTime CreateDate { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public Int64? ModifyByUserId { get; set; }
        public String ContactName { get; set; }
        public String CompanyName { get; set; }
        public String ReferenceNumber { get; set; }
        public String ParticipationStatus { get; set; }
        public String ParticipantType { get; set; }
        public DateTime? EffectiveDate { get; set; }
        /// <summary>
        /// Carried as one string and copied verbatim, with no parsing or validation in either
        /// direction.
        /// </summary>
        public String VenderDocumentIds { get; set; }
        public DateTime? LastValidatedDate { get; set; }

        /// <summary>
        /// Flat field copy with no child collections. Every property listed here must also appear
        /// in GetDomainEntityFromDTO and in the inline loops in BelmeTroDTO, or values drop out on
        /// conversion.
        /// </summary>
        public static BelmeTroParticipantDTO GetDTOFromDomainEntity(BelmeTroParticipant item)
        {
            // Object-initializer assignments run after construction in source order, so a null
            // item throws on the first read of item.Id before anything is returned.
            var dto = new BelmeTroParticipantDTO
            {
                Id = item.Id,
                BelmeTroId = item.BelmeTroId,
                OrderId = item.OrderId,
                CreateDate = item.CreateDate,
                CreateByUserId = item.CreateByUserId,
                ModifyDate = item.ModifyDate,
                ModifyByUserId = item.ModifyByUserId,
                ContactName = item.ContactName,
                CompanyName = item.CompanyName,
                ReferenceNumber = item.ReferenceNumber,
                ParticipationStatus = item.ParticipationStatus,
                ParticipantType = item.ParticipantType,
                EffectiveDate = item.EffectiveDate,
                VenderDocumentIds = item.VenderDocumentIds,
                LastValidatedDate = item.LastValidatedDate
            };
            return dto;
        }

        /// <summary>
        /// Copies each of the fifteen values across unchanged into a new entity, so a round trip
        /// yields a different instance with the same assigned values.
        /// </summary>
        public static BelmeTroParticipant GetDomainEntityFromDTO(BelmeTroParticipantDTO item)
        {
            var entity = new BelmeTroParticipant
            {
                Id = item.Id,
                BelmeTroId = item.BelmeTroId,
                OrderId = item.OrderId,
                CreateDate = item.CreateDate,
                CreateByUserId = item.CreateByUserId,
                ModifyDate = item.ModifyDate,
                ModifyByUserId = item.ModifyByUserId,
                ContactName = item.ContactName,
                CompanyName = item.CompanyName,
                ReferenceNumber = item.ReferenceNumber,
                ParticipationStatus = item.ParticipationStatus,
                ParticipantType = item.ParticipantType,
                EffectiveDate = item.EffectiveDate,
                VenderDocumentIds = item.VenderDocumentIds,
                LastValidatedDate = item.LastValidatedDate
            };
            return entity;
        }
        public String ToXML()
        {
            // Serializes with the runtime type of the instance rather than a fixed type.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes the XML to a temp file, then moves it to the target; the move throws when the
        /// target exists, so an existing target is deleted first.
        /// </summary>
        public void SaveToXML(String file)
        {
            // Serializing first means a failure throws before any file operation, leaving the
            // target untouched.
            string xml = ToXML();
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempPath, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        public static BelmeTroParticipantDTO LoadXML(String xml)
        {
            return Serializer.DeserializeResponse<BelmeTroParticipantDTO>(xml);
        }

        public static BelmeTroParticipantDTO LoadXMLFromFile(String file)
        {
            // Loads the whole file as text before deserializing, and a missing file throws from
            // File.ReadAllText.
            return Serializer.DeserializeResponse<BelmeTroParticipantDTO>(File.ReadAllText(file));
        }
    }
}
