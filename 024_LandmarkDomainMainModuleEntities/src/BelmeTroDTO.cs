/*
 * Converts a submission entity and its participant list to and from a flat transfer object, and
 * reads or writes that object as XML through the shared Serializer. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO mirror each other. Each copies the scalar fields, then walks the
 * participants and builds a fresh object for each one. ToXML feeds SaveToXML, which stages the
 * text in a temp file before moving it into place. LoadXML and LoadXMLFromFile turn XML text back
 * into an instance. No state is shared between calls, since each conversion builds new objects
 * from its argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Holds plain settable properties with no validation, so any mix of values, nulls included,
    /// passes through both conversions unchanged.
    /// </summary>
    public class BelmeTroDTO
    {
        public BelmeTroDTO()
        {
            // The list starts empty rather than null so the conversion loops and callers can add
            // to it at once. If something later sets the property to null, GetDomainEntityFromDTO
            // throws when it enumerates it.
            BelmeTroParticipants = new List<BelmeTroParticipantDTO>();
        }
        public Int64 Id { get; set; }
        public DateTime? SubmitDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public Int64? OrderId { get; set; }
        public String Status { get; set; }
        public String Errors { get; set; }
        /// <summary>
        /// CreateByUserId and CreateDate are not nullable, so an object whose values were never set
        /// carries 0 and DateTime.MinValue, and the conversions copy those defaults across.
        /// </summary>
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Int64? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public Int64? CrossRefID { get; set; }
        public String PackageSubmittedS { get; set; }
        public String PackageReturnedS { get; set; }
        public String CrossRefNum { get; set; }
        public string ServiceHost { get; set; }
        public List<BelmeTroParticipantDTO> BelmeTroParticipants { get; set; }

        /// <summary>
        /// Copies scalar fields one to one and builds a new transfer object for every participant,
        /// so later changes to the entity's participants are not reflected in the result. Any field
        /// added to BelmeTro must be added here and in GetDomainEntityFromDTO, or it is lost on a
        /// round trip.
        /// </summary>
        public static BelmeTroDTO GetDTOFromDomainEntity(BelmeTro item)
        {
            // Reading item.Id throws NullReferenceException when item is null, so a non-null
            // argument is a precondition.
            var dto = new BelmeTroDTO();
            dto.Id = item.Id;
            dto.SubmitDate = item.SubmitDate;
            dto.ReturnDate = item.ReturnDate;
            dto.OrderId = item.OrderId;
            dto.Status = item.Status;
            dto.Errors = item.Errors;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.CrossRefID = item.CrossRefID;
            dto.PackageSubmittedS = item.PackageSubmittedS;
            dto.PackageReturnedS = item.PackageReturnedS;
            dto.CrossRefNum = item.CrossRefNum;
            dto.ServiceHost = item.ServiceHost;
            
            // Declared once but assigned a new object on every pass, so each list entry is a
            // separate instance. Reusing one object would make every entry point at the last
            // participant.
            BelmeTroParticipantDTO participant;

            // The participant copy repeats BelmeTroParticipantDTO.GetDTOFromDomainEntity field for
            // field; keep the two in step when participant fields change.
            foreach (var entity in item.BelmeTroParticipants)
            {
                participant = new BelmeTroParticipantDTO();
                participant.Id = entity.Id;
                participant.BelmeTroId = entity.BelmeTroId;
                participant.OrderId = entity.OrderId;
                participant.CreateDate = entity.CreateDate;
                participant.CreateByUserId = entity.CreateByUserId;
                participant.ModifyDate = entity.ModifyDate;
                participant.ModifyByUserId = entity.ModifyByUserId;
                participant.ContactName = entity.ContactName;
                participant.CompanyName = entity.CompanyName;
                participant.ReferenceNumber = entity.ReferenceNumber;
                participant.ParticipationStatus = entity.ParticipationStatus;
                participant.ParticipantType = entity.ParticipantType;
                participant.EffectiveDate = entity.EffectiveDate;
                participant.VenderDocumentIds = entity.VenderDocumentIds;
                participant.LastValidatedDate = entity.LastValidatedDate;
                // Input order is kept: three entity participants give three entries in the same
                // order.
                dto.BelmeTroParticipants.Add(participant);
            }
            return dto;
        }

        /// <summary>
        /// Copies the same fifteen scalar fields back into a new entity, then adds one new
        /// participant entity per transfer participant.
        /// </summary>
        public static BelmeTro GetDomainEntityFromDTO(BelmeTroDTO item)
        {
            var entity = new BelmeTro();
            entity.Id = item.Id;
            entity.SubmitDate = item.SubmitDate;
            entity.ReturnDate = item.ReturnDate;
            entity.OrderId = item.OrderId;
            entity.Status = item.Status;
            entity.Errors = item.Errors;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.CrossRefID = item.CrossRefID;
            entity.PackageSubmittedS = item.PackageSubmittedS;
            entity.PackageReturnedS = item.PackageReturnedS;
            entity.CrossRefNum = item.CrossRefNum;
            entity.ServiceHost = item.ServiceHost;
            BelmeTroParticipant participant;
            // Adds to the participant collection that the new entity already holds, so that
            // collection must be non-null after BelmeTro construction.
            foreach (var dto in item.BelmeTroParticipants)
            {
                participant = new BelmeTroParticipant();
                participant.Id = dto.Id;
                // BelmeTroId is taken from the transfer participant, not from entity.Id, so a null
                // or different link passes through as it is.
                participant.BelmeTroId = dto.BelmeTroId;
                participant.OrderId = dto.OrderId;
                participant.CreateDate = dto.CreateDate;
                participant.CreateByUserId = dto.CreateByUserId;
                participant.ModifyDate = dto.ModifyDate;
                participant.ModifyByUserId = dto.ModifyByUserId;
                participant.ContactName = dto.ContactName;
                participant.CompanyName = dto.CompanyName;
                participant.ReferenceNumber = dto.ReferenceNumber;
                participant.ParticipationStatus = dto.ParticipationStatus;
                participant.ParticipantType = dto.ParticipantType;
                participant.EffectiveDate = dto.EffectiveDate;
                participant.VenderDocumentIds = dto.VenderDocumentIds;
                participant.LastValidatedDate = dto.LastValidatedDate;
                entity.BelmeTroParticipants.Add(participant);
            }
            return entity;
        }
        public String ToXML()
        {
            // Passes the runtime type from GetType rather than a fixed type, so the Serializer is
            // given the actual class of the instance.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same temp-then-move write as the other transfer objects; an existing target file is
        /// deleted first.
        /// </summary>
        public void SaveToXML(String file)
        {
            // Serializing before touching any file means a serializer failure throws while an
            // existing target file is still intact.
            string xml = ToXML();
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempPath, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        public static BelmeTroDTO LoadXML(String xml)
        {
            return Serializer.DeserializeResponse<BelmeTroDTO>(xml);
        }

        public static BelmeTroDTO LoadXMLFromFile(String file)
        {
            // Reads the whole file into memory before parsing, and a missing file throws from
            // File.ReadAllText.
            return Serializer.DeserializeResponse<BelmeTroDTO>(File.ReadAllText(file));
        }
    }
}
