using System.Collections.Generic;
using System.Linq;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Infrastructure.Data.MainModule.Repositories;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Xunit;

namespace Landmark.Tests.ERecording
{
    public class MergeHoldTests
    {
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
                // the order service as the container builds it, with the eRecording repository over the unit of work
                var constructor = typeof(OrderService).GetConstructors().Single();
                var service = (OrderService)constructor.Invoke(constructor.GetParameters()
                    .Select(p => p.Name == "belmeTroRepository" ? new BelmeTroRepository(uow, new TraceManager()) : null).ToArray());

                service.ClearBelmeTroQueueHold(42);

                var command = Assert.Single(uow.Commands);
                Assert.Equal("UPDATE [QUEUE] SET Hold = 0, HoldDate = NULL, HoldId = NULL WHERE OrderId = {0} AND Hold = 1 AND Comment = {1}", command.Key);
                // the comment PutOrderInQIfNeeded gives the e-record agent's held items
                Assert.Equal(new object[] { 42L, "Waiting for Merge..." }, command.Value);
            }
        }
    }
}
