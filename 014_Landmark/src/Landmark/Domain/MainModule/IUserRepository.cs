/*
 * User repository contract that adds one query beyond the generic User repository.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule
{
  public interface IUserRepository : IRepository<User>
  {
    IEnumerable<User> GetAllUserRightsRole();
  }
}
