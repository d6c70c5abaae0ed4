/*
 * Wraps a list of FeeDisbursementDTO objects so a batch of fee disbursements can be mapped to and
 * from domain entities and serialized to XML as one document. Each conversion loops over its input
 * in order and hands per-item work to the single-item mapping methods of FeeDisbursementDTO.
 */
using System.Collections.Generic;
using System.IO;

using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Landmark.Domain.MainModule.Entities;
using System.Linq.Expressions;

namespace Landmark.Domain.MainModule.Entities
{
    public class FeeDisbursementDTOs
    {
        /// <summary>
        /// Starting Items as an empty list lets GetDTOsFromDomainEntities add to it directly and
        /// makes an empty input produce an empty Items rather than null.
        /// </summary>
        public FeeDisbursementDTOs()
        {
            Items = new List<FeeDisbursementDTO>();
        }
        public List<FeeDisbursementDTO> Items { get; set; }
       
        /// <summary>
        /// Output order follows the enumeration order of the input, one DTO per entity.
        /// </summary>
        public static FeeDisbursementDTOs GetDTOsFromDomainEntities(IEnumerable<FeeDisbursement> FeeDisbursements)
        {
            FeeDisbursementDTOs dtos = new FeeDisbursementDTOs();
            FeeDisbursementDTO dto = null;
            foreach (FeeDisbursement item in FeeDisbursements)
            {
                dto = FeeDisbursementDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Converts the Items of the dtos argument rather than this instance's Items, returning
        /// entities in the same order.
        /// </summary>
        public List<FeeDisbursement> GetDomainEntitiesFromDTOs(FeeDisbursementDTOs dtos)
        {
            var items = new List<FeeDisbursement>();
            FeeDisbursement ent = null;
            foreach (FeeDisbursementDTO item in dtos.Items)
            {
                ent = FeeDisbursementDTO.GetDomainEntityFromDTO(item);
                items.Add(ent);
            }
            return items;
        }
       

        #region XML
        public string ToXML()
        {
            return Serializer.SerializeResponse(
                this,
                GetType(),
                false,
                string.Empty);
        }
        /// <summary>
        /// Same temp-file-then-copy save as the single DTO, writing the whole list as one XML
        /// document.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            // save safely -- write to a temp file first, then copy that to the
            // real file.
            string tmpfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tmpfile, xml);
            File.Copy(tmpfile, file, true);// copy the file into place
            File.Delete(tmpfile);   // Don't leave garbage lying around
        }


        public static FeeDisbursementDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<FeeDisbursementDTOs>(xml, string.Empty);
        }

        public static FeeDisbursementDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<FeeDisbursementDTOs>(
                File.ReadAllText(file),
                string.Empty);
        }

        #endregion
    }
}
