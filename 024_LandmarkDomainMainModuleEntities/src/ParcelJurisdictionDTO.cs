/*
 * Maps ParcelJurisdiction entities to DTOs and back, and saves or loads those DTOs as XML. Each
 * entity carries a parcel id, old and new jurisdiction, an optional effective date and audit
 * fields. The single DTO copies these nine properties one for one. The list type wraps a List and
 * calls the single-item mappers for each element in order. ToXML, LoadXML and LoadXMLFromFile all
 * go through the shared Serializer, while SaveToXML writes a temp file and then moves it onto the
 * target.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class ParcelJurisdictionDTO
    {
        public ParcelJurisdictionDTO()
        {
        }
        public long Id { get; set; }
        public string ParcelID { get; set; }
        public string OldJurisdiction { get; set; }
        public string NewJurisdiction { get; set; }
        /// <summary>
        /// Nullable and copied as is; nothing here compares it with CreateDate or requires it to be
        /// set.
        /// </summary>
        public Nullable<System.DateTime> EffectiveDate { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        /// <summary>
        /// A null item throws NullReferenceException. ParcelID and both jurisdiction strings are
        /// copied as references, and null strings stay null.
        /// </summary>
        public static ParcelJurisdictionDTO GetDTOFromDomainEntity(ParcelJurisdiction item)
        {
            ParcelJurisdictionDTO itemDTO = new ParcelJurisdictionDTO();
            itemDTO.Id = item.Id;
            itemDTO.ParcelID = item.ParcelID;
            itemDTO.OldJurisdiction = item.OldJurisdiction;
            itemDTO.NewJurisdiction = item.NewJurisdiction;
            itemDTO.EffectiveDate = item.EffectiveDate;
            itemDTO.CreateByUserId = item.CreateByUserId;
            itemDTO.CreateDate = item.CreateDate;
            itemDTO.ModifyByUserId = item.ModifyByUserId;
            itemDTO.ModifyDate = item.ModifyDate;
            return itemDTO;
        }
        /// <summary>
        /// Reverses GetDTOFromDomainEntity over the same nine properties. Keep both mappers in step
        /// when a property is added.
        /// </summary>
        public static ParcelJurisdiction GetDomainEntityFromDTO(ParcelJurisdictionDTO item)
        {
            ParcelJurisdiction itemDomain = new ParcelJurisdiction();
            itemDomain.Id = item.Id;
            itemDomain.ParcelID = item.ParcelID;
            itemDomain.OldJurisdiction = item.OldJurisdiction;
            itemDomain.NewJurisdiction = item.NewJurisdiction;
            itemDomain.EffectiveDate = item.EffectiveDate;
            itemDomain.CreateByUserId = item.CreateByUserId;
            itemDomain.CreateDate = item.CreateDate;
            itemDomain.ModifyByUserId = item.ModifyByUserId;
            itemDomain.ModifyDate = item.ModifyDate;
            return itemDomain;
        }
        public string ToXML()
        {
            // Serializes with the runtime type from GetType, so a subclass instance keeps its own
            // type in the output.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            string text = ToXML();
            // The temp file sits in the system temp folder under a random name, so the full text
            // is written before the target is touched.
            string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, text);
            // Move fails with IOException when the file already exists, so the old file is deleted
            // first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // Between the Delete above and this Move, the target path briefly has no file.
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }
        public static ParcelJurisdictionDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ParcelJurisdictionDTO>(xml);
        }
        public static ParcelJurisdictionDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file, then deserializes it the same way LoadXML does.
            return Serializer.DeserializeResponse<ParcelJurisdictionDTO>(System.IO.File.ReadAllText(file));
        }
    }
    public class ParcelJurisdictionDTOs
    {
        public ParcelJurisdictionDTOs()
        {
            // Items starts as an empty list, so adding to it needs no null check until a caller
            // assigns the setter.
            this.Items = new System.Collections.Generic.List<ParcelJurisdictionDTO>();
        }


        public System.Collections.Generic.List<ParcelJurisdictionDTO> Items { get; set; }
        /// <summary>
        /// Produces one DTO per entity, in enumeration order. An empty input gives an empty Items
        /// list; a null input throws when enumerated.
        /// </summary>
        public static ParcelJurisdictionDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<ParcelJurisdiction> ParcelJurisdictions)
        {
            ParcelJurisdictionDTOs itemDTOs = new ParcelJurisdictionDTOs();
            ParcelJurisdictionDTO itemDTO = null;
            foreach (ParcelJurisdiction item in ParcelJurisdictions)
            {
                itemDTO = ParcelJurisdictionDTO.GetDTOFromDomainEntity(item);
                itemDTOs.Items.Add(itemDTO);
            }
            return itemDTOs;
        }
        /// <summary>
        /// Reads only dtos.Items and ignores this instance's Items; a null dtos or null Items
        /// throws.
        /// </summary>
        public System.Collections.Generic.List<ParcelJurisdiction> GetDomainEntitiesFromDTOs(ParcelJurisdictionDTOs dtos)
        {
            System.Collections.Generic.List<ParcelJurisdiction> itemsDomain = new System.Collections.Generic.List<ParcelJurisdiction>();
            ParcelJurisdiction itemDomain = null;
            foreach (ParcelJurisdictionDTO item in dtos.Items)
            {
                itemDomain = ParcelJurisdictionDTO.GetDomainEntityFromDTO(item);
                itemsDomain.Add(itemDomain);
            }
            return itemsDomain;
        }
        public string ToXML()
        {
            // Same runtime-type serialization as the single DTO, with the wrapped Items list as
            // its content.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        /// <summary>
        /// Same temp-then-move steps as the single DTO. An existing target is deleted first, as
        /// the move throws.
        /// </summary>
        public void SaveToXML(string file)
        {
            string text = ToXML();
            string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, text);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }
        public static ParcelJurisdictionDTOs LoadXML(string xml)
        {
            // Parses text shaped like ToXML output back into a collection; the handling of bad
            // input is left to the Serializer.
            return Serializer.DeserializeResponse<ParcelJurisdictionDTOs>(xml);
        }
        public static ParcelJurisdictionDTOs LoadXMLFromFile(string file)
        {
            // Loads the whole file as text and hands it to the same deserializer as LoadXML.
            return Serializer.DeserializeResponse<ParcelJurisdictionDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
