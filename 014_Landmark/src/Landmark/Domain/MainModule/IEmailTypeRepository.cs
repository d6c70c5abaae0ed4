/*
 * Extends the EmailType repository with a lookup by integer category and a query for deferred
 * Agent records by start date and day of month.
 */
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;
using System;

namespace Landmark.Domain.MainModule
{
    public interface IEmailTypeRepository : IRepository<EmailType>
    {
        IEnumerable<EmailType> ByCategory(int category);
        IEnumerable<Agent> GetDeferredAgents(DateTime startDate, int dayOfMonth);
    }
}
