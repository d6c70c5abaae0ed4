using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
	/// An object representation of the ZipCodeDTO table
	/// </summary>
    public class ZipCodeDTO
    {
		/// <summary>
		/// Default Constructor for the ZipCodeDTO class
		/// </summary>
		public ZipCodeDTO()
		{
		}

        /// <summary>
		/// This property is a representation of the 'Id' column.
		/// </summary>
        public long Id { get; set; }
		
        /// <summary>
		/// This property is a representation of the 'ZipCode' column.
		/// </summary>
        public string ZipCode1 { get; set; }
		
        /// <summary>
		/// This property is a representation of the 'City' column.
		/// </summary>
        public string City { get; set; }
		
        /// <summary>
		/// This property is a representation of the 'State' column.
		/// </summary>
        public string State { get; set; }
		
        /// <summary>
		/// This property is a representation of the 'County' column.
		/// </summary>
        public string County { get; set; }
		
        /// <summary>
		/// This property is a representation of the 'CreateByUserId' column.
		/// </summary>
        public long CreateByUserId { get; set; }
		
        /// <summary>
		/// This property is a representation of the 'CreateDate' column.
		/// </summary>
        public System.DateTime CreateDate { get; set; }
		
        /// <summary>
		/// This property is a representation of the 'ModifyByUserId' column.
		/// </summary>
        public long? ModifyByUserId { get; set; }
		
        /// <summary>
		/// This property is a representation of the 'ModifyDate' column.
		/// </summary>
        public System.DateTime? ModifyDate { get; set; }
		
		#region Utility Functions
        /// <summary>
		/// Creates a ZipCodeDTO instance from a <see cref="ZipCode"/>
        /// domain entity.
		/// </summary>
		public static ZipCodeDTO GetDTOFromDomainEntity(ZipCode item)
		{
            // Copies every column one by one, so a column added to ZipCode must be added here and
            // in GetDomainEntityFromDTO, or it is lost on the round trip. A null item throws.
            return new ZipCodeDTO{
            	Id = item.Id,
            	ZipCode1 = item.ZipCode1,
            	City = item.City,
            	State = item.State,
            	County = item.County,
            	CreateByUserId = item.CreateByUserId,
            	CreateDate = item.CreateDate,
            	ModifyByUserId = item.ModifyByUserId,
            	ModifyDate = item.ModifyDate};
		}
		
		/// <summary>
		/// Creates a ZipCode instance from a <see cref="ZipCodeDTO"/>
        /// domain entity.
		/// </summary>
		public static ZipCode GetDomainEntityFromDTO(ZipCodeDTO item)
		{
            // Mirror of GetDTOFromDomainEntity. Keep the two member lists identical.
            return new ZipCode{
            	Id = item.Id,
            	ZipCode1 = item.ZipCode1,
            	City = item.City,
            	State = item.State,
            	County = item.County,
            	CreateByUserId = item.CreateByUserId,
            	CreateDate = item.CreateDate,
            	ModifyByUserId = item.ModifyByUserId,
            	ModifyDate = item.ModifyDate};
		}
		
		/// <summary>
		/// To the XML.
		/// </summary>
		/// <returns>XML string</returns>
		public string ToXML()
		{
			// Serializes by runtime type, so a derived class writes its own members too.
			return Serializer.SerializeResponse(this, this.GetType(), false);
		}
		
		/// <summary>
		/// Save to XML File
		/// </summary>
		public void SaveToXML(string file)
		{
			string xmlData = this.ToXML();
			
			// Create the File
			string tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			// The XML is written to a temp file first and then moved, so the target file is never
			// left half-written.
			System.IO.File.WriteAllText(tmpFile, xmlData);
			// File.Move throws if the target file already exists, so an existing file is deleted
			// first.
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(tmpFile, file);
			System.IO.File.Delete(tmpFile);
		}
		
		/// <summary>
		/// Loads from XML.
		/// </summary>
		/// <returns><see cref="ZipCodeDTO" />XML</returns>
		public static ZipCodeDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<ZipCodeDTO>(xml);
		}

		/// <summary>
		/// Loads from XML File.
		/// </summary>
		/// <returns><see cref="ZipCodeDTO" />XML</returns>
		public static ZipCodeDTO LoadXMLFromFile(string file)
		{
			// ReadAllText detects the encoding from a byte-order mark and otherwise reads UTF-8.
			string xmlData = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<ZipCodeDTO>(xmlData);
		}
		#endregion

    }
}
