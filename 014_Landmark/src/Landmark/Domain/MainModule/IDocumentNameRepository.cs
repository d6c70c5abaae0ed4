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
    /// Repository of DocumentName rows; the data layer's DocumentNameRepository implements it.
    /// </summary>
    public interface IDocumentNameRepository : IRepository<DocumentName>
    {
        DocumentName ByIdWithNoLock(int id);
    }
}
