using System.Data.Entity;
using System.Data.Entity.SqlServer;
using Landmark.Infrastructure.Data.MainModule.Interceptor;

namespace Landmark.Infrastructure.Data.MainModule.UnitOfWork
{
    /// <summary>
    /// EF configuration of the unit of work: the SQL Server provider, and the command interceptor
    /// that logs queries and adds the recompile option.
    /// </summary>
    public class LandmarkDbConfiguration : DbConfiguration
    {
        public LandmarkDbConfiguration()
        {
            SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
            AddInterceptor(new LandmarkDBInterceptor());
        }
    }
}
