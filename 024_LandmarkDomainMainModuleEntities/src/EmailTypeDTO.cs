using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    ///<summary>This class serves as a data transfer object for 'EmailType' table that holds template of email messages.
    ///</summary>
    public class EmailTypeDTO
    {
        #region Constructors

            /// <summary>
            /// EmailQueues starts empty so GetDTOFromDomainEntity can add to it directly.
            /// </summary>
            public EmailTypeDTO()
            {
                this.EmailQueues = new List<EmailQueueDTO>();
            }
        #endregion

        #region Properties
            /// <summary>
            /// Gets or sets Id for mapping table column
            /// </summary>
            public long Id { get; set; }

            /// <summary>
            /// Gets or sets Category for mapping table column
            /// </summary>
            public System.Nullable<int> Category { get; set; }

            /// <summary>
            /// Gets or sets Description for mapping table column
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// Gets or sets Subject for mapping table column
            /// </summary>
            public string Subject { get; set; }

            /// <summary>
            /// Gets or sets Body for mapping table column
            /// </summary>
            public string Body { get; set; }

            /// <summary>
            /// Gets or sets IsHtml for mapping table column
            /// </summary>
            public System.Nullable<bool> IsHtml { get; set; }

            /// <summary>
            /// Gets or sets SendInterval for mapping table column
            /// </summary>
            public string SendInterval { get; set; }

            /// <summary>
            /// Gets or sets CreateByUserId for mapping table column
            /// </summary>
            public long CreateByUserId { get; set; }

            /// <summary>
            /// Gets or sets CreateDate for mapping table column
            /// </summary>
            public System.DateTime CreateDate { get; set; }

            /// <summary>
            /// Gets or sets ModifyByUserId for mapping table column
            /// </summary>
            public System.Nullable<long> ModifyByUserId { get; set; }

            /// <summary>
            /// Gets or sets ModifyDate for mapping table column
            /// </summary>
            public System.Nullable<System.DateTime> ModifyDate { get; set; }

            /// <summary>
            /// Gets or sets Code for mapping table column
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// Gets or sets Header for mapping table column
            /// </summary>
            public string Header { get; set; }

            /// <summary>
            /// Gets or sets Footer for mapping table column
            /// </summary>
            public string Footer { get; set; }

            /// <summary>
            /// Gets or sets EmailQueues associated with this EmailType
            /// </summary>
            public System.Collections.Generic.List<EmailQueueDTO> EmailQueues { get; set; }

        #endregion

        #region Methods for converting between DTO and Domain Entity
            /// <summary>
            /// Copies the template columns and then every queued message attached to it. The nested
            /// messages are copied inline, not through EmailQueueDTO.GetDTOFromDomainEntity, so a
            /// new EmailQueue column must be added here as well.
            /// </summary>
            public static EmailTypeDTO GetDTOFromDomainEntity(EmailType item)
            {
                EmailTypeDTO dto = new EmailTypeDTO();

                dto.Id = item.Id;
                dto.Category = item.Category;
                dto.Description = item.Description;
                dto.Subject = item.Subject;
                dto.Body = item.Body;
                dto.IsHtml = item.IsHtml;
                dto.SendInterval = item.SendInterval;
                dto.CreateByUserId = item.CreateByUserId;
                dto.CreateDate = item.CreateDate;
                dto.ModifyByUserId = item.ModifyByUserId;
                dto.ModifyDate = item.ModifyDate;
                dto.Code = item.Code;
                dto.Header = item.Header;
                dto.Footer = item.Footer;

                // A null item.EmailQueues throws here. Each child gets a new DTO; its Attachment
                // array stays shared with the entity.
                EmailQueueDTO emailQueue;
                foreach (var item2 in item.EmailQueues)
                {
                    emailQueue = new EmailQueueDTO();
                    	emailQueue.Id = item2.Id;
						emailQueue.Name = item2.Name;
						emailQueue.Email = item2.Email;
						emailQueue.Subject = item2.Subject;
						emailQueue.Body = item2.Body;
						emailQueue.IsHtml = item2.IsHtml;
						emailQueue.Status = item2.Status;
						emailQueue.SentDate = item2.SentDate;
						emailQueue.Error = item2.Error;
						emailQueue.CreateByUserId = item2.CreateByUserId;
						emailQueue.CreateDate = item2.CreateDate;
						emailQueue.ModifyByUserId = item2.ModifyByUserId;
						emailQueue.ModifyDate = item2.ModifyDate;
						emailQueue.EmailTypeId = item2.EmailTypeId;
						emailQueue.AgentId = item2.AgentId;
						emailQueue.Attachment = item2.Attachment;
						emailQueue.AttachmentName = item2.AttachmentName;
                        // Adds in the order the entity enumerates its messages.
                        dto.EmailQueues.Add(emailQueue);

                }

                return dto;
            }

            /// <summary>
            /// Builds a new EmailType and rebuilds its EmailQueues from the DTO list. This relies
            /// on the new EmailType having a non-null EmailQueues collection; otherwise the Add
            /// below throws.
            /// </summary>
            public static EmailType GetDomainEntityFromDTO(EmailTypeDTO item)
            {
                EmailType emailType = new EmailType();

                emailType.Id = item.Id;
                emailType.Category = item.Category;
                emailType.Description = item.Description;
                emailType.Subject = item.Subject;
                emailType.Body = item.Body;
                emailType.IsHtml = item.IsHtml;
                emailType.SendInterval = item.SendInterval;
                emailType.CreateByUserId = item.CreateByUserId;
                emailType.CreateDate = item.CreateDate;
                emailType.ModifyByUserId = item.ModifyByUserId;
                emailType.ModifyDate = item.ModifyDate;
                emailType.Code = item.Code;
                emailType.Header = item.Header;
                emailType.Footer = item.Footer;

                // Mirrors the inline copy in GetDTOFromDomainEntity; both must list the same
                // EmailQueue fields. A null item.EmailQueues throws.
                EmailQueue emailQueue;
                foreach (var item2 in item.EmailQueues)
                {
                    emailQueue = new EmailQueue();
                    	emailQueue.Id = item2.Id;
						emailQueue.Name = item2.Name;
						emailQueue.Email = item2.Email;
						emailQueue.Subject = item2.Subject;
						emailQueue.Body = item2.Body;
						emailQueue.IsHtml = item2.IsHtml;
						emailQueue.Status = item2.Status;
						emailQueue.SentDate = item2.SentDate;
						emailQueue.Error = item2.Error;
						emailQueue.CreateByUserId = item2.CreateByUserId;
						emailQueue.CreateDate = item2.CreateDate;
						emailQueue.ModifyByUserId = item2.ModifyByUserId;
						emailQueue.ModifyDate = item2.ModifyDate;
						emailQueue.EmailTypeId = item2.EmailTypeId;
						emailQueue.AgentId = item2.AgentId;
						emailQueue.Attachment = item2.Attachment;
						emailQueue.AttachmentName = item2.AttachmentName;
                        emailType.EmailQueues.Add(emailQueue);

                }


                // The returned entity and its messages are new objects.
                return emailType;
            }

            #endregion

        #region Helper methods
		
		
		/// <summary>
		/// Serializes the template together with its EmailQueues list, so a large queue makes a
		/// large document.
		/// </summary>
		public string ToXML()
		{
			return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}
        /// <summary>
        /// Creates the target through a temp file and File.Move, deleting an existing target first;
        /// the temp file remains if an earlier step fails.
        /// </summary>
        public void SaveToXML(string file)
        {
			var xmlText = ToXML();
			var fileTemp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.File.WriteAllText(fileTemp, xmlText);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(fileTemp, file);
			System.IO.File.Delete(fileTemp);
        }
        public static EmailTypeDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EmailTypeDTO>(xml);
        }
        /// <summary>
        /// Reads the whole file as text; its EmailQueues comes back as deserialized by the shared
        /// Serializer.
        /// </summary>
        public static EmailTypeDTO LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EmailTypeDTO>(System.IO.File.ReadAllText(file));
        }
		#endregion 
    }
}
