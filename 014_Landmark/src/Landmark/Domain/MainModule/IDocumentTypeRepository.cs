/*
 * Extends the DocumentType repository with a call that returns document types as a List.
 */
using System.Collections.Generic;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    public interface IDocumentTypeRepository : IRepository<DocumentType>
    {
        List<DocumentType> GetDocumentTypes();
    }
}
