/*
 * Export submission contract that takes a DataSet, a url with credentials and several
 * repositories, and returns a string.
 */
using System.Data;

namespace Landmark.Domain.MainModule
{
  public interface IScheduledExportProvider
  {
    string Submit(DataSet dataSet, string url, string username, string password, IExportRepository exportRepository, IDocumentRepository documentRepository, ISettingRepository settingRepository, IJurisdictionRepository jurisdictionRepository, ILogInfoRepository logInfoRepository);
  }
}
