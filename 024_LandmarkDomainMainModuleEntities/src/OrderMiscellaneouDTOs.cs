/*
 * Wraps a list of OrderMiscellaneouDTO so that a group of miscellaneous order records can be
 * converted from and to domain entities and saved or loaded as one XML document. The static
 * methods on OrderMiscellaneouDTO convert each item, and every output list keeps the input order.
 * The XML methods serialize the whole wrapper, so a saved file holds every item in Items.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;
using System.Security.Cryptography;

namespace Landmark.Domain.MainModule.Entities
{
    public class OrderMiscellaneouDTOs
    {
        /// <summary>
        /// Starting with an empty list means neither conversion ever returns a null Items, even for
        /// empty input.
        /// </summary>
        public OrderMiscellaneouDTOs()
        {
            this.Items = new List<OrderMiscellaneouDTO>();
        }

        public List<OrderMiscellaneouDTO> Items { get; set; }
        /// <summary>
        /// One DTO is added per entity, so two records give Items.Count of 2 in the same order. A
        /// null sequence throws when the foreach starts.
        /// </summary>
        public static OrderMiscellaneouDTOs GetDTOsFromDomainEntities(IEnumerable<OrderMiscellaneou> OrderMiscellaneous)
        {
            OrderMiscellaneouDTOs model = new OrderMiscellaneouDTOs();

            // Entity to DTO
            OrderMiscellaneouDTO orderMiscellaneouDTO = null;
            foreach (var entity in OrderMiscellaneous)
            {
                orderMiscellaneouDTO = OrderMiscellaneouDTO.GetDTOFromDomainEntity(entity);
                model.Items.Add(orderMiscellaneouDTO);
            }

            return model;
        }
        /// <summary>
        /// Reads the dtos argument, not this instance's Items, and builds a new list each call. Two
        /// calls give separate entity instances with equal values.
        /// </summary>
        public List<OrderMiscellaneou> GetDomainEntitiesFromDTOs(OrderMiscellaneouDTOs dtos)
        {
            List<OrderMiscellaneou> coll = new List<OrderMiscellaneou>();

            // DTO to Entity
            OrderMiscellaneou entity = null;
            foreach (OrderMiscellaneouDTO dto in dtos.Items)
            {
                entity = OrderMiscellaneouDTO.GetDomainEntityFromDTO(dto);
                coll.Add(entity);
            }
            return coll;
        }
        /// <summary>
        /// GetType() sends the runtime type to the serializer, so the root of the XML matches the
        /// actual wrapper class.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false);
        }
        /// <summary>
        /// Temp file then move, so the target never holds a partial write. File.Move fails when the
        /// target exists, so an existing target is deleted first.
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
        public static OrderMiscellaneouDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<OrderMiscellaneouDTOs>(xml);
        }
        /// <summary>
        /// The whole file is read into a string before it is deserialized. A missing file throws
        /// from File.ReadAllText.
        /// </summary>
        public static OrderMiscellaneouDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<OrderMiscellaneouDTOs>(File.ReadAllText(file));
        }
    }
}
