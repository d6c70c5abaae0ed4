/*
 * Carries a redaction request and its attached documents as plain transfer objects, converts them
 * to and from the RedactionRequest and RedactionRequestDocument domain entities, and persists them
 * as XML. RedactionRequestDTO copies every scalar field one to one and copies each child document
 * field by field into a new object, so the DTO and the entity never share document instances.
 * RedactionRequestDTOs maps whole sequences by calling the single-item conversions in order. Both
 * classes serialize through the shared Serializer, and the Load methods read back what ToXML and
 * SaveToXML write.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class RedactionRequestDTO
    {
        /// <summary>
        /// The child list is created here so GetDTOFromDomainEntity can add to it directly, and a
        /// request with no documents carries an empty list instead of null.
        /// </summary>
        public RedactionRequestDTO()
        {
			this.RedactionRequestDocuments = new List<RedactionRequestDocumentDTO>();
        }

		public long Id { get; set; }

		public string Name { get; set; }

		public string Email { get; set; }

		public string Notes { get; set; }

		public long QueueId { get; set; }

		public long CreateByUserId { get; set; }

		public System.DateTime CreateDate { get; set; }

		/// <summary>
		/// The Nullable fields carry null through both conversions unchanged, unlike CreateByUserId
		/// and CreateDate, which always hold a value.
		/// </summary>
		public Nullable<long> ModifyByUserId { get; set; }

		public Nullable<System.DateTime> ModifyDate { get; set; }

		public Nullable<System.DateTime> AcceptedDate { get; set; }

		public Nullable<System.DateTime> RejectedDate { get; set; }

	    /// <summary>
	    /// Unlike the child documents' DocumentId, this one is nullable.
	    /// </summary>
	    public Nullable<long> DocumentId { get; set;}
		
		public List<RedactionRequestDocumentDTO> RedactionRequestDocuments { get; set; }


        /// <summary>
        /// Throws if item or its RedactionRequestDocuments is null, since both are dereferenced
        /// without a check.
        /// </summary>
        public static RedactionRequestDTO GetDTOFromDomainEntity(RedactionRequest item)
        {
            RedactionRequestDTO dto = new RedactionRequestDTO();
            dto.Id = item.Id;
            dto.Name = item.Name;
            dto.Email = item.Email;
            dto.Notes = item.Notes;
            dto.QueueId = item.QueueId;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.AcceptedDate = item.AcceptedDate;
            dto.RejectedDate = item.RejectedDate;
            dto.DocumentId = item.DocumentId;
            
			RedactionRequestDocumentDTO documentDto;
			// Children are copied inline, field for field, in the order of the entity's
			// collection; a request with two documents gives a DTO whose list holds two new
			// RedactionRequestDocumentDTOs in that order.
			foreach (RedactionRequestDocument document in item.RedactionRequestDocuments)
            {
                documentDto = new RedactionRequestDocumentDTO();
                documentDto.Id = document.Id;
                // RedactionRequestId is copied as stored on the child, not set from the parent's
                // Id, so a mismatch between them passes through unchanged.
                documentDto.RedactionRequestId = document.RedactionRequestId;
                documentDto.DocumentId = document.DocumentId;
                documentDto.CreateByUserId = document.CreateByUserId;
                documentDto.CreateDate = document.CreateDate;
                documentDto.ModifyByUserId = document.ModifyByUserId;
                documentDto.ModifyDate = document.ModifyDate;
                documentDto.FileName = document.FileName;
			    dto.RedactionRequestDocuments.Add(documentDto);
			}
			

            return dto;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity; throws if item or item.RedactionRequestDocuments is
        /// null, which can happen when a setter or deserialization replaces the list made by the
        /// constructor.
        /// </summary>
        public static RedactionRequest GetDomainEntityFromDTO(RedactionRequestDTO item)
        {
            // The loop below adds to the RedactionRequestDocuments collection this constructor
            // leaves on the entity, so that collection must exist once the entity is created.
            RedactionRequest entity = new RedactionRequest();
            entity.Id = item.Id;
            entity.Name = item.Name;
            entity.Email = item.Email;
            entity.Notes = item.Notes;
            entity.QueueId = item.QueueId;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.AcceptedDate = item.AcceptedDate;
            entity.RejectedDate = item.RejectedDate;
            entity.DocumentId = item.DocumentId;
		    
			RedactionRequestDocument document;
			foreach (RedactionRequestDocumentDTO documentDto in item.RedactionRequestDocuments)
            {
                document = new RedactionRequestDocument();
                document.Id = documentDto.Id;
                document.RedactionRequestId = documentDto.RedactionRequestId;
                document.DocumentId = documentDto.DocumentId;
                document.CreateByUserId = documentDto.CreateByUserId;
                document.CreateDate = documentDto.CreateDate;
                document.ModifyByUserId = documentDto.ModifyByUserId;
                document.ModifyDate = documentDto.ModifyDate;
                document.FileName = documentDto.FileName;
			    entity.RedactionRequestDocuments.Add(document);
			}
			

            return entity;
        }
		
		public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(),false,"");
        }
        /// <summary>
        /// Temp file first, then move. An existing target file is deleted first; its directory
        /// must exist.
        /// </summary>
        public void SaveToXML(string file)
        {
            string txt = ToXML();
            string temp_path = Path.GetTempPath();
            string temp_file = Path.Combine(temp_path, Path.GetRandomFileName());
            File.WriteAllText(temp_file, txt);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp_file, file);
            File.Delete(temp_file);
        }
        /// <summary>
        /// Builds a new instance from XML text; no existing instance is changed.
        /// </summary>
        public static RedactionRequestDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<RedactionRequestDTO>(xml,"");
        }
        public static RedactionRequestDTO LoadXMLFromFile(string file)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<RedactionRequestDTO>(File.ReadAllText(file),"");
        }
     }

    /// <summary>
    /// Holds a list of request DTOs so a whole set can be converted and saved as one XML document.
    /// </summary>
    public class RedactionRequestDTOs
    {
        public RedactionRequestDTOs()
        {
           Items = new List<RedactionRequestDTO>();
        }
        public List<RedactionRequestDTO> Items { get; set; }
        /// <summary>
        /// Maps each request in input order through GetDTOFromDomainEntity, so each item also gets
        /// its own copied documents; an empty sequence gives an empty Items and a null one throws
        /// at the foreach.
        /// </summary>
        public static RedactionRequestDTOs GetDTOsFromDomainEntities(IEnumerable<RedactionRequest> RedactionRequests)
        {
            RedactionRequestDTOs dtos = new RedactionRequestDTOs();
            RedactionRequestDTO dto = null;
            foreach (RedactionRequest rec in RedactionRequests)
            {
                dto = RedactionRequestDTO.GetDTOFromDomainEntity(rec);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Works on the argument's Items, not on this instance's, and returns a new list of new
        /// entities.
        /// </summary>
        public List<RedactionRequest> GetDomainEntitiesFromDTOs(RedactionRequestDTOs dtos)
        {
            List<RedactionRequest> recs = new List<RedactionRequest>();
            RedactionRequest rec = null;
            foreach (RedactionRequestDTO dto in dtos.Items)
            {
                rec = RedactionRequestDTO.GetDomainEntityFromDTO(dto);
                recs.Add(rec);
            }
            return recs;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(),false,"");
        }
        /// <summary>
        /// Uses the same temp-file-then-move steps as RedactionRequestDTO.SaveToXML, so the target
        /// directory must exist and an existing file there is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string txt = ToXML();
            string temp_path = Path.GetTempPath();
            string temp_file = Path.Combine(temp_path, Path.GetRandomFileName());
            File.WriteAllText(temp_file, txt);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp_file, file);
            File.Delete(temp_file);
        }
        public static RedactionRequestDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<RedactionRequestDTOs>(xml,"");
        }
        /// <summary>
        /// Reads the whole file into a string and parses it as LoadXML does.
        /// </summary>
        public static RedactionRequestDTOs LoadXMLFromFile(string file)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<RedactionRequestDTOs>(File.ReadAllText(file),"");
        }
     }
}
