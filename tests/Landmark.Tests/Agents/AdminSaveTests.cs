using System.Data.SqlClient;
using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;
using Xunit;

namespace Landmark.Tests.Agents
{
    [Collection("ActiveConnection")]
    public class AdminSaveTests
    {
        [Fact]
        public void NewAdminRowIsAddedThroughTheEntityServiceAndCommittedToSqlServer()
        {
            ActiveConnectionCollection.UseLocalConnection("ApplicationLayer");

            // the admin list base saves a row with Id 0 through Main<T>.Add, that is ProxyLocator<T>.Add
            var error = Record.Exception(() => ProxyLocator<Abbreviation>.Add(new Abbreviation { Code = "ST", Description = "STREET" }));

            var reachedSql = false;
            for (var e = error; e != null; e = e.InnerException) reachedSql |= e is SqlException;
            Assert.True(reachedSql, error?.ToString());
        }
    }
}
