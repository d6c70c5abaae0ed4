/*
 * Looks up audit records for several tables in one query by building a LINQ predicate at runtime
 * and handing it to the audit repository. The caller maps each table name to the row ids it wants.
 * The predicate matches a record whose TableName equals a key and whose TableId is one of that
 * key's ids. InitConnection passes the connection on to the repository, so queries run against
 * that connection.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Landmark.Application.MainModule.AuditManagementService
{
    public class AuditApplicationService : IAuditApplicationService, IInitLandmarkConnection
    {
        private IAuditRepository _auditRepository;
        private LandmarkConnection _connection;

        public AuditApplicationService(IAuditRepository auditRepository)
        {
            _auditRepository = auditRepository;
        }

        /// <summary>
        /// Example: {"Deed": [1, 2], "Lien": [], "Map": [5]} yields audit =&gt; (TableName ==
        /// "Deed" &amp; (TableId == 1 | TableId == 2)) | (TableName == "Map" &amp; TableId == 5).
        /// "Lien" is skipped because its id list is empty.
        /// </summary>
        public IEnumerable<Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables)
        {
            ParameterExpression pe = Expression.Parameter(typeof(Audit), "audit");
            MemberExpression member1 = Expression.PropertyOrField(pe, "TableName");
            MemberExpression member2 = Expression.PropertyOrField(pe, "TableId");

            BinaryExpression finalExpression = null;
            BinaryExpression idExpression = null;

            foreach (string tableName in tables.Where(x => x.Value.Count > 0).Select(x => x.Key))
            {
                ConstantExpression constant1 = Expression.Constant(tableName);
                BinaryExpression tableNameExpression = Expression.Equal(member1, constant1);
                List<long> ids = tables[tableName];
                // Reset for each table so that one table's id clauses never carry over into the
                // next table's clause.
                idExpression = null;

                foreach (long id in ids)
                {
                    ConstantExpression constant2 = Expression.Constant(id);
                    if (idExpression == null)
                    {
                        // TableId is converted to long so that its type matches the long constants
                        // in the Equal node.
                        idExpression = Expression.Equal(Expression.Convert(member2, typeof(long)), constant2);
                    }
                    else
                    {
                        idExpression = Expression.Or(idExpression, Expression.Equal(Expression.Convert(member2, typeof(long)), constant2));
                    }
                }

                idExpression = Expression.And(tableNameExpression, idExpression);

                if (finalExpression == null)
                {
                    finalExpression = idExpression;
                }
                else
                {
                    finalExpression = Expression.Or(finalExpression, idExpression);
                }
            }

            // Either every id list was empty or the dictionary had no entries, so nothing can
            // match and the repository is never queried.
            if (finalExpression == null)
            {
                return Enumerable.Empty<Audit>();
            }

            return _auditRepository.GetFilteredElements(Expression.Lambda<System.Func<Audit, bool>>(finalExpression, pe));
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _auditRepository.InitConnection(connection);
        }
    }
}
