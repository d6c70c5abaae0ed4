/*
 * Carries DocumentLegal data as plain objects and as XML. DocumentLegalDTO mirrors each entity
 * property as an auto-property, and its two static methods copy every value one to one, entity to
 * DTO and DTO to entity. DocumentLegalDTOs wraps a List of DTOs and converts whole sequences by
 * calling those single-item methods in a loop, keeping input order. Both classes turn themselves
 * into XML text through Serializer.SerializeResponse and back through DeserializeResponse, and
 * SaveToXML and LoadXMLFromFile add a file round trip on top. A property left out of either
 * initializer is silently dropped in that direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.ComponentModel;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Has no behaviour beyond copying and XML; all properties have public getters and setters,
    /// which the object initializers below need.
    /// </summary>
    public class DocumentLegalDTO
    {

        #region Constructors

        /// <summary>
        /// Leaves every property at its default, so Id and CreateByUserId read 0 and CreateDate
        /// reads DateTime.MinValue until assigned; everything else starts null.
        /// </summary>
        public DocumentLegalDTO()
        { }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Names and types here match DocumentLegal member for member, including
        /// DocumentLegalLookupID with a capital ID and SUBID in capitals; the initializers compile
        /// only while that match holds.
        /// </summary>
        public long Id { get; set; }
        public Nullable<long> DocumentId { get; set; }
        public string Legal { get; set; }
        public string CaseNumber { get; set; }
        public string ParcelId { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public string DocLegal { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public string Section { get; set; }
        public string Township { get; set; }
        public string Range { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string StreetSuffix { get; set; }
        public string StreetDirection { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string PlatBook { get; set; }
        public string PlatPage { get; set; }
        public string FolioNumber { get; set; }
        public string FolioType { get; set; }
        public string Lot { get; set; }
        public string Block { get; set; }
        public string Unit { get; set; }
        public string Building { get; set; }
        public string Subdivision { get; set; }
        public string Period { get; set; }
        public string Week { get; set; }
        public string Apt { get; set; }
        public string Tract { get; set; }
        public string Phase { get; set; }
        public string LandLot { get; set; }
        public string District { get; set; }
        public string PropertySection { get; set; }
        public string Condo { get; set; }
        public string SUBID { get; set; }
        /// <summary>
        /// The sixteen flags stay nullable here too, so a null on the entity arrives as null, not
        /// false.
        /// </summary>
        public Nullable<bool> NENE { get; set; }
        public Nullable<bool> NWNE { get; set; }
        public Nullable<bool> SENE { get; set; }
        public Nullable<bool> SWNE { get; set; }
        public Nullable<bool> NENW { get; set; }
        public Nullable<bool> NWNW { get; set; }
        public Nullable<bool> SENW { get; set; }
        public Nullable<bool> SWNW { get; set; }
        public Nullable<bool> NESE { get; set; }
        public Nullable<bool> NWSE { get; set; }
        public Nullable<bool> SESE { get; set; }
        public Nullable<bool> SWSE { get; set; }
        public Nullable<bool> NESW { get; set; }
        public Nullable<bool> NWSW { get; set; }
        public Nullable<bool> SESW { get; set; }
        public Nullable<bool> SWSW { get; set; }
        public Nullable<int> Sequence { get; set; }
        public string OwnerName { get; set; }
        public string Jurisdiction { get; set; }
        public string LevyCode { get; set; }
        public string ShortPlatNumber { get; set; }
        public string RightOfWay { get; set; }
        public string Easement { get; set; }
        public string LegalTitle { get; set; }
        public Nullable<bool> RegisteredLand { get; set; }
        public string OwnerAddress1 { get; set; }
        public string OwnerAddress2 { get; set; }
        public string OwnerStreetNumber { get; set; }
        public string OwnerStreetName { get; set; }
        public string OwnerStreetSuffix { get; set; }
        public string OwnerStreetDirection { get; set; }
        public string OwnerCity { get; set; }
        public string OwnerState { get; set; }
        public string OwnerZip { get; set; }
        public string TextField1 { get; set; }
        public string TextField2 { get; set; }
        public string TextField3 { get; set; }
        public string TextField4 { get; set; }
        public string TextField5 { get; set; }
        public Nullable<long> DocumentLegalLookupID { get; set; }
        public Nullable<int> GroupNumber { get; set; }
        public Nullable<long> TemplateId { get; set; }
        public string PropertyType { get; set; }
        public string TextField6 { get; set; }
        public string TextField7 { get; set; }
        public string TextField8 { get; set; }
        public string TextField9 { get; set; }
        public string TextField10 { get; set; }
        public string TextField11 { get; set; }
        public string TextField12 { get; set; }
        public string TextField13 { get; set; }
        public string TextField14 { get; set; }
        public string TextField15 { get; set; }
        public string TextField16 { get; set; }
        public string TextField17 { get; set; }
        public string TextField18 { get; set; }
        public string TextField19 { get; set; }
        public string TextField20 { get; set; }
        public string TextField21 { get; set; }
        public string TextField22 { get; set; }
        public string TextField23 { get; set; }
        public string TextField24 { get; set; }
        public string TextField25 { get; set; }
        public Nullable<bool> Confidential { get; set; }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Builds a new DTO and copies each DocumentLegal property into the same-named DTO
        /// property. The copy is independent of the entity: strings are immutable and the nullable
        /// values are structs, so changing either object afterwards does not show in the other.
        /// Only properties declared on DocumentLegal are read; nothing inherited from BaseEntity is
        /// copied. A null item throws NullReferenceException at item.Id, before any DTO is
        /// returned.
        /// </summary>
        public static DocumentLegalDTO GetDTOFromDomainEntity( DocumentLegal item )
        {
			// Assignments follow the entity's declaration order, with TextField6 to TextField25
			// after PropertyType, and the reverse method uses the same order line for line.
			return new DocumentLegalDTO()
			{
				Id = item.Id,
				DocumentId = item.DocumentId,
				Legal = item.Legal,
				CaseNumber = item.CaseNumber,
				ParcelId = item.ParcelId,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				DocLegal = item.DocLegal,
				Description = item.Description,
				Comment = item.Comment,
				Section = item.Section,
				Township = item.Township,
				Range = item.Range,
				AddressLine1 = item.AddressLine1,
				AddressLine2 = item.AddressLine2,
				StreetNumber = item.StreetNumber,
				StreetName = item.StreetName,
				StreetSuffix = item.StreetSuffix,
				StreetDirection = item.StreetDirection,
				City = item.City,
				State = item.State,
				Zip = item.Zip,
				PlatBook = item.PlatBook,
				PlatPage = item.PlatPage,
				FolioNumber = item.FolioNumber,
				FolioType = item.FolioType,
				Lot = item.Lot,
				Block = item.Block,
				Unit = item.Unit,
				Building = item.Building,
				Subdivision = item.Subdivision,
				Period = item.Period,
				Week = item.Week,
				Apt = item.Apt,
				Tract = item.Tract,
				Phase = item.Phase,
				LandLot = item.LandLot,
				District = item.District,
				PropertySection = item.PropertySection,
				Condo = item.Condo,
				SUBID = item.SUBID,
				NENE = item.NENE,
				NWNE = item.NWNE,
				SENE = item.SENE,
				SWNE = item.SWNE,
				NENW = item.NENW,
				NWNW = item.NWNW,
				SENW = item.SENW,
				SWNW = item.SWNW,
				NESE = item.NESE,
				NWSE = item.NWSE,
				SESE = item.SESE,
				SWSE = item.SWSE,
				NESW = item.NESW,
				NWSW = item.NWSW,
				SESW = item.SESW,
				SWSW = item.SWSW,
				Sequence = item.Sequence,
				OwnerName = item.OwnerName,
				Jurisdiction = item.Jurisdiction,
				LevyCode = item.LevyCode,
				ShortPlatNumber = item.ShortPlatNumber,
				RightOfWay = item.RightOfWay,
				Easement = item.Easement,
				LegalTitle = item.LegalTitle,
				RegisteredLand = item.RegisteredLand,
				OwnerAddress1 = item.OwnerAddress1,
				OwnerAddress2 = item.OwnerAddress2,
				OwnerStreetNumber = item.OwnerStreetNumber,
				OwnerStreetName = item.OwnerStreetName,
				OwnerStreetSuffix = item.OwnerStreetSuffix,
				OwnerStreetDirection = item.OwnerStreetDirection,
				OwnerCity = item.OwnerCity,
				OwnerState = item.OwnerState,
				OwnerZip = item.OwnerZip,
				TextField1 = item.TextField1,
				TextField2 = item.TextField2,
				TextField3 = item.TextField3,
				TextField4 = item.TextField4,
				TextField5 = item.TextField5,
				DocumentLegalLookupID = item.DocumentLegalLookupID,
				GroupNumber = item.GroupNumber,
				TemplateId = item.TemplateId,
				PropertyType = item.PropertyType,
				TextField6 = item.TextField6,
				TextField7 = item.TextField7,
				TextField8 = item.TextField8,
				TextField9 = item.TextField9,
				TextField10 = item.TextField10,
				TextField11 = item.TextField11,
				TextField12 = item.TextField12,
				TextField13 = item.TextField13,
				TextField14 = item.TextField14,
				TextField15 = item.TextField15,
				TextField16 = item.TextField16,
				TextField17 = item.TextField17,
				TextField18 = item.TextField18,
				TextField19 = item.TextField19,
				TextField20 = item.TextField20,
				TextField21 = item.TextField21,
				TextField22 = item.TextField22,
				TextField23 = item.TextField23,
				TextField24 = item.TextField24,
				TextField25 = item.TextField25,
				Confidential = item.Confidential
			};
	    }
	    
	    /// <summary>
	    /// Reverse of GetDTOFromDomainEntity over the same property list, so a round trip entity to
	    /// DTO to entity gives equal values in every declared property. The result is a fresh
	    /// DocumentLegal from its empty constructor. No value is checked, so an Id of 0 or a
	    /// CreateDate of DateTime.MinValue passes straight through. A null DTO throws
	    /// NullReferenceException at item.Id.
	    /// </summary>
	    public static DocumentLegal GetDomainEntityFromDTO( DocumentLegalDTO item )
        {
			return new DocumentLegal()
			{
				Id = item.Id,
				DocumentId = item.DocumentId,
				Legal = item.Legal,
				CaseNumber = item.CaseNumber,
				ParcelId = item.ParcelId,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				DocLegal = item.DocLegal,
				Description = item.Description,
				Comment = item.Comment,
				Section = item.Section,
				Township = item.Township,
				Range = item.Range,
				AddressLine1 = item.AddressLine1,
				AddressLine2 = item.AddressLine2,
				StreetNumber = item.StreetNumber,
				StreetName = item.StreetName,
				StreetSuffix = item.StreetSuffix,
				StreetDirection = item.StreetDirection,
				City = item.City,
				State = item.State,
				Zip = item.Zip,
				PlatBook = item.PlatBook,
				PlatPage = item.PlatPage,
				FolioNumber = item.FolioNumber,
				FolioType = item.FolioType,
				Lot = item.Lot,
				Block = item.Block,
				Unit = item.Unit,
				Building = item.Building,
				Subdivision = item.Subdivision,
				Period = item.Period,
				Week = item.Week,
				Apt = item.Apt,
				Tract = item.Tract,
				Phase = item.Phase,
				LandLot = item.LandLot,
				District = item.District,
				PropertySection = item.PropertySection,
				Condo = item.Condo,
				SUBID = item.SUBID,
				NENE = item.NENE,
				NWNE = item.NWNE,
				SENE = item.SENE,
				SWNE = item.SWNE,
				NENW = item.NENW,
				NWNW = item.NWNW,
				SENW = item.SENW,
				SWNW = item.SWNW,
				NESE = item.NESE,
				NWSE = item.NWSE,
				SESE = item.SESE,
				SWSE = item.SWSE,
				NESW = item.NESW,
				NWSW = item.NWSW,
				SESW = item.SESW,
				SWSW = item.SWSW,
				Sequence = item.Sequence,
				OwnerName = item.OwnerName,
				Jurisdiction = item.Jurisdiction,
				LevyCode = item.LevyCode,
				ShortPlatNumber = item.ShortPlatNumber,
				RightOfWay = item.RightOfWay,
				Easement = item.Easement,
				LegalTitle = item.LegalTitle,
				RegisteredLand = item.RegisteredLand,
				OwnerAddress1 = item.OwnerAddress1,
				OwnerAddress2 = item.OwnerAddress2,
				OwnerStreetNumber = item.OwnerStreetNumber,
				OwnerStreetName = item.OwnerStreetName,
				OwnerStreetSuffix = item.OwnerStreetSuffix,
				OwnerStreetDirection = item.OwnerStreetDirection,
				OwnerCity = item.OwnerCity,
				OwnerState = item.OwnerState,
				OwnerZip = item.OwnerZip,
				TextField1 = item.TextField1,
				TextField2 = item.TextField2,
				TextField3 = item.TextField3,
				TextField4 = item.TextField4,
				TextField5 = item.TextField5,
				DocumentLegalLookupID = item.DocumentLegalLookupID,
				GroupNumber = item.GroupNumber,
				TemplateId = item.TemplateId,
				PropertyType = item.PropertyType,
				TextField6 = item.TextField6,
				TextField7 = item.TextField7,
				TextField8 = item.TextField8,
				TextField9 = item.TextField9,
				TextField10 = item.TextField10,
				TextField11 = item.TextField11,
				TextField12 = item.TextField12,
				TextField13 = item.TextField13,
				TextField14 = item.TextField14,
				TextField15 = item.TextField15,
				TextField16 = item.TextField16,
				TextField17 = item.TextField17,
				TextField18 = item.TextField18,
				TextField19 = item.TextField19,
				TextField20 = item.TextField20,
				TextField21 = item.TextField21,
				TextField22 = item.TextField22,
				TextField23 = item.TextField23,
				TextField24 = item.TextField24,
				TextField25 = item.TextField25,
				Confidential = item.Confidential
			};
        }

        #endregion Public Methods
        /// <summary>
        /// Passes this.GetType(), the runtime type, to the Serializer together with fixed remaining
        /// arguments; the output is returned as a string, and nothing is written to disk.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        /// <summary>
        /// Serializes first, so an exception from ToXML happens before any file is created or
        /// deleted; the target keeps its old content in that case.
        /// </summary>
        public void SaveToXML(string file)
        {
            var content = this.ToXML();
            // Path.GetRandomFileName only makes up a name in the temp folder; the file itself is
            // created by WriteAllText on the next line.
            var filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(filePath, content);
            // File.Move throws IOException if the target already exists, so an existing file is
            // deleted first. If the move fails, the temp file is left behind.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(filePath, file);
            File.Delete(filePath);
        }
        /// <summary>
        /// Takes XML text, not a path; LoadXMLFromFile is the variant that reads a file first and
        /// then makes the same call.
        /// </summary>
        public static DocumentLegalDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentLegalDTO>(xml, "");
        }
        /// <summary>
        /// File.ReadAllText loads the whole file into one string and throws if the file is missing
        /// or cannot be read; the text then goes to the same deserializer call as LoadXML.
        /// </summary>
        public static DocumentLegalDTO LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Serializer.DeserializeResponse<DocumentLegalDTO>(xml, "");
        }
  }
  
  /// <summary>
  /// Wraps a list so a whole set of DocumentLegalDTO objects can be converted and serialized as one
  /// object.
  /// </summary>
  public class DocumentLegalDTOs
  {
        /// <summary>
        /// Starts Items as an empty list, so a new instance has an Items that can be added to at
        /// once.
        /// </summary>
        public DocumentLegalDTOs()
        {
	          Items = new List<DocumentLegalDTO>();
        }
			/// <summary>
			/// Has a public setter, so a caller can replace the list, including with null; the
			/// conversion below reads it without a null check.
			/// </summary>
			public List<DocumentLegalDTO> Items { get; set; }
     
        /// <summary>
        /// Static; walks the input once and appends in order, so Items[i] comes from the i-th
        /// entity. An empty sequence gives an empty Items list. A null sequence throws at the
        /// foreach, and a null element throws inside GetDTOFromDomainEntity, losing the partly
        /// filled result.
        /// </summary>
        public static DocumentLegalDTOs GetDTOsFromDomainEntities( IEnumerable<DocumentLegal> DocumentLegals )
        {
	          DocumentLegalDTOs DocumentLegalsDTO = new DocumentLegalDTOs();
	          // The local has the same name as its type; C# then still binds
	          // DocumentLegalDTO.GetDTOFromDomainEntity below to the type's static method, not to
	          // the variable.
	          DocumentLegalDTO DocumentLegalDTO = null;
	          foreach( DocumentLegal DocumentLegal in DocumentLegals )
	          {
	              DocumentLegalDTO = DocumentLegalDTO.GetDTOFromDomainEntity( DocumentLegal );
	              DocumentLegalsDTO.Items.Add( DocumentLegalDTO );
	          }
	          return DocumentLegalsDTO;
        }

        /// <summary>
        /// Instance method, but it reads only the dtos argument and never this.Items, so the
        /// instance it is called on does not affect the result. Order is kept, an empty Items gives
        /// an empty list, and a null dtos or null Items throws.
        /// </summary>
        public List<DocumentLegal> GetDomainEntitiesFromDTOs( DocumentLegalDTOs dtos )
        {
			   var DocumentLegals = new List<DocumentLegal>();
         DocumentLegal DocumentLegal = null;
         foreach( var DocumentLegalDTO in dtos.Items )
         {
              // DocumentLegalDTO here is the loop variable; the static call binds to the type's
              // method and receives that same variable as its argument.
              DocumentLegal = DocumentLegalDTO.GetDomainEntityFromDTO( DocumentLegalDTO );
              DocumentLegals.Add( DocumentLegal );
         }
         return DocumentLegals;
        }
        /// <summary>
        /// Serializes the wrapper, Items included, as one document.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        /// <summary>
        /// Same temp-file-then-move save as the single DTO. An existing target file is deleted
        /// first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // As in the single DTO, the XML is built before any file is touched, so a
            // serialization error leaves the target as it was.
            var content = this.ToXML();
            var filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(filePath, content);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(filePath, file);
            File.Delete(filePath);
        }
        /// <summary>
        /// Takes XML text, not a path, and returns the wrapper built by DeserializeResponse.
        /// </summary>
        public static DocumentLegalDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentLegalDTOs>(xml, "");
        }
        /// <summary>
        /// Reads the whole file as text first; a missing file throws before deserialization begins.
        /// </summary>
        public static DocumentLegalDTOs LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Serializer.DeserializeResponse<DocumentLegalDTOs>(xml, "");
        }
  }
}
