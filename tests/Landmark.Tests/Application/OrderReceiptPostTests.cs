using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Application
{
    using FENRIZA.Domain.Core;
    using Landmark.Application.MainModule.OrderManagementService;
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities.Business;
    using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;

    /// <summary>
    /// The order screen's fees and post: the fee tables it now loads (as
    /// Main.DomainServiceCalls.InitFeeCalculationClass does) give a document type's fees; the post
    /// as the order service takes it (SaveOrderReceipt, its charge stage) brings the order and its
    /// balanced receipt to the repositories and their unit of work, and a card payment to the card
    /// provider the settings name, which drives the payment device.
    /// </summary>
    [Collection("FeesAndPayments")]
    public class OrderReceiptPostTests : IDisposable
    {
        // the order repository as far as the post uses it: saves, transactions and the provider
        class FakeOrderRepository : FakeRepository<Order>, IOrderRepository
        {
            bool IRepository<Order>.PauseUOW { get; set; }
            System.Transactions.TransactionScope IRepository<Order>.BeginTransaction(System.Transactions.IsolationLevel isolationLevel) { Log.Add("begin"); return null; }
            void IRepository<Order>.CommitTransaction(System.Transactions.TransactionScope trans) => Log.Add("commit transaction");
            void IRepository<Order>.RollBackTransaction(System.Transactions.TransactionScope trans) => Log.Add("rollback");
            // as OrderRepository: "<provider>CreditCardProvider" of the data layer's CreditCard namespace
            public ICreditCardProvider GetCreditCardProvider(string provider) => (ICreditCardProvider)Activator.CreateInstance(
                typeof(Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.RalnoTraCreditCardProvider).Assembly.FullName,
                "Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard." + provider + "CreditCardProvider").Unwrap();

            public Order ByIdWithTransaction(long id) => throw new NotImplementedException();
            public List<Order> GetAgentBelmetroOrders(long agentId, DateTime startDate, DateTime endDate) => throw new NotImplementedException();
            public List<Order> GetWebUserOrders(long webUserId, DateTime startDate, DateTime endDate) => throw new NotImplementedException();
            public Order GetWebUserCartOrder(long webUserId) => throw new NotImplementedException();
            public bool HasWebUserPurchasedDocument(long webUserId, long documentId) => throw new NotImplementedException();
            public List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount) => throw new NotImplementedException();
            public List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount, DateTime startDate, DateTime endDate, long documentSearchId) => throw new NotImplementedException();
            public long GetSuspendedOrderIdForPurge(DateTime dt, long id) => throw new NotImplementedException();
            public string GetBelmeTroCrossRefNumFromOrder(long orderId) => throw new NotImplementedException();
            public string GetSuspenseInfoForOrder(long orderId) => throw new NotImplementedException();
            public DateTime? GetBelmeTroSubmitDateOrder(long orderId) => throw new NotImplementedException();
            public DateTime? GetBelmeTroFilingDateOrder(long orderId) => throw new NotImplementedException();
            public Dictionary<long, string> GetBelmeTroCrossRefNumbersFromOrderList(List<long?> orderIds) => throw new NotImplementedException();
            public byte[] GetImageBytes(DocumentImage docImg) => throw new NotImplementedException();
            public Order WebUserOrderById(int id, bool nolock = true) => throw new NotImplementedException();
            public Order GetOrderForWebImagesById(long id) => throw new NotImplementedException();
            public Order GetOrderById_ReceiptIndex(long id) => throw new NotImplementedException();
            public Order GetOrderById_OneTimeDownload(long id) => throw new NotImplementedException();
            public Order GetOrderById_EscrowEmailUSPS(long id) => throw new NotImplementedException();
            public decimal GetGLAmount(DocumentFeeDisbursement fd) => throw new NotImplementedException();
            public List<long> GetOrderIdsSuspendedByUserForDateRange(long userId, DateTime compareDate) => throw new NotImplementedException();
            public long GetTransferredToTorren(Torren torren) => throw new NotImplementedException();
            public List<ParcelJurisdiction> GetParcelJurisdictions(ParcelJurisdictionFilter filter) => throw new NotImplementedException();
            public List<ParcelTaxDistrict> GetParcelTaxDistricts(string parcelId) => throw new NotImplementedException();
            public List<DocumentLegalLookup> GetLegalLookups(DocumentLegalSearchFilter filter) => throw new NotImplementedException();
            public void SplitDoc(SplitJoinDocParams parms) => throw new NotImplementedException();
            public void JoinDoc(SplitJoinDocParams parms) => throw new NotImplementedException();
            public string GerOrderLocation(long orderID) => throw new NotImplementedException();
            public long GetPrevDocument(SplitJoinDocParams parms) => throw new NotImplementedException();
            public IEnumerable<Order> GetOrders(List<long> ids) => throw new NotImplementedException();
            public IEnumerable<Order> GetOverDueDeferredOrdersForAgent(long agentId) => throw new NotImplementedException();
            public IEnumerable<Order> GetSuspendedOrdersForAgent(long agentId) => throw new NotImplementedException();
            public List<Queue> GetFTPSubscriptions(long agentId, DateTime from, DateTime to) => throw new NotImplementedException();
            public Queue GetFTPSubscriptionByOrderId(long agentId, long orderId) => throw new NotImplementedException();
            public List<Queue> GetServiceRequests(long agentId, DateTime from, DateTime to) => throw new NotImplementedException();
            public List<Queue> GetServiceRequestByOrderId(long agentId, long orderId) => throw new NotImplementedException();
            public Order ByIdWithDocsAndbelmeTroParticipants(long id) => throw new NotImplementedException();
        }
        class FakeReceiptRepository : FakeRepository<Receipt>, IReceiptRepository
        {
            public ACHResponse GetHeldReceipts() => throw new NotImplementedException();
            public ACHResponse GetReleasedReceipts() => throw new NotImplementedException();
        }
        class FakeReceiptPaymentRepository : FakeRepository<ReceiptPayment>, IReceiptPaymentRepository { }
        class FakeGLNumberRepository : FakeRepository<GLNumber>, IGLNumberRepository { }
        class FakeLookupListRepository : FakeRepository<LookupList>, ILookupListRepository { }

        static readonly PaymentType Cash = new PaymentType { Id = 5, Code = "CA", Description = "Cash", ProgramControl = "cash", Active = true };
        static readonly PaymentType Card = new PaymentType { Id = 6, Code = "CC", Description = "Credit card", ProgramControl = "creditonline", Active = true };

        static Fee FlatFee(long id, string description, decimal amount)
        {
            var fee = new Fee { Id = id, Description = description, ProgramControl = description.ToLower(), Active = true };
            fee.FeeDisbursements.Add(new FeeDisbursement { Id = id * 10, VariableName = "amount", FormulaFunction = amount.ToString(), AddToTotal = true, Disburse = true, DisplayOrder = 1 });
            return fee;
        }

        // document type 100 takes a deed and a pages fee (14.00), type 200 a lien fee (25.00)
        static List<Fee> Fees() => new List<Fee> { FlatFee(1, "Deed", 10), FlatFee(2, "Pages", 4), FlatFee(3, "Lien", 25) };

        FakeOrderRepository orders = new FakeOrderRepository();
        FakeReceiptRepository receipts = new FakeReceiptRepository();
        FakeReceiptPaymentRepository payments = new FakeReceiptPaymentRepository();

        // the service as the application layer builds it, with the settings of a counter that
        // takes cards through RalnoTra at the given device
        OrderService service;

        // the service keeps its settings and payment types in statics: each test reads its own
        public void Dispose() => service?.ClearOrderCache();

        OrderService Service(string deviceHost)
        {
            var settings = new FakeSettingRepository(
                new Setting { Id = 1, SettingKey = "CreditCardProvider", SettingValue = "RalnoTra" },
                new Setting { Id = 2, SettingKey = "CreditCardProviderEndpoint", SettingValue = deviceHost },
                new Setting { Id = 3, SettingKey = "CreditCardProviderUsername", SettingValue = "clerk" },
                new Setting { Id = 4, SettingKey = "CreditCardProviderPassword", SettingValue = "pw" });
            service = new OrderService(orders, null, null, null, settings, null, null, null, null, null,
                receipts, null, payments, null, null, new FakeFeeRepository(Fees().ToArray()), new FakePaymentTypeRepository { Items = { Cash, Card } }, null, null, new FakeUserRepository(),
                null, null, null, new FakeGlobalRepository<Agent>(), null, null, new FakeDocumentTypeFeeRepository(), null, null, null,
                null, null, null, null, new FakeLookupListRepository(), null, null, null, null, new FakeGLNumberRepository(),
                null, new FakeRateRepository(), new FakeJurisdictionRepository(), new FakeJurisdictionRateRepository(), null, null, null, null, null, null,
                null, null, null, null, null);
            service.ClearOrderCache();
            return service;
        }

        // the order screen's post of order 7 (one document of type 100, 14.00 in fees)
        static Order OrderOfType(long docTypeId)
        {
            var order = Order.CreateNew();
            order.Id = 7;
            var doc = order.AddDocument();
            doc.DocumentTypeId = docTypeId;
            FeeCalculation.DocumentTypeChanged(order, doc, 0, docTypeId);
            return order;
        }

        static ReceiptPostParams Post(params Action<Receipt>[] pay)
        {
            var order = OrderOfType(100);
            var post = new ReceiptPostParams { Orders = new List<Order> { order }, Receipt = Receipt.CreateNew(order), LoggedInUser = 3, Location = "Main" };
            foreach (var p in pay) p(post.Receipt);
            FeeCalculation.PrePost(post);
            post.GLOperation = ReceiptGLOperation.PostCharges;
            return post;
        }

        static void WithFeeTables(Action test)
        {
            var saved = new object[] { FeeCalculation.Fees, FeeCalculation.DocTypeFees, FeeCalculation.PaymentTypes, FeeCalculation.Settings };
            try
            {
                FeeCalculation.Fees = Fees();
                FeeCalculation.DocTypeFees = new List<DocumentTypeFee>
                {
                    new DocumentTypeFee { Id = 1, DocumentTypeId = 100, FeeId = 1 },
                    new DocumentTypeFee { Id = 2, DocumentTypeId = 100, FeeId = 2 },
                    new DocumentTypeFee { Id = 3, DocumentTypeId = 200, FeeId = 3 },
                };
                FeeCalculation.PaymentTypes = new List<PaymentType> { Cash, Card };
                FeeCalculation.Settings = new List<Setting> { new Setting { Id = 9, SettingKey = "MaxOverageAmount", SettingValue = "100" } };
                test();
            }
            finally
            {
                FeeCalculation.Fees = (List<Fee>)saved[0];
                FeeCalculation.DocTypeFees = (List<DocumentTypeFee>)saved[1];
                FeeCalculation.PaymentTypes = (List<PaymentType>)saved[2];
                FeeCalculation.Settings = (List<Setting>)saved[3];
            }
        }

        [Fact]
        public void ChangingTheDocumentType_SwapsItsFees_AndTheOrderTotalFollows()
        {
            WithFeeTables(() =>
            {
                var order = OrderOfType(200);
                var doc = order.Documents.Single();
                Assert.Equal(25m, order.TotalFees());

                doc.DocumentTypeId = 100;
                FeeCalculation.DocumentTypeChanged(order, doc, 200, 100);

                Assert.Equal(new[] { "Deed", "Pages" }, doc.DocumentFees.Select(f => f.Description).OrderBy(d => d));
                Assert.Equal(14m, order.TotalFees());
            });
        }

        [Fact]
        public void PaymentsShortOfTheFeesBeyondTheAllowedShortage_StopThePostBeforeTheSave()
        {
            WithFeeTables(() =>
                Assert.Equal("Shortage Amount exceeds limit", Assert.Throws<Exception>(() => Post(r => r.AddPayment(Cash, 10m))).Message));
        }

        [Fact]
        public void ACashPost_SavesTheOrderAndItsBalancedReceipt_ThroughTheUnitOfWork()
        {
            WithFeeTables(() =>
            {
                var post = Post(r => r.AddPayment(Cash, 20m));

                post = Service("https://localhost:1").SaveOrderReceipt(post);

                Assert.True(string.IsNullOrEmpty(post.Receipt.ProcessMessage));
                Assert.True(string.IsNullOrEmpty(post.PostExceptionMessage));
                Assert.Contains(post.Receipt, receipts.Items);
                Assert.Equal(0m, post.Balance());
                Assert.Equal(6m, post.Receipt.ReceiptPayments.Single().Change);
                Assert.Equal(new[] { "begin", "commit transaction" }, orders.Log.Where(l => l.Contains("transaction") || l == "begin").Take(2));
                Assert.Equal(OrderPostStage.OrderStaged, post.Order.OrderStage);
            });
        }

        // the order screen's post of a 14.00 card payment taken at the counter, at the device
        ReceiptPostParams PostACard(PayGuardianDevice.DeviceHost device, long paymentId)
        {
            // the installer's setting: PayGuardian logs under <Path>\log
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PayGuardianTest");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path, "log"));
            Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\RalnoTra Network Solutions, LLC\PayGuardian", "Path", path);
            ReceiptPostParams post = null;
            WithFeeTables(() =>
            {
                post = Post(r =>
                {
                    r.AddPayment(Card, 14.00m);
                    r.ReceiptPayments.Last().CreditInfo = new Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment.CreditCardInformation { Channel = "Counter" };
                    // the id and payment type row the data layer gives the saved payment (the card
                    // stage remembers approved payments by id)
                    r.ReceiptPayments.Last().Id = paymentId;
                    r.ReceiptPayments.Last().PaymentType = Card;
                });
                post = Service(device.HostName).SaveOrderReceipt(post);
            });
            return post;
        }

        [Fact]
        public void ACardPost_ChargesTheCardThroughTheProviderTheSettingNames_AtTheDevice()
        {
            using (var device = new PayGuardianDevice.DeviceHost { Approve = true })
            {
                var post = PostACard(device, 71);

                var card = post.Receipt.ReceiptPayments.Single();
                Assert.True(string.IsNullOrEmpty(post.Receipt.ProcessMessage));
                Assert.Equal("SUCCESS", card.Status);
                Assert.False(string.IsNullOrEmpty(card.AuthorizationCode));
                Assert.Contains("\"invNum\":\"7\"", device.LastRequest["jsonData"]);
                Assert.Equal("14.00", device.LastRequest["amount"]);
                Assert.Equal("CREDIT", device.LastRequest["tenderType"]);
                Assert.Contains("commit", payments.Log);
                Assert.Equal(OrderPostStage.OrderStaged, post.Order.OrderStage);
            }
        }

        [Fact]
        public void ADeclinedCard_StopsThePost_WithTheDevicesAnswer()
        {
            using (var device = new PayGuardianDevice.DeviceHost())
            {
                var post = PostACard(device, 72);

                Assert.Equal("Credit card - 14.00 - ERROR: DECLINED", post.Receipt.ProcessMessage);
                Assert.Equal("ERROR", post.Receipt.ReceiptPayments.Single().Status);
                Assert.DoesNotContain("commit transaction", orders.Log);
                Assert.Equal(OrderPostStage.Open, post.Order.OrderStage);
            }
        }
    }
}
