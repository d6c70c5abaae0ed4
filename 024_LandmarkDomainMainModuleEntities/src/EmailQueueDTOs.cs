/*
 * Wraps a list of EmailQueueDTO so a set of queued email rows can be converted to and from
 * EmailQueue entities and carried as one XML document. Both converters hand each element to
 * EmailQueueDTO's single-item methods and keep the input order. ToXML serializes the wrapper
 * together with its Items, and LoadXML or LoadXMLFromFile rebuild one from that text.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    ///<summary>This class serves as a data transfer object for 'EmailQueue' table that holds email messages between application and email server.
    ///</summary>
    public class EmailQueueDTOs
    {
        #region Constructors

            public EmailQueueDTOs()
            {
                // Creating the list here lets GetDTOsFromDomainEntities call Items.Add on a new
                // wrapper straight away.
                this.Items = new List<EmailQueueDTO>();       
            }
        #endregion

        #region Properties

            public System.Collections.Generic.List<EmailQueueDTO> Items { get; set; }

        #endregion

        #region Methods for converting between DTO and Domain Entity
            public static EmailQueueDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<EmailQueue> EmailQueues)
            {
                EmailQueueDTOs dtos = new EmailQueueDTOs();
                EmailQueueDTO dto = null;
                // An empty sequence gives a wrapper whose Items list is empty but not null.
                foreach (var item in EmailQueues)
                {
                    dto = EmailQueueDTO.GetDTOFromDomainEntity(item);
                    dtos.Items.Add(dto);
                }
                return dtos;
            }
            public System.Collections.Generic.List<EmailQueue> GetDomainEntitiesFromDTOs(EmailQueueDTOs dtos)
            {
                var items = new System.Collections.Generic.List<EmailQueue>();
                EmailQueue item = null;
                // Reads only the dtos argument, never this instance's Items; three DTOs in give a
                // new list of three EmailQueue objects in the same order.
                foreach (var dto in dtos.Items)
                {
                    item = EmailQueueDTO.GetDomainEntityFromDTO(dto);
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
        /// Same temp-file then move sequence as EmailQueueDTO.SaveToXML: an existing target is
        /// deleted first, and the temp file remains if writing or moving fails.
        /// </summary>
        public void SaveToXML(string file)
        {
			// Serializing before any file is touched means a serializer failure leaves the target
			// file unchanged.
			var xmlText = ToXML();
			var fileTemp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.File.WriteAllText(fileTemp, xmlText);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(fileTemp, file);
			System.IO.File.Delete(fileTemp);
        }
        public static EmailQueueDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EmailQueueDTOs>(xml);
        }
        public static EmailQueueDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EmailQueueDTOs>(System.IO.File.ReadAllText(file));
        }
       #endregion

    }
}
