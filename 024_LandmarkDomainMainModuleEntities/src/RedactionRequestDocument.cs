/*
 * Holds one redaction request document record as a plain transfer object and maps it to and from
 * the RedactionRequestDocument entity by copying its eight fields one to one.
 * RedactionRequestDocumentDTOs wraps a list of these and converts whole sequences by calling the
 * single-item methods in input order. Both classes write and read XML through the shared
 * Serializer, so text from ToXML or SaveToXML can be loaded back with LoadXML or LoadXMLFromFile.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class RedactionRequestDocumentDTO
    {
        /// <summary>
        /// The constructor sets nothing, so a new instance has zero ids, DateTime.MinValue as
        /// CreateDate and null in the nullable fields and FileName until a conversion or
        /// deserialization fills them.
        /// </summary>
        public RedactionRequestDocumentDTO()
        {
        }

		public long Id { get; set; }

		/// <summary>
		/// Links back to the parent request; the conversions copy it without checking it against
		/// any request Id.
		/// </summary>
		public long RedactionRequestId { get; set; }

		public long DocumentId { get; set; }

		public long CreateByUserId { get; set; }

		public System.DateTime CreateDate { get; set; }

		public Nullable<long> ModifyByUserId { get; set; }

		public Nullable<System.DateTime> ModifyDate { get; set; }

		public string FileName { get; set; }


        /// <summary>
        /// Copies every field with no checks, and a null item throws at the first read; FileName is
        /// copied as a reference, and since strings cannot change, the DTO and the entity stay
        /// independent.
        /// </summary>
        public static RedactionRequestDocumentDTO GetDTOFromDomainEntity(RedactionRequestDocument item)
        {
            RedactionRequestDocumentDTO dto = new RedactionRequestDocumentDTO
            {
				Id = item.Id, 
				RedactionRequestId = item.RedactionRequestId, 
				DocumentId = item.DocumentId, 
				CreateByUserId = item.CreateByUserId, 
				CreateDate = item.CreateDate, 
				ModifyByUserId = item.ModifyByUserId, 
				ModifyDate = item.ModifyDate, 
				FileName = item.FileName
            };
            return dto;
        }

        /// <summary>
        /// Field-for-field mirror of GetDTOFromDomainEntity, so an entity taken through both
        /// methods comes back with equal field values.
        /// </summary>
        public static RedactionRequestDocument GetDomainEntityFromDTO(RedactionRequestDocumentDTO item)
        {
            RedactionRequestDocument recitem = new RedactionRequestDocument
            {
				Id = item.Id, 
				RedactionRequestId = item.RedactionRequestId, 
				DocumentId = item.DocumentId, 
				CreateByUserId = item.CreateByUserId, 
				CreateDate = item.CreateDate, 
				ModifyByUserId = item.ModifyByUserId, 
				ModifyDate = item.ModifyDate, 
				FileName = item.FileName
            };

            return recitem;
        }
		
		public string ToXML()
        {
            // The runtime type from GetType is passed, so this serializes whatever type the
            // instance actually is.
            return Serializer.SerializeResponse(this, this.GetType(),false,"");
        }
        /// <summary>
        /// Writes through a random file name under the temp folder, so the target never holds
        /// half-written text while WriteAllText runs. The move throws if the target exists, so an
        /// existing target is deleted first; the delete afterwards finds nothing left to remove.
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
        public static RedactionRequestDocumentDTO LoadXML(string xml)
        {
            // Returns a new DTO built from the XML text.
            return Serializer.DeserializeResponse<RedactionRequestDocumentDTO>(xml,"");
        }
        public static RedactionRequestDocumentDTO LoadXMLFromFile(string file)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<RedactionRequestDocumentDTO>(File.ReadAllText(file),"");
        }
     }

    /// <summary>
    /// Groups many document DTOs so they can be converted or saved as one XML document.
    /// </summary>
    public class RedactionRequestDocumentDTOs
    {
        public RedactionRequestDocumentDTOs()
        {
           // Starting with an empty list means an empty input sequence still yields a usable,
           // non-null Items.
           Items = new List<RedactionRequestDocumentDTO>();
        }
        public List<RedactionRequestDocumentDTO> Items { get; set; }
        /// <summary>
        /// Items keeps input order: for documents A, B and C, Items[0] comes from A and Items[2]
        /// from C; a null sequence throws at the foreach.
        /// </summary>
        public static RedactionRequestDocumentDTOs GetDTOsFromDomainEntities(IEnumerable<RedactionRequestDocument> RedactionRequestDocuments)
        {
            RedactionRequestDocumentDTOs dtos = new RedactionRequestDocumentDTOs();
            RedactionRequestDocumentDTO dto = null;
            foreach (RedactionRequestDocument rec in RedactionRequestDocuments)
            {
                dto = RedactionRequestDocumentDTO.GetDTOFromDomainEntity(rec);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Converts the passed collection's Items rather than this instance's, and returns a new
        /// list on each call.
        /// </summary>
        public List<RedactionRequestDocument> GetDomainEntitiesFromDTOs(RedactionRequestDocumentDTOs dtos)
        {
            List<RedactionRequestDocument> recs = new List<RedactionRequestDocument>();
            RedactionRequestDocument rec = null;
            foreach (RedactionRequestDocumentDTO dto in dtos.Items)
            {
                rec = RedactionRequestDocumentDTO.GetDomainEntityFromDTO(dto);
                recs.Add(rec);
            }
            return recs;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(),false,"");
        }
        /// <summary>
        /// Same temp-then-move save as the single-item class; the directory of file must exist for
        /// the move to succeed.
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
        public static RedactionRequestDocumentDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<RedactionRequestDocumentDTOs>(xml,"");
        }
        /// <summary>
        /// Reads the whole file into a string before parsing.
        /// </summary>
        public static RedactionRequestDocumentDTOs LoadXMLFromFile(string file)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<RedactionRequestDocumentDTOs>(File.ReadAllText(file),"");
        }
     }
}
