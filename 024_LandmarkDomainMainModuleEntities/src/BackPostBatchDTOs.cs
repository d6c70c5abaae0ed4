using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
	/// <summary>
	/// Wrapper that holds a list of batches, so a set of them can be mapped or saved as one XML
	/// document.
	/// </summary>
	public class BackPostBatchDTOs
	{
		/// <summary>
		/// Starts with an empty Items list so that adding to it never needs a null check.
		/// </summary>
		public BackPostBatchDTOs()
		{
            Items = new List<BackPostBatchDTO>();
        }
		
		public List<BackPostBatchDTO> Items { get; set; }
		/// <summary>
		/// Maps each entity in order. A null sequence or a null element throws.
		/// </summary>
		public static BackPostBatchDTOs GetDTOsFromDomainEntities(IEnumerable<BackPostBatch> BackPostBatchs)
		{
			BackPostBatchDTOs dtos = new BackPostBatchDTOs();
			BackPostBatchDTO dto = null;
			foreach (var item in BackPostBatchs)
			{
				dto = BackPostBatchDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}
		/// <summary>
		/// Instance method that reads only its argument, never this object. The dtos argument and
		/// its Items must not be null.
		/// </summary>
		public List<BackPostBatch> GetDomainEntitiesFromDTOs(BackPostBatchDTOs dtos)
		{
			List<BackPostBatch> BackPostBatchs = new List<BackPostBatch>();
			BackPostBatch domainBackPostBatch = null;
			foreach (var item in dtos.Items)
			{
				domainBackPostBatch = BackPostBatchDTO.GetDomainEntityFromDTO(item);
				BackPostBatchs.Add(domainBackPostBatch);
			}
			return BackPostBatchs;
		}
		/// <summary>
        /// Serialize this dto to an XML string
        /// </summary>        
        public  String ToXML()
        {
            // Serializes the whole list through the same serializer used for a single batch.
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        /// <summary>
        /// Saves the dto to an XML file
        /// </summary>
        /// <param name="file">Destination file</param>
        public  void SaveToXML(string file)
        {
            //---- Saving
            string output = ToXML();

            //-- Create random temp file
            string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                                              System.IO.Path.GetRandomFileName());
            // Write the file
            System.IO.File.WriteAllText(tempFile, output);
            // Copy file to destination, replacing any existing one, then remove the temp file
            System.IO.File.Copy(tempFile, file, true);
            System.IO.File.Delete(tempFile);
        }
        /// <summary>
        /// Loads the dto from an XML string
        /// </summary>
        /// <param name="xml">XML representation of the dto</param>
        public  static BackPostBatchDTOs LoadXML(string xml)
        {
            var response = Serializer.DeserializeResponse<BackPostBatchDTOs>(xml, "");

            return response;
        }

        /// <summary>
        /// Reads the whole file as text and then parses it. A missing file throws from
        /// File.ReadAllText before any parsing starts.
        /// </summary>
        public  static BackPostBatchDTOs LoadXMLFromFile(string file)
        {
            //---- Loading
            //-- read all text
            var xml = System.IO.File.ReadAllText(file);
            //-- use xml deserialization
            return BackPostBatchDTOs.LoadXML(xml);
        }

	}
}
