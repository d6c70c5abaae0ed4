/*
 * Keeps a list of TaxDistrictDTO objects and converts whole sets between them and TaxDistrict
 * entities. It goes through TaxDistrictDTO's static converters one element at a time and in input
 * order, so each district's millage rows travel with it. The wrapper is the unit that ToXML and
 * SaveToXML serialize and that LoadXML and LoadXMLFromFile rebuild.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;
using System.Collections;

namespace Landmark.Domain.MainModule.Entities
{
    public class TaxDistrictDTOs
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public TaxDistrictDTOs()
        {
            // Items is an empty list after construction, so conversion can add to it at once.
            Items = new List<TaxDistrictDTO>();
        }
        #endregion
        #region Properties

        #endregion
        #region Behaviors

        public List<TaxDistrictDTO> Items { get; set; }
        /// <summary>
        /// Returns a new wrapper; for example, three districts in give three DTOs, each with its
        /// own copied millage rows. A null sequence throws when the loop starts.
        /// </summary>
        public static TaxDistrictDTOs GetDTOsFromDomainEntities(IEnumerable<TaxDistrict> TaxDistricts)
        {
            TaxDistrictDTOs dtos = new TaxDistrictDTOs();
            TaxDistrictDTO InstTaxDistrictDTO = null;

            foreach (TaxDistrict TaxDistrict in TaxDistricts)
            {
                InstTaxDistrictDTO = TaxDistrictDTO.GetDTOFromDomainEntity(TaxDistrict);
                dtos.Items.Add(InstTaxDistrictDTO);
            }
            return dtos;
        }

        /// <summary>
        /// Takes the wrapper to read as an argument and does not use this instance's Items.
        /// </summary>
        public List<TaxDistrict> GetDomainEntitiesFromDTOs(TaxDistrictDTOs dtos)
        {
            List<TaxDistrict> TaxDistricts = new List<TaxDistrict>();
            TaxDistrict InstTaxDistrict = null;

            foreach (TaxDistrictDTO TaxDistrictDTO in dtos.Items)
            {
                InstTaxDistrict = TaxDistrictDTO.GetDomainEntityFromDTO(TaxDistrictDTO);
                TaxDistricts.Add(InstTaxDistrict);
            }
            return TaxDistricts;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false);
        }

        /// <summary>
        /// Deletes an existing target file first, because File.Move will not overwrite it.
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
        public static TaxDistrictDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TaxDistrictDTOs>(xml);
        }
        public static TaxDistrictDTOs LoadXMLFromFile(string file)
        {
            // The whole file is read as text before deserializing; a missing path throws
            // FileNotFoundException.
            return Serializer.DeserializeResponse<TaxDistrictDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
