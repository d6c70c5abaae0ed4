using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Links one receipt to one order. Both keys are nullable, so a row may be stored before either
    /// side is known.
    /// </summary>
    public class ReceiptOrderDTO
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ReceiptOrderDTO()
        {
        }

        public long Id { get; set; }
        public long? ReceiptId { get; set; }
        public long? OrderId { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Gets the  data transfer object from the domain entity.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>ReceiptOrderDTO</returns>
        public static ReceiptOrderDTO GetDTOFromDomainEntity(ReceiptOrder item)
        {
            // A field-by-field copy that must stay in step with GetDomainEntityFromDTO. The link
            // carries only the two nullable keys plus audit columns.
            return new ReceiptOrderDTO()
            {
                 Id = item.Id
                ,ReceiptId = item.ReceiptId
                ,OrderId = item.OrderId
                ,CreateByUserId = item.CreateByUserId
                ,CreateDate = item.CreateDate
                ,ModifyByUserId = item.ModifyByUserId
                ,ModifyDate = item.ModifyDate
            };
        }

        /// <summary>
        /// Gets the domain entity from DTO.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static ReceiptOrder GetDomainEntityFromDTO(ReceiptOrderDTO item)
        {
            // The copy creates a new entity and does not attach it to any context. Id is copied as
            // given, so 0 marks a record that has not yet been stored.
            return new ReceiptOrder()
            {
                 Id = item.Id
                ,ReceiptId = item.ReceiptId
                ,OrderId = item.OrderId
                ,CreateByUserId = item.CreateByUserId
                ,CreateDate = item.CreateDate
                ,ModifyByUserId = item.ModifyByUserId
                ,ModifyDate = item.ModifyDate
            };
        }
		
		/// <summary>
        /// To the XML.
        /// </summary>
        /// <returns></returns>
        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
        }

        /// <summary>
        /// Saves to XML.
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // The file is written to temp first and then moved, so the target never holds partial
            // XML. The move throws if the target exists, so an existing target is deleted first.
            string tmp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }

        /// <summary>
        /// Loads from XML from string.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public static ReceiptOrderDTO LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptOrderDTO>(xml, string.Empty);
        }

        /// <summary>
        /// Loads from XML file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns></returns>
        public static ReceiptOrderDTO LoadXMLFromFile(string file)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptOrderDTO>(System.IO.File.ReadAllText(file), string.Empty);
        }
    }

    /// <summary>
    /// The constructor sets Items, so GetDTOsFromDomainEntities can add to it without a null check.
    /// </summary>
    public class ReceiptOrderDTOs
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ReceiptOrderDTOs()
        {
            Items = new System.Collections.Generic.List<ReceiptOrderDTO>();
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public System.Collections.Generic.List<ReceiptOrderDTO> Items { get; set; }

        /// <summary>
        /// Gets the ReceiptOrders from domain entities.
        /// </summary>
        /// <param name="ReceiptOrders">The ReceiptOrders.</param>
        /// <returns>ReceiptOrderDTOs</returns>
        public static ReceiptOrderDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<ReceiptOrder> ReceiptOrders) 
        {
            // An empty sequence gives a container with zero items rather than null.
            ReceiptOrderDTOs Container = new ReceiptOrderDTOs();

            ReceiptOrderDTO item = null;
            foreach (var domainEntity in ReceiptOrders)
            {
                item = ReceiptOrderDTO.GetDTOFromDomainEntity(domainEntity);
                Container.Items.Add(item);
            }
            return Container;
        }

        /// <summary>
        /// Gets the ReceiptOrders from DTOs.
        /// </summary>
        /// <param name="dtos">The dtos.</param>
        /// <returns></returns>
        public System.Collections.Generic.List<ReceiptOrder> GetDomainEntitiesFromDTOs(ReceiptOrderDTOs dtos)
        {
            // This depends only on the argument passed in. Each DTO is converted independently,
            // and the output order follows the input order.
            System.Collections.Generic.List<ReceiptOrder> entities = new System.Collections.Generic.List<ReceiptOrder>();

            ReceiptOrder item = null;
            foreach (var dto in dtos.Items)
            {
                item = ReceiptOrderDTO.GetDomainEntityFromDTO(dto);
                entities.Add(item);
            }
            return entities;
        }
		
		/// <summary>
        /// To the XML.
        /// </summary>
        /// <returns></returns>
        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
        }

        /// <summary>
        /// Saves to XML.
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // This is the same temp-file-then-move pattern as the single DTO, with the same rule
            // about an existing target file.
            string tmp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }

        /// <summary>
        /// Loads from XML from string.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public static ReceiptOrderDTOs LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptOrderDTOs>(xml, string.Empty);
        }

        /// <summary>
        /// Loads from XML file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns></returns>
        public static ReceiptOrderDTOs LoadXMLFromFile(string file)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptOrderDTOs>(System.IO.File.ReadAllText(file), string.Empty);
        }
    }
}
