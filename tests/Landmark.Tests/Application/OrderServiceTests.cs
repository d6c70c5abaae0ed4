using System;
using System.Linq;
using System.Reflection;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Xunit;

namespace Landmark.Tests.Application
{
    // services set up the trace log on first use, which is not safe from two threads, and keep
    // settings, fee tables and payment types in statics: the tests that use them run one at a time
    [Collection("FeesAndPayments")]
    public class OrderServiceTests
    {
        // the service caches settings and fee tables in statics, so every test gives the same ones
        internal static readonly Setting[] Settings =
        {
            new Setting { Id = 1, SettingKey = "BelmeTroFileFormatDorvovel", SettingValue = "true" },
            new Setting { Id = 2, SettingKey = "BelmeTroFileAgentCode", SettingValue = "ER1" },
        };

        static Fee PostageFee()
        {
            var fee = new Fee { Id = 90, Description = "Web postage", ProgramControl = "WebPostageFee" };
            fee.FeeDisbursements.Add(new FeeDisbursement { Id = 1, VariableName = "sheets", ShowToUser = true, DisplayOrder = 1 });
            fee.FeeDisbursements.Add(new FeeDisbursement { Id = 2, VariableName = "postage", FormulaFunction = "sheets * 0.5", AddToTotal = true, Disburse = true, DisplayOrder = 2 });
            return fee;
        }

        static OrderService NewService(FakeQueueRepository queues = null, params Agent[] agents)
        {
            return new OrderService(null, null, null, null, new FakeSettingRepository(Settings), null, null, null, null, null,
                null, null, null, null, null, new FakeFeeRepository(PostageFee()), new FakePaymentTypeRepository(), null, queues, null,
                null, null, null, new FakeGlobalRepository<Agent>(agents), null, null, new FakeDocumentTypeFeeRepository(), null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, new FakeRateRepository(), new FakeJurisdictionRepository(), new FakeJurisdictionRateRepository(), null, null, null, null, null, null,
                null, null, null, null, null);
        }

        static DocumentFee Line(Document doc, string description, decimal quantity)
        {
            var line = DocumentFee.CreateNew();
            line.Description = description;
            line.DocumentFeeDisbursements.Add(new DocumentFeeDisbursement { VariableName = "n", ShowToUser = true, BaseValue = quantity, AddToTotal = true });
            doc.DocumentFees.Add(line);
            return line;
        }

        [Fact]
        public void UpdateWebPostageFee_ChargesOneLineForAllPlainCopies()
        {
            var order = Order.CreateNew();
            Line(order.AddDocument(), "Copy", 3);
            Line(order.AddDocument(), "Certified copy", 5);
            order.AddDocument();
            var service = NewService();

            service.UpdateWebPostageFee(order);
            service.UpdateWebPostageFee(order);

            var postage = order.Documents.SelectMany(d => d.DocumentFees).Where(f => f.FeeId == 90).ToList();
            Assert.Single(postage);
            Assert.Same(order.Documents.First(), postage[0].Document);
            Assert.Equal(5m, postage[0].Quantity);
            Assert.Equal(2.5m, postage[0].TotalAmount);
        }

        [Fact]
        public void PutOrderInQIfNeeded_QueuesAnOrderOnce_AndHoldsTheERecordAgentsOrders()
        {
            var done = Queue.CreateNew();
            done.OrderId = 1;
            done.QueueType = (int)QueueItemType.verify;
            done.CompleteDate = DateTime.Today;
            var queues = new FakeQueueRepository(done);
            var service = NewService(queues, new Agent { Id = 3, Code = " er1 " }, new Agent { Id = 4, Code = "TITLE" });
            // the program sets the connection through InitConnection, which needs every repository
            typeof(OrderService).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(service, new LandmarkConnection { UserID = 77 });
            var eRecorded = Order.CreateNew();
            eRecorded.Id = 2;
            eRecorded.AgentId = 3;
            var walkIn = Order.CreateNew();
            walkIn.Id = 3;
            walkIn.AgentId = 4;

            service.PutOrderInQIfNeeded(new Order { Id = 1 }, QueueItemType.verify);
            service.PutOrderInQIfNeeded(eRecorded, QueueItemType.verify);
            service.PutOrderInQIfNeeded(eRecorded, QueueItemType.verify);
            service.PutOrderInQIfNeeded(walkIn, QueueItemType.verify);

            Assert.Equal(new long?[] { 1, 2, 3 }, queues.Items.Select(q => q.OrderId));
            var held = queues.Items[1];
            Assert.True(held.Hold);
            Assert.Equal(77, held.HoldId);
            Assert.Equal("Waiting for Merge...", held.Comment);
            Assert.False(queues.Items[2].Hold.GetValueOrDefault());
        }

