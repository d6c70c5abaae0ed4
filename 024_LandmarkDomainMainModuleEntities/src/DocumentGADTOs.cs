/*
 * Wraps a list of DocumentGADTO objects so that a whole set of DocumentGA entities can be
 * converted in bulk and saved to or loaded from XML. Conversion in each direction loops over the
 * input and passes each element to DocumentGADTO, keeping input order. ToXML serializes the
 * wrapper through the shared Serializer, and SaveToXML writes that text through a temp file to the
 * target path. LoadXML and LoadXMLFromFile run the reverse path to rebuild a wrapper.
 */
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocumentGADTOs
    {
        #region Constructors
        public DocumentGADTOs()
        {
            // Items starts as an empty list, so the conversion loop can Add to it directly without
            // creating it first.
            Items = new List<DocumentGADTO>();
        }
        #endregion

        #region Properties 
        public List<DocumentGADTO> Items { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// An empty sequence gives a wrapper with zero items, while a null sequence throws as soon
        /// as the foreach starts.
        /// </summary>
        public static DocumentGADTOs GetDTOsFromDomainEntities(IEnumerable<DocumentGA> DocumentGAs)
        {
            DocumentGADTOs result = new DocumentGADTOs();

            DocumentGADTO item = null;
            foreach (DocumentGA domain in DocumentGAs)
            {
                item = DocumentGADTO.GetDTOFromDomainEntity(domain);
                result.Items.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Reads only the dtos argument, not this instance's Items. A null dtos, or a null Items on
        /// it, throws when the loop starts.
        /// </summary>
        public List<DocumentGA> GetDomainEntitiesFromDTOs(DocumentGADTOs dtos)
        {
            List<DocumentGA> result = new List<DocumentGA>();

            DocumentGA item = null;
            foreach (DocumentGADTO dto in dtos.Items)
            {
                item = DocumentGADTO.GetDomainEntityFromDTO(dto);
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

            // Move throws if the target file already exists, so an earlier file is removed first.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);

            File.Delete(tempFile);
        }

        public static DocumentGADTOs LoadXML(string xml)
        {
            DocumentGADTOs result = null;
            result = Serializer.DeserializeResponse<DocumentGADTOs>(xml, "");

            return result;
        }

        public static DocumentGADTOs LoadXMLFromFile(string file)
        {
            string xml = File.ReadAllText(file);
            return LoadXML(xml);
        }
        #endregion
        #endregion

    }
}
