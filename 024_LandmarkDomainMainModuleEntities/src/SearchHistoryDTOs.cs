/*
 * Converts a batch of search-history entries between domain entities and DTOs and saves or loads
 * the batch as XML. Both conversion methods walk their input in order and call the matching
 * per-item converter on SearchHistoryDTO, so output order follows input order. The XML methods
 * pass the whole wrapper, Items included, through the shared Serializer helper.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class SearchHistoryDTOs
    {
        public SearchHistoryDTOs()
        {
            // Items starts as an empty list, so an empty input sequence gives an empty Items
            // rather than null, and the loop below can call Add directly.
            Items = new System.Collections.Generic.List<SearchHistoryDTO>();
        }

        public System.Collections.Generic.List<SearchHistoryDTO> Items { get; set; }



        public static SearchHistoryDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<SearchHistory> SearchHistorys)
        {
            var result = new SearchHistoryDTOs();
            SearchHistoryDTO obj = null;
            // Each entity is copied field by field by SearchHistoryDTO.GetDTOFromDomainEntity; a
            // null sequence throws here when enumerated.
            foreach (var item in SearchHistorys)
            {
                obj = SearchHistoryDTO.GetDTOFromDomainEntity(item);
               
                    result.Items.Add(obj);
            }
            return result;
            
        }
        /// <summary>
        /// Reads only the dtos argument, not this instance's Items; a null dtos or null dtos.Items
        /// throws at the foreach.
        /// </summary>
        public System.Collections.Generic.List<SearchHistory> GetDomainEntitiesFromDTOs(SearchHistoryDTOs dtos)
        {
            var result = new System.Collections.Generic.List<SearchHistory>();
            SearchHistory obj = null;
            foreach (var item in dtos.Items)
            {
                obj = SearchHistoryDTO.GetDomainEntityFromDTO(item);
               
                    result.Add(obj);
            }
            return result;

        }


        #region XML Serialize And DeSerialize

        /// <summary>
        /// export instance of object as xml string
        /// </summary>
        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        /// <summary>
        /// save object xml into file
        /// </summary>
        public void SaveToXML(string file)
        {
            //UTF8 encoding files

            string tempFilename = ToXML();
            // The random name in the temp directory keeps the half-written XML apart from the
            // target until the copy.
            string filename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // The XML goes to a temp file first and is then copied to the target; an existing
            // target file is overwritten.
            System.IO.File.WriteAllText(filename, tempFilename);
            System.IO.File.Copy(filename, file, true);
            System.IO.File.Delete(filename);

        }

        public static SearchHistoryDTOs LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<SearchHistoryDTOs>(xml, "");

        }

        /// <summary>
        /// Reads the whole file as one string, then deserializes it the same way LoadXML does.
        /// </summary>
        public static SearchHistoryDTOs LoadXMLFromFile(string file)
        {
            var xml = System.IO.File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<SearchHistoryDTOs>(xml, "");

        }
        #endregion
    }
}
