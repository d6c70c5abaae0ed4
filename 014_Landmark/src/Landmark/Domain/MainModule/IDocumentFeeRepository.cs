using System;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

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
