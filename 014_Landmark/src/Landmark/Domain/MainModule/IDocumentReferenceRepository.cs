using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentReference rows; the data layer's DocumentReferenceRepository implements it.
    /// </summary>
    public interface IDocumentReferenceRepository : IRepository<DocumentReference>
    {
        DocumentReference ByIdWithNoLock(int id);
    }
}
