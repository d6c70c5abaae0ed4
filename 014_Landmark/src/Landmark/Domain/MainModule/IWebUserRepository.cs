/*
 * Web user repository contract that adds lookups by email, by master id for sub-accounts, and by
 * free search text.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule
{
  public interface IWebUserRepository : IRepository<WebUser>
  {
    WebUser GetByEMail(string email);
    List<WebUser> GetSubAccounts(long masterId);
    List<WebUser> GetBySearchText(string text);
  }
}
