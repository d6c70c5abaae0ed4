using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Runs a Query's text on the unit of work's connection, each QueryParameter passed as a SQL
    /// parameter of its name.
    /// </summary>
    public class ReportRepository : IReportRepository
    {
        private LandmarkConnection _connection;
        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ITraceManager _TraceManager;

        public ReportRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null) throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;
            _TraceManager.TraceInfo("Construct ReportRepository");
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        [Obsolete("Use GetReportDataTable(Query, long, LandmarkConnection) instead.")]
        public DataTable GetReportDataTable(Query entity, Order order, LandmarkConnection connection)
        {
            return GetReportDataTable(entity, connection);
        }

        public DataTable GetReportDataTable(Query entity, LandmarkConnection connection)
        {
            var data = GetQueryDataSet(entity, connection);
            return data.Tables.Count > 0 ? data.Tables[0] : new DataTable();
        }

        public DataSet GetQueryDataSet(Query entity, LandmarkConnection connection)
        {
            return RunQuery(_CurrentUoW, entity);
        }

        internal static DataSet RunQuery(IMainModuleUnitOfWork unitOfWork, Query entity)
        {
            var context = (DbContext)unitOfWork;
            var result = new DataSet();
            using (var command = new SqlCommand(entity.QueryText, (SqlConnection)context.Database.Connection))
            {
                command.Parameters.AddRange(QueryParameters(entity));
                new SqlDataAdapter(command).Fill(result);
            }
            return result;
        }

        /// <summary>
        /// The stored query's parameters as SQL parameters: "@" + name, null as DBNull, a name given
        /// twice (in any case) taken once.
        /// </summary>
        internal static SqlParameter[] QueryParameters(Query entity)
        {
            var parameters = new List<SqlParameter>();
            foreach (QueryParameter qp in entity.QueryParameters)
            {
                if (!parameters.Any(x => string.Equals(x.ParameterName, "@" + qp.Parameter, StringComparison.OrdinalIgnoreCase)))
                    parameters.Add(new SqlParameter("@" + qp.Parameter, (object)qp.ParamValue ?? DBNull.Value));
            }
            return parameters.ToArray();
        }

        /// <summary>
        /// Agent emails still held for their attachment are left from a run that did not finish;
        /// they are marked failed so the month's batch starts over.
        /// </summary>
        public void ClearAgentEmailBatchStatus()
        {
            _CurrentUoW.ExecuteCommand("update EmailQueue set Status = @p0 where Status = @p1 and AgentId is not null",
                (byte)EmailQueue.EmailStatus.Failed, (byte)EmailQueue.EmailStatus.ReadyHoldForAttachment);
        }

        /// <summary>
        /// Releases the held agent emails for sending and records date as AgentReportLastRunDate.
        /// </summary>
        public void UpdateAgentEmailBatchStatus(string date)
        {
            _CurrentUoW.ExecuteCommand("update EmailQueue set Status = @p0 where Status = @p1 and AgentId is not null",
                (byte)EmailQueue.EmailStatus.ReadyToBeSent, (byte)EmailQueue.EmailStatus.ReadyHoldForAttachment);
            _CurrentUoW.ExecuteCommand("update Setting set SettingValue = @p0 where SettingKey = @p1", date, "AgentReportLastRunDate");
        }
    }
}
