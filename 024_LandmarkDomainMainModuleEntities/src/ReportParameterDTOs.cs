/*
 * Converts report parameters between QueryParameter domain entities, a DTO list and XML.
 * GetDTOsFromDomainEntities maps each entity through ReportParameterDTO into Items, and
 * GetDomainEntitiesFromDTOs maps a given collection's Items back. ToXML hands this object and its
 * runtime type to Serializer, and LoadXML and LoadXMLFromFile deserialize such text into a new
 * instance through the same class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class ReportParameterDTOs
    {
        /// <summary>
        /// Items starts empty rather than null, so the converters can add to it directly.
        /// </summary>
        public ReportParameterDTOs()
        {
            this.Items = new List<ReportParameterDTO>();
        }

        public List<ReportParameterDTO> Items { get; set; }

        /// <summary>
        /// Order is kept, so input item i becomes Items[i]; a null sequence throws when the loop
        /// starts.
        /// </summary>
        public static ReportParameterDTOs GetDTOsFromDomainEntities(IEnumerable<QueryParameter> ReportParameters)
        {
            ReportParameterDTOs dtos = new ReportParameterDTOs();
            ReportParameterDTO dto = null;
            foreach(var item in ReportParameters)
            {
                dto = ReportParameterDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;            
        }

        public List<QueryParameter> GetDomainEntitiesFromDTOs(ReportParameterDTOs dtos)
        {
            List<QueryParameter> parameters = new List<QueryParameter>();
            QueryParameter parameter = null;
            foreach (var dto in dtos.Items)
            {
                parameter = ReportParameterDTO.GetDomainEntityFromDTO(dto);
                parameters.Add(parameter);
            }
            return parameters;
        }
        public String ToXML()
        {
            string response = Serializer.SerializeResponse(this, this.GetType());
            return response;
        }

        /// <summary>
        /// Save the report parameter list to an XML file
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();

            // The XML goes to a randomly named temp file first, so an existing target is only
            // deleted once the new text has been written in full.
            string token = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(token, xml);

            if (File.Exists(file))
                File.Delete(file);
            File.Move(token, file);
            File.Delete(token);
        }

        /// <summary>
        /// Load a object from a xml string
        /// </summary>
        public static ReportParameterDTOs LoadXML(string xml)
        {
            ReportParameterDTOs response = Serializer.DeserializeResponse<ReportParameterDTOs>(xml);
            return response;
        }

        /// <summary>
        /// Load a object from a xml file
        /// </summary>
        public static ReportParameterDTOs LoadXMLFromFile(string file)
        {
            string xml = File.ReadAllText(file);
            ReportParameterDTOs response = Serializer.DeserializeResponse<ReportParameterDTOs>(xml);
            return response;
        }
    }
}
