/*
 * Holds a list of DocumentGroupDTO objects so that a set of DocumentGroup entities, each with its
 * schedules, can be converted in bulk and stored as XML. The bulk conversions loop over their
 * input and pass each element to DocumentGroupDTO, keeping input order. ToXML serializes the
 * wrapper through the shared Serializer. SaveToXML writes it to a temp file and copies that onto
 * the target, and the Load methods parse such XML back.
 */
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocumentGroupDTOs
    {
        #region Constructors
        public DocumentGroupDTOs()
        {
            Items = new List<DocumentGroupDTO>();
        }
        #endregion

        #region Properties 
        public List<DocumentGroupDTO> Items { get; set; }
        #endregion

        #region Methods

        public static DocumentGroupDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentGroup> DocumentGroups)
        {
            DocumentGroupDTOs result = new DocumentGroupDTOs();

            DocumentGroupDTO item = null;
            // An empty sequence gives an empty wrapper. A null sequence throws here, and a null
            // element throws inside DocumentGroupDTO.GetDTOFromDomainEntity.
            foreach (DocumentGroup domain in DocumentGroups)
            {
                item = DocumentGroupDTO.GetDTOFromDomainEntity(domain);
                result.Items.Add(item);
            }

            return result;
        }

        public List<DocumentGroup> GetDomainEntitiesFromDTOs(DocumentGroupDTOs dtos)
        {
            List<DocumentGroup> result = new List<DocumentGroup>();

            DocumentGroup item = null;
            // Only the dtos argument is read here, not this instance's Items.
            foreach (DocumentGroupDTO dto in dtos.Items)
            {
                item = DocumentGroupDTO.GetDomainEntityFromDTO(dto);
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

            // Copy overwrites the destination if it already exists.
            File.Copy(tempFile, file, true);

            // The temp file is removed only after Copy returns; if Copy throws, the temp file
            // stays behind.
            File.Delete(tempFile);
        }

        public static DocumentGroupDTOs LoadXML(string xml)
        {
            DocumentGroupDTOs result = null;
            result = Serializer.DeserializeResponse<DocumentGroupDTOs>(xml, "");

            return result;
        }

        public static DocumentGroupDTOs LoadXMLFromFile(string file)
        {
            string xml = File.ReadAllText(file);
            return LoadXML(xml);
        }
        #endregion
        #endregion

    }
}
