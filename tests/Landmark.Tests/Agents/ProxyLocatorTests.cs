using System.Data.SqlClient;
using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;
using Xunit;

namespace Landmark.Tests.Agents
{
    [Collection("ActiveConnection")]
    public class ProxyLocatorTests
    {
        [Fact]
        public void Service_IsTheApplicationLayerUnlessTheConnectionNamesTheDistributedLayer()
        {
            ActiveConnectionCollection.UseLocalConnection("ApplicationLayer");
            Assert.IsType<LandmarkPresentationGlobalServicesApplicationLayer<Setting>>(ProxyLocator<Setting>.Service());

            ActiveConnectionCollection.UseLocalConnection(" DistributedServicesLayer ");
            Assert.IsType<LandmarkPresentationGlobalServicesDistributedLayer<Setting>>(ProxyLocator<Setting>.Service());
        }

        [Fact]
        public void GetAll_ResolvesTheEntityServiceUnderTheConnectionKeyAndReadsItsSqlServer()
        {
            ActiveConnectionCollection.UseLocalConnection("ApplicationLayer");

            var error = Record.Exception(() => ProxyLocator<Setting>.GetAll());

            // the container built the service, repository and unit of work for the connection's key,
            // and the read went to the connection's SQL Server (none runs here)
            var reachedSql = false;
            for (var e = error; e != null; e = e.InnerException) reachedSql |= e is SqlException;
            Assert.True(reachedSql, error?.ToString());
        }
    }
}
