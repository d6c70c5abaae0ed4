/*
 * Converts login-history and lookup-list domain entities to and from plain DTO objects, and stores
 * those DTOs as serialized text through the shared Serializer. The collection classes wrap a List
 * of item DTOs and fill it by passing each entity, in input order, through the item class's static
 * converters. All three classes share one persistence path: ToXML serializes the object, SaveToXML
 * writes that text to a temp file and moves it onto the target, and LoadXML or LoadXMLFromFile
 * turn the text back into an object.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    public class LoginHistoryDTOs
    {
        /// <summary>
        /// Items starts as an empty list, so a new instance can take Add calls and serialize
        /// without a null check; the setter still lets a caller replace it.
        /// </summary>
        public LoginHistoryDTOs() { Items = new List<LoginHistoryDTO>(); }
        public List<LoginHistoryDTO> Items { get; set; }
        /// <summary>
        /// Builds a new wrapper and appends one DTO per entity, keeping the input order; an empty
        /// sequence gives an empty Items list, and a null sequence throws when foreach starts.
        /// </summary>
        public static LoginHistoryDTOs GetDTOsFromDomainEntities(IEnumerable<LoginHistory> LoginHistorys)
        {
            LoginHistoryDTOs dtos = new LoginHistoryDTOs();
            LoginHistoryDTO dto = null;
            foreach (LoginHistory loginHistory in LoginHistorys)
            {
                dto = LoginHistoryDTO.GetDTOFromDomainEntity(loginHistory);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Converts the dtos argument, not this instance's own Items, so callers must pass the
        /// collection they want; three DTOs give a new list of three entities in the same order.
        /// </summary>
        public List<LoginHistory> GetDomainEntitiesFromDTOs(LoginHistoryDTOs dtos)
        {
            List<LoginHistory> entities = new List<LoginHistory>();
            LoginHistory entity;
            foreach (var dto in dtos.Items)
            {
                entity = LoginHistoryDTO.GetDomainEntityFromDTO(dto);
                entities.Add(entity);
            }
            return entities;
        }
        public string ToXML()
        {
            // Passes the runtime type from GetType rather than a fixed type, so the serializer
            // sees the object's actual class.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // Writing first to a randomly named file in the system temp folder means a failure
            // while writing leaves any existing file at the target path untouched.
            string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tmp, xml);
            // File.Move throws IOException when file already exists, so an earlier export is removed
            // first.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tmp, file);
            File.Delete(tmp);
        }
        public static LoginHistoryDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<LoginHistoryDTOs>(xml);
        }
        public static LoginHistoryDTOs LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory before deserializing; a missing path throws
            // FileNotFoundException before the serializer runs.
            return Serializer.DeserializeResponse<LoginHistoryDTOs>(File.ReadAllText(file));
        }
    }

    /// <summary>
    /// Flat, serializable copy of a LookupList with the same fourteen properties, nullable where
    /// the entity's are.
    /// </summary>
    public class LookupListDTO
    {
        public LookupListDTO()
        {
        }

        public long Id { get; set; }
        public string ListName { get; set; }
        public string ListValue { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public string Description { get; set; }
        public string StringValue { get; set; }
        public Nullable<int> IntegerValue { get; set; }
        public Nullable<System.DateTime> DateValue { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
        public Nullable<bool> Active { get; set; }
        public string Tooltip { get; set; }

        /// <summary>
        /// Copies each of the fourteen properties one by one; a null item throws
        /// NullReferenceException at the first read.
        /// </summary>
        public static LookupListDTO GetDTOFromDomainEntity(LookupList item)
        {
            return new LookupListDTO
            {
                Id = item.Id,
                ListName = item.ListName,
                ListValue = item.ListValue,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                Description = item.Description,
                StringValue = item.StringValue,
                IntegerValue = item.IntegerValue,
                DateValue = item.DateValue,
                DisplayOrder = item.DisplayOrder,
                Active = item.Active,
                Tooltip = item.Tooltip
            };
        }

        /// <summary>
        /// Mirrors GetDTOFromDomainEntity property for property, so converting an entity to a DTO
        /// and back gives an entity with equal values; a property added to only one side would
        /// silently drop out of the round trip.
        /// </summary>
        public static LookupList GetDomainEntityFromDTO(LookupListDTO item)
        {
            return new LookupList
            {
                Id = item.Id,
                ListName = item.ListName,
                ListValue = item.ListValue,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                Description = item.Description,
                StringValue = item.StringValue,
                IntegerValue = item.IntegerValue,
                DateValue = item.DateValue,
                DisplayOrder = item.DisplayOrder,
                Active = item.Active,
                Tooltip = item.Tooltip
            };
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // Same temp-then-move sequence as in the other SaveToXML methods, so a failed write
            // does not touch the target file.
            string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tmp, xml);
            // File.Move here also throws when file already exists, so an earlier export is removed
            // first.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tmp, file);
            File.Delete(tmp);
        }
        public static LookupListDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<LookupListDTO>(xml);
        }
        public static LookupListDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<LookupListDTO>(File.ReadAllText(file));
        }

    }

    public class LookupListDTOs
    {
        public LookupListDTOs() { Items = new List<LookupListDTO>(); }
        public List<LookupListDTO> Items { get; set; }
        /// <summary>
        /// A two-entity input yields Items with two DTOs, each built by
        /// LookupListDTO.GetDTOFromDomainEntity in the same order.
        /// </summary>
        public static LookupListDTOs GetDTOsFromDomainEntities(IEnumerable<LookupList> LookupLists)
        {
            LookupListDTOs dtos = new LookupListDTOs();
            LookupListDTO dto = null;
            foreach (LookupList LookupList in LookupLists)
            {
                dto = LookupListDTO.GetDTOFromDomainEntity(LookupList);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// As in LoginHistoryDTOs, reads from the argument rather than from this; passing null
        /// throws when the loop reads dtos.Items.
        /// </summary>
        public List<LookupList> GetDomainEntitiesFromDTOs(LookupListDTOs dtos)
        {
            List<LookupList> entities = new List<LookupList>();
            LookupList entity;
            foreach (var dto in dtos.Items)
            {
                entity = LookupListDTO.GetDomainEntityFromDTO(dto);
                entities.Add(entity);
            }
            return entities;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tmp, xml);
            // File.Move here also throws when file already exists, so an earlier export is removed
            // first.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tmp, file);
            File.Delete(tmp);
        }
        /// <summary>
        /// Deserializes into LookupListDTOs, so the text must come from this class's ToXML or
        /// SaveToXML, not from a single LookupListDTO.
        /// </summary>
        public static LookupListDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<LookupListDTOs>(xml);
        }
        public static LookupListDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<LookupListDTOs>(File.ReadAllText(file));
        }
    }
}
