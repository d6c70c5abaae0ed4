/*
 * Converts cash-drop records between the domain CashDrop entity and the flat, serializable
 * CashDropDTO, and moves those DTOs to and from text through the shared Serializer. Each single
 * record is copied property by property in either direction. CashDropDTOs holds a List of DTOs and
 * runs the same per-item converters in a loop. Both classes save by rendering text with ToXML,
 * writing it to a temporary file and moving that file onto the target path. They load by passing a
 * string, or a whole file's text, to Serializer.DeserializeResponse for the matching type.
 */
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Public settable properties plus a parameterless constructor give the serializer an empty
    /// instance to fill; nothing here validates or derives a property.
    /// </summary>
    public class CashDropDTO
    {
        public CashDropDTO()
        {
        }

        public long Id { get; set; }


        public long? CashierUserId { get; set; }


        public System.DateTime? CloseoutDate { get; set; }


        public int? CloseoutSequence { get; set; }


        /// <summary>
        /// Carried as given; no code in this class computes it from the denomination properties
        /// below.
        /// </summary>
        public decimal? TotalCash { get; set; }


        public string Location { get; set; }


        public System.DateTime? AlertTime { get; set; }


        public System.DateTime? RespondTime { get; set; }


        /// <summary>
        /// Each denomination property is a nullable int copied unchanged in both directions, so
        /// null stays null rather than becoming 0.
        /// </summary>
        public int? Cent_1 { get; set; }


        public int? Cent_5 { get; set; }


        public int? Cent_10 { get; set; }


        public int? Cent_25 { get; set; }


        public int? Cent_50 { get; set; }


        public int? Cent_100 { get; set; }


        public int? Dollar_1 { get; set; }


        public int? Dollar_2 { get; set; }


        public int? Dollar_5 { get; set; }


        public int? Dollar_10 { get; set; }


        public int? Dollar_20 { get; set; }


        public int? Dollar_50 { get; set; }


        public int? Dollar_100 { get; set; }


        /// <summary>
        /// This and CreateDate are not nullable, so a DTO built without setting them holds 0 and
        /// DateTime.MinValue.
        /// </summary>
        public long CreateByUserId { get; set; }


        public System.DateTime CreateDate { get; set; }


        public long? ModifyByUserId { get; set; }


        public System.DateTime? ModifyDate { get; set; }


        public long? CloseOutId { get; set; }


        public long? SupervisorOverrideUserId { get; set; }


        public System.DateTime? SupervisorOverrideDate { get; set; }


        /// <summary>
        /// Builds a new DTO whose properties all equal the entity's; a null item throws
        /// NullReferenceException on the first read.
        /// </summary>
        public static CashDropDTO GetDTOFromDomainEntity(CashDrop item)
        {
            CashDropDTO dto = new CashDropDTO
            {
                Id = item.Id,
                CashierUserId = item.CashierUserId,
                CloseoutDate = item.CloseoutDate,
                CloseoutSequence = item.CloseoutSequence,
                TotalCash = item.TotalCash,
                Location = item.Location,
                AlertTime = item.AlertTime,
                RespondTime = item.RespondTime,
                Cent_1 = item.Cent_1,
                Cent_5 = item.Cent_5,
                Cent_10 = item.Cent_10,
                Cent_25 = item.Cent_25,
                Cent_50 = item.Cent_50,
                Cent_100 = item.Cent_100,
                Dollar_1 = item.Dollar_1,
                Dollar_2 = item.Dollar_2,
                Dollar_5 = item.Dollar_5,
                Dollar_10 = item.Dollar_10,
                Dollar_20 = item.Dollar_20,
                Dollar_50 = item.Dollar_50,
                Dollar_100 = item.Dollar_100,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                CloseOutId = item.CloseOutId,
                SupervisorOverrideUserId = item.SupervisorOverrideUserId,
                SupervisorOverrideDate = item.SupervisorOverrideDate
            };
            return dto;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity that returns a fresh CashDrop. A property added to one
        /// side must also be added here, in GetDTOFromDomainEntity and in the inlined copies in
        /// CloseoutDTO, or round trips silently drop it.
        /// </summary>
        public static CashDrop GetDomainEntityFromDTO(CashDropDTO item)
        {
            CashDrop entity = new CashDrop
            {
                Id = item.Id,
                CashierUserId = item.CashierUserId,
                CloseoutDate = item.CloseoutDate,
                CloseoutSequence = item.CloseoutSequence,
                TotalCash = item.TotalCash,
                Location = item.Location,
                AlertTime = item.AlertTime,
                RespondTime = item.RespondTime,
                Cent_1 = item.Cent_1,
                Cent_5 = item.Cent_5,
                Cent_10 = item.Cent_10,
                Cent_25 = item.Cent_25,
                Cent_50 = item.Cent_50,
                Cent_100 = item.Cent_100,
                Dollar_1 = item.Dollar_1,
                Dollar_2 = item.Dollar_2,
                Dollar_5 = item.Dollar_5,
                Dollar_10 = item.Dollar_10,
                Dollar_20 = item.Dollar_20,
                Dollar_50 = item.Dollar_50,
                Dollar_100 = item.Dollar_100,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                CloseOutId = item.CloseOutId,
                SupervisorOverrideUserId = item.SupervisorOverrideUserId,
                SupervisorOverrideDate = item.SupervisorOverrideDate
            };
            return entity;
        }

        public string ToXML()
        {
            // Passes the runtime type rather than typeof(CashDropDTO), so the serializer works on
            // this instance's concrete type.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());

        }

        /// <summary>
        /// The text is produced and written to a random temp file first, so a failure at either
        /// step leaves any existing target file as it was.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml);
            // File.Move throws when the destination exists, so the old file is removed just before
            // the move.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Takes the serialized text itself, not a path; LoadXMLFromFile is the disk-reading
        /// variant.
        /// </summary>
        public static CashDropDTO LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CashDropDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file into memory, then deserializes as LoadXML does; a missing file
        /// throws from File.ReadAllText.
        /// </summary>
        public static CashDropDTO LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CashDropDTO>(xml);
        }
    }

    /// <summary>
    /// Wrapper that lets a list of cash drops be serialized and saved as one document with the same
    /// helpers as a single record.
    /// </summary>
    public class CashDropDTOs
    {
        public CashDropDTOs()
        {
            // Items starts empty, not null, so GetDTOsFromDomainEntities and callers can Add
            // without a check.
            Items = new List<CashDropDTO>();
        }

        public List<CashDropDTO> Items { get; set; }

        /// <summary>
        /// Converts entities in enumeration order. Empty input gives an empty Items list, and null
        /// input throws. An entity that appears twice yields two separate DTOs with equal values.
        /// </summary>
        public static CashDropDTOs GetDTOsFromDomainEntities(IEnumerable<CashDrop> CashDrops)
        {
            CashDropDTOs dtos = new CashDropDTOs();
            CashDropDTO dto = null;
            foreach (var entity in CashDrops)
            {
                dto = CashDropDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument and ignores this instance's Items, so the result is the
        /// same whichever instance it is called on; null dtos or null Items throws.
        /// </summary>
        public List<CashDrop> GetDomainEntitiesFromDTOs(CashDropDTOs dtos)
        {
            List<CashDrop> entities = new List<CashDrop>();
            CashDrop entity = null;
            foreach (var dto in dtos.Items)
            {
                entity = CashDropDTO.GetDomainEntityFromDTO(dto);
                entities.Add(entity);
            }
            return entities;
        }

        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());

        }

        /// <summary>
        /// Same temp-file-then-move sequence as the single-record SaveToXML, applied to the whole
        /// list.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Expects text for the wrapper type, as produced by this class's ToXML, not the text of a
        /// single CashDropDTO.
        /// </summary>
        public static CashDropDTOs LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CashDropDTOs>(xml);
        }

        public static CashDropDTOs LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CashDropDTOs>(xml);
        }
    }
}
