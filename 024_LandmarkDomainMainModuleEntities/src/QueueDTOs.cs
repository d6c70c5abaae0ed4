/*
 * Wraps a list of QueueDTO objects so a set of queues can be mapped to or from Queue entities and
 * saved, loaded or serialized as one object. Both mapping methods walk their input in order and
 * hand each element to the matching static method on QueueDTO, so that class's null and child-list
 * rules apply to every item unchanged.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Collections;
namespace Landmark.Domain.MainModule.Entities
{
    public class QueueDTOs
    {
        public QueueDTOs()
        {
            // Items starts empty, so a fresh wrapper serializes and maps as an empty set.
            Items = new List<QueueDTO>();
        }
        public List<QueueDTO> Items { get; set; }

        /// <summary>
        /// An empty sequence gives a wrapper with an empty Items list. A null sequence throws as
        /// soon as the foreach starts.
        /// </summary>
        public static QueueDTOs GetDTOsFromDomainEntities(IEnumerable<Queue> Queues)
        {
            QueueDTOs dtos = new QueueDTOs();
            QueueDTO queueDTO = null;

            foreach (Queue queue in Queues)
            {
                queueDTO = QueueDTO.GetDTOFromDomainEntity(queue);
                dtos.Items.Add(queueDTO);
            }

            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument and never this instance's Items, so any QueueDTOs instance
        /// can make the call. The output keeps input order, and each element is built by
        /// QueueDTO.GetDomainEntityFromDTO.
        /// </summary>
        public List<Queue> GetDomainEntitiesFromDTOs(QueueDTOs dtos)
        {
            List<Queue> items = new List<Queue>();

            Queue item = null;
            foreach (QueueDTO dto in dtos.Items)
            {
                item = QueueDTO.GetDomainEntityFromDTO(dto);
                items.Add(item);
            }

            return items;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same temp-file-then-move write as QueueDTO.SaveToXML. An existing target file is deleted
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

        public static QueueDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<QueueDTOs>(xml);
        }

        /// <summary>
        /// File.ReadAllText throws when the file is missing. The text is then handed to Serializer
        /// just as LoadXML does.
        /// </summary>
        public static QueueDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<QueueDTOs>(xml);
        }       
    }

}
