/*
 * Converts a Torren domain entity and its memorial and party children into plain DTO objects and
 * back. It also turns those DTOs into XML text or files through the shared Serializer. TorrenDTO
 * copies each scalar field one for one, then rebuilds both child lists element by element in
 * source order. TorrenDTOs does the same over a sequence by calling TorrenDTO's static converters
 * for each item. ToXML, SaveToXML, LoadXML and LoadXMLFromFile form the persistence path: saving
 * serializes and writes through a temp file, and loading reads the text and hands it to the same
 * Serializer to deserialize.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Mutable data carrier with public setters throughout; nothing here validates values, so
    /// nulls, zeros and out-of-range numbers pass through the converters unchanged.
    /// </summary>
    public class TorrenDTO
    {
        /// <summary>
        /// Creates both child lists empty so the converters can Add without a null check. A caller
        /// can still replace them through the public setters, including with null, and
        /// GetDomainEntityFromDTO would then throw when it enumerates them.
        /// </summary>
        public TorrenDTO()
        {
            TorrenMemorials = new List<TorrenMemorialDTO>();
            TorrenParties = new List<TorrenPartyDTO>();
        }
        public Int64 Id { get; set; }
        /// <summary>
        /// The Current, From and Orig groups each hold a certificate number and date plus book and
        /// page numbers, and the Current group also has a title number. All are nullable, so a
        /// missing value survives conversion as null rather than 0 or DateTime.MinValue.
        /// </summary>
        public Nullable<Int64> CurrentCertificateNumber { get; set; }
        public Nullable<DateTime> CurrentCertificateDate { get; set; }
        public Nullable<Int64> CurrentBookNumber { get; set; }
        public Nullable<Int64> CurrentPageNumber { get; set; }
        public Nullable<Int64> CurrentTitleNumber { get; set; }
        public Nullable<Int64> FromCertificateNumber { get; set; }
        public Nullable<DateTime> FromCertificateDate { get; set; }
        public Nullable<Int64> FromBookNumber { get; set; }
        public Nullable<Int64> FromPageNumber { get; set; }
        public Nullable<Int64> OrigCertificateNumber { get; set; }
        public Nullable<DateTime> OrigCertificateDate { get; set; }
        public Nullable<Int64> OrigBookNumber { get; set; }
        public Nullable<Int64> OrigPageNumber { get; set; }
        /// <summary>
        /// Status and the location and description fields are free-form strings copied without
        /// trimming or checks; Section, Township and Range are text, not numbers.
        /// </summary>
        public String Status { get; set; }
        public String DocumentClerkFileNumber { get; set; }
        public String Lots { get; set; }
        public String Block { get; set; }
        public String Subdivision { get; set; }
        public String Section { get; set; }
        public String Township { get; set; }
        public String Range { get; set; }
        public String MapPage { get; set; }
        public String LegalDescription { get; set; }
        public String Remarks { get; set; }
        /// <summary>
        /// Create fields are non-nullable while Modify fields are nullable, so CreateByUserId and
        /// CreateDate always carry a value, defaulting to 0 and DateTime.MinValue when never set.
        /// </summary>
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<Int64> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        /// <summary>
        /// Each converter fills freshly created lists rather than merging into existing ones.
        /// </summary>
        public List<TorrenMemorialDTO> TorrenMemorials { get; set; }
        public List<TorrenPartyDTO> TorrenParties { get; set; }
        /// <summary>
        /// Builds a new DTO from the entity. Scalars are copied by assignment, then each memorial
        /// and party is copied into a fresh child DTO and appended in the entity's enumeration
        /// order, so the result holds no reference to the entity's child objects or lists. A null
        /// item, or a null child collection on it, throws NullReferenceException. Example: an
        /// entity with 2 memorials and 0 parties yields TorrenMemorials.Count of 2 and an empty,
        /// non-null TorrenParties.
        /// </summary>
        public static TorrenDTO GetDTOFromDomainEntity(Torren item)
        {
            TorrenDTO Item = new TorrenDTO();
            Item.Id = item.Id;
            Item.CurrentCertificateNumber = item.CurrentCertificateNumber;
            Item.CurrentCertificateDate = item.CurrentCertificateDate;
            Item.CurrentBookNumber = item.CurrentBookNumber;
            Item.CurrentPageNumber = item.CurrentPageNumber;
            Item.CurrentTitleNumber = item.CurrentTitleNumber;
            Item.FromCertificateNumber = item.FromCertificateNumber;
            Item.FromCertificateDate = item.FromCertificateDate;
            Item.FromBookNumber = item.FromBookNumber;
            Item.FromPageNumber = item.FromPageNumber;
            Item.OrigCertificateNumber = item.OrigCertificateNumber;
            Item.OrigCertificateDate = item.OrigCertificateDate;
            Item.OrigBookNumber = item.OrigBookNumber;
            Item.OrigPageNumber = item.OrigPageNumber;
            Item.Status = item.Status;
            Item.DocumentClerkFileNumber = item.DocumentClerkFileNumber;
            Item.Lots = item.Lots;
            Item.Block = item.Block;
            Item.Subdivision = item.Subdivision;
            Item.Section = item.Section;
            Item.Township = item.Township;
            Item.Range = item.Range;
            Item.MapPage = item.MapPage;
            Item.LegalDescription = item.LegalDescription;
            Item.Remarks = item.Remarks;
            Item.CreateByUserId = item.CreateByUserId;
            Item.CreateDate = item.CreateDate;
            Item.ModifyByUserId = item.ModifyByUserId;
            Item.ModifyDate = item.ModifyDate;
            // Copies the same 15 fields as TorrenMemorialDTO.GetDTOFromDomainEntity but inline, so
            // a field added to one mapping has to be added to the other as well.
            TorrenMemorialDTO cTorrenMemorialDTO;
            foreach (TorrenMemorial pTorrenMemorial in item.TorrenMemorials)
            {

                cTorrenMemorialDTO = new TorrenMemorialDTO();
                cTorrenMemorialDTO.Id = pTorrenMemorial.Id;
                // TorrenId is copied from the child as stored, not set from the parent's Id, so
                // whatever value the child holds passes through unchanged.
                cTorrenMemorialDTO.TorrenId = pTorrenMemorial.TorrenId;
                // Sequence is copied, not renumbered; list position follows enumeration order and
                // can differ from Sequence.
                cTorrenMemorialDTO.Sequence = pTorrenMemorial.Sequence;
                cTorrenMemorialDTO.ClerkFileNumber = pTorrenMemorial.ClerkFileNumber;
                cTorrenMemorialDTO.DocTypeCode = pTorrenMemorial.DocTypeCode;
                cTorrenMemorialDTO.InFavorOf = pTorrenMemorial.InFavorOf;
                cTorrenMemorialDTO.Terms = pTorrenMemorial.Terms;
                cTorrenMemorialDTO.InstrumentDate = pTorrenMemorial.InstrumentDate;
                cTorrenMemorialDTO.RegistrationDate = pTorrenMemorial.RegistrationDate;
                cTorrenMemorialDTO.Satisfied = pTorrenMemorial.Satisfied;
                cTorrenMemorialDTO.SatisfiedDate = pTorrenMemorial.SatisfiedDate;
                cTorrenMemorialDTO.CreateByUserId = pTorrenMemorial.CreateByUserId;
                cTorrenMemorialDTO.CreateDate = pTorrenMemorial.CreateDate;
                cTorrenMemorialDTO.ModifyByUserId = pTorrenMemorial.ModifyByUserId;
                cTorrenMemorialDTO.ModifyDate = pTorrenMemorial.ModifyDate;
                Item.TorrenMemorials.Add(cTorrenMemorialDTO);
            }
            // Same inline pattern for parties, matching the 14 fields of
            // TorrenPartyDTO.GetDTOFromDomainEntity.
            TorrenPartyDTO cTorrenPartyDTO;
            foreach (TorrenParty pTorrenParty in item.TorrenParties)
            {

                cTorrenPartyDTO = new TorrenPartyDTO();
                cTorrenPartyDTO.Id = pTorrenParty.Id;
                cTorrenPartyDTO.TorrenId = pTorrenParty.TorrenId;
                cTorrenPartyDTO.Sequence = pTorrenParty.Sequence;
                cTorrenPartyDTO.FullName = pTorrenParty.FullName;
                cTorrenPartyDTO.CreateByUserId = pTorrenParty.CreateByUserId;
                cTorrenPartyDTO.CreateDate = pTorrenParty.CreateDate;
                cTorrenPartyDTO.ModifyByUserId = pTorrenParty.ModifyByUserId;
                cTorrenPartyDTO.ModifyDate = pTorrenParty.ModifyDate;
                cTorrenPartyDTO.Address1 = pTorrenParty.Address1;
                cTorrenPartyDTO.Address2 = pTorrenParty.Address2;
                cTorrenPartyDTO.City = pTorrenParty.City;
                cTorrenPartyDTO.State = pTorrenParty.State;
                cTorrenPartyDTO.County = pTorrenParty.County;
                cTorrenPartyDTO.Zip = pTorrenParty.Zip;
                Item.TorrenParties.Add(cTorrenPartyDTO);
            }
            return Item;
        }

        /// <summary>
        /// Reverse of GetDTOFromDomainEntity, field for field. Children are added by calling Add
        /// directly on Item.TorrenMemorials and Item.TorrenParties, so this relies on a new Torren
        /// already having both collections created. The DTO's own lists must be non-null too, or
        /// the foreach throws NullReferenceException. Id is carried over as is, so an unset DTO
        /// gives an entity with Id 0.
        /// </summary>
        public static Torren GetDomainEntityFromDTO(TorrenDTO item)
        {
            Torren Item = new Torren();
            Item.Id = item.Id;
            Item.CurrentCertificateNumber = item.CurrentCertificateNumber;
            Item.CurrentCertificateDate = item.CurrentCertificateDate;
            Item.CurrentBookNumber = item.CurrentBookNumber;
            Item.CurrentPageNumber = item.CurrentPageNumber;
            Item.CurrentTitleNumber = item.CurrentTitleNumber;
            Item.FromCertificateNumber = item.FromCertificateNumber;
            Item.FromCertificateDate = item.FromCertificateDate;
            Item.FromBookNumber = item.FromBookNumber;
            Item.FromPageNumber = item.FromPageNumber;
            Item.OrigCertificateNumber = item.OrigCertificateNumber;
            Item.OrigCertificateDate = item.OrigCertificateDate;
            Item.OrigBookNumber = item.OrigBookNumber;
            Item.OrigPageNumber = item.OrigPageNumber;
            Item.Status = item.Status;
            Item.DocumentClerkFileNumber = item.DocumentClerkFileNumber;
            Item.Lots = item.Lots;
            Item.Block = item.Block;
            Item.Subdivision = item.Subdivision;
            Item.Section = item.Section;
            Item.Township = item.Township;
            Item.Range = item.Range;
            Item.MapPage = item.MapPage;
            Item.LegalDescription = item.LegalDescription;
            Item.Remarks = item.Remarks;
            Item.CreateByUserId = item.CreateByUserId;
            Item.CreateDate = item.CreateDate;
            Item.ModifyByUserId = item.ModifyByUserId;
            Item.ModifyDate = item.ModifyDate;
            // Inline copy mirroring TorrenMemorialDTO.GetDomainEntityFromDTO; keep the two in step
            // when fields change.
            TorrenMemorial cTorrenMemorial;
            foreach (TorrenMemorialDTO pTorrenMemorial in item.TorrenMemorials)
            {

                cTorrenMemorial = new TorrenMemorial();
                cTorrenMemorial.Id = pTorrenMemorial.Id;
                cTorrenMemorial.TorrenId = pTorrenMemorial.TorrenId;
                cTorrenMemorial.Sequence = pTorrenMemorial.Sequence;
                cTorrenMemorial.ClerkFileNumber = pTorrenMemorial.ClerkFileNumber;
                cTorrenMemorial.DocTypeCode = pTorrenMemorial.DocTypeCode;
                cTorrenMemorial.InFavorOf = pTorrenMemorial.InFavorOf;
                cTorrenMemorial.Terms = pTorrenMemorial.Terms;
                cTorrenMemorial.InstrumentDate = pTorrenMemorial.InstrumentDate;
                cTorrenMemorial.RegistrationDate = pTorrenMemorial.RegistrationDate;
                cTorrenMemorial.Satisfied = pTorrenMemorial.Satisfied;
                cTorrenMemorial.SatisfiedDate = pTorrenMemorial.SatisfiedDate;
                cTorrenMemorial.CreateByUserId = pTorrenMemorial.CreateByUserId;
                cTorrenMemorial.CreateDate = pTorrenMemorial.CreateDate;
                cTorrenMemorial.ModifyByUserId = pTorrenMemorial.ModifyByUserId;
                cTorrenMemorial.ModifyDate = pTorrenMemorial.ModifyDate;
                Item.TorrenMemorials.Add(cTorrenMemorial);
            }
            // Inline copy mirroring TorrenPartyDTO.GetDomainEntityFromDTO; keep the two in step
            // when fields change.
            TorrenParty cTorrenParty;
            foreach (TorrenPartyDTO pTorrenParty in item.TorrenParties)
            {

                cTorrenParty = new TorrenParty();
                cTorrenParty.Id = pTorrenParty.Id;
                cTorrenParty.TorrenId = pTorrenParty.TorrenId;
                cTorrenParty.Sequence = pTorrenParty.Sequence;
                cTorrenParty.FullName = pTorrenParty.FullName;
                cTorrenParty.CreateByUserId = pTorrenParty.CreateByUserId;
                cTorrenParty.CreateDate = pTorrenParty.CreateDate;
                cTorrenParty.ModifyByUserId = pTorrenParty.ModifyByUserId;
                cTorrenParty.ModifyDate = pTorrenParty.ModifyDate;
                cTorrenParty.Address1 = pTorrenParty.Address1;
                cTorrenParty.Address2 = pTorrenParty.Address2;
                cTorrenParty.City = pTorrenParty.City;
                cTorrenParty.State = pTorrenParty.State;
                cTorrenParty.County = pTorrenParty.County;
                cTorrenParty.Zip = pTorrenParty.Zip;
                Item.TorrenParties.Add(cTorrenParty);
            }
            return Item;
        }

        /// <summary>
        /// Passes the runtime type from GetType(), not typeof(TorrenDTO), so a derived instance
        /// reaches the Serializer under its own type. SaveToXML writes this text, and LoadXML takes
        /// the same kind of text back.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a randomly named file in the temp directory first, then moves it to the
        /// target. An existing target file is deleted first, because File.Move throws IOException on
        /// an existing destination. The temp file is then left behind only if the write or the move
        /// fails.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serializing before touching the disk means a serialization exception leaves both the
            // temp directory and the target file untouched.
            string output = this.ToXML();
            // GetRandomFileName only produces a name and creates no file; WriteAllText below
            // creates it. The temp directory can sit on a different volume than the target, in
            // which case File.Move copies and then deletes instead of renaming.
            string tmpfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpfile, output);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmpfile, file);
            System.IO.File.Delete(tmpfile);
        }

        /// <summary>
        /// Takes XML text, not a path; LoadXMLFromFile is the variant that reads a file first.
        /// </summary>
        public static TorrenDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TorrenDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file into memory with ReadAllText, which throws FileNotFoundException
        /// for a missing file, then deserializes the text exactly as LoadXML does.
        /// </summary>
        public static TorrenDTO LoadXMLFromFile(string file)
        {
            string content = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<TorrenDTO>(content);
        }

    }


    /// <summary>
    /// Wraps a list of TorrenDTO in one root object, so a whole set can be converted, serialized
    /// and saved as a unit.
    /// </summary>
    public class TorrenDTOs
    {
        public TorrenDTOs()
        {
            Items = new List<TorrenDTO>();
        }
        public List<TorrenDTO> Items { get; set; }
        /// <summary>
        /// Converts each entity with TorrenDTO.GetDTOFromDomainEntity and appends it in enumeration
        /// order, enumerating the sequence once. An empty sequence gives an empty Items list, and a
        /// null sequence throws NullReferenceException.
        /// </summary>
        public static TorrenDTOs GetDTOsFromDomainEntities(IEnumerable<Torren> Torrens)
        {
            TorrenDTOs ItemDTOs = new TorrenDTOs();
            TorrenDTO ItemDTO = null;
            foreach (Torren item in Torrens)
            {
                ItemDTO = TorrenDTO.GetDTOFromDomainEntity(item);
                ItemDTOs.Items.Add(ItemDTO);
            }
            return ItemDTOs;
        }

        /// <summary>
        /// Instance method that reads only the dtos argument, never this instance's Items, so
        /// a.GetDomainEntitiesFromDTOs(b) converts b. Each element goes through
        /// TorrenDTO.GetDomainEntityFromDTO, so its child lists are converted too; a null element
        /// throws.
        /// </summary>
        public List<Torren> GetDomainEntitiesFromDTOs(TorrenDTOs dtos)
        {
            List<Torren> ItemEntities = new List<Torren>();
            Torren ItemTorren = null;
            foreach (TorrenDTO item in dtos.Items)
            {
                ItemTorren = TorrenDTO.GetDomainEntityFromDTO(item);
                ItemEntities.Add(ItemTorren);
            }
            return ItemEntities;
        }

        /// <summary>
        /// Same runtime-type serialization as TorrenDTO.ToXML, applied to the wrapper object as a
        /// whole.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same write-then-move as TorrenDTO.SaveToXML. An existing target file is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // As in TorrenDTO.SaveToXML, serialization runs before any file is created, and the
            // temp name comes from GetRandomFileName.
            string output = this.ToXML();
            string tmpfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpfile, output);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmpfile, file);
            System.IO.File.Delete(tmpfile);
        }

        public static TorrenDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TorrenDTOs>(xml);
        }

        /// <summary>
        /// Deserializes the file as a TorrenDTOs wrapper, so it expects what SaveToXML on this
        /// class writes, not the text of a single TorrenDTO.
        /// </summary>
        public static TorrenDTOs LoadXMLFromFile(string file)
        {
            string content = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<TorrenDTOs>(content);
        }

    }
}
