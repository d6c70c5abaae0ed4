/*
 * Wraps a list of GLNumberDTO objects so a whole set can be converted to and from GLNumber
 * entities and saved or loaded as one XML document. Both list conversions hand each element to
 * GLNumberDTO's single-item mappings and keep the input order, and the XML methods make the same
 * Serializer calls as the single DTO.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class GLNumberDTOs
    {
        public GLNumberDTOs()
        {
            Items = new List<GLNumberDTO>();
        }

        public List<GLNumberDTO> Items { get; set; }

        public static GLNumberDTOs GetDTOsFromDomainEntities(IEnumerable<GLNumber> GLNumbers)
        {
            GLNumberDTOs dtos = new GLNumberDTOs();
            
            GLNumberDTO GLNumberDTOObject = null;
            foreach (GLNumber GLNumber in GLNumbers)
            {
                GLNumberDTOObject = GLNumberDTO.GetDTOFromDomainEntity(GLNumber);
                dtos.Items.Add(GLNumberDTOObject);
            }
            return dtos;
        }

        /// <summary>
        /// Reads from the dtos argument, not from this instance's Items, so calling it on one
        /// wrapper with another converts the argument's list; a null dtos throws
        /// NullReferenceException.
        /// </summary>
        public List<GLNumber> GetDomainEntitiesFromDTOs(GLNumberDTOs dtos)
        {
            List<GLNumber> GLNumbers = new List<GLNumber>();
            GLNumber GLNumberObject = null;
            foreach (GLNumberDTO GLNumberDTO in dtos.Items)
            {
                GLNumberObject = GLNumberDTO.GetDomainEntityFromDTO(GLNumberDTO);
                GLNumbers.Add(GLNumberObject);
            }
            return GLNumbers;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xmlObject = ToXML();

            string savePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(savePath, xmlObject);
            // Unlike the single DTO, this copies with overwrite set to true instead of deleting
            // and moving, so an existing target is replaced in one call and the temp file is
            // removed afterwards.
            File.Copy(savePath, file, true);
            File.Delete(savePath);
        }

        public static GLNumberDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<GLNumberDTOs>(xml, "");
        }

        public static GLNumberDTOs LoadXMLFromFile(string file)
        {
            string xml = File.ReadAllText(file);

            return Serializer.DeserializeResponse<GLNumberDTOs>(xml, "");
        }
    }
}
