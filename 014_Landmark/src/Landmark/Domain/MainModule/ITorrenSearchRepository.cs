/*
 * Search contract returning results for a TorrenSearchFilter, with a LandmarkConnection supplied
 * through InitConnection.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule
{
  public interface ITorrenSearchRepository
  {
    List<TorrenSearchResult> GetTorrenResults(TorrenSearchFilter filter);
    void InitConnection(LandmarkConnection connection);
  }
}
