/*
 * Converts cashier closeout records, together with their nested cash drops, between the domain
 * Closeout entity and the serializable CloseoutDTO, and stores them as text through the shared
 * Serializer. Converting a closeout copies its own properties, then walks its CashDrops collection
 * and builds one child object per drop with the same field copies CashDropDTO uses. CloseoutDTOs
 * holds a List of closeouts and calls the single-record converters for each one. Saving writes
 * ToXML output to a temporary file and moves it onto the target. Loading deserializes a string or
 * a whole file's text.
 */
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Unlike the flat DTOs, this one owns a child list, so one serialized closeout carries its
    /// cash drops with it.
    /// </summary>
    public class CloseoutDTO
    {
        public CloseoutDTO()
        {
            // CashDrops starts as an empty list so GetDTOFromDomainEntity can Add to it straight
            // away, and a closeout with no drops has an empty list rather than null.
            CashDrops = new List<CashDropDTO>();
        }

        public long Id { get; set; }


        public long? CashierUserId { get; set; }


        public System.DateTime? CloseoutDate { get; set; }


        public int? CloseoutSequence { get; set; }


        /// <summary>
        /// Starting, ending, total and system cash are copied as given; none is computed from the
        /// others or from the denomination counts here.
        /// </summary>
        public decimal? StartingCash { get; set; }


        public decimal? EndingCash { get; set; }


        public decimal? TotalCash { get; set; }


        public decimal? SystemCash { get; set; }


        /// <summary>
        /// Carried through unchanged; this class does not subtract SystemCash from TotalCash or do
        /// any other arithmetic to fill it.
        /// </summary>
        public decimal? CashOverShort { get; set; }


        public int? CheckCount { get; set; }


        public decimal? TotalChecks { get; set; }


        public decimal? SystemChecks { get; set; }


        /// <summary>
        /// Like CashOverShort, copied as given; TotalChecks and SystemChecks are not compared here.
        /// </summary>
        public decimal? ChecksOverShort { get; set; }


        /// <summary>
        /// Nullable bool, so unknown (null), false and true all survive conversion as three
        /// distinct states; the same holds for SupervisorReconciled.
        /// </summary>
        public bool? CashierReconciled { get; set; }


        public System.DateTime? CashierReconciledDate { get; set; }


        public string CashierComments { get; set; }


        public long? SupervisorUserId { get; set; }


        public bool? SupervisorReconciled { get; set; }


        public System.DateTime? SupervisorReconciledDate { get; set; }


        public string SupervisorComments { get; set; }


        /// <summary>
        /// Non-nullable, so a closeout built without setting it holds 0, and CreateDate holds
        /// DateTime.MinValue.
        /// </summary>
        public long CreateByUserId { get; set; }


        public System.DateTime CreateDate { get; set; }


        public long? ModifyByUserId { get; set; }


        public System.DateTime? ModifyDate { get; set; }


        public string Location { get; set; }


        /// <summary>
        /// Denomination counts are nullable ints copied one to one, matching the same-named
        /// properties on CashDropDTO.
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
        /// String identifier copied unchanged; no format is checked.
        /// </summary>
        public string DepositID { get; set; }


        /// <summary>
        /// Nested drop DTOs; the converters below fill and read this list, and it is included in
        /// whatever the serializer writes for the closeout.
        /// </summary>
        public List<CashDropDTO> CashDrops { get; set; }


        /// <summary>
        /// Copies every scalar property, then the drops. For example, a Closeout whose CashDrops
        /// holds two drops yields a DTO with two CashDrops entries in the same order. A null item
        /// or a null item.CashDrops throws.
        /// </summary>
        public static CloseoutDTO GetDTOFromDomainEntity(Closeout item)
        {
            CloseoutDTO dto = new CloseoutDTO();
            dto.Id = item.Id;
            dto.CashierUserId = item.CashierUserId;
            dto.CloseoutDate = item.CloseoutDate;
            dto.CloseoutSequence = item.CloseoutSequence;
            dto.StartingCash = item.StartingCash;
            dto.EndingCash = item.EndingCash;
            dto.TotalCash = item.TotalCash;
            dto.SystemCash = item.SystemCash;
            dto.CashOverShort = item.CashOverShort;
            dto.CheckCount = item.CheckCount;
            dto.TotalChecks = item.TotalChecks;
            dto.SystemChecks = item.SystemChecks;
            dto.ChecksOverShort = item.ChecksOverShort;
            dto.CashierReconciled = item.CashierReconciled;
            dto.CashierReconciledDate = item.CashierReconciledDate;
            dto.CashierComments = item.CashierComments;
            dto.SupervisorUserId = item.SupervisorUserId;
            dto.SupervisorReconciled = item.SupervisorReconciled;
            dto.SupervisorReconciledDate = item.SupervisorReconciledDate;
            dto.SupervisorComments = item.SupervisorComments;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Location = item.Location;
            dto.Cent_1 = item.Cent_1;
            dto.Cent_5 = item.Cent_5;
            dto.Cent_10 = item.Cent_10;
            dto.Cent_25 = item.Cent_25;
            dto.Cent_50 = item.Cent_50;
            dto.Cent_100 = item.Cent_100;
            dto.Dollar_1 = item.Dollar_1;
            dto.Dollar_2 = item.Dollar_2;
            dto.Dollar_5 = item.Dollar_5;
            dto.Dollar_10 = item.Dollar_10;
            dto.Dollar_20 = item.Dollar_20;
            dto.Dollar_50 = item.Dollar_50;
            dto.Dollar_100 = item.Dollar_100;
            dto.DepositID = item.DepositID;
            // Each drop is copied inline with the same property list as
            // CashDropDTO.GetDTOFromDomainEntity, so a property added there must be added here
            // too.
            CashDropDTO dropDto;
            foreach (CashDrop drop in item.CashDrops)
            {
                // A fresh DTO per drop keeps list entries independent; reusing one instance would
                // leave every entry pointing to the last drop.
                dropDto = new CashDropDTO();
                dropDto.Id = drop.Id;
                dropDto.CashierUserId = drop.CashierUserId;
                dropDto.CloseoutDate = drop.CloseoutDate;
                dropDto.CloseoutSequence = drop.CloseoutSequence;
                dropDto.TotalCash = drop.TotalCash;
                dropDto.Location = drop.Location;
                dropDto.AlertTime = drop.AlertTime;
                dropDto.RespondTime = drop.RespondTime;
                dropDto.Cent_1 = drop.Cent_1;
                dropDto.Cent_5 = drop.Cent_5;
                dropDto.Cent_10 = drop.Cent_10;
                dropDto.Cent_25 = drop.Cent_25;
                dropDto.Cent_50 = drop.Cent_50;
                dropDto.Cent_100 = drop.Cent_100;
                dropDto.Dollar_1 = drop.Dollar_1;
                dropDto.Dollar_2 = drop.Dollar_2;
                dropDto.Dollar_5 = drop.Dollar_5;
                dropDto.Dollar_10 = drop.Dollar_10;
                dropDto.Dollar_20 = drop.Dollar_20;
                dropDto.Dollar_50 = drop.Dollar_50;
                dropDto.Dollar_100 = drop.Dollar_100;
                dropDto.CreateByUserId = drop.CreateByUserId;
                dropDto.CreateDate = drop.CreateDate;
                dropDto.ModifyByUserId = drop.ModifyByUserId;
                dropDto.ModifyDate = drop.ModifyDate;
                dropDto.CloseOutId = drop.CloseOutId;
                dropDto.SupervisorOverrideUserId = drop.SupervisorOverrideUserId;
                dropDto.SupervisorOverrideDate = drop.SupervisorOverrideDate;
                // Appends in the entity collection's enumeration order, so the DTO list follows
                // whatever order that collection yields.
                dto.CashDrops.Add(dropDto);
            }
            return dto;
        }

        /// <summary>
        /// Inverse of GetDTOFromDomainEntity: copies scalars, then rebuilds each child CashDrop
        /// from the DTO list. A null item or null item.CashDrops throws.
        /// </summary>
        public static Closeout GetDomainEntityFromDTO(CloseoutDTO item)
        {
            Closeout entity = new Closeout();
            entity.Id = item.Id;
            entity.CashierUserId = item.CashierUserId;
            entity.CloseoutDate = item.CloseoutDate;
            entity.CloseoutSequence = item.CloseoutSequence;
            entity.StartingCash = item.StartingCash;
            entity.EndingCash = item.EndingCash;
            entity.TotalCash = item.TotalCash;
            entity.SystemCash = item.SystemCash;
            entity.CashOverShort = item.CashOverShort;
            entity.CheckCount = item.CheckCount;
            entity.TotalChecks = item.TotalChecks;
            entity.SystemChecks = item.SystemChecks;
            entity.ChecksOverShort = item.ChecksOverShort;
            entity.CashierReconciled = item.CashierReconciled;
            entity.CashierReconciledDate = item.CashierReconciledDate;
            entity.CashierComments = item.CashierComments;
            entity.SupervisorUserId = item.SupervisorUserId;
            entity.SupervisorReconciled = item.SupervisorReconciled;
            entity.SupervisorReconciledDate = item.SupervisorReconciledDate;
            entity.SupervisorComments = item.SupervisorComments;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.Location = item.Location;
            entity.Cent_1 = item.Cent_1;
            entity.Cent_5 = item.Cent_5;
            entity.Cent_10 = item.Cent_10;
            entity.Cent_25 = item.Cent_25;
            entity.Cent_50 = item.Cent_50;
            entity.Cent_100 = item.Cent_100;
            entity.Dollar_1 = item.Dollar_1;
            entity.Dollar_2 = item.Dollar_2;
            entity.Dollar_5 = item.Dollar_5;
            entity.Dollar_10 = item.Dollar_10;
            entity.Dollar_20 = item.Dollar_20;
            entity.Dollar_50 = item.Dollar_50;
            entity.Dollar_100 = item.Dollar_100;
            entity.DepositID = item.DepositID;
            // Drop fields are copied inline with the same list as
            // CashDropDTO.GetDomainEntityFromDTO; both copies must stay in step with the CashDrop
            // properties.
            CashDrop dropEntity;
            foreach (CashDropDTO drop in item.CashDrops)
            {
                dropEntity = new CashDrop();
                dropEntity.Id = drop.Id;
                dropEntity.CashierUserId = drop.CashierUserId;
                dropEntity.CloseoutDate = drop.CloseoutDate;
                dropEntity.CloseoutSequence = drop.CloseoutSequence;
                dropEntity.TotalCash = drop.TotalCash;
                dropEntity.Location = drop.Location;
                dropEntity.AlertTime = drop.AlertTime;
                dropEntity.RespondTime = drop.RespondTime;
                dropEntity.Cent_1 = drop.Cent_1;
                dropEntity.Cent_5 = drop.Cent_5;
                dropEntity.Cent_10 = drop.Cent_10;
                dropEntity.Cent_25 = drop.Cent_25;
                dropEntity.Cent_50 = drop.Cent_50;
                dropEntity.Cent_100 = drop.Cent_100;
                dropEntity.Dollar_1 = drop.Dollar_1;
                dropEntity.Dollar_2 = drop.Dollar_2;
                dropEntity.Dollar_5 = drop.Dollar_5;
                dropEntity.Dollar_10 = drop.Dollar_10;
                dropEntity.Dollar_20 = drop.Dollar_20;
                dropEntity.Dollar_50 = drop.Dollar_50;
                dropEntity.Dollar_100 = drop.Dollar_100;
                dropEntity.CreateByUserId = drop.CreateByUserId;
                dropEntity.CreateDate = drop.CreateDate;
                dropEntity.ModifyByUserId = drop.ModifyByUserId;
                dropEntity.ModifyDate = drop.ModifyDate;
                dropEntity.CloseOutId = drop.CloseOutId;
                dropEntity.SupervisorOverrideUserId = drop.SupervisorOverrideUserId;
                dropEntity.SupervisorOverrideDate = drop.SupervisorOverrideDate;
                // Adding assumes a new Closeout already has a non-null CashDrops collection;
                // otherwise this line throws.
                entity.CashDrops.Add(dropEntity);
            }
            return entity;
        }

        public string ToXML()
        {
            // Passes the runtime type so the serializer handles this instance's concrete type,
            // including its CashDrops list.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());

        }

        /// <summary>
        /// The full text is written to a randomly named temp file before anything at the target
        /// path is touched, so a failure there leaves the old file intact.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml);
            // File.Move will not overwrite, so an existing target is deleted just before the move.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Input is the serialized closeout text itself, not a path.
        /// </summary>
        public static CloseoutDTO LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CloseoutDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file into memory, then deserializes it as LoadXML does; a missing file
        /// throws from File.ReadAllText.
        /// </summary>
        public static CloseoutDTO LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CloseoutDTO>(xml);
        }
    }

    /// <summary>
    /// Wrapper that lets many closeouts, each with its nested drops, be serialized and saved as one
    /// document.
    /// </summary>
    public class CloseoutDTOs
    {
        public CloseoutDTOs()
        {
            // Initialised empty, so Add works at once and an empty result serializes as an empty
            // list rather than null.
            Items = new List<CloseoutDTO>();
        }
        public List<CloseoutDTO> Items { get; set; }

        /// <summary>
        /// Converts closeouts in enumeration order through CloseoutDTO.GetDTOFromDomainEntity, so
        /// each item also brings its drops. Empty input yields an empty Items list, and null input
        /// throws.
        /// </summary>
        public static CloseoutDTOs GetDTOsFromDomainEntities(IEnumerable<Closeout> Closeouts)
        {
            CloseoutDTOs dtos = new CloseoutDTOs();
            CloseoutDTO dto = null;
            foreach (var entity in Closeouts)
            {
                dto = CloseoutDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Uses only the dtos argument and never this instance's Items; each element is rebuilt
        /// with its child drops, and a null dtos or null Items throws.
        /// </summary>
        public List<Closeout> GetDomainEntitiesFromDTOs(CloseoutDTOs dtos)
        {
            List<Closeout> entities = new List<Closeout>();
            Closeout entity = null;
            foreach (var dto in dtos.Items)
            {
                entity = CloseoutDTO.GetDomainEntityFromDTO(dto);
                entities.Add(entity);
            }
            return entities;
        }

        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());

        }

        /// <summary>
        /// Same temp-file, delete-target, move sequence as CloseoutDTO.SaveToXML, applied to the
        /// whole list.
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
        /// Expects text for the CloseoutDTOs wrapper as written by this class's ToXML, not a single
        /// CloseoutDTO.
        /// </summary>
        public static CloseoutDTOs LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CloseoutDTOs>(xml);
        }

        /// <summary>
        /// Reads the entire file before deserializing, so every closeout and its drops are held in
        /// memory together.
        /// </summary>
        public static CloseoutDTOs LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CloseoutDTOs>(xml);
        }
    }
}
