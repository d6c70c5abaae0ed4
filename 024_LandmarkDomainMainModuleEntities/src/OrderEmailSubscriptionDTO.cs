/*
 * Carries one order email subscription record as a plain data object. Two static methods copy its
 * seven fields between it and the OrderEmailSubscription domain entity, and the remaining methods
 * move it to and from XML through the shared Serializer. A DTO built by either mapping method can
 * be passed straight to ToXML or SaveToXML. LoadXML and LoadXMLFromFile each return a new instance
 * built from the text.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// email subscription to the order workflow
    /// </summary>
    public class OrderEmailSubscriptionDTO
    {
        /// <summary>
        /// The object initializers in both mapping methods rely on this public parameterless
        /// constructor.
        /// </summary>
        public OrderEmailSubscriptionDTO ()
        {

        }

        public long Id { get; set; }
        public long OrderId { get; set; }
        public string EmailAddress { get; set; }
        public long CreateByUserId { get; set; }
        /// <summary>
        /// ModifyDate and ModifyByUserId are nullable, so a record that was never modified keeps
        /// null through both mappings. CreateDate and CreateByUserId are non-nullable and fall back
        /// to their default values when unset.
        /// </summary>
        public DateTime? ModifyDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Copies each field by plain assignment, so the DTO and the entity hold equal values. A
        /// null item throws NullReferenceException at the first read of item.Id.
        /// </summary>
        public static OrderEmailSubscriptionDTO GetDTOFromDomainEntity(OrderEmailSubscription item)
        {
            OrderEmailSubscriptionDTO dto = new OrderEmailSubscriptionDTO()
            {
                Id = item.Id,
                OrderId = item.OrderId,
                EmailAddress = item.EmailAddress,
                CreateByUserId = item.CreateByUserId, 
                ModifyDate = item.ModifyDate, 
                ModifyByUserId = item.ModifyByUserId, 
                CreateDate = item.CreateDate
            };
            return dto;
        }
        /// <summary>
        /// Assigns the same seven fields in reverse, so converting an entity to a DTO and back
        /// gives an entity with equal field values.
        /// </summary>
        public static OrderEmailSubscription GetDomainEntityFromDTO(OrderEmailSubscriptionDTO item)
        {
            OrderEmailSubscription entity = new OrderEmailSubscription()
            {
                Id = item.Id,
                OrderId = item.OrderId,
                EmailAddress = item.EmailAddress,
                CreateByUserId = item.CreateByUserId,
                ModifyDate = item.ModifyDate,
                ModifyByUserId = item.ModifyByUserId,
                CreateDate = item.CreateDate
            };
            return entity;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false);
        }
        /// <summary>
        /// Goes through a temp file and a move, so a reader never sees a half-written file. The
        /// move fails if the target file already exists, so an existing file is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();

            string tempfilename = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempfilename, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempfilename, file);
            File.Delete(tempfilename);
        }
        public static OrderEmailSubscriptionDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<OrderEmailSubscriptionDTO>(xml);
        }
        /// <summary>
        /// Reads the whole file into memory before parsing, so a missing file throws from
        /// File.ReadAllText before the serializer runs.
        /// </summary>
        public static OrderEmailSubscriptionDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<OrderEmailSubscriptionDTO>(File.ReadAllText(file));
        }
    }
}
