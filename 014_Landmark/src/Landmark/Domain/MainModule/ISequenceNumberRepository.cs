using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of SequenceNumber rows; the data layer's SequenceNumberRepository implements it.
    /// </summary>
    public interface ISequenceNumberRepository : IRepository<SequenceNumber>
    {
        SequenceNumber ByIdWithNoLock(int id);
    }
}
