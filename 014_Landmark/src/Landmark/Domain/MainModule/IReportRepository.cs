/*
 * Report contract that runs a Query entity on a passed LandmarkConnection into a DataTable or
 * DataSet, plus agent email batch status updates.
 */
using System;
using Landmark.Domain.MainModule.Entities.Business;
using System.Data;
using System.Data.SqlClient;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
  public interface IReportRepository
  {
    /// <summary>
    /// Marked Obsolete, so each call raises a compiler warning. The overload below takes no Order.
    /// </summary>
    [Obsolete("Use GetReportDataTable(Query, long, LandmarkConnection) instead.")]
    DataTable GetReportDataTable(Query entity, Order order, LandmarkConnection connection);
    DataTable GetReportDataTable(Query entity, LandmarkConnection connection);
    DataSet GetQueryDataSet(Query entity, LandmarkConnection connection);

    void InitConnection(LandmarkConnection connection);

    void ClearAgentEmailBatchStatus();
    void UpdateAgentEmailBatchStatus(string date);
  }
}
