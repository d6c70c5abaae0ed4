using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentTypeField rows; the data layer's DocumentTypeFieldRepository implements it.
    /// </summary>
    public interface IDocumentTypeFieldRepository : IRepository<DocumentTypeField>
    {
        DocumentTypeField ByIdWithNoLock(int id);
    }
}
