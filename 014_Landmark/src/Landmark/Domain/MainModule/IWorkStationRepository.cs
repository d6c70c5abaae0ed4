using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of WorkStation rows; the data layer's WorkStationRepository implements it.
    /// </summary>
    public interface IWorkStationRepository : IRepository<WorkStation>
    {
        WorkStation ByIdWithNoLock(int id);
    }
}
