using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.ServiceAgents;
using Xunit;

// TraceLogging sets log4net up on its first call without a lock, so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Landmark.Tests.Agents
{
    /// <summary>
    /// The agents read one process-wide active connection, so their tests run one after another.
    /// </summary>
    [CollectionDefinition("ActiveConnection", DisableParallelization = true)]
    public class ActiveConnectionCollection
    {
        /// <summary>
        /// A connection to a SQL Server on localhost (none runs here), loaded as the program's
        /// connections file would load it and made the active one.
        /// </summary>
        public static LandmarkConnection UseLocalConnection(string businessLayer)
        {
            var connection = new LandmarkConnection
            {
                ConnectionKey = "agents-test",
                FriendlyConnectionName = "agents-test",
                BusinessLayerConnection = businessLayer,
                endpoint_address = "http://localhost:8733/MainModuleService",
                ConnectionServer = "localhost",
                ConnectionDatabase = "Landmark",
                ConnectionUserID = "landmark",
                ConnectionPassword = "secret",
                DefaultConnection = true,
            };
            new LandmarkConnections().Connections = new List<LandmarkConnection> { connection };
            GlobalConnectionSingleton.GetInstance().ActiveConnection = connection;
            return connection;
        }
    }
}
