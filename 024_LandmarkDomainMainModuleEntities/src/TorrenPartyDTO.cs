/*
 * Converts a TorrenParty entity, a named party with address and audit fields, to and from a flat
 * TorrenPartyDTO. It stores either the single DTO or the TorrenPartyDTOs list wrapper as XML
 * through the shared Serializer. Each converter creates a new object and assigns every property
 * straight across. The wrapper's bulk methods call the single-item converters for each element, in
 * order. Saving serializes first, writes to a temp file and moves it onto the target path; loading
 * reads the text and deserializes it.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Child record of TorrenDTO. TorrenDTO's converters copy the same 14 properties inline, so a
    /// new property must be added there too.
    /// </summary>
    public class TorrenPartyDTO
    {
        public TorrenPartyDTO()
        {

        }
        public Int64 Id { get; set; }
        /// <summary>
        /// TorrenId and Sequence are nullable and copied as is, so null stays null; no converter
        /// renumbers Sequence.
        /// </summary>
        public Nullable<Int64> TorrenId { get; set; }
        public Nullable<int> Sequence { get; set; }
        public String FullName { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<Int64> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        /// <summary>
        /// Address fields are free text with no format checks. Zip is a string, so leading zeros
        /// are kept.
        /// </summary>
        public String Address1 { get; set; }
        public String Address2 { get; set; }
        public String City { get; set; }
        public String State { get; set; }
        public String County { get; set; }
        public String Zip { get; set; }

        /// <summary>
        /// Builds a new DTO by property assignment. Every value is a value type or an immutable
        /// string, so the DTO is independent of item afterwards. A null item throws
        /// NullReferenceException.
        /// </summary>
        public static TorrenPartyDTO GetDTOFromDomainEntity(TorrenParty item)
        {
            return new TorrenPartyDTO
            {
                Id = item.Id,
                TorrenId = item.TorrenId,
                Sequence = item.Sequence,
                FullName = item.FullName,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                Address1 = item.Address1,
                Address2 = item.Address2,
                City = item.City,
                State = item.State,
                County = item.County,
                Zip = item.Zip
       
            };
        }

        /// <summary>
        /// Reverse mapping over the same 14 properties. Nothing is validated, so an empty FullName
        /// or an Id of 0 passes through.
        /// </summary>
        public static TorrenParty GetDomainEntityFromDTO(TorrenPartyDTO item)
        {
            return new TorrenParty
            {
                Id = item.Id,
                TorrenId = item.TorrenId,
                Sequence = item.Sequence,
                FullName = item.FullName,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                Address1 = item.Address1,
                Address2 = item.Address2,
                City = item.City,
                State = item.State,
                County = item.County,
                Zip = item.Zip
       
            };
        }

        /// <summary>
        /// Serializes under the runtime type from GetType(), so a derived instance keeps its own
        /// type.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then moves it to the target. File.Move throws IOException if the
        /// target already exists, so an existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serialization happens before any file work, so a failure there leaves the target
            // untouched.
            string output = this.ToXML();
            string tmpfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpfile, output);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmpfile, file);
            System.IO.File.Delete(tmpfile);
        }

        public static TorrenPartyDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TorrenPartyDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file and deserializes it like LoadXML; a missing file throws
        /// FileNotFoundException.
        /// </summary>
        public static TorrenPartyDTO LoadXMLFromFile(string file)
        {
            string content = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<TorrenPartyDTO>(content);
        }

    }


    public class TorrenPartyDTOs
    {
        public TorrenPartyDTOs()
        {
            Items = new List<TorrenPartyDTO>();
        }
        public List<TorrenPartyDTO> Items { get; set; }
        /// <summary>
        /// Converts in enumeration order. An empty sequence gives empty Items, and a null one
        /// throws NullReferenceException.
        /// </summary>
        public static TorrenPartyDTOs GetDTOsFromDomainEntities(IEnumerable<TorrenParty> TorrenPartys)
        {
            TorrenPartyDTOs ItemDTOs = new TorrenPartyDTOs();
            TorrenPartyDTO ItemDTO = null;
            foreach (TorrenParty item in TorrenPartys)
            {
                ItemDTO = TorrenPartyDTO.GetDTOFromDomainEntity(item);
                ItemDTOs.Items.Add(ItemDTO);
            }
            return ItemDTOs;
        }

        /// <summary>
        /// Reads only the dtos argument, not this instance's Items. A null dtos or a null element
        /// throws.
        /// </summary>
        public List<TorrenParty> GetDomainEntitiesFromDTOs(TorrenPartyDTOs dtos)
        {
            List<TorrenParty> ItemEntities = new List<TorrenParty>();
            TorrenParty ItemTorrenParty = null;
            foreach (TorrenPartyDTO item in dtos.Items)
            {
                ItemTorrenParty = TorrenPartyDTO.GetDomainEntityFromDTO(item);
                ItemEntities.Add(ItemTorrenParty);
            }
            return ItemEntities;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same write-then-move as TorrenPartyDTO.SaveToXML. An existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string output = this.ToXML();
            string tmpfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpfile, output);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmpfile, file);
            System.IO.File.Delete(tmpfile);
        }

        public static TorrenPartyDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TorrenPartyDTOs>(xml);
        }

        /// <summary>
        /// Expects the text of a TorrenPartyDTOs wrapper, as this class's SaveToXML writes, not a
        /// single TorrenPartyDTO.
        /// </summary>
        public static TorrenPartyDTOs LoadXMLFromFile(string file)
        {
            string content = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<TorrenPartyDTOs>(content);
        }

    }
}
