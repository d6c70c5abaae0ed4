/*
 * Declares the audit lookup, which takes a dictionary keyed by table name holding lists of ids and
 * returns matching Audit records.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.AuditManagementService
{
    public interface IAuditApplicationService : IInitLandmarkConnection
    {
        IEnumerable<Audit> GetAuditsByTableNameAndIds(Dictionary<string,List<long>> tables);
    }
}
