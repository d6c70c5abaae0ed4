namespace Landmark.Domain.MainModule.Entities
{
    public class SearchHistoryDTO
    {
        public SearchHistoryDTO()
        {
             
        }


       public long Id { get; set; }

        public string SearchType { get; set; }

        public long UserId { get; set; }

        public string Parameters { get; set; }
        public long CreateByUserId { get; set; }

        public System.DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }

        public System.DateTime? ModifyDate { get; set; }

        public static SearchHistoryDTO  GetDTOFromDomainEntity(SearchHistory item)
        {
            // Copies every field one to one; a null item throws NullReferenceException. Nullable
            // modify fields stay null when the record was never changed.
            var result = new SearchHistoryDTO { 
            Id = item.Id ,
            SearchType = item.SearchType ,
             UserId= item.UserId ,
             Parameters= item.Parameters 
             , CreateByUserId = item.CreateByUserId, 
             CreateDate = item.CreateDate ,
             ModifyByUserId = item.ModifyByUserId, 
             ModifyDate = item.ModifyDate
               

             
            
            } ;

           
                return result;
            
        }
        public static SearchHistory GetDomainEntityFromDTO(SearchHistoryDTO item)
        {
            // Mirror of the copy above, so a round trip keeps every field; add new fields to both
            // methods.
            var result = new SearchHistory
            {
                Id = item.Id,
                SearchType = item.SearchType,
                UserId = item.UserId,
                Parameters = item.Parameters,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate



            };


            return result;

        }





        /// <summary>
        /// export instance of object as xml string
        /// </summary>
        public string ToXML()
        {
            // Passes the runtime type, so a subclass serializes with its own members rather than
            // only these.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        /// <summary>
        /// save object xml into file
        /// </summary>
        public void SaveToXML(string file)
        {
            //UTF8 encoding files

            string tempFilename = ToXML();
            string filename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // Writes the XML to a random file in the temp folder first, so the target path is only
            // created by the move below and never holds a half-written file.
            System.IO.File.WriteAllText(filename, tempFilename);
            // The move throws if the target file already exists, so an existing file is deleted
            // first. It also throws if the temp file and target sit on volumes that cannot be
            // moved between.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(filename, file);
            // After a successful move the temp name no longer exists, so this delete has nothing
            // to remove.
            System.IO.File.Delete(filename);

        }

        /// <summary>
        /// generate object from xml string
        /// </summary>
        public static SearchHistoryDTO LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<SearchHistoryDTO>(xml, "");

        }

        /// <summary>
        /// generate object from xml file
        /// </summary>
        public static SearchHistoryDTO LoadXMLFromFile(string file)
        {
            // A missing file throws FileNotFoundException before any XML is parsed.
            var xml = System.IO.File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<SearchHistoryDTO>(xml, "");

        }

    }
}
