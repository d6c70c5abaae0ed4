using System;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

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
