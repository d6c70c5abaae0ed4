/*
 * Holds a list of search results and converts it to and from XML text or files through the shared
 * Serializer, next to a separate type that carries only a count. Saving serializes first, writes
 * the text to a random temp file, then moves that file onto the target path.
 */
using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class SearchResults
    {
        public SearchResults() 
        { 
            // Starts with an empty list, so Results is non-null after construction unless the
            // setter assigns null.
            Results = new List<SearchResult>();
        }
        #region Properties

        public List<SearchResult> Results
        {
            get;
            set;
        }
        #endregion
        #region Serialization Functions
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        public void SaveToXML(string file)
        {
            //To avoid race conditions, write to a temp file.
            String xml = this.ToXML();
            String tempfile = System.IO.Path.Combine(
                System.IO.Path.GetTempPath(),
                System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempfile, xml);
            // The target is removed first because File.Move fails when the destination already
            // exists.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        public static SearchResults LoadXML(String xml)
        {
            return Serializer.DeserializeResponse<SearchResults>(xml, "");
        }
        /// <summary>
        /// Reads the whole file into one string, then deserializes it the same way as LoadXML.
        /// </summary>
        public static SearchResults LoadXMLFromFile(string file)
        {
            //Loads the xml from a file using the serializer
            var stream = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<SearchResults>(stream, "");
        }
        #endregion
    }
    public class SearchResultCount
    {
        #region Properties
        public int Count { get; set; }

        #endregion
        #region Constructors
        public SearchResultCount() { }

        #endregion
    }
}
