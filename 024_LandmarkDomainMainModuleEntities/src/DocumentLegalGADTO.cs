/*
 * Carries DocumentLegalGA data as plain objects and as XML. DocumentLegalGADTO mirrors the
 * entity's properties, and its two static methods copy every value one to one in each direction.
 * DocumentLegalGADTOs holds a List of these and converts whole sequences by looping over the
 * single-item methods, keeping input order. Both classes serialize themselves through
 * Serializer.SerializeResponse and load through DeserializeResponse, with file variants that go
 * through a temp file on save and File.ReadAllText on load.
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
    /// Same member list as DocumentLegalGA, ending with GADocumentId; it has none of the flag,
    /// owner or numbered text fields that DocumentLegalDTO carries.
    /// </summary>
    public class DocumentLegalGADTO
    {

        #region Constructors

        /// <summary>
        /// Leaves all properties at their defaults: 0 for Id and CreateByUserId, DateTime.MinValue
        /// for CreateDate, and null for the rest.
        /// </summary>
        public DocumentLegalGADTO()
        { }

        #endregion Constructors

        #region Public Properties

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
        /// The last property and the last value copied in both mapping methods; it is the one
        /// member this DTO has beyond the fields it shares with DocumentLegalDTO.
        /// </summary>
        public Nullable<long> GADocumentId { get; set; }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Creates a new DTO and copies each property of the entity into the same-named one.
        /// Strings and nullable values need no deep copy, so the two objects are independent
        /// afterwards. A null item throws NullReferenceException at item.Id. Nothing inherited from
        /// BaseEntity is read.
        /// </summary>
        public static DocumentLegalGADTO GetDTOFromDomainEntity( DocumentLegalGA item )
        {
			return new DocumentLegalGADTO()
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
				GADocumentId = item.GADocumentId
			};
	    }
	    
	    /// <summary>
	    /// Reverse copy over the same property list, so entity to DTO to entity gives equal values
	    /// in every declared property; no value is validated, and a null DTO throws at item.Id.
	    /// </summary>
	    public static DocumentLegalGA GetDomainEntityFromDTO( DocumentLegalGADTO item )
        {
			return new DocumentLegalGA()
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
				GADocumentId = item.GADocumentId
			};
        }

        #endregion Public Methods
        /// <summary>
        /// Serializes using the runtime type from GetType and returns the XML as a string without
        /// writing anything.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        /// <summary>
        /// Writes to a random temp name and then moves it, so the target appears only when
        /// complete. The move throws if the target exists, so an existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Runs before any file operation, so a serialization error leaves the target as it
            // was.
            var content = this.ToXML();
            // Only a name is generated here; WriteAllText creates the file.
            var filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(filePath, content);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(filePath, file);
            File.Delete(filePath);
        }
        /// <summary>
        /// Takes XML text, not a path; the file variant below reads the text and makes the same
        /// call.
        /// </summary>
        public static DocumentLegalGADTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentLegalGADTO>(xml, "");
        }
        /// <summary>
        /// File.ReadAllText throws if the file is missing or unreadable, before deserialization
        /// starts.
        /// </summary>
        public static DocumentLegalGADTO LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Serializer.DeserializeResponse<DocumentLegalGADTO>(xml, "");
        }
  }
  
  /// <summary>
  /// Wraps a list of DocumentLegalGADTO so a whole set can be converted or serialized as one
  /// object; the constructor starts Items as an empty list.
  /// </summary>
  public class DocumentLegalGADTOs
  {
        public DocumentLegalGADTOs()
        {
	          Items = new List<DocumentLegalGADTO>();
        }
			/// <summary>
			/// Public setter, so Items can be replaced, including with null;
			/// GetDomainEntitiesFromDTOs reads it without a check.
			/// </summary>
			public List<DocumentLegalGADTO> Items { get; set; }
     
        /// <summary>
        /// Static; one pass in input order, so an empty sequence gives an empty Items list, a null
        /// sequence throws at the foreach, and a null element throws inside GetDTOFromDomainEntity.
        /// </summary>
        public static DocumentLegalGADTOs GetDTOsFromDomainEntities( IEnumerable<DocumentLegalGA> DocumentLegalGAs )
        {
	          DocumentLegalGADTOs DocumentLegalGAsDTO = new DocumentLegalGADTOs();
	          DocumentLegalGADTO DocumentLegalGADTO = null;
	          foreach( DocumentLegalGA DocumentLegalGA in DocumentLegalGAs )
	          {
	              // The local shares its type's name, and C# still binds this call to the static
	              // method of the type.
	              DocumentLegalGADTO = DocumentLegalGADTO.GetDTOFromDomainEntity( DocumentLegalGA );
	              DocumentLegalGAsDTO.Items.Add( DocumentLegalGADTO );
	          }
	          return DocumentLegalGAsDTO;
        }

        /// <summary>
        /// Instance method that reads only its dtos argument, never this.Items; order is kept, and
        /// a null dtos or null Items throws.
        /// </summary>
        public List<DocumentLegalGA> GetDomainEntitiesFromDTOs( DocumentLegalGADTOs dtos )
        {
			   var DocumentLegalGAs = new List<DocumentLegalGA>();
         DocumentLegalGA DocumentLegalGA = null;
         foreach( var DocumentLegalGADTO in dtos.Items )
         {
              // The loop variable is named like its type; the call binds to the static method and
              // passes that variable in.
              DocumentLegalGA = DocumentLegalGADTO.GetDomainEntityFromDTO( DocumentLegalGADTO );
              DocumentLegalGAs.Add( DocumentLegalGA );
         }
         return DocumentLegalGAs;
        }
        /// <summary>
        /// Serializes the wrapper with its Items as one document.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        /// <summary>
        /// Same atomic-style save as the single DTO. An existing target is deleted first, as it
        /// makes File.Move throw.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Built before the temp file is written, as in the single DTO.
            var content = this.ToXML();
            var filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(filePath, content);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(filePath, file);
            File.Delete(filePath);
        }
        /// <summary>
        /// Returns the wrapper that DeserializeResponse builds from the given text.
        /// </summary>
        public static DocumentLegalGADTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentLegalGADTOs>(xml, "");
        }
        /// <summary>
        /// Reads the whole file into one string, then deserializes it like LoadXML.
        /// </summary>
        public static DocumentLegalGADTOs LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Serializer.DeserializeResponse<DocumentLegalGADTOs>(xml, "");
        }
  }
}
