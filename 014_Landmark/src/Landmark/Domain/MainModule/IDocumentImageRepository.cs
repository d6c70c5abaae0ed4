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
    /// Repository of DocumentImage rows; the data layer's DocumentImageRepository implements it.
    /// </summary>
    public interface IDocumentImageRepository : IRepository<DocumentImage>
    {
        DocumentImage ByIdWithNoLock(int id);
    }
}
