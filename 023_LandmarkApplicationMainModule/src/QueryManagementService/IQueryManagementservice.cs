/*
 * Declares query and report operations for a service that also takes a Landmark connection.
 * Callers can list, add, change and delete Query entities, get report data as bytes by entity or
 * by string key, import a report from a DTO, and fill combo lists.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.QueryManagementService
{
    public interface IQueryManagementservice : IInitLandmarkConnection
    {
        List<Query> GetAllQueries();
        void ChangeQuery(Query entity);
        void AddQuery(Query entity);
        void DeleteQuery(Query entity);
        /// <summary>
        /// Both overloads that take an Order are marked obsolete, so any call to them raises a
        /// compiler warning.
        /// </summary>
        [Obsolete("Use GetReportDataTable(Query, long) instead.")]
        byte[] GetReportDataTable(Query entity, Order order);

        [Obsolete("Use GetReportDataTableByKey(string, long) instead.")]
        byte[] GetReportDataTableByKey(string key, Order order);
        byte[] GetReportDataTable(Query entity);
        byte[] GetReportDataTableByKey(string key);
        byte[] GetReportFile(Query entity);
        void ImportReport(ReportDTO dto);
        List<LookupListComboItem> GetComboListItems(string query);
    }
}
