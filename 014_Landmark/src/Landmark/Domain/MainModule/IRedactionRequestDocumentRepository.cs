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
    /// Repository of RedactionRequestDocument rows; the data layer's RedactionRequestDocumentRepository implements it.
    /// </summary>
    public interface IRedactionRequestDocumentRepository : IRepository<RedactionRequestDocument>
    {
        RedactionRequestDocument ByIdWithNoLock(int id);
    }
}
