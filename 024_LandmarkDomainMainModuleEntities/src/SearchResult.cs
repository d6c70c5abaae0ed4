using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class SearchResult : ISearchResult
    {
        public long DocumentId { get; set; }
        public bool Viewed { get; set; }
    }
}
