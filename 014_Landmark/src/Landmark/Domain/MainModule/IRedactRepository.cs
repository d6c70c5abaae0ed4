using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Redact rows; the data layer's RedactRepository implements it.
    /// </summary>
    public interface IRedactRepository : IRepository<Redact>
    {
        Redact ByIdWithNoLock(int id);
    }
}
