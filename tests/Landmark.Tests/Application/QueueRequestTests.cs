using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.Repositories;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Xunit;

namespace Landmark.Tests.Application
{
    [Collection("FeesAndPayments")]
    public class QueueRequestTests
    {
        /// <summary>A unit of work that keeps the SQL of ExecuteQuery and answers no rows.</summary>
        private sealed class SqlKeepingUnitOfWork : RealProxy
        {
            public readonly List<string> Sql = new List<string>();

            public SqlKeepingUnitOfWork() : base(typeof(IMainModuleUnitOfWork)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Assert.Equal("ExecuteQuery", call.MethodName);
                Sql.Add((string)call.Args[0]);
                return new ReturnMessage(new long[0], null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void NextDocumentInQueue_AsksForEverySecurityLevelButVoid()
        {
            var unitOfWork = new SqlKeepingUnitOfWork();
            var queues = new QueueDocumentRepository((IMainModuleUnitOfWork)unitOfWork.GetTransparentProxy(), new TraceManager());
            var args = new object[typeof(OrderService).GetConstructors().Single().GetParameters().Length];
            args[4] = new FakeSettingRepository(OrderServiceTests.Settings);
            args[21] = queues;
            var service = (OrderService)typeof(OrderService).GetConstructors().Single().Invoke(args);
            typeof(OrderService).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(service, new LandmarkConnection { UserID = 7 });

            Assert.Null(service.GetNextDocumentInQueue((int)QueueItemType.index, "ALL", false, null));

            Assert.Contains("AND d.Security in (0,1,2,3,4,6,7,8,9,10,11,12,13,14,15,16,17,18,19)", Assert.Single(unitOfWork.Sql));
        }
    }
}
