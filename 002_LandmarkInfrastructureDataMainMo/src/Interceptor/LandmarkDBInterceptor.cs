/*
 * Hooks Entity Framework command execution to rewrite SQL text and record timing. Reader and
 * scalar commands whose first context is a main-module unit of work outside a transaction get a
 * nolock hint on every Extent alias, and any command whose unit of work sets AddOptionRecompile
 * has its parameters inlined and option(recompile) appended. Each Executing callback then logs the
 * final text to QueryMemory and stores the entry in the context's UserState, which the matching
 * Executed callback reads back to stamp the end time and exception.
 */
using System;
using System.Data.Entity.Infrastructure.Interception;
using Landmark.Infrastructure.CrossCutting.Utility.Performance;
using Landmark.Infrastructure.Data.MainModule.Interceptor.Hints;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using System.Data.Common;
using Newtonsoft.Json;

namespace Landmark.Infrastructure.Data.MainModule.Interceptor
{
    public class LandmarkDBInterceptor : IDbCommandInterceptor
    {
        private string BuildQuery(string Query)
        {
            return TableHint.BuildQuery(Query, "nolock");
        }

        private void AddRecompileQueryHint(DbCommand command)
        {
            // Only plain-text SELECT statements are rewritten; stored procedures and other
            // statements pass through unchanged.
            if (command.CommandType == CommandType.Text)
            {
                if (command.CommandText.StartsWith("select", System.StringComparison.OrdinalIgnoreCase))
                {
                    // Case-sensitive check for the exact suffix appended below, so an already
                    // rewritten command is left alone.
                    if (!command.CommandText.Contains("option(recompile)"))
                    {
                        string variablesString = "";
                        // Each parameter becomes a local variable declared ahead of the query, so
                        // the query body keeps its @names without needing the parameter
                        // collection.
                        foreach (SqlParameter sp in command.Parameters)
                        {
                            switch (sp.SqlDbType)
                            {
                                case SqlDbType.Char:
                                case SqlDbType.DateTime:
                                case SqlDbType.NChar:
                                case SqlDbType.NVarChar:
                                case SqlDbType.SmallDateTime:
                                case SqlDbType.VarChar:
                                case SqlDbType.Date:
                                case SqlDbType.DateTime2:
                                    // Text and date types are quoted with embedded single quotes
                                    // doubled, e.g. NVarChar p0 = O'Brien gives declare @p0
                                    // NVarChar = 'O''Brien'.
                                    variablesString += "declare @" + sp.ParameterName + " " + sp.SqlDbType.ToString() + " = '" + (sp.SqlValue?.ToString() ?? "").Replace("'", "''") + "' \r\n ";
                                    break;
                                default:
                                    // Other types are written unquoted from their string form,
                                    // e.g. Int p1 = 5 gives declare @p1 Int = 5.
                                    variablesString += "declare @" + sp.ParameterName + " " + sp.SqlDbType.ToString() + " = " + sp.SqlValue + " \r\n ";
                                    break;
                            }
                        }

                        command.CommandText = variablesString + command.CommandText + " option(recompile)";
                        // The values now live in the declares, which would otherwise clash with
                        // parameters of the same names.
                        command.Parameters.Clear();
                    }
                }   
            }
        }

        public void NonQueryExecuted(System.Data.Common.DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<int> interceptionContext)
        {
            UpdateLogQuery(interceptionContext);
        }

        public void NonQueryExecuting(System.Data.Common.DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<int> interceptionContext)
        {
            // Non-query commands get only the recompile rewrite, never nolock; only the first
            // context is consulted, and one that is not IMainModuleUnitOfWork counts as false.
            if ((interceptionContext.DbContexts.Any() && ((interceptionContext.DbContexts.First() as IMainModuleUnitOfWork)?.AddOptionRecompile ?? false)))
            {
                AddRecompileQueryHint(command);
            }

            // Logging runs after rewriting so the stored text and parameters match what executes.
            LogQuery(command, interceptionContext, "NonQuery");
        }

        public void ReaderExecuted(System.Data.Common.DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<System.Data.Common.DbDataReader> interceptionContext)
        {
            UpdateLogQuery(interceptionContext);
        }

        private static void UpdateLogQuery<T>(DbCommandInterceptionContext<T> interceptionContext)
        {
            if (!QueryMemory.LogQueries)
                return;
            try
            {
                // Reads back the entry LogQuery stored; any failure here is swallowed so logging
                // never affects the command.
                var entry = (QueryEntry)interceptionContext.UserState;
                entry.End = DateTime.Now;
                entry.Exception = interceptionContext.Exception?.ToString();

                QueryMemory.Update(entry);
            }
            catch
            {
            }
        }

        public void ReaderExecuting(System.Data.Common.DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<System.Data.Common.DbDataReader> interceptionContext)
        {
            // Adds nolock only when the first context is IMainModuleUnitOfWork with IsTransaction
            // false; a failed cast yields null, and null == true is false.
            if (interceptionContext.DbContexts.Any() && !(interceptionContext.DbContexts.First() as IMainModuleUnitOfWork)?.IsTransaction == true)
                command.CommandText = BuildQuery(command.CommandText);
            // Runs after the hint so the declares are prepended to the already hinted text.
            if (interceptionContext.DbContexts.Any() && ((interceptionContext.DbContexts.First() as IMainModuleUnitOfWork)?.AddOptionRecompile ?? false))
            {
                AddRecompileQueryHint(command);
            }

            LogQuery(command, interceptionContext, "Reader");
        }

        private static void LogQuery<T>(DbCommand command, DbCommandInterceptionContext<T> interceptionContext, string type)
        {
            if (!QueryMemory.LogQueries)
                return;
            try
            {
                // A repeated parameter name would throw in Add and skip logging for this command.
                var queryParams = new System.Collections.Generic.Dictionary<string, object>();
                foreach (DbParameter p in command.Parameters)
                    queryParams.Add(p.ParameterName, p.Value);

                // Interlocked gives each entry a unique increasing Id even when commands run
                // concurrently.
                var entry = new QueryEntry
                {
                    Id = Interlocked.Increment(ref QueryMemory.IdCounter),
                    Start = DateTime.Now,
                    Type = type,
                    QueryText = command.CommandText,
                    Exception = interceptionContext.Exception?.ToString(),
                    Parameters = JsonConvert.SerializeObject(queryParams, Formatting.Indented)
                };

                // Carries the entry to the Executed callback of the same command.
                interceptionContext.UserState = entry;

                QueryMemory.Add(entry);
            }
            catch
            {
            }
        }

        public void ScalarExecuted(System.Data.Common.DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<object> interceptionContext)
        {
            UpdateLogQuery(interceptionContext);
        }

        public void ScalarExecuting(System.Data.Common.DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<object> interceptionContext)
        {
            // Same nolock and recompile rules, in the same order, as for reader commands.
            if (interceptionContext.DbContexts.Any() && !(interceptionContext.DbContexts.First() as IMainModuleUnitOfWork)?.IsTransaction == true)
                command.CommandText = BuildQuery(command.CommandText);
            if (interceptionContext.DbContexts.Any() && ((interceptionContext.DbContexts.First() as IMainModuleUnitOfWork)?.AddOptionRecompile ?? false))
            {
                AddRecompileQueryHint(command);
            }

            LogQuery(command, interceptionContext, "Scalar");
        }
    }
}
