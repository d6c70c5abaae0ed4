/*
 * Maps Override domain entities to flat DTOs and back, and round-trips those DTOs through XML text
 * or files. The single DTO copies nine properties one for one in each direction. The list type
 * wraps a List of DTOs and calls the single-item mappers for each element, keeping input order.
 * All text goes through the shared Serializer, so ToXML output can be read back with LoadXML, and
 * a SaveToXML file can be read back with LoadXMLFromFile.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Holds copied values only; no property is checked, so nullable ids and dates pass through as
    /// null.
    /// </summary>
    public class OverrideDTO
    {
        public OverrideDTO()
        {
        }
        public long Id { get; set; }
        public string OverrideType { get; set; }
        public string OverrideReason { get; set; }
        public Nullable<long> OverrideByUserId { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public Nullable<long> OrderId { get; set; }
        /// <summary>
        /// A null item throws NullReferenceException on the first read. Every property is copied as
        /// is, so a null ModifyDate or OrderId stays null.
        /// </summary>
        public static OverrideDTO GetDTOFromDomainEntity(Override item)
        {
            OverrideDTO itemDTO = new OverrideDTO();
            itemDTO.Id = item.Id;
            itemDTO.OverrideType = item.OverrideType;
            itemDTO.OverrideReason = item.OverrideReason;
            itemDTO.OverrideByUserId = item.OverrideByUserId;
            itemDTO.CreateByUserId = item.CreateByUserId;
            itemDTO.CreateDate = item.CreateDate;
            itemDTO.ModifyByUserId = item.ModifyByUserId;
            itemDTO.ModifyDate = item.ModifyDate;
            itemDTO.OrderId = item.OrderId;
            return itemDTO;
        }
        /// <summary>
        /// Reverses GetDTOFromDomainEntity over the same nine properties. A property added to one
        /// mapper but not the other would be lost on a round trip.
        /// </summary>
        public static Override GetDomainEntityFromDTO(OverrideDTO item)
        {
            Override itemDomain = new Override();
            itemDomain.Id = item.Id;
            itemDomain.OverrideType = item.OverrideType;
            itemDomain.OverrideReason = item.OverrideReason;
            itemDomain.OverrideByUserId = item.OverrideByUserId;
            itemDomain.CreateByUserId = item.CreateByUserId;
            itemDomain.CreateDate = item.CreateDate;
            itemDomain.ModifyByUserId = item.ModifyByUserId;
            itemDomain.ModifyDate = item.ModifyDate;
            itemDomain.OrderId = item.OrderId;
            return itemDomain;
        }
        public string ToXML()
        {
            // Passes the runtime type from GetType, so a derived instance is serialized as its own
            // type.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        /// <summary>
        /// The XML is written to a randomly named file in the temp folder first, then copied, so the
        /// target path is only touched once its text is complete.
        /// </summary>
        public void SaveToXML(string file)
        {
            string text = ToXML();
            // GetRandomFileName makes it unlikely that two saves write the same temp file.
            string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, text);
            // File.Copy with overwrite replaces an earlier save.
            System.IO.File.Copy(tmp, file, true);
            System.IO.File.Delete(tmp);
        }
        public static OverrideDTO LoadXML(string xml)
        {
            // Expects text in the form ToXML produces; how malformed input is handled is decided
            // by the Serializer.
            return Serializer.DeserializeResponse<OverrideDTO>(xml);
        }
        public static OverrideDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory, then deserializes it exactly as LoadXML would.
            return Serializer.DeserializeResponse<OverrideDTO>(System.IO.File.ReadAllText(file));
        }
    }
    public class OverrideDTOs
    {
        public OverrideDTOs()
        {
            // Starting with an empty list lets GetDTOsFromDomainEntities call Items.Add without a
            // null check, but the public setter can still replace it.
            this.Items = new System.Collections.Generic.List<OverrideDTO>();
        }


        public System.Collections.Generic.List<OverrideDTO> Items { get; set; }
        /// <summary>
        /// Produces one DTO per entity in enumeration order. An empty sequence yields an empty
        /// Items list, and a null sequence throws.
        /// </summary>
        public static OverrideDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<Override> Overrides)
        {
            OverrideDTOs itemDTOs = new OverrideDTOs();
            OverrideDTO itemDTO = null;
            foreach (Override item in Overrides)
            {
                itemDTO = OverrideDTO.GetDTOFromDomainEntity(item);
                itemDTOs.Items.Add(itemDTO);
            }
            return itemDTOs;
        }
        /// <summary>
        /// Converts the Items of the dtos argument, not of this instance, so a caller holding a
        /// collection x writes x.GetDomainEntitiesFromDTOs(x).
        /// </summary>
        public System.Collections.Generic.List<Override> GetDomainEntitiesFromDTOs(OverrideDTOs dtos)
        {
            System.Collections.Generic.List<Override> itemsDomain = new System.Collections.Generic.List<Override>();
            Override itemDomain = null;
            foreach (OverrideDTO item in dtos.Items)
            {
                itemDomain = OverrideDTO.GetDomainEntityFromDTO(item);
                itemsDomain.Add(itemDomain);
            }
            return itemsDomain;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }
        /// <summary>
        /// Uses the same temp-then-copy steps as OverrideDTO.SaveToXML.
        /// </summary>
        public void SaveToXML(string file)
        {
            string text = ToXML();
            string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, text);
            System.IO.File.Copy(tmp, file, true);
            System.IO.File.Delete(tmp);
        }
        public static OverrideDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<OverrideDTOs>(xml);
        }
        public static OverrideDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<OverrideDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
