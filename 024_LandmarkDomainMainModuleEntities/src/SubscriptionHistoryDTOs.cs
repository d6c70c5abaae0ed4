/*
 * Wraps a list of SubscriptionHistoryDTO objects so a whole set can be converted to and from
 * SubscriptionHistory domain entities and stored as XML. GetDTOsFromDomainEntities and
 * GetDomainEntitiesFromDTOs each hand one element at a time to SubscriptionHistoryDTO's static
 * converters and keep the input order. ToXML and SaveToXML serialize the wrapper itself through
 * the shared Serializer, and LoadXML and LoadXMLFromFile read that form back into a new wrapper.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;
using System.Collections;

namespace Landmark.Domain.MainModule.Entities
{
    public class SubscriptionHistoryDTOs
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SubscriptionHistoryDTOs()
        {
            // Items starts as an empty list so Add in GetDTOsFromDomainEntities works at once; the
            // public setter still lets a caller replace it with null.
            Items = new List<SubscriptionHistoryDTO>();
        }
        #endregion
        #region Properties

        #endregion
        #region Behaviors

        public List<SubscriptionHistoryDTO> Items { get; set; }
        /// <summary>
        /// Builds a new wrapper rather than filling this one. An empty sequence gives an empty
        /// Items list, and a null sequence throws as soon as the foreach starts.
        /// </summary>
        public static SubscriptionHistoryDTOs GetDTOsFromDomainEntities(IEnumerable<SubscriptionHistory> SubscriptionHistorys)
        {
            SubscriptionHistoryDTOs dtos = new SubscriptionHistoryDTOs();
            SubscriptionHistoryDTO InstSubscriptionHistoryDTO = null;

            foreach (SubscriptionHistory SubscriptionHistory in SubscriptionHistorys)
            {
                InstSubscriptionHistoryDTO = SubscriptionHistoryDTO.GetDTOFromDomainEntity(SubscriptionHistory);
                dtos.Items.Add(InstSubscriptionHistoryDTO);
            }
            return dtos;
        }

        /// <summary>
        /// Reads the passed dtos, not this instance's Items, and returns the entities in the same
        /// order; for example, three DTOs give a three-element list.
        /// </summary>
        public List<SubscriptionHistory> GetDomainEntitiesFromDTOs(SubscriptionHistoryDTOs dtos)
        {
            List<SubscriptionHistory> SubscriptionHistorys = new List<SubscriptionHistory>();
            SubscriptionHistory InstSubscriptionHistory = null;

            foreach (SubscriptionHistoryDTO SubscriptionHistoryDTO in dtos.Items)
            {
                InstSubscriptionHistory = SubscriptionHistoryDTO.GetDomainEntityFromDTO(SubscriptionHistoryDTO);
                SubscriptionHistorys.Add(InstSubscriptionHistory);
            }
            return SubscriptionHistorys;
        }
        public string ToXML()
        {
            // GetType() returns the runtime type, so the serializer is given the actual class of
            // this object.
            return Serializer.SerializeResponse(this, this.GetType(), false);
        }

        /// <summary>
        /// An existing target file is deleted first, because File.Move in .NET Framework throws
        /// IOException when the target exists. The temp name comes from GetRandomFileName, so concurrent
        /// saves do not collide in the temp folder.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            // write to temp file, then move to final destination
            var temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(temp, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp, file);
            File.Delete(temp);
        }
        public static SubscriptionHistoryDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SubscriptionHistoryDTOs>(xml);
        }
        public static SubscriptionHistoryDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<SubscriptionHistoryDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
