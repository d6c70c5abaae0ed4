/*
 * Holds one miscellaneous order record as a plain data object and maps its nine fields to and from
 * the OrderMiscellaneou domain entity. Both mapping methods are static and assign every field
 * one-to-one, so converting in both directions keeps the values. ToXML and SaveToXML write the
 * object through the shared Serializer. LoadXML and LoadXMLFromFile create a new instance from XML
 * text or from a file.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class OrderMiscellaneouDTO
    {
        public OrderMiscellaneouDTO()
        {

        }

        public long Id { get; set; }
        /// <summary>
        /// OrderId and DocumentTypeId are nullable, so a record can exist without an order or a
        /// document type. The mappings carry null through unchanged.
        /// </summary>
        public Nullable<long> OrderId { get; set; }
        public Nullable<long> DocumentTypeId { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// The creation fields are non-nullable, so an unset DTO maps to 0 and DateTime.MinValue
        /// rather than null. The modification fields below stay null until set.
        /// </summary>
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        /// <summary>
        /// Consideration1 is a nullable decimal, so a value such as 1250.50m keeps its exact
        /// decimal digits through both mappings, and a missing amount stays null.
        /// </summary>
        public Nullable<decimal> Consideration1 { get; set; }
        /// <summary>
        /// Copies all nine fields by assignment. Comments is a string, so the DTO and the entity
        /// refer to the same immutable text. A null item throws NullReferenceException when item.Id
        /// is read.
        /// </summary>
        public static OrderMiscellaneouDTO GetDTOFromDomainEntity(OrderMiscellaneou item)
        {
            OrderMiscellaneouDTO model = new OrderMiscellaneouDTO()
            {
                Id = item.Id,
                OrderId = item.OrderId,
                DocumentTypeId = item.DocumentTypeId,
                Comments = item.Comments,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                Consideration1 = item.Consideration1
            };
            return model;
        }
        /// <summary>
        /// Assigns the same nine fields as GetDTOFromDomainEntity in reverse, so a field added to
        /// one mapping needs adding to the other.
        /// </summary>
        public static OrderMiscellaneou GetDomainEntityFromDTO(OrderMiscellaneouDTO item)
        {
            OrderMiscellaneou entity = new OrderMiscellaneou()
            {
                Id = item.Id,
                OrderId = item.OrderId,
                DocumentTypeId = item.DocumentTypeId,
                Comments = item.Comments,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                Consideration1 = item.Consideration1
            };
            return entity;
        }
        /// <summary>
        /// Passes the runtime type from GetType(), so a subclass would be serialized as itself.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false);
        }
        /// <summary>
        /// Writes XML to a randomly named temp file, then moves it into place, so the destination
        /// holds either nothing or the complete document. The move throws if the destination
        /// already exists, so an existing destination is deleted first.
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
        public static OrderMiscellaneouDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<OrderMiscellaneouDTO>(xml);
        }
        /// <summary>
        /// Loads the entire file as text first and then parses it. A missing file throws before the
        /// serializer runs.
        /// </summary>
        public static OrderMiscellaneouDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<OrderMiscellaneouDTO>(File.ReadAllText(file));
        }
    }
}
