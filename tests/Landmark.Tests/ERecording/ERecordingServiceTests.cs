using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.belmeTro.OnCore;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities;
using Landmark.Tests.Application;
using Landmark.Infrastructure.Data.MainModule.Repositories;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Xunit;

namespace Landmark.Tests.ERecording
{
    // Landmark.BelmeTro (the Windows service's namespace) would hide the entity
    using BelmeTro = Landmark.Domain.MainModule.Entities.BelmeTro;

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

        private class FakeBelmeTroRepository : FakeRepository<BelmeTro>, IBelmeTroRepository
        {
            public FakeBelmeTroRepository(params BelmeTro[] items) : base(items) { }

            public string GetRecordingStatus(string crossRefNum, int stampDelay) => throw new NotImplementedException();
            public List<BelmeTro> GetForBelmeTroing() => throw new NotImplementedException();
            public BelmeTro GetItemForBelmeTroing(long skipId) => throw new NotImplementedException();
            public void UpdateBelmeTroAsProcessed(long belmeTroId, long orderId, BelmeTro belmeTro) => throw new NotImplementedException();
            public BelmeTro GetBelmeTroForReturn(long crossRefId) => throw new NotImplementedException();
            public IBelmeTroProviderRepository GetBelmeTroProvider(string provider) => throw new NotImplementedException();
            public string GetBelmeTroCrossRefNumberForOrderId(long orderId) => throw new NotImplementedException();
            public bool BelmeTroExistsForCrossRef(string crossRef) => throw new NotImplementedException();
            public long GetQueueOwnerID(long orderId) => throw new NotImplementedException();
            public BelmeTro GetBelmeTroFromCrossRefNumber(string crossRef) => throw new NotImplementedException();
            public string GetGSCCCAFilingFromCrossRef(string crossref) => throw new NotImplementedException();
            public List<GSCCCALog> GetGSCCCALogs(GSCCCASearchFilter filter) => throw new NotImplementedException();
            public void ClearBelmeTroQueueHold(long orderId) => throw new NotImplementedException();
        }

        /// <summary>The clock and settings the OnCore service reads: no logging type set.</summary>
        private class NoLogSettings : IGlobalRepository
        {
            public DateTime? GetCurrentDateTime() => new DateTime(2024, 3, 1, 10, 0, 0);
            public string GetSettingValue(string key, string category = null) => null;
            public void TurnServiceOff(string key) => throw new NotImplementedException();
            public void LogMessage(string source, string message, string type, string category) => throw new NotImplementedException();
            public List<ColumnInfo> GetColumnInfo(string tableList) => throw new NotImplementedException();
            public void InitConnection(LandmarkConnection connection) { }
        }

        /// <summary>An order service whose only call here, GetOrder, gives this order.</summary>
        private class OneOrderService : RealProxy
        {
            private readonly Order _order;

            public OneOrderService(Order order) : base(typeof(IOrderService)) { _order = order; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Assert.Equal("GetOrder", call.MethodName);
                return new ReturnMessage(_order, null, 0, call.LogicalCallContext, call);
            }
        }

        private static OnCoreBelmeTroService OnCore(IBelmeTroRepository belmeTros, IOrderService orders = null, IAgentRepository agents = null) =>
            new OnCoreBelmeTroService(null, null, null, belmeTros, orders, agents, new NoLogSettings(), null, null, null, null, null);

        [Fact]
        public void OnCoreSubmit_TakesAPackageSentAsAnXmlElement()
        {
            var belmeTros = new FakeBelmeTroRepository();
            var agents = new FakeAgentRepository { Items = { new Agent { Id = 3, Code = "ONC", Active = true, AllowBelmeTroSubmission = true } } };
            var package = new XmlDocument();
            package.LoadXml("<PRIA_REQUEST><TRANSACTION_INFO /></PRIA_REQUEST>");
            XmlNode element = package.DocumentElement;

            Assert.True(OnCore(belmeTros, agents: agents).OnCore_Submit_PRIA_Package(ref element, "ONC", "secret", out _, out _, out var status, out var errors, false), errors);
            Assert.Equal(enTransactionStatus.AwaitingValidation, status);
            Assert.Contains("<TRANSACTION_INFO _AgentKey=\"ONC\" />", Assert.Single(belmeTros.Items).PackageSubmittedS);
        }

        [Fact]
        public void OnCoreTransactionStatus_IsPendingEndorsement_WhileARecordedImageIsUnendorsed()
        {
            var order = Order.CreateNew();
            order.Id = 7;
            order.Status = "Posted";
            var document = order.AddDocument();
            document.RecordDate = new DateTime(2024, 3, 1);
            var image = new DocumentImage { ImageType = "Normal", Endorsed = false };
            document.DocumentImages.Add(image);
            var service = OnCore(new FakeBelmeTroRepository(new BelmeTro { CrossRefID = 7, OrderId = 7 }), (IOrderService)new OneOrderService(order).GetTransparentProxy());

            Assert.True(service.OnCore_Get_Transaction_Status("ONC", "secret", 7, out var status, out var errors), errors);
            Assert.Equal(enTransactionStatus.RecordedPendingEndorsement, status);

            image.Endorsed = true;
            service.OnCore_Get_Transaction_Status("ONC", "secret", 7, out status, out errors);
            Assert.Equal(enTransactionStatus.RecordedImagesEndorsed, status);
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

        [Fact]
        public void NewVisionRecordedPackage_EndorsementCarriesEachFeeOfTheDocument()
        {
            var order = Order.CreateNew();
            var document = order.AddDocument();
            document.Id = 41;
            document.DocumentFees.Add(new DocumentFee { Description = "Recording", TotalAmount = 25m });
            document.DocumentFees.Add(new DocumentFee { Description = "Pages", TotalAmount = 4.5m });
            var service = With<NewVisionBelmeTroService>("settingRepository", new FakeSettingRepository());

            // the fees of the recording endorsement GetRecordedPackage sends, as they are written
            var fees = typeof(NewVisionBelmeTroService).GetMethod("GetRecordingEndorsementFeesForDocument", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(service, new object[] { document });
            var written = new StringWriter();
            new XmlSerializer(fees.GetType()).Serialize(written, fees);
            var root = XDocument.Parse(written.ToString()).Root;

            var lines = root.Elements().Where(e => e.Name.LocalName == "_FEE").ToList();
            Assert.Equal(new[] { "1", "2" }, lines.Select(l => (string)l.Attribute("_SequenceIdentifier")));
            Assert.Equal(new[] { "Recording", "Pages" }, lines.Select(l => (string)l.Attribute("_Description")));
            Assert.Equal(new[] { "25.00", "4.50" }, lines.Select(l => (string)l.Attribute("_Amount")));
            Assert.Equal("29.50", (string)root.Attribute("_TotalAmount"));
        }
    }
}
