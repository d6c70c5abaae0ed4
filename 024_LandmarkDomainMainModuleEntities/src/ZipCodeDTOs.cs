using System.Collections.Generic;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
	/// An object representation of the ZipCodeDTO table
	/// </summary>
	public class ZipCodeDTOs
	{
		/// <summary>
        /// Default Constructor
		/// </summary>
		public ZipCodeDTOs()
		{
		    // Items starts empty, not null, so Add works on a new instance.
		    Items = new List<ZipCodeDTO>();
		}
		
		/// <summary>
		/// The ZipCodeDTOs property holds a collection of objects of type <see cref="ZipCodeDTO">ZipCodeDTO</see>
		/// </summary>
		public List<ZipCodeDTO> Items { get; set; }
        
		#region Utility Functions
        /// <summary>
		/// Creates a ZipCodeDTOs instance from a <see cref="ZipCode"/>
        /// domain entity.
		/// </summary>
		public static ZipCodeDTOs GetDTOsFromDomainEntities(IEnumerable<ZipCode> ZipCodes)
		{
            // Output keeps the input's enumeration order. Empty input gives empty Items, and a
            // null sequence throws.
            ZipCodeDTOs dtos = new ZipCodeDTOs();
            ZipCodeDTO dto = null;
            foreach (ZipCode item in ZipCodes)
            {
                dto = ZipCodeDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
		}
		
		/// <summary>
		/// Creates a ZipCode instance from a <see cref="ZipCodeDTOs"/>
        /// domain entity.
		/// </summary>
		public List<ZipCode> GetDomainEntitiesFromDTOs(ZipCodeDTOs dtos)
		{
            // Reads only the dtos argument, never this instance's Items. Order is kept.
            List<ZipCode> domainEntities = new List<ZipCode>();
            ZipCode domainEntity = null;
            foreach (ZipCodeDTO item in dtos.Items)
            {
                domainEntity = ZipCodeDTO.GetDomainEntityFromDTO(item);
                domainEntities.Add(domainEntity);
            }
            return domainEntities;
		}
		
		/// <summary>
		/// To the XML.
		/// </summary>
		/// <returns>XML string</returns>
		public string ToXML()
		{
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
			// The temp file is moved into place; the move throws if the target already exists, so an
			// existing target is deleted first.
			System.IO.File.WriteAllText(tmpFile, xmlData);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(tmpFile, file);
			System.IO.File.Delete(tmpFile);
		}
		
		/// <summary>
		/// Loads from XML.
		/// </summary>
		/// <returns><see cref="ZipCodeDTOs" />XML</returns>
		public static ZipCodeDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<ZipCodeDTOs>(xml);
		}

		/// <summary>
		/// Loads from XML File.
		/// </summary>
		/// <returns><see cref="ZipCodeDTOs" />XML</returns>
		public static ZipCodeDTOs LoadXMLFromFile(string file)
		{
			// The file is read whole into memory before it is deserialized.
			string xmlData = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<ZipCodeDTOs>(xmlData);
		}
		#endregion

    }
}
