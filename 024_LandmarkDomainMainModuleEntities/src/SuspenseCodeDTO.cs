/*
 * Carries one SuspenseCode and its child Suspense records as a flat, serializable object and
 * converts it both ways with the domain entity. GetDTOFromDomainEntity and GetDomainEntityFromDTO
 * copy the scalar fields one to one and then rebuild the child list element by element, so the
 * result holds new child objects rather than the source's. ToXML feeds the shared Serializer,
 * SaveToXML writes that text through a temp file, and LoadXML and LoadXMLFromFile turn it back
 * into a new SuspenseCodeDTO.
 */
using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class SuspenseCodeDTO
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SuspenseCodeDTO()
        {
            // Suspenses starts empty so GetDTOFromDomainEntity can add children to it without a
            // null check.
            Suspenses = new List<SuspenseDTO>();
        }
        #endregion
        #region Properties
        public Int64 Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// The modify fields are nullable while the create fields are not; both converters pass a
        /// null through unchanged.
        /// </summary>
        public Int64? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public List<SuspenseDTO> Suspenses { get; set; }

        #endregion

        /// <summary>
        /// Convert a SuspenseCode domain entity into a SuspenseCodeDTO.
        /// </summary>
        public static SuspenseCodeDTO GetDTOFromDomainEntity(SuspenseCode item)
        {
            // item must not be null, because item.Id is read at once, and item.Suspenses must be
            // enumerable for the loop below.
            SuspenseCodeDTO dto = new SuspenseCodeDTO();
            dto.Id = item.Id;
            dto.Code = item.Code;
            dto.Description = item.Description;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;

            // The child copy is written inline and lists the same fourteen fields as
            // SuspenseDTO.GetDTOFromDomainEntity, so a field added to SuspenseDTO must be added
            // here and in the reverse loop as well. Each child keeps its own SuspenseCodeId; it is
            // not set from dto.Id.
            foreach (var suspense in item.Suspenses)
            {
                var instsuspense = new SuspenseDTO();
                instsuspense.Id = suspense.Id;
                instsuspense.OrderId = suspense.OrderId;
                instsuspense.SuspendByUserId = suspense.SuspendByUserId;
                instsuspense.SuspendDate = suspense.SuspendDate;
                instsuspense.Reason = suspense.Reason;
                instsuspense.UnsuspendByUserId = suspense.UnsuspendByUserId;
                instsuspense.UnsuspendDate = suspense.UnsuspendDate;
                instsuspense.CreateByUserId = suspense.CreateByUserId;
                instsuspense.CreateDate = suspense.CreateDate;
                instsuspense.ModifyByUserId = suspense.ModifyByUserId;
                instsuspense.ModifyDate = suspense.ModifyDate;
                instsuspense.SuspenseCodeId = suspense.SuspenseCodeId;
                instsuspense.DocumentId = suspense.DocumentId;
                instsuspense.Location = suspense.Location;
            
                dto.Suspenses.Add(instsuspense);
            }

            return dto;
        }
        public static SuspenseCode GetDomainEntityFromDTO(SuspenseCodeDTO item)
        {
            // Relies on a new SuspenseCode exposing a non-null Suspenses collection, since the
            // loop below adds to it without creating it.
            SuspenseCode suspensecode = new SuspenseCode();

            suspensecode.Id = item.Id;
            suspensecode.Code = item.Code;
            suspensecode.Description = item.Description;
            suspensecode.CreateByUserId = item.CreateByUserId;
            suspensecode.CreateDate = item.CreateDate;
            suspensecode.ModifyByUserId = item.ModifyByUserId;
            suspensecode.ModifyDate = item.ModifyDate;

            // The order of item.Suspenses is kept; an empty list adds no children.
            foreach(var suspensedto in item.Suspenses)
            {
                var instsuspense = new Suspense();
                instsuspense.Id = suspensedto.Id;
                instsuspense.OrderId = suspensedto.OrderId;
                instsuspense.SuspendByUserId = suspensedto.SuspendByUserId;
                instsuspense.SuspendDate = suspensedto.SuspendDate;
                instsuspense.Reason = suspensedto.Reason;
                instsuspense.UnsuspendByUserId = suspensedto.UnsuspendByUserId;
                instsuspense.UnsuspendDate = suspensedto.UnsuspendDate;
                instsuspense.CreateByUserId = suspensedto.CreateByUserId;
                instsuspense.CreateDate = suspensedto.CreateDate;
                instsuspense.ModifyByUserId = suspensedto.ModifyByUserId;
                instsuspense.ModifyDate = suspensedto.ModifyDate;
                instsuspense.SuspenseCodeId = suspensedto.SuspenseCodeId;
                instsuspense.DocumentId = suspensedto.DocumentId;
                instsuspense.Location = suspensedto.Location;

                suspensecode.Suspenses.Add(instsuspense);
            }

            return suspensecode;
        }
        
        public string ToXML()
        {
            // GetType() is the runtime type, so a derived class is passed to the serializer as
            // itself.
            return Serializer.SerializeResponse(this, GetType(),false);
        }

        /// <summary>
        /// An existing destination is deleted first, because File.Move throws if it exists.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            // write to temp file, then move to final destination
            var temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(temp, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp, file);
            File.Delete(temp);
        }
        public static SuspenseCodeDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SuspenseCodeDTO>(xml);
        }
        /// <summary>
        /// File.ReadAllText loads the whole file before parsing and throws FileNotFoundException
        /// when the path does not exist.
        /// </summary>
        public static SuspenseCodeDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<SuspenseCodeDTO>(File.ReadAllText(file));
        }
    }
}
