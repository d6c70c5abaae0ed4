/*
 * Wraps a list of submission transfer objects so a batch can be converted, or saved and loaded, as
 * one XML document. Each element goes through the single-object mappers in BelmeTroDTO, and input
 * order is kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroDTOs
    {
        public BelmeTroDTOs()
        {
            Items = new List<BelmeTroDTO>();
        }
        public List<BelmeTroDTO> Items { get; set; }

        /// <summary>
        /// An empty sequence gives a wrapper with an empty Items list. A null sequence throws when
        /// the foreach enumerates it.
        /// </summary>
        public static BelmeTroDTOs GetDTOsFromDomainEntities(IEnumerable<BelmeTro> BelmeTros)
        {
            BelmeTroDTOs dtos = new BelmeTroDTOs();
            BelmeTroDTO dto = null;
            foreach (var BelmeTro in BelmeTros)
            {
                dto = BelmeTroDTO.GetDTOFromDomainEntity(BelmeTro);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument, never this instance's Items, so new
        /// BelmeTroDTOs().GetDomainEntitiesFromDTOs(loaded) converts loaded's items. A null
        /// argument throws.
        /// </summary>
        public List<BelmeTro> GetDomainEntitiesFromDTOs(BelmeTroDTOs dtos)
        {
            List<BelmeTro> BelmeTros = new List<BelmeTro>();
            BelmeTro obj = null;
            foreach (var dto in dtos.Items)
            {
                obj = BelmeTroDTO.GetDomainEntityFromDTO(dto);
                BelmeTros.Add(obj);
            }
            return BelmeTros;
        }
        public String ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Temp file plus move; an existing target file is deleted first.
        /// </summary>
        public void SaveToXML(String file)
        {
            string xml = ToXML();
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempPath, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        public static BelmeTroDTOs LoadXML(String xml)
        {
            return Serializer.DeserializeResponse<BelmeTroDTOs>(xml);
        }

        public static BelmeTroDTOs LoadXMLFromFile(String file)
        {
            // Reads the whole file as text, then takes the same deserialization path as LoadXML.
            return Serializer.DeserializeResponse<BelmeTroDTOs>(File.ReadAllText(file));
        }
    }
}
