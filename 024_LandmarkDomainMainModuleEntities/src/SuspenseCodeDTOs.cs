/*
 * Holds a list of SuspenseCodeDTO objects and converts whole sets between them and SuspenseCode
 * entities. Each element goes through SuspenseCodeDTO's static converters, so each code's child
 * Suspense list is copied along with it. The wrapper itself is the unit that ToXML, SaveToXML and
 * the two Load methods serialize and read back.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;
using System.Collections;

namespace Landmark.Domain.MainModule.Entities
{
    public class SuspenseCodeDTOs
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SuspenseCodeDTOs()
        {
            // An empty list, not null, so the converter can add to it straight away.
            Items = new List<SuspenseCodeDTO>();
        }
        #endregion
        #region Properties

        #endregion
        #region Behaviors

        public List<SuspenseCodeDTO> Items { get; set; }
        /// <summary>
        /// Returns a fresh wrapper and keeps the input order. An empty sequence yields an empty
        /// Items, and a null sequence throws once the loop starts.
        /// </summary>
        public static SuspenseCodeDTOs GetDTOsFromDomainEntities(IEnumerable<SuspenseCode> SuspenseCodes)
        {
            SuspenseCodeDTOs dtos = new SuspenseCodeDTOs();
            SuspenseCodeDTO InstSuspenseCodeDTO = null;

            foreach (SuspenseCode SuspenseCode in SuspenseCodes)
            {
                InstSuspenseCodeDTO = SuspenseCodeDTO.GetDTOFromDomainEntity(SuspenseCode);
                dtos.Items.Add(InstSuspenseCodeDTO);
            }
            return dtos;
        }

        /// <summary>
        /// Uses the dtos argument rather than this instance's Items, so the wrapper it is called on
        /// is not read.
        /// </summary>
        public List<SuspenseCode> GetDomainEntitiesFromDTOs(SuspenseCodeDTOs dtos)
        {
            List<SuspenseCode> SuspenseCodes = new List<SuspenseCode>();
            SuspenseCode InstSuspenseCode = null;

            foreach (SuspenseCodeDTO SuspenseCodeDTO in dtos.Items)
            {
                InstSuspenseCode = SuspenseCodeDTO.GetDomainEntityFromDTO(SuspenseCodeDTO);
                SuspenseCodes.Add(InstSuspenseCode);
            }
            return SuspenseCodes;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false);
        }

        /// <summary>
        /// Deletes an existing target file first, as File.Move throws IOException for it.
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
        public static SuspenseCodeDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SuspenseCodeDTOs>(xml);
        }
        public static SuspenseCodeDTOs LoadXMLFromFile(string file)
        {
            // ReadAllText loads the whole file first; a missing file throws FileNotFoundException
            // before deserializing begins.
            return Serializer.DeserializeResponse<SuspenseCodeDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
