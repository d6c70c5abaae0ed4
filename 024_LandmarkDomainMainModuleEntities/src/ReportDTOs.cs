/*
 * Wraps a list of report DTOs and converts it to and from Query domain entities one item at a
 * time, using ReportDTO's converters and keeping input order. The list also round-trips as XML
 * through the shared Serializer: SaveToXML writes it to disk, and LoadXML or LoadXMLFromFile read
 * it back.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class ReportDTOs
    {
        /// <summary>
        /// Items starts as an empty list, so Add works right after construction.
        /// </summary>
        public ReportDTOs()
        {
            Items = new List<ReportDTO>();
        }

        public List<ReportDTO> Items { get; set; }

        /// <summary>
        /// An empty sequence gives a wrapper with an empty Items list. A null sequence throws as
        /// soon as it is enumerated.
        /// </summary>
        public static ReportDTOs GetDTOsFromDomainEntities(IEnumerable<Query> Reports)
        {
            ReportDTOs dtos = new ReportDTOs();
            ReportDTO dto = null;
            foreach (Query e in Reports)
            {
                dto = ReportDTO.GetDTOFromDomainEntity(e);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument and not this instance's Items, so the result does not
        /// depend on which instance it is called on.
        /// </summary>
        public List<Query> GetDomainEntitiesFromDTOs(ReportDTOs dtos)
        {
            List<Query> entities = new List<Query>();
            Query e = null;
            foreach (ReportDTO dto in dtos.Items)
            {
                e = ReportDTO.GetDomainEntityFromDTO(dto);
                entities.Add(e);
            }
            return entities;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// The text is written to a temp file and then moved into place. File.Move throws if the
        /// target already exists, so an existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string encryptedInDbClaims = ToXML();
            var tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempPath, encryptedInDbClaims);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempPath, file);
            System.IO.File.Delete(tempPath);
        }

        /// <summary>
        /// Expects text in the form ToXML produces.
        /// </summary>
        public static ReportDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReportDTOs>(xml);
        }

        public static ReportDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<ReportDTOs>(System.IO.File.ReadAllText(file));
        }

    }
}
