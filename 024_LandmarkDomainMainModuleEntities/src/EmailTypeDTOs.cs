/*
 * Wraps a list of EmailTypeDTO so several email templates can be converted to and from EmailType
 * entities and carried as one XML document. Both directions go item by item through EmailTypeDTO's
 * static converters, which also copy each type's EmailQueues entries, so queued messages travel
 * nested under their type. The XML helpers serialize and restore the whole wrapper.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    ///<summary>This class serves as a data transfer object for 'EmailType' table that holds template of email messages.
    ///</summary>
    public class EmailTypeDTOs
    {
        #region Constructors

            public EmailTypeDTOs()
            {
                // Items is never null on a new wrapper, so GetDTOsFromDomainEntities can add to it
                // directly.
                this.Items = new List<EmailTypeDTO>();       
            }
        #endregion
        #region Properties

            public System.Collections.Generic.List<EmailTypeDTO> Items { get; set; }
        #endregion
        #region Methods for converting between DTO and Domain Entity
            public static EmailTypeDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<EmailType> EmailTypes)
            {
                EmailTypeDTOs dtos = new EmailTypeDTOs();
                EmailTypeDTO dto = null;
                // Example: two types holding three and zero queued emails give two DTOs whose
                // EmailQueues lists hold three and zero entries.
                foreach (var item in EmailTypes)
                {
                    dto = EmailTypeDTO.GetDTOFromDomainEntity(item);
                    dtos.Items.Add(dto);
                }
                return dtos;
            }
            public System.Collections.Generic.List<EmailType> GetDomainEntitiesFromDTOs(EmailTypeDTOs dtos)
            {
                var items = new System.Collections.Generic.List<EmailType>();
                EmailType item = null;
                // Uses only the dtos parameter; the returned list is new, so adding to it leaves
                // dtos.Items unchanged.
                foreach (var dto in dtos.Items)
                {
                    item = EmailTypeDTO.GetDomainEntityFromDTO(dto);
                    items.Add(item);
                }
                return items;
            }
            #endregion
        
        #region Helper methods
		
		
		public string ToXML()
		{
			return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}
        /// <summary>
        /// Same temp-file then move sequence; an existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
			// Serialization runs first, so if it fails the target file stays in place.
			var xmlText = ToXML();
			var fileTemp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.File.WriteAllText(fileTemp, xmlText);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(fileTemp, file);
			System.IO.File.Delete(fileTemp);
        }
        public static EmailTypeDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EmailTypeDTOs>(xml);
        }
        public static EmailTypeDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EmailTypeDTOs>(System.IO.File.ReadAllText(file));
        }
		#endregion 
    }
}
