/*
 * Extends the DocumentGA repository with a lookup by one GA document id and batch lookups by lists
 * of ids or GA ids.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core;

namespace Landmark.Domain.MainModule
{
    public interface IDocumentGARepository : IRepository<DocumentGA>
    {
        DocumentGA GetByGADocumentId(long gaDocumentId);
        List<DocumentGA> GetByIds(List<long> ids);
        List<DocumentGA> GetByGAIds(List<long> ids);
    }
}
