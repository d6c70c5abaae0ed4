/*
 * Converts a BelmeTroDocumentType domain entity to and from a flat DTO, and moves the DTO through
 * XML as a string or a file. The two static converters copy the same nine properties into a new
 * object, so a round trip gives equal values in a separate instance. ToXML and LoadXML wrap the
 * shared Serializer. SaveToXML and LoadXMLFromFile add file I/O around them.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Data.Common;

    public class BelmeTroDocumentTypeDTO
    {
        public BelmeTroDocumentTypeDTO()
        {
        }
        public long Id { get; set; }
        public Nullable<long> DocumentTypeId { get; set; }
        public string Code { get; set; }
        public Nullable<long> AgentId { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public Nullable<bool> SinglePagePerDocument { get; set; }
       
        /// <summary>
        /// A null item throws NullReferenceException at the first read. Nullable fields such as
        /// AgentId stay null rather than being given a default.
        /// </summary>
        static public BelmeTroDocumentTypeDTO GetDTOFromDomainEntity(Domain.MainModule.Entities.BelmeTroDocumentType item)
        {
            
            BelmeTroDocumentTypeDTO dto = new BelmeTroDocumentTypeDTO();
            dto.Id=item.Id;
            dto.DocumentTypeId=item.DocumentTypeId;
            dto.Code=item.Code;
            dto.AgentId=item.AgentId;
            dto.CreateByUserId=item.CreateByUserId;
            dto.CreateDate=item.CreateDate;
            dto.ModifyByUserId=item.ModifyByUserId;
            dto.ModifyDate=item.ModifyDate;
            dto.SinglePagePerDocument=item.SinglePagePerDocument;
            return dto;
        }
        /// <summary>
        /// Mirror of GetDTOFromDomainEntity: it assigns the same nine properties in the other
        /// direction.
        /// </summary>
        static public Domain.MainModule.Entities.BelmeTroDocumentType GetDomainEntityFromDTO(BelmeTroDocumentTypeDTO item)
        {
            Domain.MainModule.Entities.BelmeTroDocumentType entity = new Domain.MainModule.Entities.BelmeTroDocumentType();
            entity.Id= item.Id;
            entity.DocumentTypeId= item.DocumentTypeId;
            entity.Code= item.Code;
            entity.AgentId= item.AgentId;
            entity.CreateByUserId= item.CreateByUserId;
            entity.CreateDate= item.CreateDate;
            entity.ModifyByUserId= item.ModifyByUserId;
            entity.ModifyDate= item.ModifyDate;
            entity.SinglePagePerDocument= item.SinglePagePerDocument;
            return entity;
        }
        
        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, GetType(),false,"");
        }
        
        /// <summary>
        /// Writes to a temp file, then copies it into place, replacing any existing target. The
        /// temp file is deleted afterwards.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serialization runs before any file is created, so if it throws, neither the temp
            // folder nor the target changes.
            string xml = ToXML();
            // GetRandomFileName only makes a name. WriteAllText on the next line creates the file
            // and writes it as UTF-8 without a byte order mark.
            string tmpName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpName, xml);

            System.IO.File.Copy(tmpName, file, true);
            System.IO.File.Delete(tmpName);
        }
        
        static public BelmeTroDocumentTypeDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<BelmeTroDocumentTypeDTO>(xml,"");
        }
        static public BelmeTroDocumentTypeDTO LoadXMLFromFile(string file)
        {
            // A missing path throws FileNotFoundException before any deserializing starts.
            return LoadXML(System.IO.File.ReadAllText(file));
        }
        
    }
}
