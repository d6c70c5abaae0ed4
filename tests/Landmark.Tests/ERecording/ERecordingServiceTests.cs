using System.Collections.Generic;
using System.Linq;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Tests.Application;
using Landmark.Infrastructure.Data.MainModule.Repositories;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Xunit;

namespace Landmark.Tests.ERecording
{
    public class ERecordingServiceTests
    {
        /// <summary>The service built with the one dependency its job here uses.</summary>
        private static T With<T>(string parameter, object dependency)
        {
            var constructor = typeof(T).GetConstructors().Single();
            return (T)constructor.Invoke(constructor.GetParameters().Select(p => p.Name == parameter ? dependency : null).ToArray());
        }

        private class FakeGSCCCALogRepository : FakeRepository<GSCCCALog>, IGSCCCALogRepository
        {
            public FakeGSCCCALogRepository(params GSCCCALog[] logs) : base(logs) { }

            GSCCCALog IGSCCCALogRepository.ByIdWithNoLock(int id) => Items.Single(x => x.Id == id);
        }

        /// <summary>The real unit of work, except that its SQL commands are kept instead of sent (no server).</summary>
        private class CommandKeepingUnitOfWork : RecordingMainModuleUnitOfWork, IMainModuleUnitOfWork
        {
            public readonly List<KeyValuePair<string, object[]>> Commands = new List<KeyValuePair<string, object[]>>();

            public CommandKeepingUnitOfWork() : base(ConnectionGenerator.GenerateConnectionString("localhost", "Landmark", "landmark", "secret", false, 100, null)) { }

            int ISQL.ExecuteCommand(string sqlCommand, params object[] parameters)
            {
                Commands.Add(new KeyValuePair<string, object[]>(sqlCommand, parameters));
                return 1;
            }
        }

        [Fact]
        public void ClearBelmeTroQueueHold_TakesTheOrdersQueueItemsOffTheWaitingForMergeHold()
        {
            using (var uow = new CommandKeepingUnitOfWork())
            {
                var service = With<OrderService>("belmeTroRepository", new BelmeTroRepository(uow, new TraceManager()));

                service.ClearBelmeTroQueueHold(42);

                var command = Assert.Single(uow.Commands);
                Assert.Equal("UPDATE [QUEUE] SET Hold = 0, HoldDate = NULL, HoldId = NULL WHERE OrderId = {0} AND Hold = 1 AND Comment = {1}", command.Key);
                // the comment PutOrderInQIfNeeded gives the e-record agent's held items
                Assert.Equal(new object[] { 42L, "Waiting for Merge..." }, command.Value);
            }
        }

        [Fact]
        public void GetGSCCCAXML_GivesOneDocument_ForAnAcceptTheSentPackageFirstAndItsReplySecond()
        {
            var service = With<BelmeTroService>("gSCCCALogRepository", new FakeGSCCCALogRepository(
                new GSCCCALog { Id = 1, EndPoint = "REService.asmx.GetPendingPackage", XMLRequest = "<get/>", XMLResponse = "<package/>" },
                new GSCCCALog { Id = 2, EndPoint = "REService.asmx.AcceptPackage", XMLRequest = "<recorded/>", XMLResponse = "<reply/>" }));

            // the accept path reads the pending package's reply as the package to send back
            Assert.Equal("<package/>", service.GetGSCCCAXML(new GSCCCALog { Id = 1 }));
            Assert.Equal("<recorded/>", service.GetGSCCCAXML(new GSCCCALog { Id = 2 }));
            Assert.Equal("<reply/>", service.GetGSCCCAXML(new GSCCCALog { Id = 2, Get2ndXML = true }));
        }
    }
}
