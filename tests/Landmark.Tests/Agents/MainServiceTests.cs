using System;
using System.Data.SqlClient;
using Landmark.BelmeTro.WindowsService;
using Xunit;

namespace Landmark.Tests.Agents
{
    [Collection("ActiveConnection")]
    public class MainServiceTests
    {
        [Fact]
        public void Test_RunsOnePassThroughEveryRealWorkerUpToTheDatabase()
        {
            ActiveConnectionCollection.UseLocalConnection("ApplicationLayer");

            var failures = new MainService().Test();

            // the container built each worker for the connection's key, and its first read went to the
            // connection's SQL Server (none runs here); one worker failing did not keep the next from its turn
            Assert.Equal(new[] { "DoServiceWork", "DoFilingProviderWork", "DoXmlFileLoadWork", "DoDocInfoWork", "DoAssessorWork", "Redaction" }, failures.Keys);
            foreach (var error in failures.Values)
            {
                var reachedSql = false;
                for (var e = error; e != null; e = e.InnerException) reachedSql |= e is SqlException;
                Assert.True(reachedSql, error.ToString());
            }
        }
    }
}
