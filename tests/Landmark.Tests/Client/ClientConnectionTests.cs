using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.ServiceAgents;
using Xunit;

namespace Landmark.Tests.Client
{
    [Collection("ActiveConnection")]
    public class ClientConnectionTests
    {
        /// <summary>
        /// The desk client's output folder (bin/&lt;configuration&gt;/net48, as this test's own) gives the
        /// connection its login dialog and main window start from, as LandmarkConnections loads it beside the exe.
        /// </summary>
        [Fact]
        public void ClientOutputFolderGivesTheActiveConnection()
        {
            var testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            string clientBin = Path.Combine(testBin.Parent.Parent.Parent.Parent.Parent.FullName,
                "019_LandmarkWpfClient", "bin", testBin.Parent.Name, testBin.Name);

            var connections = new LandmarkConnections { Connections = new List<LandmarkConnection>() };
            connections.CheckPath(clientBin);
            GlobalConnectionSingleton.GetInstance().ActiveConnection = null;

            var active = GlobalConnectionSingleton.GetInstance().ActiveConnection;
            Assert.NotNull(active);
            Assert.Equal("Landmark", active.FriendlyConnectionName);
            Assert.Equal("ApplicationLayer", active.BusinessLayerConnection);
            Assert.Equal(active.DefaultLoginUserID, active.UserID);
        }

        [Fact]
        public void ConnectionsFolderFileHoldingAListAddsItsEntries()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Connections"));
            var connections = new LandmarkConnections { Connections = new List<LandmarkConnection> { new LandmarkConnection { ConnectionKey = "a" }, new LandmarkConnection { ConnectionKey = "b" } } };
            File.WriteAllText(Path.Combine(folder, "Connections", "county.xml"), connections.ToXML());
            try
            {
                connections.Connections = new List<LandmarkConnection>();
                connections.CheckPath(folder);

                Assert.Equal(new[] { "a", "b" }, connections.Connections.Select(c => c.ConnectionKey));
            }
            finally
            {
                connections.Connections = new List<LandmarkConnection>();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ConnectionStringUsesTheDecryptedPasswordAndNeedsNoAdminPassword()
        {
            var connection = new LandmarkConnection { ConnectionServer = "S", ConnectionDatabase = "D", ConnectionUserID = "u" };
            Assert.Equal("Data Source=S;Initial Catalog=D;Integrated Security=true;", connection.GetConnectionStringFull());

            connection.Password = "admin";
            connection.UseEncryptedPassword = true;
            connection.ConnectionPasswordEncrypted = WebMonitorCrypto.EncryptPlainString("p");
            Assert.Equal("Data Source=S;Initial Catalog=D;User Id=u;Password=p;", connection.GetConnectionStringFull());
        }
    }
}
