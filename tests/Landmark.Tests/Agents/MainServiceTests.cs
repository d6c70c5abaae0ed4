using System.Data.SqlClient;
using Landmark.BelmeTro.WindowsService;
using Xunit;

namespace Landmark.Tests.Agents
{
    [Collection("ActiveConnection")]
    public class MainServiceTests
    {
        [Fact]
        public void Test_RunsOnePassThroughTheRealWorkerUpToTheDatabase()
        {
            ActiveConnectionCollection.UseLocalConnection("ApplicationLayer");

            var error = Record.Exception(() => new MainService().Test());

            // the container built the eRecording worker for the connection's key, and its first
            // read went to the connection's SQL Server (none runs here)
            var reachedSql = false;
            for (var e = error; e != null; e = e.InnerException) reachedSql |= e is SqlException;
            Assert.True(reachedSql, error?.ToString());
        }
    }
}
