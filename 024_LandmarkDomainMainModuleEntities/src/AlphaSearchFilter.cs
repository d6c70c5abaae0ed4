/*
 * Carries the criteria of one alpha search: a search type and index type plus one of three
 * location keys, each set by its own constructor: an addition name, a section, township and range
 * triple, or a book and page. Fields that a constructor does not take keep their defaults (null
 * strings, zero ints), and every property stays settable afterwards.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class AlphaSearchFilter
    {
        /// <summary>
        /// Leaves every property at its default, for callers that set them one by one.
        /// </summary>
        public AlphaSearchFilter()
        {

        }

        public AlphaSearchFilter(AlphaSearchType searchType, AlphaIndexType indexType, string addition)
        {
            SearchType = searchType;
            IndexType = indexType;
            Addition = addition;
        }

        public AlphaSearchFilter(AlphaSearchType searchType, AlphaIndexType indexType, int section, int township, int range)
        {
            SearchType = searchType;
            IndexType = indexType;
            Section = section;
            Township = township;
            Range = range;
        }

        public AlphaSearchFilter(AlphaSearchType searchType, AlphaIndexType indexType, string book, string page)
        {
            SearchType = searchType;
            IndexType = indexType;
            Book = book;
            Page = page;
        }
        public AlphaSearchType SearchType { get; set; }
        public AlphaIndexType IndexType { get; set; }
        public string Addition { get; set; }
        public string Book { get; set; }
        public string Page { get; set; }
        public int Section { get; set; }
        public int Township { get; set; }
        public int Range { get; set; }
        public AlphaPageDirectory AlphaPageDirectory { get; set; }

    }


}
