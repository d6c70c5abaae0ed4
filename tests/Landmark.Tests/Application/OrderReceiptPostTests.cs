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
    /// as the order service takes it (SaveOrderReceipt: the charges, then the post) brings the order
    /// and its balanced receipt to the repositories and their unit of work, a card payment to the
    /// card provider the settings name, which drives the payment device, numbers the order, its fees
    /// and receipt, and posts it; a teller's payment comes through the teller directory.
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
        class FakeCloseoutRepository : FakeRepository<Closeout>, ICloseoutRepository { }
        // the sequences as the numbering stages read them: by id in their transaction, saved after a pause
        class FakeSequenceNumberRepository : FakeGlobalRepository<SequenceNumber>, IGlobalRepository<SequenceNumber>
        {
            public FakeSequenceNumberRepository(params SequenceNumber[] s) : base(s) { }
            bool IRepository<SequenceNumber>.PauseUOW { get; set; }
            SequenceNumber IGlobalRepository<SequenceNumber>.ByIdWithTransaction(long id) => Items.Single(s => s.Id == id);
        }
        class FakeDocumentTypeRepository : FakeRepository<DocumentType>, IDocumentTypeRepository
        {
            public FakeDocumentTypeRepository(params DocumentType[] d) : base(d) { }
            public List<DocumentType> GetDocumentTypes() => throw new NotImplementedException();
        }
        // the stored state the numbering and a closeout's sign-off ask about: no receipt number, no
        // document numbers yet, no closeouts or payments
        internal class FakeStoredNumbers : IRecentOrderRepository, IReceiptsForOrderRepository, IGlobalRepository
        {
            public long GetReceiptNumber(long receiptId) => 0;
            public bool DocHasCFNOrBookPage(long Id) => false;
            public DateTime? GetCurrentDateTime() => new DateTime(2024, 3, 1, 10, 0, 0);
            public List<CloseOutItem> GetCloseOutId(long cashierId, DateTime date, string location) => new List<CloseOutItem>();
            public void InitConnection(LandmarkConnection connection) { }
            public List<RecentOrder> GetRecentOrders(string caselist) => throw new NotImplementedException();
            public List<RecentOrder> GetRecentOrdersOLD() => throw new NotImplementedException();
            public Metrics GetMetrics(FilterMetrics filter) => throw new NotImplementedException();
            public List<UserMetric> GetUserMetrics(UserMetricFilter filter) => throw new NotImplementedException();
            public IEnumerable<PaperQueue> GetPaperQueueItems(PaperQueueType type) => throw new NotImplementedException();
            public bool ClearBin(string bin) => throw new NotImplementedException();
            public List<BinMetric> GetBinMetrics(BinFilter filter) => throw new NotImplementedException();
            public List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter) => throw new NotImplementedException();
            public long GetCheckRequestNumber(long checkRequestID) => throw new NotImplementedException();
            public System.Collections.ObjectModel.ObservableCollection<ReceiptGL> GetCheckRequestGLs(long checkRequestId) => throw new NotImplementedException();
            public void UpdateLocations(long orderId, string location, long CloseoutId) => throw new NotImplementedException();
            public int HowManyOrdersUseTheCloseOutforThisOrder(long orderId) => throw new NotImplementedException();
            public int HowManyCloseoutsAreOnThisOrder(long orderId) => throw new NotImplementedException();
            public long GetCloseoutIdForThisOrder(long orderId) => throw new NotImplementedException();
            public List<ReceiptForOrder> GetReceiptsForOrder(long Id) => throw new NotImplementedException();
            public IEnumerable<Closeout> GetCloseoutsForDay(DateTime date) => new Closeout[0];
            public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseoutID(long closeoutID) => new ReceiptPayment[0];
            public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseoutIDs(IEnumerable<long> closeoutIDs) => throw new NotImplementedException();
            public List<long> GetDeferredOrders(long agentID) => throw new NotImplementedException();
            public List<long> GetDeferredOrders(long agentID, long orderID) => throw new NotImplementedException();
            public decimal GetCloseoutSum(CloseoutFilter filter) => throw new NotImplementedException();
            public long GetCloseIdForSum(CloseoutFilter filter) => throw new NotImplementedException();
            public Receipt ByIdWithTransaction(long id) => throw new NotImplementedException();
            public List<AccountingLink> GetUnProcessedAccountingLinks() => throw new NotImplementedException();
            public System.Collections.ObjectModel.ObservableCollection<AccountingLink> GetCheckRequestAccountingLinks(long checkRequestId) => throw new NotImplementedException();
            public System.Collections.ObjectModel.ObservableCollection<AccountingLink> GetRefundAccountingLinks(long Id) => throw new NotImplementedException();
            public bool WebUserPurchasedDocument(long webuserId, long documentId) => throw new NotImplementedException();
            public string GetSettingValue(string key, string category = null) => throw new NotImplementedException();
            public void TurnServiceOff(string key) => throw new NotImplementedException();
            public void LogMessage(string source, string message, string type, string category) => throw new NotImplementedException();
            public List<ColumnInfo> GetColumnInfo(string tableList) => throw new NotImplementedException();
        }
        class FakeGLNumberRepository : FakeRepository<GLNumber>, IGLNumberRepository { }
        class FakeLookupListRepository : FakeRepository<LookupList>, ILookupListRepository { }

        static readonly PaymentType Cash = new PaymentType { Id = 5, Code = "CA", Description = "Cash", ProgramControl = "cash", Active = true };
        static readonly PaymentType Card = new PaymentType { Id = 6, Code = "CC", Description = "Credit card", ProgramControl = "creditonline", Active = true };
        static readonly PaymentType Emv = new PaymentType { Id = 8, Code = "EMV", Description = "Chip card", ProgramControl = "creditonlineemv", Active = true };

        static Fee FlatFee(long id, string description, decimal amount)
        {
            var fee = new Fee { Id = id, Description = description, ProgramControl = description.ToLower(), Active = true };
            fee.FeeDisbursements.Add(new FeeDisbursement { Id = id * 10, VariableName = "amount", FormulaFunction = amount.ToString(), AddToTotal = true, Disburse = true, DisplayOrder = 1 });
            return fee;
        }

        // document type 100 takes a deed and a pages fee (14.00), type 200 a lien fee (25.00); the
        // deed fee is numbered from sequence 31
        static List<Fee> Fees()
        {
            var deed = FlatFee(1, "Deed", 10);
            deed.FeeSequenceId = 31;
            return new List<Fee> { deed, FlatFee(2, "Pages", 4), FlatFee(3, "Lien", 25) };
        }

        FakeOrderRepository orders = new FakeOrderRepository();
        FakeReceiptRepository receipts = new FakeReceiptRepository();
        FakeReceiptPaymentRepository payments = new FakeReceiptPaymentRepository();
        FakeCloseoutRepository closeouts = new FakeCloseoutRepository();
        // type 100 records in book 1, its file numbers drawn from sequence 30; receipts from 32
        FakeSequenceNumberRepository sequences = new FakeSequenceNumberRepository(
            new SequenceNumber { Id = 30, Code = "cfn", SequenceNumber1 = 2024000100 },
            new SequenceNumber { Id = 31, Code = "deed", SequenceNumber1 = 500 },
            new SequenceNumber { Id = 32, Code = "receipt", SequenceNumber1 = 9000 });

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
            var stored = new FakeStoredNumbers();
            service = new OrderService(orders, stored, null, null, settings, new FakeGlobalRepository<Book>(new Book { Id = 1, Code = "OR" }), sequences, null, null, stored,
                receipts, closeouts, payments, stored, null, new FakeFeeRepository(Fees().ToArray()), new FakePaymentTypeRepository { Items = { Cash, Card, Emv } },
                new FakeDocumentTypeRepository(new DocumentType { Id = 100, Code = "D", Description = "Deed", BookId = 1, CFNSequenceId = 30 }), new FakeQueueRepository(), new FakeUserRepository(),
                null, null, null, new FakeGlobalRepository<Agent>(), null, null, new FakeDocumentTypeFeeRepository(), null, null, null,
                null, null, null, null, new FakeLookupListRepository(), null, null, null, null, new FakeGLNumberRepository(),
                null, new FakeRateRepository(), new FakeJurisdictionRepository(), new FakeJurisdictionRateRepository(), null, null, null, null, null, null,
                null, null, null, null, null);
            service.ClearOrderCache();
            // the program sets the connection through InitConnection, which needs every repository
            typeof(OrderService).GetField("_connection", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(service, new LandmarkConnection { UserID = 3 });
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
                FeeCalculation.PaymentTypes = new List<PaymentType> { Cash, Card, Emv };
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
                // the card stage, then the numbering stage, which sets the stage the post follows
                Assert.Equal(OrderPostStage.CreditCardPayments, post.Order.OrderStage);
            });
        }

        // the order screen's post of 4.00 in cash and a 10.00 card payment taken at the counter, at
        // the device: the charges, then (unless they fail) the post of the order, before which
        // Main.PostandRetryAsNeeded charges the portal's payments
        ReceiptPostParams PostACard(PayGuardianDevice.DeviceHost device, long paymentId, PaymentType card = null, Action afterCharges = null)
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
                    r.AddPayment(Cash, 4.00m);
                    r.AddCounterPayment(card ?? Card, 10.00m);
                    // the id and payment type row the data layer gives the saved payment (the card
                    // stage remembers approved payments by id)
                    r.ReceiptPayments.Last().Id = paymentId;
                    r.ReceiptPayments.Last().PaymentType = card ?? Card;
                });
                var service = Service(device.HostName);
                post = service.SaveOrderReceipt(post);
                afterCharges?.Invoke();
                if (string.IsNullOrEmpty(post.PostExceptionMessage) && string.IsNullOrEmpty(post.Receipt.ProcessMessage))
                {
                    post.GLOperation = ReceiptGLOperation.PostMultipleOrders;
                    post.ExternalCreditCardAction = url => { };
                    service.SaveOrderReceipt(post);
                    post.ExternalCreditCardAction = null;
                    post = service.SaveOrderReceipt(post);
                }
            });
            return post;
        }

        [Fact]
        public void ACashAndCardPost_ChargesTheCardAtTheDevice_NumbersTheOrderAndItsFees_AndPostsIt()
        {
            using (var device = new PayGuardianDevice.DeviceHost { Approve = true })
            {
                var post = PostACard(device, 71);

                var card = post.Receipt.ReceiptPayments.Last();
                Assert.True(string.IsNullOrEmpty(post.Receipt.ProcessMessage));
                Assert.True(string.IsNullOrEmpty(post.PostExceptionMessage), post.PostExceptionMessage);
                Assert.Equal("SUCCESS", card.Status);
                Assert.False(string.IsNullOrEmpty(card.AuthorizationCode));
                Assert.Contains("\"invNum\":\"7\"", device.LastRequest["jsonData"]);
                Assert.Equal("10.00", device.LastRequest["amount"]);
                Assert.Equal("CREDIT", device.LastRequest["tenderType"]);
                Assert.Contains("commit", payments.Log);
                var doc = post.Order.Documents.Single();
                Assert.Equal("2024000101", doc.ClerkFileNumber);
                Assert.Equal("501", doc.DocumentFees.Single(f => f.FeeId == 1).FeeSequenceNumber);
                Assert.Equal(9001, post.Receipt.ReceiptNumber);
                Assert.Equal("POSTED", post.Order.Status);
                Assert.Equal(OrderPostStage.Closed, post.Order.OrderStage);
            }
        }

        [Fact]
        public void AnEmvCard_IsNotChargedByTheCardStage_ButByThePortalStep()
        {
            using (var device = new PayGuardianDevice.DeviceHost { Approve = true })
            {
                var post = PostACard(device, 73, Emv, () => Assert.Null(device.LastRequest));

                Assert.Equal("10.00", device.LastRequest["amount"]);
                Assert.Equal("SUCCESS", post.Receipt.ReceiptPayments.Last().Status);
                Assert.Equal("POSTED", post.Order.Status);
            }
        }

        // the payment step with the teller integration on: the order's request goes into the teller
        // directory, the teller answers there, its payments and receipt go onto the receipt, and the
        // finalize file tells the teller the post's outcome
        [Fact]
        public void ATellerPayment_GoesThroughTheTellerDirectory_OntoTheReceipt()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(dir);
            try
            {
                WithFeeTables(() =>
                {
                    var order = OrderOfType(100);
                    var doc = order.Documents.Single();
                    doc.Id = 70;
                    doc.DocType = new DocumentType { Id = 100, Code = "D", Description = "Deed" };
                    var receipt = Receipt.CreateNew(order);
                    TellerPaymentRequest.CreateTellerFile(order, receipt).SaveToXML(System.IO.Path.Combine(dir, "PaymentRequest7.xml"));

                    var request = System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "PaymentRequest7.xml"));
                    Assert.Contains("<identifier>7</identifier>", request);
                    Assert.Contains("<product>Deed</product>", request);
                    Assert.Contains("<fee>14</fee>", request);
                    new TellerPaymentAcknowledgement
                    {
                        identifier = 7, successful = "true", tellerreceiptno = "T-12", paymentmadeby = "Jane",
                        payment = new List<TellerPaymentAcknowledgementItemPayment> { new TellerPaymentAcknowledgementItemPayment { type = "Cash", amount = 14m, reference = "drawer 2" } },
                    }.SaveToXML(System.IO.Path.Combine(dir, "PaymentAcknowledgement7.xml"));

                    TellerPaymentAcknowledgement.LoadXMLFromFile(System.IO.Path.Combine(dir, "PaymentAcknowledgement7.xml")).ApplyPayments(receipt, new[] { Card, Cash });

                    var paid = receipt.ReceiptPayments.Single();
                    Assert.Equal(Cash.Id, paid.PaymentTypeId);
                    Assert.Equal(14m, paid.PaymentAmount);
                    Assert.Equal("drawer 2", paid.ReferenceNumber);
                    Assert.Equal(new[] { "T-12", "Jane", "T-12", "Jane" }, new[] { receipt.TellerLastReceiptNumber, receipt.TellerLastReceiptCashier, receipt.TellerAllReceiptNumber, receipt.TellerAllReceiptCashier });
                    // a later request asks the teller to void its receipt
                    Assert.Equal("T-12", TellerPaymentRequest.CreateTellerFile(order, receipt).tellerreceipttovoid);

                    doc.ClerkFileNumber = "2024000101";
                    TellerPaymentFinalize.CreateTellerFile(order, receipt, null).SaveToXML(System.IO.Path.Combine(dir, "PaymentFinalize7.xml"));
                    Assert.Contains("<docnumber>2024000101</docnumber>", System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "PaymentFinalize7.xml")));
                    var failed = TellerPaymentFinalize.CreateTellerFile(order, receipt, "Shortage Amount exceeds limit");
                    Assert.False(failed.successful);
                    Assert.Null(failed.item);
                });
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
            }
        }

        // the teller's receipt T-12 fell short, so the post stopped; the retry's request voids T-12
        // and the teller takes the whole fees again
        [Fact]
        public void ATellerPostRetriedAfterAFailure_LeavesPaymentsEqualToTheFees()
        {
            WithFeeTables(() =>
            {
                var order = OrderOfType(100);
                var post = new ReceiptPostParams { Orders = new List<Order> { order }, Receipt = Receipt.CreateNew(order), LoggedInUser = 3, Location = "Main" };
                Func<string, decimal, TellerPaymentAcknowledgement> ack = (no, cash) => new TellerPaymentAcknowledgement { identifier = 7, tellerreceiptno = no,
                    payment = new List<TellerPaymentAcknowledgementItemPayment> { new TellerPaymentAcknowledgementItemPayment { type = "Cash", amount = cash } } };
                ack("T-12", 10m).ApplyPayments(post.Receipt, new[] { Cash });
                Assert.True(FeeCalculation.DoesOutofRangeShortageExist(post));

                ack("T-13", 14m).ApplyPayments(post.Receipt, new[] { Cash });
                FeeCalculation.PrePost(post);
                post.GLOperation = ReceiptGLOperation.PostCharges;
                post = Service("https://localhost:1").SaveOrderReceipt(post);

                Assert.Equal(14m, post.Receipt.ReceiptPayments.Single().PaymentAmount);
                Assert.Equal(0m, post.Balance());
                Assert.Equal("T-12, T-13", post.Receipt.TellerAllReceiptNumber);
            });
        }

        [Fact]
        public void ADeclinedCard_StopsThePost_WithTheDevicesAnswer()
        {
            using (var device = new PayGuardianDevice.DeviceHost())
            {
                var post = PostACard(device, 72);

                Assert.Equal("Credit card - 10.00 - ERROR: DECLINED", post.Receipt.ProcessMessage);
                Assert.Equal("ERROR", post.Receipt.ReceiptPayments.Last().Status);
                Assert.DoesNotContain("commit transaction", orders.Log);
                Assert.Equal(OrderPostStage.Open, post.Order.OrderStage);
            }
        }
        // a card vendor's web service on a free loopback port: the answer gives the reply to each
        // request's path and body
        sealed class Vendor : IDisposable
        {
            readonly System.Net.HttpListener listener = new System.Net.HttpListener();
            public readonly string Url;

            public Vendor(Func<string, string, string> answer)
            {
                var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                free.Start();
                Url = $"http://127.0.0.1:{((System.Net.IPEndPoint)free.LocalEndpoint).Port}/";
                free.Stop();
                listener.Prefixes.Add(Url);
                listener.Start();
                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var context = listener.GetContext();
                            string body;
                            using (var reader = new System.IO.StreamReader(context.Request.InputStream))
                                body = reader.ReadToEnd();
                            var reply = System.Text.Encoding.UTF8.GetBytes(answer(context.Request.Url.AbsolutePath, body));
                            context.Response.ContentType = "application/json";
                            context.Response.OutputStream.Write(reply, 0, reply.Length);
                            context.Response.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // closed
                    }
                });
            }

            public void Dispose() => listener.Close();
        }

        static CreditCardProviderSetting VendorSettings(string endpoint, params Setting[] more) => new CreditCardProviderSetting(new[]
        {
            new Setting { SettingKey = "CreditCardProviderEndpoint", SettingValue = endpoint },
            new Setting { SettingKey = "CreditCardProviderUsername", SettingValue = "clerk" },
            new Setting { SettingKey = "CreditCardProviderPassword", SettingValue = "pw" },
        }.Concat(more));

        // a 10.00 card payment at the counter's terminal, which the vendor approves as its order 55
        [Fact]
        public void ASyberexCardApprovedByTheVendor_IsRecordedAsPaid()
        {
            using (var vendor = new Vendor((path, body) =>
                path.EndsWith("/oauth/access-token") ? "{\"status\":\"approved\",\"access_token\":\"t1\"}" :
                path.EndsWith("/pos/items") ? "{\"items\":[{\"itemKey\":\"REC\",\"instanceId\":\"i1\"}]}" :
                path.EndsWith("/pos/fee") ? "{\"items\":[{\"amount\":1.50}]}" :
                "{\"result\":\"Success\",\"orderId\":\"55\"}"))
            {
                var provider = new Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.SyberexCreditCardProvider();
                provider.SetupSettings(VendorSettings(vendor.Url, new Setting { SettingKey = "CreditCardEMVRequestFilePath", SettingValue = vendor.Url }));
                var payment = new ReceiptPayment { PaymentAmount = 10m, CreditInfo = new Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment.CreditCardInformation { TermID = "T1" } };

                provider.ProcessPayment(payment, null, null);

                Assert.Equal("SUCCESS", payment.Status);
                Assert.Equal("55", payment.AuthorizationCode);
                Assert.Equal(1.50m, payment.OutsideCreditCardFee);
            }
        }

        // an e-check of 10.00 that Govolution accepts (response code 0) as its transaction 7001
        [Fact]
        public void AGovolutionECheckAcceptedByTheVendor_IsRecordedAsPaid()
        {
            var reply = "".PadRight(5) + "12".PadRight(30) + "7001".PadRight(20) + "0".PadRight(3) + "APPROVED".PadRight(50) + "".PadRight(3) + "".PadRight(80);
            using (var vendor = new Vendor((path, body) => reply))
            {
                var provider = new Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.GovolutionCreditCardProvider();
                provider.SetupSettings(VendorSettings(vendor.Url, new Setting { SettingKey = "CreditCardProviderVendorSpecific", SettingValue = "Govolution" }));
                var payment = new ReceiptPayment
                {
                    Id = 12, PaymentAmount = 10m,
                    CreditInfo = new Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment.CreditCardInformation
                    {
                        FirstName = "Jane", LastName = "Doe", BankName = "First Bank", AccountTypeCheckingOrSavings = "Checking",
                        AccountNumber = "123456789", ABARoutingNumber = "061000052", ZipCode = "30303",
                    },
                };

                provider.ProcessPayment(payment, null, new Order { Id = 7 });

                Assert.Equal("SUCCESS", payment.Status);
                Assert.Equal("e7001", payment.PaymentToken);
            }
        }

        // a 100.30 sale for which CitePay's total is the same 100.30 and a 2.50 convenience fee
        [Fact]
        public void ACitePaySaleWhoseTotalEqualsTheAmount_TakesTheConvenienceFee()
        {
            using (var vendor = new Vendor((path, body) => "{\"isApproved\":true,\"error\":false,\"statusCode\":\"Approved\",\"transactionId\":9," +
                "\"responseCode\":\"00\",\"totalAmount\":100.30,\"convenienceFeeAmount\":2.50}"))
            {
                var citePay = new Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.CitePayProvider(vendor.Url, 5000, 1, "A1");

                var sale = citePay.PayCasesAndCalcFee(new Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.PaySubmission { PayAmount = 100.30, Description = "7", RefId = "12" });

                Assert.True(sale.AuthorizationSuccess, sale.ErrMsg);
                Assert.Equal(2.50m, sale.FeeAmount);
            }
        }

        // a 10.00 card payment at the counter by "Smith & Sons", which Point and Pay approves as its
        // order 55; the gateway reads the request XML from the form field instream
        [Fact]
        public void APointAndPayCardForANameWithAnAmpersand_ReachesTheVendorWithTheNameWhole()
        {
            string instream = null;
            using (var vendor = new Vendor((path, body) =>
            {
                instream = System.Web.HttpUtility.ParseQueryString(body)["instream"];
                return "<root><status>0</status><ordernumber>55</ordernumber></root>";
            }))
            {
                var provider = new FakeOrderRepository().GetCreditCardProvider("PointAndPay");
                provider.SetupSettings(VendorSettings(vendor.Url,
                    new Setting { SettingKey = "CreditCardProviderVendorSpecific", SettingValue = "PointAndPay" },
                    new Setting { SettingKey = "PointAndPayURL_Payment", SettingValue = vendor.Url }));
                var payment = new ReceiptPayment
                {
                    PaymentAmount = 10m,
                    CreditInfo = new Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment.CreditCardInformation
                    {
                        Channel = "counter", FirstName = "Ann", LastName = "Smith & Sons", ZipCode = "30303",
                        CardNumber = "4111111111111111", CVV = "123", ExpirationMonth = "5", ExpirationYear = "2027",
                    },
                };

                provider.ProcessPayment(payment, null, null);

                var request = new System.Xml.XmlDocument();
                request.LoadXml(instream);
                Assert.Equal("Smith & Sons", request.SelectSingleNode("//SignerLastName").InnerText);
                Assert.Equal("SUCCESS", payment.Status);
                Assert.Equal("55", payment.AuthorizationCode);
            }
        }

        // Collector Solutions credits 12.34 back to the card of transaction T1
        [Fact]
        public void ACollectorSolutionsCredit_SendsTheAmountWithItsCents()
        {
            string request = null;
            using (var vendor = new Vendor((path, body) => { request = body; return ""; }))
            {
                var gateway = new Landmark.Infrastructure.Data.MainModule.wsCSI.ProcessingGatewaySoapClient(
                    new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(vendor.Url));

                Record.Exception(() => gateway.process_CC_Credit_Vantiv_LITE("key", 12.34, "T1", 1, 0, 1));

                Assert.Contains("<dblAmountToBeCredited>12.34</dblAmountToBeCredited>", request);
            }
        }
    }
}
