/*
 * Maps a single TorrenMemorial entity to and from a flat TorrenMemorialDTO, and stores either DTO
 * shape as XML text or files through the shared Serializer. The static converters build a new
 * object with an object initializer, copying every property by assignment with no checks.
 * TorrenMemorialDTOs applies them element by element over a list wrapper. Saving serializes first,
 * writes a temp file and moves it onto the target; loading reads the text and deserializes it into
 * the requested type.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Child record of TorrenDTO. TorrenDTO's converters copy the same 15 properties inline, so a
    /// new property needs adding there too.
    /// </summary>
    public class TorrenMemorialDTO
    {
        public TorrenMemorialDTO()
        {

        }
        public Int64 Id { get; set; }
        /// <summary>
        /// TorrenId and Sequence are nullable, so a memorial without either value survives
        /// conversion as null rather than 0.
        /// </summary>
        public Nullable<Int64> TorrenId { get; set; }
        public Nullable<int> Sequence { get; set; }
        public String ClerkFileNumber { get; set; }
        public String DocTypeCode { get; set; }
        public String InFavorOf { get; set; }
        public String Terms { get; set; }
        public Nullable<DateTime> InstrumentDate { get; set; }
        public Nullable<DateTime> RegistrationDate { get; set; }
        /// <summary>
        /// Satisfied is a nullable bool, so null, false and true are three distinct states, each
        /// copied as is. SatisfiedDate is copied independently and never checked against it.
        /// </summary>
        public Nullable<bool> Satisfied { get; set; }
        public Nullable<DateTime> SatisfiedDate { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<Int64> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }

        /// <summary>
        /// Returns a new DTO whose properties are assigned from item. Every value is either a value
        /// type or an immutable string, so later changes to the entity don't reach the DTO. A null
        /// item throws NullReferenceException.
        /// </summary>
        public static TorrenMemorialDTO GetDTOFromDomainEntity(TorrenMemorial item)
        {
            return new TorrenMemorialDTO
            {
                Id = item.Id,
                TorrenId = item.TorrenId,
                Sequence = item.Sequence,
                ClerkFileNumber = item.ClerkFileNumber,
                DocTypeCode = item.DocTypeCode,
                InFavorOf = item.InFavorOf,
                Terms = item.Terms,
                InstrumentDate = item.InstrumentDate,
                RegistrationDate = item.RegistrationDate,
                Satisfied = item.Satisfied,
                SatisfiedDate = item.SatisfiedDate,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
       
            };
        }

        /// <summary>
        /// Exact reverse of GetDTOFromDomainEntity. Id is carried over unchanged, so an unset DTO
        /// gives an entity with Id 0.
        /// </summary>
        public static TorrenMemorial GetDomainEntityFromDTO(TorrenMemorialDTO item)
        {
            return new TorrenMemorial
            {
                Id = item.Id,
                TorrenId = item.TorrenId,
                Sequence = item.Sequence,
                ClerkFileNumber = item.ClerkFileNumber,
                DocTypeCode = item.DocTypeCode,
                InFavorOf = item.InFavorOf,
                Terms = item.Terms,
                InstrumentDate = item.InstrumentDate,
                RegistrationDate = item.RegistrationDate,
                Satisfied = item.Satisfied,
                SatisfiedDate = item.SatisfiedDate,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
       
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
        /// Writes to a temp file first, then moves it into place. File.Move throws if the target
        /// already exists, so an earlier file is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serialization runs before any file is created, so a failure there writes nothing.
            string output = this.ToXML();
            string tmpfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpfile, output);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmpfile, file);
            System.IO.File.Delete(tmpfile);
        }

        public static TorrenMemorialDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TorrenMemorialDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file with ReadAllText and deserializes it like LoadXML; a missing file
        /// throws FileNotFoundException.
        /// </summary>
        public static TorrenMemorialDTO LoadXMLFromFile(string file)
        {
            string content = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<TorrenMemorialDTO>(content);
        }

    }


    public class TorrenMemorialDTOs
    {
        public TorrenMemorialDTOs()
        {
            Items = new List<TorrenMemorialDTO>();
        }
        public List<TorrenMemorialDTO> Items { get; set; }
        /// <summary>
        /// Converts each entity in enumeration order. An empty sequence yields an empty Items list,
        /// and a null one throws NullReferenceException.
        /// </summary>
        public static TorrenMemorialDTOs GetDTOsFromDomainEntities(IEnumerable<TorrenMemorial> TorrenMemorials)
        {
            TorrenMemorialDTOs ItemDTOs = new TorrenMemorialDTOs();
            TorrenMemorialDTO ItemDTO = null;
            foreach (TorrenMemorial item in TorrenMemorials)
            {
                ItemDTO = TorrenMemorialDTO.GetDTOFromDomainEntity(item);
                ItemDTOs.Items.Add(ItemDTO);
            }
            return ItemDTOs;
        }

        /// <summary>
        /// Reads only the dtos argument and ignores this instance's Items; output order matches
        /// dtos.Items, and a null element throws.
        /// </summary>
        public List<TorrenMemorial> GetDomainEntitiesFromDTOs(TorrenMemorialDTOs dtos)
        {
            List<TorrenMemorial> ItemEntities = new List<TorrenMemorial>();
            TorrenMemorial ItemTorrenMemorial = null;
            foreach (TorrenMemorialDTO item in dtos.Items)
            {
                ItemTorrenMemorial = TorrenMemorialDTO.GetDomainEntityFromDTO(item);
                ItemEntities.Add(ItemTorrenMemorial);
            }
            return ItemEntities;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same write-then-move as TorrenMemorialDTO.SaveToXML. An existing target is deleted
        /// first.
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

        public static TorrenMemorialDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TorrenMemorialDTOs>(xml);
        }

        /// <summary>
        /// Expects the text of a TorrenMemorialDTOs wrapper, as SaveToXML on this class writes, not
        /// a single TorrenMemorialDTO.
        /// </summary>
        public static TorrenMemorialDTOs LoadXMLFromFile(string file)
        {
            string content = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<TorrenMemorialDTOs>(content);
        }

    }
}
