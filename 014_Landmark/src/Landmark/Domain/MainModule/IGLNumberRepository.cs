using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of GLNumber rows; the data layer's GLNumberRepository implements it.
    /// </summary>
    public interface IGLNumberRepository : IRepository<GLNumber>
    {
        GLNumber ByIdWithNoLock(int id);
    }
}
