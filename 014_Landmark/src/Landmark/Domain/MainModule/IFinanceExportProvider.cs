/*
 * Submits a DataSet to a URL with a username and password, returning a string.
 */
using System.Data;

namespace Landmark.Domain.MainModule
{
    public interface IFinanceExportProvider
    {
        string Submit(DataSet dataSet, string url, string username, string password);
    }
}
