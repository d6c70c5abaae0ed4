/*
 * Carries DocumentLegalLookupDetail data as plain objects and as XML. DocumentLegalLookupDetailDTO
 * mirrors the entity's properties, and its two static methods copy every value one to one in each
 * direction. DocumentLegalLookupDetailDTOs holds a List of them and converts whole sequences by
 * looping over those methods, keeping input order. Both classes go to XML through
 * Serializer.SerializeResponse and back through DeserializeResponse, with file variants that save
 * through a temp file and load with File.ReadAllText.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Property names and types match DocumentLegalLookupDetail exactly, and both object
    /// initializers below depend on that.
    /// </summary>
    public class DocumentLegalLookupDetailDTO
    {

        #region Constructors

        public DocumentLegalLookupDetailDTO()
        { }

        #endregion Constructors

        #region Public Properties

        public long Id { get; set; }
        public Nullable<long> DocumentLegalLookupId { get; set; }
        public Nullable<int> Sequence { get; set; }
        public string County { get; set; }
        public string Section { get; set; }
        public string Township { get; set; }
        public string Range { get; set; }
        public string Subdivision { get; set; }
        public string LegalCode { get; set; }
        public string LegalGroup { get; set; }
        public string Block { get; set; }
        public string FromLot { get; set; }
        public string ToLot { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Copies each property into a new DTO; the copy is independent of the entity, since
        /// strings are immutable and the nullable values are structs. A null item throws
        /// NullReferenceException at item.Id.
        /// </summary>
        public static DocumentLegalLookupDetailDTO GetDTOFromDomainEntity( DocumentLegalLookupDetail item )
        {
			return new DocumentLegalLookupDetailDTO()
			{
				Id = item.Id,
				DocumentLegalLookupId = item.DocumentLegalLookupId,
				Sequence = item.Sequence,
				County = item.County,
				Section = item.Section,
				Township = item.Township,
				Range = item.Range,
				Subdivision = item.Subdivision,
				LegalCode = item.LegalCode,
				LegalGroup = item.LegalGroup,
				Block = item.Block,
				FromLot = item.FromLot,
				ToLot = item.ToLot,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate
			};
	    }
	    
	    /// <summary>
	    /// Reverse of the method above over the same property list; values are not checked, so a
	    /// FromLot after ToLot or a null Sequence passes straight through.
	    /// </summary>
	    public static DocumentLegalLookupDetail GetDomainEntityFromDTO( DocumentLegalLookupDetailDTO item )
        {
			return new DocumentLegalLookupDetail()
			{
				Id = item.Id,
				DocumentLegalLookupId = item.DocumentLegalLookupId,
				Sequence = item.Sequence,
				County = item.County,
				Section = item.Section,
				Township = item.Township,
				Range = item.Range,
				Subdivision = item.Subdivision,
				LegalCode = item.LegalCode,
				LegalGroup = item.LegalGroup,
				Block = item.Block,
				FromLot = item.FromLot,
				ToLot = item.ToLot,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate
			};
        }

        #endregion Public Methods
        /// <summary>
        /// Returns the XML for the runtime type as a string; nothing is written to disk.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        /// <summary>
        /// Saves through a temp file and a move. The move throws if the target exists, so an
        /// existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serialization runs before any file is touched, so a failure here leaves the target
            // as it was.
            var content = this.ToXML();
            var filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(filePath, content);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(filePath, file);
            File.Delete(filePath);
        }
        public static DocumentLegalLookupDetailDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentLegalLookupDetailDTO>(xml, "");
        }
        /// <summary>
        /// Reads the whole file into one string, throwing if it is missing, then deserializes it as
        /// LoadXML does.
        /// </summary>
        public static DocumentLegalLookupDetailDTO LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Serializer.DeserializeResponse<DocumentLegalLookupDetailDTO>(xml, "");
        }
  }
  
  /// <summary>
  /// Wraps a list of detail DTOs; the constructor starts Items empty, but the public setter lets a
  /// caller replace it, even with null.
  /// </summary>
  public class DocumentLegalLookupDetailDTOs
  {
        public DocumentLegalLookupDetailDTOs()
        {
	          Items = new List<DocumentLegalLookupDetailDTO>();
        }
			public List<DocumentLegalLookupDetailDTO> Items { get; set; }
     
        /// <summary>
        /// Static; one pass in input order, so an empty sequence gives an empty list, a null
        /// sequence throws at the foreach, and a null element throws inside GetDTOFromDomainEntity.
        /// </summary>
        public static DocumentLegalLookupDetailDTOs GetDTOsFromDomainEntities( IEnumerable<DocumentLegalLookupDetail> DocumentLegalLookupDetails )
        {
	          DocumentLegalLookupDetailDTOs DocumentLegalLookupDetailsDTO = new DocumentLegalLookupDetailDTOs();
	          DocumentLegalLookupDetailDTO DocumentLegalLookupDetailDTO = null;
	          foreach( DocumentLegalLookupDetail DocumentLegalLookupDetail in DocumentLegalLookupDetails )
	          {
	              // The local has its type's name; C# still binds this call to the type's static
	              // method.
	              DocumentLegalLookupDetailDTO = DocumentLegalLookupDetailDTO.GetDTOFromDomainEntity( DocumentLegalLookupDetail );
	              DocumentLegalLookupDetailsDTO.Items.Add( DocumentLegalLookupDetailDTO );
	          }
	          return DocumentLegalLookupDetailsDTO;
        }

        /// <summary>
        /// Instance method that reads only dtos.Items, never this.Items; order is kept, and a null
        /// dtos or null Items throws.
        /// </summary>
        public List<DocumentLegalLookupDetail> GetDomainEntitiesFromDTOs( DocumentLegalLookupDetailDTOs dtos )
        {
			   var DocumentLegalLookupDetails = new List<DocumentLegalLookupDetail>();
         DocumentLegalLookupDetail DocumentLegalLookupDetail = null;
         foreach( var DocumentLegalLookupDetailDTO in dtos.Items )
         {
              // The loop variable is named like its type, so the call reaches the static method
              // and passes that variable in.
              DocumentLegalLookupDetail = DocumentLegalLookupDetailDTO.GetDomainEntityFromDTO( DocumentLegalLookupDetailDTO );
              DocumentLegalLookupDetails.Add( DocumentLegalLookupDetail );
         }
         return DocumentLegalLookupDetails;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        /// <summary>
        /// Same temp-file save as the single detail DTO. An existing file is deleted first.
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
        /// Takes XML text, not a path, and returns the wrapper DeserializeResponse builds.
        /// </summary>
        public static DocumentLegalLookupDetailDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentLegalLookupDetailDTOs>(xml, "");
        }
        public static DocumentLegalLookupDetailDTOs LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Serializer.DeserializeResponse<DocumentLegalLookupDetailDTOs>(xml, "");
        }
  }
}
