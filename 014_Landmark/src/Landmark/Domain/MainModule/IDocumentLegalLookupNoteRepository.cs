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
    /// Repository of DocumentLegalLookupNote rows; the data layer's DocumentLegalLookupNoteRepository implements it.
    /// </summary>
    public interface IDocumentLegalLookupNoteRepository : IRepository<DocumentLegalLookupNote>
    {
        DocumentLegalLookupNote ByIdWithNoLock(int id);
    }
}
