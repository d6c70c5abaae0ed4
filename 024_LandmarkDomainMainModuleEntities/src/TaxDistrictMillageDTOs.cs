/*
 * Collects TaxDistrictMillageDTO objects in Items and converts full collections between them and
 * TaxDistrictMillage entities. Each element goes through TaxDistrictMillageDTO's static converters
 * in input order. Since those converters read item.Id first, a null element in either direction
 * throws NullReferenceException. The wrapper is serialized whole by ToXML and SaveToXML and
 * rebuilt by the two Load methods.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;
using System.Collections;

namespace Landmark.Domain.MainModule.Entities
{
    public class TaxDistrictMillageDTOs
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public TaxDistrictMillageDTOs()
        {
            // Starts empty so the converter can add to it without creating the list.
            Items = new List<TaxDistrictMillageDTO>();
        }
        #endregion
        #region Properties

        #endregion
        #region Behaviors

        public List<TaxDistrictMillageDTO> Items { get; set; }
        /// <summary>
        /// Returns a new wrapper; for example, four rows in give four DTOs in the same order, and
        /// an empty input gives an empty Items.
        /// </summary>
        public static TaxDistrictMillageDTOs GetDTOsFromDomainEntities(IEnumerable<TaxDistrictMillage> TaxDistrictMillages)
        {
            TaxDistrictMillageDTOs dtos = new TaxDistrictMillageDTOs();
            TaxDistrictMillageDTO InstTaxDistrictMillageDTO = null;

            foreach (TaxDistrictMillage TaxDistrictMillage in TaxDistrictMillages)
            {
                InstTaxDistrictMillageDTO = TaxDistrictMillageDTO.GetDTOFromDomainEntity(TaxDistrictMillage);
                dtos.Items.Add(InstTaxDistrictMillageDTO);
            }
            return dtos;
        }

        /// <summary>
        /// Reads the dtos argument, not this instance's Items; a null dtos or a null Items throws
        /// at the foreach.
        /// </summary>
        public List<TaxDistrictMillage> GetDomainEntitiesFromDTOs(TaxDistrictMillageDTOs dtos)
        {
            List<TaxDistrictMillage> TaxDistrictMillages = new List<TaxDistrictMillage>();
            TaxDistrictMillage InstTaxDistrictMillage = null;

            foreach (TaxDistrictMillageDTO TaxDistrictMillageDTO in dtos.Items)
            {
                InstTaxDistrictMillage = TaxDistrictMillageDTO.GetDomainEntityFromDTO(TaxDistrictMillageDTO);
                TaxDistrictMillages.Add(InstTaxDistrictMillage);
            }
            return TaxDistrictMillages;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false);
        }

        /// <summary>
        /// Deletes an existing file first, because File.Move does not overwrite.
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
        public static TaxDistrictMillageDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TaxDistrictMillageDTOs>(xml);
        }
        public static TaxDistrictMillageDTOs LoadXMLFromFile(string file)
        {
            // File.ReadAllText throws FileNotFoundException for a missing path, before the
            // serializer runs.
            return Serializer.DeserializeResponse<TaxDistrictMillageDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
