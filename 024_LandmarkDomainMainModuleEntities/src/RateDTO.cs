/*
 * Holds one rate record as a flat object with ten properties, and maps it to and from the Rate
 * entity by copying each property in turn. Rate has no child collections. The same object can be
 * turned into text by Serializer, written to a file through a temp copy, and read back with
 * LoadXML or LoadXMLFromFile.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;

namespace Landmark.Domain.MainModule.Entities
{
    public class RateDTO
    {
        /// <summary>
        /// Nothing is initialized here. Id and CreateByUserId start at 0, CreateDate at
        /// DateTime.MinValue, and each nullable property at null.
        /// </summary>
        public RateDTO()
        {
        }

              
        public System.Int64 Id { get; set; }
  
        public System.String RateType { get; set; }
  
        public System.String RateKey { get; set; }
  
        /// <summary>
        /// Both effective dates are nullable and copied as they are. Nothing in this class checks
        /// that a start precedes an end or that either one is set.
        /// </summary>
        public System.DateTime? StartEffectiveDate { get; set; }
  
        public System.DateTime? EndEffectiveDate { get; set; }
  
        /// <summary>
        /// Nullable, so a missing rate stays null through both mappings rather than becoming 0.
        /// </summary>
        public System.Decimal? RateValue { get; set; }
  
        public System.Int64 CreateByUserId { get; set; }
  
        public System.DateTime CreateDate { get; set; }
  
        public System.Int64? ModifyByUserId { get; set; }
  
        public System.DateTime? ModifyDate { get; set; }

   

        /// <summary>
        /// Copies all ten properties one to one. A null item throws NullReferenceException on the
        /// first read.
        /// </summary>
        public static RateDTO GetDTOFromDomainEntity(Rate item)
        {
            RateDTO dto = new RateDTO();
            dto.Id = item.Id;
            dto.RateType = item.RateType;
            dto.RateKey = item.RateKey;
            dto.StartEffectiveDate = item.StartEffectiveDate;
            dto.EndEffectiveDate = item.EndEffectiveDate;
            dto.RateValue = item.RateValue;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;



            return dto;
        }

        /// <summary>
        /// Exact reverse of GetDTOFromDomainEntity, copying the same ten properties into a new
        /// Rate.
        /// </summary>
        public static Rate GetDomainEntityFromDTO(RateDTO item)
        {
            Rate rate = new Rate();
            rate.Id = item.Id;
            rate.RateType = item.RateType;
            rate.RateKey = item.RateKey;
            rate.StartEffectiveDate = item.StartEffectiveDate;
            rate.EndEffectiveDate = item.EndEffectiveDate;
            rate.RateValue = item.RateValue;
            rate.CreateByUserId = item.CreateByUserId;
            rate.CreateDate = item.CreateDate;
            rate.ModifyByUserId = item.ModifyByUserId;
            rate.ModifyDate = item.ModifyDate;



            return rate;
        }


        /// <summary>
        /// Passes the runtime type, so an instance of a derived class is handed to Serializer under
        /// its own type.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file and then moves it to the target path. File.Move throws if the
        /// target exists, so an existing target is deleted first. The Delete afterwards has nothing
        /// left to remove once the move succeeds.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string safeTmpFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(safeTmpFilePath, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // If the Move throws, the exception propagates, the temp file stays in the temp
            // folder, and any old target is already gone.
            System.IO.File.Move(safeTmpFilePath, file);
            System.IO.File.Delete(safeTmpFilePath);
        }

        public static RateDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<RateDTO>(xml);
        }

        public static RateDTO LoadXMLFromFile(string file)
        {
            // File.ReadAllText throws when the file is missing. Otherwise the whole file is read
            // into memory before deserializing.
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<RateDTO>(xml);
        }     
    }
}
