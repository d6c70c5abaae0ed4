/*
 * Holds one GSCCCALog record as a flat serializable object and maps it to and from the GSCCCALog
 * entity with object initializers that copy each of its seventeen properties. Unlike GLNumberDTO
 * it has no child collection, so each mapping is a single initializer with nothing to iterate. The
 * XML helpers pass the object through the shared Serializer, and SaveToXML writes to a temp file
 * before placing the result at the target path.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class GSCCCALogDTO
    {       
        /// <summary>
        /// The constructor does nothing, so every property starts at its default: CreateDate is
        /// DateTime.MinValue, Id and CreateByUserId are zero, and the string and nullable
        /// properties are null until set.
        /// </summary>
        public GSCCCALogDTO()
        {
    
    
        }    
    
        public long Id { get; set; }
        public Nullable<long> BelmeTroId { get; set; }
        public Nullable<long> OrderId { get; set; }
        public Nullable<System.DateTime> APICallDate { get; set; }
        public string FilingID { get; set; }
        public string PackageGUID { get; set; }
        public string EndPoint { get; set; }
        public string Parameters { get; set; }
        public string XMLRequest { get; set; }
        public string XMLResponse { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public string ResponseStatus { get; set; }
        public string ImageShare { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// Requires a non-null item; strings such as XMLRequest and XMLResponse are copied by
        /// reference, which is harmless because strings are immutable, and nullable ids and dates
        /// stay null when the entity's are null.
        /// </summary>
        public static GSCCCALogDTO GetDTOFromDomainEntity(GSCCCALog item)
        {
            GSCCCALogDTO DTOObject = new GSCCCALogDTO() 
            {
                Id = item.Id,
                BelmeTroId = item.BelmeTroId,
                OrderId = item.OrderId,
                APICallDate = item.APICallDate,
                FilingID = item.FilingID,
                PackageGUID = item.PackageGUID,
                EndPoint = item.EndPoint,
                Parameters = item.Parameters,
                XMLRequest = item.XMLRequest,
                XMLResponse = item.XMLResponse,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                ResponseStatus = item.ResponseStatus,
                ImageShare = item.ImageShare,
                ImagePath = item.ImagePath
                };
            return DTOObject;
        }

        /// <summary>
        /// Reverse of GetDTOFromDomainEntity; Id and the audit fields are taken from the DTO as
        /// they are, so the new entity carries the same identity and creation values as the DTO.
        /// </summary>
        public static GSCCCALog GetDomainEntityFromDTO(GSCCCALogDTO item)
        {
            GSCCCALog domainObject = new GSCCCALog() 
            {
             Id = item.Id,
             BelmeTroId = item.BelmeTroId,
             OrderId = item.OrderId,
             APICallDate = item.APICallDate,
             FilingID = item.FilingID,
             PackageGUID = item.PackageGUID,
             EndPoint = item.EndPoint,
             Parameters = item.Parameters,
             XMLRequest = item.XMLRequest,
             XMLResponse = item.XMLResponse,
             CreateByUserId = item.CreateByUserId,
             CreateDate = item.CreateDate,
             ModifyByUserId = item.ModifyByUserId,
             ModifyDate = item.ModifyDate,
             ResponseStatus = item.ResponseStatus,
             ImageShare = item.ImageShare,
             ImagePath = item.ImagePath
            };
            return domainObject;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        /// <summary>
        /// The XML is written to a temp file and moved to the target only once complete. An existing
        /// target is deleted first, as File.Move throws.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serializing first means a serializer exception is raised before the temp file or the
            // target is touched.
            string xmlObject = ToXML();

            string savePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(savePath, xmlObject);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(savePath, file);
            File.Delete(savePath);
        }

        /// <summary>
        /// Parses text such as ToXML's output into a new GSCCCALogDTO; LoadXMLFromFile reads a file
        /// into memory and then does the same.
        /// </summary>
        public static GSCCCALogDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<GSCCCALogDTO>(xml, "");
        }

        public static GSCCCALogDTO LoadXMLFromFile(string file)
        {
            string xml = File.ReadAllText(file);

            return Serializer.DeserializeResponse<GSCCCALogDTO>(xml, "");
        }
    }
}
