using System.Data.Entity;
using System.Data.Entity.SqlServer;
using Landmark.Infrastructure.Data.MainModule.Interceptor;

namespace Landmark.Infrastructure.Data.MainModule.UnitOfWork
{
    /// <summary>
    /// EF configuration of the unit of work: the SQL Server provider, the command interceptor that
    /// logs queries and adds the recompile option, and no database initializer: the model is
    /// database-first, so EF never checks for or creates the database.
    /// </summary>
    public class LandmarkDbConfiguration : DbConfiguration
    {
        public LandmarkDbConfiguration()
        {
            SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
            AddInterceptor(new LandmarkDBInterceptor());
            SetDatabaseInitializer<RecordingMainModuleUnitOfWork>(null);
        }
    }
}
