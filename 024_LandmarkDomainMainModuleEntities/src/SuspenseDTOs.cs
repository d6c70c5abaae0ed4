/*
 * Groups SuspenseDTO objects in Items and converts whole collections to and from Suspense
 * entities, sending each element through SuspenseDTO's static converters in input order. Those
 * converters read item.Id at once, so a null element in either direction throws
 * NullReferenceException. ToXML serializes the wrapper, SaveToXML writes it through a temp file,
 * and the Load methods rebuild it.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;
using System.Collections;

namespace Landmark.Domain.MainModule.Entities
{
    public class SuspenseDTOs
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SuspenseDTOs()
        {
            // Starts empty so GetDTOsFromDomainEntities can add to it without creating the list.
            Items = new List<SuspenseDTO>();
        }
        #endregion
        #region Properties

        #endregion
        #region Behaviors

        public List<SuspenseDTO> Items { get; set; }
        /// <summary>
        /// A new wrapper is returned; for example, two entities in give two DTOs in Items, in the
        /// same order.
        /// </summary>
        public static SuspenseDTOs GetDTOsFromDomainEntities(IEnumerable<Suspense> Suspenses)
        {
            SuspenseDTOs dtos = new SuspenseDTOs();
            SuspenseDTO InstSuspenseDTO = null;

            foreach (Suspense Suspense in Suspenses)
            {
                InstSuspenseDTO = SuspenseDTO.GetDTOFromDomainEntity(Suspense);
                dtos.Items.Add(InstSuspenseDTO);
            }
            return dtos;
        }

        /// <summary>
        /// Works only on the dtos argument; if dtos or its Items is null, the foreach throws.
        /// </summary>
        public List<Suspense> GetDomainEntitiesFromDTOs(SuspenseDTOs dtos)
        {
            List<Suspense> Suspenses = new List<Suspense>();
            Suspense InstSuspense = null;

            foreach (SuspenseDTO SuspenseDTO in dtos.Items)
            {
                InstSuspense = SuspenseDTO.GetDomainEntityFromDTO(SuspenseDTO);
                Suspenses.Add(InstSuspense);
            }
            return Suspenses;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false);
        }

        /// <summary>
        /// An existing target file is deleted first, because File.Move throws in that case.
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
        public static SuspenseDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SuspenseDTOs>(xml);
        }
        public static SuspenseDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<SuspenseDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
