/*
 * Wraps a list of OrderEmailSubscriptionDTO so a set of email subscriptions can be converted from
 * and to domain entities and saved or loaded as one XML document. Each item is converted by the
 * static methods on OrderEmailSubscriptionDTO, and the output list keeps the input order.
 * Serialization covers the whole wrapper, Items included, through the shared Serializer.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;
using System.Security.Cryptography;

namespace Landmark.Domain.MainModule.Entities
{
	public class OrderEmailSubscriptionDTOs
	{
		/// <summary>
		/// Items is never null on a new instance, so the loops below can add to it directly.
		/// </summary>
		public OrderEmailSubscriptionDTOs()
		{
			this.Items = new List<OrderEmailSubscriptionDTO>();
		}

		public List<OrderEmailSubscriptionDTO> Items { get; set; }
		/// <summary>
		/// One DTO is added per entity in enumeration order, for example three subscriptions give
		/// Items.Count of 3. A null element throws inside GetDTOFromDomainEntity when it reads
		/// item.Id.
		/// </summary>
		public static OrderEmailSubscriptionDTOs GetDTOsFromDomainEntities(IEnumerable<OrderEmailSubscription> OrderEmailSubscriptions)
		{
			OrderEmailSubscriptionDTOs model = new OrderEmailSubscriptionDTOs();

			// Entity to DTO
			OrderEmailSubscriptionDTO OrderEmailSubscriptionDTO = null;
			foreach (var entity in OrderEmailSubscriptions)
			{
                OrderEmailSubscriptionDTO = OrderEmailSubscriptionDTO.GetDTOFromDomainEntity(entity);
				model.Items.Add(OrderEmailSubscriptionDTO);
			}

			return model;
		}
		/// <summary>
		/// An instance method that ignores this instance's Items and converts only the wrapper
		/// passed in. Each call returns a new list.
		/// </summary>
		public List<OrderEmailSubscription> GetDomainEntitiesFromDTOs(OrderEmailSubscriptionDTOs dtos)
		{
			List<OrderEmailSubscription> coll = new List<OrderEmailSubscription>();

			// DTO to Entity
            OrderEmailSubscription entity = null;
			foreach (var dto in dtos.Items)
			{
                entity = OrderEmailSubscriptionDTO.GetDomainEntityFromDTO(dto);
				coll.Add(entity);
			}
			return coll;
		}
        /// <summary>
        /// Serializes the whole wrapper, so the XML holds every item in Items.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false);
        }
        /// <summary>
        /// The temp-file-then-move sequence keeps the target from holding truncated XML. An
        /// existing target is deleted first, as File.Move throws if it exists.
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
        public static OrderEmailSubscriptionDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<OrderEmailSubscriptionDTOs>(xml);
        }
        /// <summary>
        /// Returns a new wrapper whose Items come from the file's XML. A missing file throws from
        /// File.ReadAllText.
        /// </summary>
        public static OrderEmailSubscriptionDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<OrderEmailSubscriptionDTOs>(File.ReadAllText(file));
        }
	}
}