        [Fact]
        public void ClearOrderCache_ReloadsTheBooksDictionary()
        {
            var books = new FakeGlobalRepository<Book>(new Book { Id = 1, Code = "OR" });
            var service = NewService();
            typeof(OrderService).GetField("_globalBookRepository", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, books);
            service.ClearOrderCache();
            Assert.Equal(new long[] { 1 }, service.BooksDictionary.Keys);

            // a book added in administration, after which the client clears the caches
            books.Items.Add(new Book { Id = 2, Code = "DR" });
            service.ClearOrderCache();

            Assert.Equal(new long[] { 1, 2 }, service.BooksDictionary.Keys);
            service.ClearOrderCache();
        }

        // the receipt repository whose database save fails
        class FailingReceiptRepository : FakeRepository<Receipt>, IReceiptRepository, FENRIZA.Domain.Core.IUnitOfWork
        {
            System.Transactions.TransactionScope FENRIZA.Domain.Core.IRepository<Receipt>.BeginTransaction(System.Transactions.IsolationLevel isolationLevel) => null;
            void FENRIZA.Domain.Core.IUnitOfWork.CommitAndRefreshChanges() => throw new InvalidOperationException("save failed");
            public ACHResponse GetHeldReceipts() => throw new NotImplementedException();
            public ACHResponse GetReleasedReceipts() => throw new NotImplementedException();
        }

        [Fact]
        public void PostingACHReceiptsToGL_WhenTheSaveFails_Throws()
        {
            var receipt = Receipt.CreateNew();
            receipt.ACHHold = ACHHoldType.Held;
            receipt.SelectedForACHPost = true;
            var service = NewService();
            typeof(OrderService).GetField("_receiptRepository", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, new FailingReceiptRepository());
            typeof(OrderService).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(service, new LandmarkConnection { UserID = 77 });
            var request = new ACHRequest { ACHProcess = ACHProcess.Post, Summary = new ACHReceiptSummary { Receipts = { receipt } } };

            Assert.Throws<InvalidOperationException>(() => service.ProcessACHRequest(request));
        }

        class FakeCloseoutRepository : FakeRepository<Closeout>, ICloseoutRepository { }

        [Fact]
        public void SetCloseoutReconciled_BySupervisor_NamesTheSignedInSupervisorNotTheCashier()
        {
            var service = NewService();
            var day = new OrderReceiptPostTests.FakeStoredNumbers();
            foreach (var field in new[] { "_receiptsForOrderRepository", "_globalRepository" })
                typeof(OrderService).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, day);
            typeof(OrderService).GetField("_closeoutRepository", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, new FakeCloseoutRepository());
            // the supervisor signed in is user 12; the closeout is cashier 7's
            typeof(OrderService).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(service, new LandmarkConnection { UserID = 12 });
            var closeout = Closeout.CreateNew();
            closeout.Id = 4;
            closeout.CashierUserId = 7;
            closeout.CloseoutDate = new DateTime(2024, 3, 1);

            service.SetCloseoutReconciled(closeout, true, true);

            Assert.Equal(12, closeout.SupervisorUserId);
            Assert.Equal(7, closeout.CashierUserId);
            Assert.True(closeout.SupervisorReconciled);

            service.SetCloseoutReconciled(closeout, false, true);
            Assert.Null(closeout.SupervisorUserId);
        }
    }
}
