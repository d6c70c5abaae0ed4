/*
 * Converts between sequences of Order domain entities and a serializable list of OrderDTO objects,
 * and stores or restores that list as XML through the shared Serializer. OrderDTO does each
 * per-item conversion. GetDTOsFromDomainEntities builds the list. ToXML turns it into text, and
 * SaveToXML writes that text to disk. LoadXML and LoadXMLFromFile rebuild a wrapper from text or
 * from a file.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;
using System.Security.Cryptography;

namespace Landmark.Domain.MainModule.Entities
{
    public class OrderDTOs
    {
        /// <summary>
        /// Items starts as an empty list, so the converters can call Add at once, and an empty
        /// input gives an empty list rather than null.
        /// </summary>
        public OrderDTOs()
        {
            this.Items = new List<OrderDTO>();
        }

        public List<OrderDTO> Items { get; set; }
        /// <summary>
        /// Keeps input order, so the nth entity becomes Items[n]. An empty sequence gives a wrapper
        /// with zero items.
        /// </summary>
        public static OrderDTOs GetDTOsFromDomainEntities(IEnumerable<Order> Orders)
        {
            OrderDTOs model = new OrderDTOs();

            // Entity to DTO
            OrderDTO orderDTO = null;
            foreach (var entity in Orders)
            {
                orderDTO = OrderDTO.GetDTOFromDomainEntity(entity);
                model.Items.Add(orderDTO);
            }

            return model;
        }
        /// <summary>
        /// Reads only the dtos argument, not this instance's Items. Calling it on one wrapper with
        /// another wrapper converts the other's items.
        /// </summary>
        public List<Order> GetDomainEntitiesFromDTOs(OrderDTOs dtos)
        {
            List<Order> coll = new List<Order>();

            // DTO to Entity
            Order entity = null;
            foreach (var dto in dtos.Items)
            {
                entity = OrderDTO.GetDomainEntityFromDTO(dto);
                coll.Add(entity);
            }
            return coll;
        }
        /// <summary>
        /// GetType() passes the runtime type, so a derived class is serialized as that type rather
        /// than as OrderDTOs.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false);
        }
        /// <summary>
        /// Writes to a temp file first, then moves it into place, so the target never holds partly
        /// written XML. File.Move throws if the target already exists, so it is deleted first.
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
        public static OrderDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<OrderDTOs>(xml);
        }
        public static OrderDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<OrderDTOs>(File.ReadAllText(file));
        }
    }
}
