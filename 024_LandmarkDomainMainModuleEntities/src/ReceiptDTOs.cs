/*
 * Wraps a list of ReceiptDTO objects so a set of receipts, with all their child lists, can be
 * mapped to or from Receipt entities and stored as one serialized object. Both mapping methods
 * walk their input in order and delegate each element to ReceiptDTO, so its null and
 * child-collection rules apply per item.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Collections;
namespace Landmark.Domain.MainModule.Entities
{
    public class ReceiptDTOs
    {
        public ReceiptDTOs()
        {
            // Items starts empty, so a new wrapper maps and serializes as an empty set.
            Items = new List<ReceiptDTO>();
        }
        public List<ReceiptDTO> Items { get; set; }

        /// <summary>
        /// An empty sequence gives an empty Items list, and a null one throws when the foreach
        /// starts.
        /// </summary>
        public static ReceiptDTOs GetDTOsFromDomainEntities(IEnumerable<Receipt> Receipts)
        {
            ReceiptDTOs dtos = new ReceiptDTOs();
            // The local shares its type's name. C# still resolves
            // ReceiptDTO.GetDTOFromDomainEntity to the static method, because the variable is of
            // that type.
            ReceiptDTO ReceiptDTO = null;

            foreach (Receipt Receipt in Receipts)
            {
                ReceiptDTO = ReceiptDTO.GetDTOFromDomainEntity(Receipt);
                dtos.Items.Add(ReceiptDTO);
            }

            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument and never this instance's Items. Output order follows
        /// dtos.Items.
        /// </summary>
        public List<Receipt> GetDomainEntitiesFromDTOs(ReceiptDTOs dtos)
        {
            List<Receipt> items = new List<Receipt>();

            Receipt item = null;
            foreach (ReceiptDTO dto in dtos.Items)
            {
                item = ReceiptDTO.GetDomainEntityFromDTO(dto);
                items.Add(item);
            }

            return items;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same temp-then-move write as ReceiptDTO.SaveToXML. An existing target file is deleted
        /// first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string safeTmpFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(safeTmpFilePath, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(safeTmpFilePath, file);
            System.IO.File.Delete(safeTmpFilePath);
        }

        public static ReceiptDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReceiptDTOs>(xml);
        }

        /// <summary>
        /// File.ReadAllText throws on a missing file. Otherwise the text goes to Serializer as in
        /// LoadXML.
        /// </summary>
        public static ReceiptDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<ReceiptDTOs>(xml);
        }       
    }

}
