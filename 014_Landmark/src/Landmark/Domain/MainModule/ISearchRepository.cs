/*
 * Search contract where one SearchFilter drives results, name matches and a result count, with a
 * LandmarkConnection supplied through InitConnection.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule
{
  public interface ISearchRepository
  {
    List<SearchResult> GetSearchResults(SearchFilter searchFilter);
    List<SearchResult> GetMatchingNames(SearchFilter filter);
    int GetCountForSearch(SearchFilter filter);
    void InitConnection(LandmarkConnection connection);
  }
}
