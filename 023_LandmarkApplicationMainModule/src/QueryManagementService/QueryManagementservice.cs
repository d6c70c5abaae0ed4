/*
 * Manages report queries for the current connection. It lists query definitions filtered by the
 * user's rights, saves and deletes them, runs them into DataTables or serialized byte arrays, and
 * reads or writes the matching report files. Files go through an image service when the connection
 * has an endpoint address and through the local file system otherwise. The listing,
 * report-running, import and file methods read _connection, so InitConnection must run before
 * them. The paths and the token choice come from the ReportsShare, ReportsPath and
 * ImageServiceUseToken settings.
 */
#pragma warning disable 1591

namespace Landmark.Application.MainModule.QueryManagementService
{
    using System;
    using System.ServiceModel;
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using System.Collections.Generic;
    using System.Data;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
    using System.Linq;
    using System.IO;
    using FENRIZA.Domain.Core;
    using Microsoft.CodeAnalysis.CSharp.Scripting;
    using Microsoft.CodeAnalysis.Scripting;
    using Microsoft.CodeAnalysis;
    using Landmark.Infrastructure.CrossCutting.Annotate;
    using Landmark.Infrastructure.CrossCutting.Utility;
    using Landmark.Application.MainModule.RightsManagementService;

    public class QueryManagementservice : IQueryManagementservice, IInitLandmarkConnection
    {
        private readonly IQueryRepository _queryRepository;
        private readonly IReportRepository _reportRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IRightsManagementService _rightsService;
        /// <summary>
        /// Image service proxy, created on first file access and reused by later reads and saves.
        /// </summary>
        private IFileAccess _imageSvc;
        /// <summary>
        /// Set only by InitConnection; it stays null until then.
        /// </summary>
        private LandmarkConnection _connection;

        /// <summary>
        /// Every dependency is required, and a null one throws ArgumentNullException naming it.
        /// _imageSvc and _connection are left null here.
        /// </summary>
        public QueryManagementservice(IQueryRepository queryRepository, IReportRepository reportRepository, IRightsManagementService rightsService, ISettingRepository settingRepository)
        {
            if (queryRepository == null)
            {
                throw new ArgumentNullException("QueryRepository");
            }

            if (reportRepository == null)
            {
                throw new ArgumentNullException("ReportRepository");
            }

            if (rightsService == null) {
                throw new ArgumentNullException("RightsService");
            }

            if (settingRepository == null) {
                throw new ArgumentNullException("Setting Repository");
            }

            _queryRepository = queryRepository;
            _reportRepository = reportRepository;
            _rightsService = rightsService;
            _settingRepository = settingRepository;
        }

        /// <summary>
        /// Loads every query and keeps those the current user may see. A null or blank RightName
        /// such as "  " is kept without asking the rights service. Any other name is checked
        /// against _connection.UserID.
        /// </summary>
        public List<Query> GetAllQueries()
        {
            var allQueries = _queryRepository.GetAll().ToList();
            var permittedQueries = new List<Query>();

            foreach (var q in allQueries) {
                if ((q.RightName ?? "").Trim() == "") {
                    permittedQueries.Add(q);
                } else if (_rightsService.DoesHavePermission(q.RightName, _connection.UserID)) {
                    permittedQueries.Add(q);
                }
            }

            return permittedQueries;
        }

