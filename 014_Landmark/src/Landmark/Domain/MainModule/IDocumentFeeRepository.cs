using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentFee rows; the data layer's DocumentFeeRepository implements it.
    /// </summary>
    public interface IDocumentFeeRepository : IRepository<DocumentFee>
    {
        DocumentFee ByIdWithNoLock(Int32 id);
    }
}
