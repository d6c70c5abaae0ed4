using System;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule.GlobalService
{
    /// <summary>
    /// Server time, log messages, settings and the database update, over the global, setting
    /// and database-change repositories.
    /// </summary>
    public class GlobalService : IGlobalService
    {
        private readonly IGlobalRepository _globalRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IDBChangesRepository _dbChangesRepository;

        public GlobalService(IGlobalRepository globalRepository, ISettingRepository settingRepository, IDBChangesRepository dbChangesRepository)
        {
            _globalRepository = globalRepository;
            _settingRepository = settingRepository;
            _dbChangesRepository = dbChangesRepository;
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _globalRepository.InitConnection(connection);
            _settingRepository.InitConnection(connection);
            _dbChangesRepository.InitConnection(connection);
        }

        public DateTime? GetCurrentDateTime()
        {
            return _globalRepository.GetCurrentDateTime();
        }

        public void LogMessage(string source, string message, string type, string category)
        {
            _globalRepository.LogMessage(source, message, type, category);
        }

        /// <summary>
        /// Brings the database up to this build of the entities: the version passed is the
        /// entities assembly's major, minor and build as one number (e.g. 5.2.31 gives 50231).
        /// </summary>
        public void PerformDBUpdate()
        {
            var version = typeof(Setting).Assembly.GetName().Version;
            _dbChangesRepository.MakeDBChanges(version.Major * 10000L + version.Minor * 100L + version.Build);
        }

        public Setting GetSettingByKey(string key)
        {
            return _settingRepository.GetFilteredElements(x => x.SettingKey == key).FirstOrDefault();
        }
    }
}
