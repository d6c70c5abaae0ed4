using System;
using System.Linq;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Reads the versions the database records in AppVersion.
    /// </summary>
    public class DBChangesRepository : IDBChangesRepository
    {
        private LandmarkConnection _connection;
        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ITraceManager _TraceManager;

        public DBChangesRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null) throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;
            _TraceManager.TraceInfo("Construct DBChangesRepository");
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The change scripts themselves are not part of this source, so no change is made: true when
        /// the database's DBVersion already reaches domainVersion, false when it is behind.
        /// </summary>
        public bool MakeDBChanges(long domainVersion)
        {
            var latest = _CurrentUoW.AppVersions.OrderByDescending(x => x.Id).FirstOrDefault();
            long dbVersion;
            bool upToDate = latest != null && long.TryParse((latest.DBVersion ?? "").Trim(), out dbVersion) && dbVersion >= domainVersion;
            if (!upToDate)
                _TraceManager.TraceInfo("Database version is behind domain version " + domainVersion);
            return upToDate;
        }

        /// <summary>
        /// The lowest Windows client version the database asks for (latest AppVersion row).
        /// </summary>
        public string GetstringWindowsVersion()
        {
            return _CurrentUoW.AppVersions.OrderByDescending(x => x.Id).Select(x => x.WindowsVersion).FirstOrDefault();
        }
    }
}