        /// <summary>
        /// An entity reported as transient through IPublisher is routed to AddQuery as an insert.
        /// Any other entity is modified, and the change is committed at once.
        /// </summary>
        public void ChangeQuery(Query entity)
        {
            if (((IPublisher)entity).IsTransient())
            {
                AddQuery(entity);
            }
            else
            {
                _queryRepository.Modify(entity);
                _queryRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Each add, and each delete below, commits its own unit of work immediately.
        /// </summary>
        public void AddQuery(Query entity)
        {
            _queryRepository.Add(entity);
            _queryRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public void DeleteQuery(Query entity)
        {
            _queryRepository.Remove(entity);
            _queryRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        [Obsolete("Use GetReportDataTableByKey(Query, long) instead.")]
        public byte[] GetReportDataTable(Query entity, Order order)
        {
            // Serializes the result with DataTableConverter. GetReportDataTableAsDT returns the
            // same table unserialized.
            return DataTableConverter.ConvertDataTableToByteArray(_reportRepository.GetReportDataTable(entity, order, _connection));
        }

        public DataTable GetReportDataTableAsDT(Query entity, Order order)
        {
            return _reportRepository.GetReportDataTable(entity, order, _connection);
        }

        public byte[] GetReportDataTable(Query entity)
        {
            return DataTableConverter.ConvertDataTableToByteArray(_reportRepository.GetReportDataTable(entity, _connection));
        }

        /// <summary>
        /// Scans all queries for the first whose Code, trimmed and lower-cased, equals the key
        /// normalized the same way, so " Sales " matches "sales". Null is treated as empty on both
        /// sides, and the method returns null when nothing matches.
        /// </summary>
        [Obsolete("Use GetReportDataTableByKey(string, long) instead.")]
        public byte[] GetReportDataTableByKey(string key, Order order)
        {
            foreach (var i in _queryRepository.GetAll()) {
                if ((i.Code ?? "").Trim().ToLower() == (key ?? "").Trim().ToLower()) {
                    return GetReportDataTable(i, order);
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match lookup as the ordered overload, but runs the query without an Order.
        /// </summary>
        public byte[] GetReportDataTableByKey(string key)
        {
            foreach (var i in _queryRepository.GetAll()) {
                if ((i.Code ?? "").Trim().ToLower() == (key ?? "").Trim().ToLower()) {
                    return GetReportDataTable(i);
                }
            }

            return null;
        }

        /// <summary>
        /// Both settings must exist, because FirstOrDefault yields null otherwise and reading
        /// SettingValue then throws. Path.Combine adds a separator between the share and the path.
        /// </summary>
        public string GetReportRootPath()
        {
            var reportShare = _settingRepository.GetFilteredElements(x => x.SettingKey == "ReportsShare").FirstOrDefault().SettingValue;
            var reportPath = _settingRepository.GetFilteredElements(x => x.SettingKey == "ReportsPath").FirstOrDefault().SettingValue;
            return Path.Combine(reportShare, reportPath);
        }

        public byte[] GetReportFile(Query entity)
        {
            var fileFullPath = GetReportRootPath();
            // The root and the code are joined with no separator, so the root must end in one. For
            // example, root "reports/", code "INV1" and extension "rpt" give "reports/INV1.rpt".
            var fileName = $"{fileFullPath}{entity.Code}.{entity.GetReportExtension()}";

            // A non-blank endpoint address sends the read to the image service. When
            // ImageServiceUseToken is true, the token-based call uses ServiceSecurityToken, or
            // SecurityToken when that is blank.
            if (!string.IsNullOrWhiteSpace(_connection.imageservice_endpoint_address)) {
                var useToken = Convert.ToBoolean(_settingRepository.GetFilteredElements(x => x.SettingKey == "ImageServiceUseToken").FirstOrDefault().SettingValue);

                if (_imageSvc == null) {
                    _imageSvc = ImageServiceProxy.ImageProxyHelper.GetImageService(_connection);
                }

                if (useToken) {
                    return _imageSvc.GetFileWithToken(fileName, _connection.UserName, string.IsNullOrWhiteSpace(_connection.ServiceSecurityToken) ? _connection.SecurityToken : _connection.ServiceSecurityToken);
                } else {
                    return _imageSvc.GetFile(fileName);
                }
            }

            // Without an image service, a missing local file gives null rather than an exception.
            return File.Exists(fileName) ? File.ReadAllBytes(fileName) : null;
        }

        /// <summary>
        /// Stores the connection and passes it to all four dependencies. _imageSvc is not cleared,
        /// so a proxy created earlier keeps being used.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _reportRepository.InitConnection(connection);
            _queryRepository.InitConnection(connection);
            _rightsService.InitConnection(connection);
            _settingRepository.InitConnection(connection);
        }

        public void ImportReport(ReportDTO dto)
        {
            var newQuery = ReportDTO.GetDomainEntityFromDTO(dto);

            // retrieve the report to check exists
            var query = _queryRepository.GetAll().Where(t => t.Code.NullSafeTrim().ToLower() == dto.Code.NullSafeTrim().ToLower()).FirstOrDefault();
            // No existing query has this code, which is matched case-insensitively after trimming,
            // so the imported entity becomes a fresh insert. Its Id and every parameter's Id and
            // QueryId are zeroed, and blank prompts default to the parameter name.
            if (query == null) {
                // insert a new report and its detail
                query = newQuery;
                query.Id = 0;

                foreach (var item in query.QueryParameters) {
                    item.QueryId = 0;
                    item.Id = 0;

                    if (item.Prompt.IsEmpty()) {
                        item.Prompt = item.Parameter;
                    }
                }
            } else {
                // overwrite an existing report
                // first look for a match on the parameter and set its id and queryid to reuse, otherwise insert
                foreach (var childToImport in newQuery.QueryParameters.ToList()) {
                    // SingleOrDefault throws if the stored query holds two parameters whose names
                    // are equal after trimming and lower-casing.
                    var matchItem = query.QueryParameters.SingleOrDefault(t => t.Parameter.NullSafeTrimToLower() == childToImport.Parameter.NullSafeTrimToLower());

                    if (matchItem == null) {
                        // not found a match, forcing this to be an insert
                        childToImport.Id = 0;
                        continue;
                    } else {
                        // found a match, forcing this to be an update
                        childToImport.Id = matchItem.Id;
                        continue;
                    }
                }

                // UpdateValues overwrites the id so save it here
                var existingId = query.Id;
                query.UpdateValues(newQuery);
                query.Id = existingId;

                // now we know parent id, ensure the children are pointing to it
                foreach (var item in query.QueryParameters) {
                    item.QueryId = existingId;

                    if (item.Prompt.IsEmpty()) {
                        item.Prompt = item.Parameter;
                    }
                }
            }

            // Only the new-query branch leaves Id at 0, so that path inserts and the overwrite
            // path modifies.
            if (query.Id == 0) {
                this._queryRepository.Add(query);
            } else {
                this._queryRepository.Modify(query);
            }

            // The database commit happens before the file is written. If the file save later fails
            // after its retries, the query change stays committed.
            _queryRepository.UnitOfWork.CommitAndRefreshChanges();

            // save the file itself, overwriting it
            SaveReportFile(query, dto.CrystalReport);
        }

        public void SaveReportFile(Query report, byte[] ba)
        {
            // Does nothing when the code is empty or there are no bytes, so no file name is built
            // from an empty code.
            if (report.Code.IsEmpty() || ba == null) {
                return;
            }

            var reportShare = _settingRepository.GetFilteredElements(x => x.SettingKey == "ReportsShare").FirstOrDefault().SettingValue;
            var reportPath = _settingRepository.GetFilteredElements(x => x.SettingKey == "ReportsPath").FirstOrDefault().SettingValue;
            // The share and path are concatenated as plain strings, unlike GetReportRootPath, so
            // the share value must end with a separator.
            var fileFullPath = reportShare + reportPath;

            var fileName = $"{fileFullPath}{report.Code}.{report.GetReportExtension()}";

            // Counts failed attempts. Failures one to three are swallowed and retried at once with
            // no delay, and the fourth failure, where iterations becomes 4, is rethrown.
            var iterations = 0;
            while (true) {
                try {
                    if (!string.IsNullOrWhiteSpace(_connection.imageservice_endpoint_address)) {
                        try {
                            var useToken = Convert.ToBoolean(_settingRepository.GetFilteredElements(x => x.SettingKey == "ImageServiceUseToken").FirstOrDefault().SettingValue);
                            if (_imageSvc == null) {
                                _imageSvc = ImageServiceProxy.ImageProxyHelper.GetImageService(_connection);
                            }

                            if (useToken) {
                                _imageSvc.SaveFileWithToken(
                                    fileFullPath,
                                    report.Code + "." + report.GetReportExtension(),
                                    ba,
                                    _connection.UserName, string.IsNullOrWhiteSpace(_connection.ServiceSecurityToken) ? _connection.SecurityToken : _connection.ServiceSecurityToken);
                            } else {
                                _imageSvc.SaveFile(fileFullPath, report.Code + "." + report.GetReportExtension(), ba);
                            }
                        } catch {
                            File.WriteAllBytes(fileName, ba);
                        }
                    } else {
                        File.WriteAllBytes(fileName, ba);
                    }

                    // Logged only after a successful write.
                    TraceLogging.LogInfo("Report File Saved: " + fileName + " bytes=" + ba.Length);
                    break;
                } catch (Exception) {
                    iterations++;
                    if (iterations > 3) { throw; }
                }
            }
        }

        public List<LookupListComboItem> GetComboListItems(string query)
        {
            // Casts the unit of work to ISQL, which throws InvalidCastException if it does not
            // implement it. The caller's SQL text runs as given with an empty parameter array, and
            // each row is mapped to a LookupListComboItem.
            return ((ISQL)_queryRepository.UnitOfWork).ExecuteQuery<LookupListComboItem>(query, new object[0]).ToList();
        }
    }
}
