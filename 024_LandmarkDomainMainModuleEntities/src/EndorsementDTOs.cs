/*
 * Wraps a list of EndorsementDTO objects so that a whole set of endorsements can be converted and
 * stored as one XML document. The two converters call EndorsementDTO's converters once per item,
 * in enumeration order. ToXML and LoadXML go through the shared Serializer, and SaveToXML writes
 * through a temp file that is moved into place.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Xml.Serialization;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class EndorsementDTOs
    {
        public EndorsementDTOs()
        {
            this.Items = new List<EndorsementDTO>();
        }

        public List<EndorsementDTO> Items { get; set; }

        /// <summary>
        /// An empty sequence gives an empty Items list. A null sequence or a null element throws.
        /// </summary>
        public static EndorsementDTOs GetDTOsFromDomainEntities(
            IEnumerable<Domain.MainModule.Entities.Endorsement> Endorsements)
        {
            var listDto = new EndorsementDTOs();

            EndorsementDTO dto = null;
            foreach (Endorsement entity in Endorsements)
            {
                dto = EndorsementDTO.GetDTOFromDomainEntity(entity);
                listDto.Items.Add(dto);
            }

            return listDto;
        }

        /// <summary>
        /// Reads only the dtos argument, and the result order matches dtos.Items.
        /// </summary>
        public List<Endorsement> GetDomainEntitiesFromDTOs(EndorsementDTOs dtos)
        {
            var list = new List<Endorsement>();

            Endorsement entity = null;
            foreach (EndorsementDTO dto in dtos.Items)
            {
                entity = EndorsementDTO.GetDomainEntityFromDTO(dto);
                list.Add(entity);
            }

            return list;
        }

        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, GetType(),false,"");
        }
        
        /// <summary>
        /// Uses a temp-file-then-move save; an existing target file is deleted first, as it makes
        /// Move throw.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string tmpName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpName, xml);

            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // Between the Delete above and this Move the target does not exist. If Move throws,
            // the earlier file is already gone and the temp file remains.
            System.IO.File.Move(tmpName, file);
            System.IO.File.Delete(tmpName);
        }
        
        static public EndorsementDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EndorsementDTOs>(xml,"");
        }
        static public EndorsementDTOs LoadXMLFromFile(string file)
        {
            return LoadXML(System.IO.File.ReadAllText(file));
        }
    }
}
