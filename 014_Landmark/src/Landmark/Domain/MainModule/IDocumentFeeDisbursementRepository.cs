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
    /// Repository of DocumentFeeDisbursement rows; the data layer's DocumentFeeDisbursementRepository implements it.
    /// </summary>
    public interface IDocumentFeeDisbursementRepository : IRepository<DocumentFeeDisbursement>
    {
        DocumentFeeDisbursement ByIdWithNoLock(Int32 id);
    }
}
