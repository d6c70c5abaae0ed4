/*
 * Repository for cross-cutting queries that go straight through the shared main-module unit of
 * work. It reads the database server's current time and column metadata for named user tables. It
 * looks up settings by key and optional category without regard to case, writes log entries, and
 * switches a setting off by direct SQL. LogMessage stamps each entry through GetCurrentDateTime
 * and commits at once. InitConnection only stores a connection object, which callers read back
 * through Connection.
 */
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using System;
using System.Linq;
using FENRIZA.Domain.Core.Entities;
using LandmarkBL = Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class GlobalRepository : IGlobalRepository
    {
        public LandmarkBL.LandmarkConnection Connection => _connection;
        /// <summary>
        /// Stays null until InitConnection is called; nothing else in this class reads it.
        /// </summary>
        private LandmarkBL.LandmarkConnection _connection;

        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ITraceManager _TraceManager = null;

        public GlobalRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null) throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;

            _TraceManager.TraceInfo("Construct RecentOrderRepository");
        }

        public DateTime? GetCurrentDateTime()
        {
            // getdate() runs on the database server, so the time comes from its clock, not the
            // application's; an empty result gives DateTime.MinValue, not null.
            return _CurrentUoW.ExecuteQuery<DateTime>("select getdate()").FirstOrDefault();
        }

        public System.Collections.Generic.List<ColumnInfo> GetColumnInfo(string tableList)
        {
            // Each comma-separated name is trimmed, stripped of outer quotes, has inner quotes
            // doubled and is re-quoted, e.g. "Orders, 'Cust's'" becomes "'Orders','Cust''s'".
            string safeTableList = string.Join(",", (tableList ?? string.Empty).Split(',')
                .Select(t => "'" + t.Trim().Trim('\'').Replace("'", "''") + "'"));

            // Reads the catalog views for user tables only (xtype 'U'), ordered by table and then
            // colid so columns come back in declaration order.
            string query = @"

                            SELECT
                            sysobjects.name AS TABLENAME, 
                            syscolumns.name AS COLUMNNAME, 
                            systypes.name AS DATATYPE, 
                            convert(varchar(max),syscolumns.LENGTH) AS LENGTH
                            FROM
                                sysobjects
                            INNER JOIN

                                syscolumns ON sysobjects.id = syscolumns.id
                            INNER JOIN

                                systypes ON syscolumns.xusertype = systypes.xusertype
                            WHERE
                            (sysobjects.xtype = 'U') and
                            sysobjects.name in( " + safeTableList + @" )
                            ORDER BY sysobjects.name, syscolumns.colid

                            ";

            var queryResult = _CurrentUoW.ExecuteQuery<ColumnInfo>(query);
            return queryResult.ToList();
        }

        public string GetSettingValue(string key, string category = null)
        {
            string returnVal = string.Empty;
            // A blank key, or a key with no matching row, returns string.Empty, so a missing
            // setting looks the same as an empty one.
            if (!string.IsNullOrWhiteSpace(key))
            {
                bool useCategory = !string.IsNullOrWhiteSpace(category);
                // Appending string.Empty turns a null key or category into "" before ToUpper; the
                // category test is skipped when no category is given; with duplicates the first
                // match wins.
                var setting = _CurrentUoW.Settings.FirstOrDefault(x => (x.SettingKey + string.Empty).ToUpper() == key.ToUpper() && (!useCategory || (x.Category + string.Empty).ToUpper() == category.ToUpper()));
                if (setting != null)
                {
                    returnVal = setting.SettingValue;
                }
            }

            return returnVal;
        }

        public void LogMessage(string source, string message, string type, string category)
        {
            // Each field is trimmed and capped before insert: 254 characters for source, type and
            // category, and 4999 for the message.
            source = source.NullSafeTrim().Truncate(254);
            message = message.NullSafeTrim().Truncate(5000 - 1);
            type = type.NullSafeTrim().Truncate(254);
            category = category.NullSafeTrim().Truncate(254);

            _CurrentUoW.LogInfoes.Add(new LogInfo()
            {
                LogCategory = category,
                LogSource = source,
                LogMessage = message,
                LogType = type,
                LogTime = GetCurrentDateTime()
            });
            // Commits straight away, so each call saves on its own; LogTime costs a separate
            // server query.
            _CurrentUoW.CommitAndRefreshChanges();
        }

        public void InitConnection(LandmarkBL.LandmarkConnection connection)
        {
            _connection = connection;
        }

        public void TurnServiceOff(string key)
        {
            // Writes the literal text 'false'; the key is quoted by doubling apostrophes, matched
            // with SQL equality rather than the upper-casing used by GetSettingValue.
            _CurrentUoW.ExecuteCommand(@"Update Setting Set SettingValue='false' Where SettingKey='" + key.Replace("'", "''") + "'");
        }
    }
}
