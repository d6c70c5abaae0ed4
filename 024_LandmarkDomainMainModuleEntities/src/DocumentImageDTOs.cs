/*
 * Groups DocumentImageDTO objects in one list so that a set of DocumentImage entities can be
 * converted together and kept as a single XML document. Each bulk conversion loops over its input
 * and passes every element to DocumentImageDTO, keeping order and sharing reference values, such
 * as image byte arrays, with the source. ToXML serializes the wrapper through the shared
 * Serializer, and SaveToXML writes it to a temp file that is then moved onto the target path.
 * LoadXML and LoadXMLFromFile rebuild a wrapper from such XML.
 */
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocumentImageDTOs
    {
        #region Constructors
        public DocumentImageDTOs()
        {
            Items = new List<DocumentImageDTO>();
        }
        #endregion

        #region Properties 
        public List<DocumentImageDTO> Items { get; set; }
        #endregion

        #region Methods

        public static DocumentImageDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentImage> DocumentImages)
        {
            DocumentImageDTOs result = new DocumentImageDTOs();

            DocumentImageDTO item = null;
            // An empty input gives a wrapper with zero items, while a null sequence or a null
            // element throws.
            foreach (DocumentImage domain in DocumentImages)
            {
                item = DocumentImageDTO.GetDTOFromDomainEntity(domain);
                result.Items.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Uses only the dtos argument; this instance's Items is not read.
        /// </summary>
        public List<DocumentImage> GetDomainEntitiesFromDTOs(DocumentImageDTOs dtos)
        {
            List<DocumentImage> result = new List<DocumentImage>();

            DocumentImage item = null;
            foreach (DocumentImageDTO dto in dtos.Items)
            {
                item = DocumentImageDTO.GetDomainEntityFromDTO(dto);
                result.Add(item);
            }

            return result;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        #region SaveLoadXML

        /// <summary>
        /// Saves xml content to file using temp file
        /// </summary>
        /// <param name="file"></param>
        public void SaveToXML(string file)
        {
            var xml = this.ToXML();

            string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            File.WriteAllText(tempFile, xml);

            // Move throws if the destination already exists, so it is deleted first.
            if (File.Exists(file))
                File.Delete(file);
            // Move places the temp file at the target path without copying its contents a second
            // time.
            File.Move(tempFile, file);

            File.Delete(tempFile);
        }

        public static DocumentImageDTOs LoadXML(string xml)
        {
            DocumentImageDTOs result = null;
            result = Serializer.DeserializeResponse<DocumentImageDTOs>(xml, "");

            return result;
        }

        public static DocumentImageDTOs LoadXMLFromFile(string file)
        {
            string xml = File.ReadAllText(file);
            return LoadXML(xml);
        }
        #endregion
        #endregion

    }
}
