namespace Landmark.Domain.MainModule.Entities
{
    ///<summary>This class serves as a data transfer object for 'EmailQueue' table that holds email messages between application and email server.
    ///</summary>
    public class EmailQueueDTO
    {
        #region Properties
            /// <summary>
            /// Gets or sets Id for mapping table column
            /// </summary>
            public long Id { get; set; }

            /// <summary>
            /// Gets or sets Name for mapping table column
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Gets or sets Email for mapping table column
            /// </summary>
            public string Email { get; set; }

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
            /// Gets or sets Status for mapping table column
            /// </summary>
            public System.Nullable<byte> Status { get; set; }

            /// <summary>
            /// Gets or sets SentDate for mapping table column
            /// </summary>
            public System.Nullable<System.DateTime> SentDate { get; set; }

            /// <summary>
            /// Gets or sets Error for mapping table column
            /// </summary>
            public string Error { get; set; }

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
            /// Gets or sets EmailTypeId for mapping table column
            /// </summary>
            public System.Nullable<long> EmailTypeId { get; set; }

            /// <summary>
            /// Gets or sets AgentId for mapping table column
            /// </summary>
            public System.Nullable<long> AgentId { get; set; }

            /// <summary>
            /// Gets or sets Attachment for mapping table column
            /// </summary>
            public byte[] Attachment { get; set; }

            /// <summary>
            /// Gets or sets AttachmentName for mapping table column
            /// </summary>
            public string AttachmentName { get; set; }

        #endregion

        #region Methods for converting between DTO and Domain Entity
            /// <summary>
            /// Copies every column of a queued message into a new DTO. A null item throws
            /// NullReferenceException. The Attachment array is assigned, not cloned, so the DTO and
            /// the entity share the same bytes.
            /// </summary>
            public static EmailQueueDTO GetDTOFromDomainEntity(EmailQueue item)
            {
                return new EmailQueueDTO()
                {
                    Id = item.Id,
                    Name = item.Name,
                    Email = item.Email,
                    Subject = item.Subject,
                    Body = item.Body,
                    IsHtml = item.IsHtml,
                    Status = item.Status,
                    SentDate = item.SentDate,
                    Error = item.Error,
                    CreateByUserId = item.CreateByUserId,
                    CreateDate = item.CreateDate,
                    ModifyByUserId = item.ModifyByUserId,
                    ModifyDate = item.ModifyDate,
                    EmailTypeId = item.EmailTypeId,
                    AgentId = item.AgentId,
                    Attachment = item.Attachment,
                    AttachmentName = item.AttachmentName
                };
            }

            /// <summary>
            /// Builds a new EmailQueue entity from the DTO, field by field; the reverse of
            /// GetDTOFromDomainEntity. Any column added to one method must be added to the other
            /// and to the copies inside EmailTypeDTO, or it is silently dropped on a round trip.
            /// </summary>
            public static EmailQueue GetDomainEntityFromDTO(EmailQueueDTO item)
            {
                return new EmailQueue()
                {
                    Id = item.Id,
                    Name = item.Name,
                    Email = item.Email,
                    Subject = item.Subject,
                    Body = item.Body,
                    IsHtml = item.IsHtml,
                    Status = item.Status,
                    SentDate = item.SentDate,
                    Error = item.Error,
                    CreateByUserId = item.CreateByUserId,
                    CreateDate = item.CreateDate,
                    ModifyByUserId = item.ModifyByUserId,
                    ModifyDate = item.ModifyDate,
                    EmailTypeId = item.EmailTypeId,
                    AgentId = item.AgentId,
                    Attachment = item.Attachment,
                    AttachmentName = item.AttachmentName
                };
            }

        #endregion

        #region Helper methods

        
             /// <summary>
             /// Serializes this object, with its runtime type, through the shared Serializer, so a
             /// subclass is written with its own members.
             /// </summary>
             public string ToXML()
             {
                 return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());
            }
             /// <summary>
             /// Writes the XML to a randomly named file in the temp folder first, then moves it
             /// onto the target path. File.Move throws IOException if the target already exists, so
             /// an existing file is deleted first.
             /// </summary>
             public void SaveToXML(string file)
             {
				var xmlText = ToXML();
				var fileTemp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
				System.IO.File.WriteAllText(fileTemp, xmlText);
				if (System.IO.File.Exists(file))
					System.IO.File.Delete(file);
				// After a successful move the temp path no longer exists; File.Delete does not
				// throw for a missing file, so this line has no effect then. If the write or move
				// throws, it is never reached and the temp file remains.
				System.IO.File.Move(fileTemp, file);
				System.IO.File.Delete(fileTemp);
             }
             /// <summary>
             /// Parses XML text produced by ToXML back into a DTO.
             /// </summary>
             public static EmailQueueDTO LoadXML(string xml)
             {
                return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EmailQueueDTO>(xml);
             }
             /// <summary>
             /// Reads the whole file into memory as text before parsing; a missing file throws
             /// FileNotFoundException.
             /// </summary>
             public static EmailQueueDTO LoadXMLFromFile(string file)
             {
                return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EmailQueueDTO>(System.IO.File.ReadAllText(file));
             }
       #endregion 
    }
}
