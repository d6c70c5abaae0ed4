using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of LoginHistory rows; the data layer's LoginHistoryRepository implements it.
    /// </summary>
    public interface ILoginHistoryRepository : IRepository<LoginHistory>
    {
        LoginHistory ByIdWithNoLock(int id);
    }
}
