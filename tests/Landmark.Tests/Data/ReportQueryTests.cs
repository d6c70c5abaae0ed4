using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using FENRIZA.Domain.Core;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Domain.MainModule;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
using Landmark.Infrastructure.CrossCutting.IoC;
using Landmark.Infrastructure.Data.MainModule.Repositories.Redaction;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Tests.Agents;
using Landmark.Tests.Application;
using Unity.Lifetime;
using Xunit;

namespace Landmark.Tests.Data
{
    /// <summary>
    /// The dashboard, paper-queue, export and back-post repositories as the container builds them, over
    /// the real unit of work whose raw SQL is kept instead of sent (no server) and whose settings are given.
    /// </summary>
    [Collection("ActiveConnection")]
    public class ReportQueryTests
    {
        public class SqlKeepingUnitOfWork : RecordingMainModuleUnitOfWork, IMainModuleUnitOfWork
        {
            public readonly List<KeyValuePair<string, object[]>> Sql = new List<KeyValuePair<string, object[]>>();
            public readonly Dictionary<Type, IEnumerable> Rows = new Dictionary<Type, IEnumerable>();
            public List<Setting> Settings = new List<Setting>();

            public SqlKeepingUnitOfWork() : base(ConnectionGenerator.GenerateConnectionString("localhost", "Landmark", "landmark", "secret", false, 100, null)) { }

            IEnumerable<T> ISQL.ExecuteQuery<T>(string sqlQuery, params object[] parameters)
            {
                Sql.Add(new KeyValuePair<string, object[]>(sqlQuery, parameters));
                return Rows.TryGetValue(typeof(T), out var rows) ? rows.Cast<T>().ToList() : new List<T>();
            }

            int ISQL.ExecuteCommand(string sqlCommand, params object[] parameters)
            {
                Sql.Add(new KeyValuePair<string, object[]>(sqlCommand, parameters));
                return 1;
            }

            Landmark.Domain.MainModule.Entities.Setting.Retriever IMainModuleUnitOfWork.Setting => new Landmark.Domain.MainModule.Entities.Setting.Retriever(Settings);
        }

        private static Setting Setting(string key, string value)
        {
            var setting = Landmark.Domain.MainModule.Entities.Setting.CreateNew();
            setting.SettingKey = key;
            setting.SettingValue = value;
            return setting;
        }

        /// <summary>The repository T resolved from a container for the test connection, over a SQL-keeping unit of work.</summary>
        private static T Resolve<T>(out SqlKeepingUnitOfWork uow)
        {
            var key = ActiveConnectionCollection.UseLocalConnection("ApplicationLayer").ConnectionKey;
            var container = new IoCUnityContainer();
            container.RegisterType<IMainModuleUnitOfWork, SqlKeepingUnitOfWork>(key, new ContainerControlledLifetimeManager());
            uow = (SqlKeepingUnitOfWork)container.Resolve<IMainModuleUnitOfWork>(key);
            return container.Resolve<T>(key);
        }

        [Fact]
        public void CashierPaperQueue_TakesUnpostedOrdersWhoseDocumentsArePreppedAndQCd_WhenQCComesBeforeTheCashier()
        {
            var repository = Resolve<IRecentOrderRepository>(out var uow);
            uow.Settings.Add(Setting("QCProcessPosition", ((int)QCProcessPositionType.AfterDocPrep).ToString()));

            Assert.Empty(repository.GetPaperQueueItems(PaperQueueType.Cashier));

            var sql = uow.Sql.Single();
            Assert.Contains("from [Order] o with (nolock) join Document d with (nolock) on d.OrderId = o.Id group by o.Id, o.Bin, o.Status", sql.Key);
            Assert.Contains("having isnull(o.Status, '') <> @p0 and count(d.PrepByDate) = count(*) and count(d.ImageQCDate) = count(*)", sql.Key);
            Assert.Contains("order by d2.PrepByDate desc) as DocPrepByUserId", sql.Key);
            Assert.Equal(new object[] { "Posted" }, sql.Value);
        }

        [Fact]
        public void BinAndUserMetrics_AreCountedFromTheDocumentsProcessColumns_WithTheFiltersDates()
        {
            var repository = Resolve<IRecentOrderRepository>(out var uow);
            uow.Settings.Add(Setting("QCProcessPosition", ((int)QCProcessPositionType.AfterCashier).ToString()));
            uow.Rows[typeof(BinMetric)] = new[] { new BinMetric { Bin = "B-7", Total = 3 } };

            var bin = repository.GetBinMetrics(new BinFilter()).Single();
            var filter = new UserMetricFilter { StartDate = new DateTime(2024, 3, 1), EndDate = new DateTime(2024, 3, 8), ShowLocation = true };
            repository.GetUserMetrics(filter);

            Assert.Equal(QCProcessPositionType.AfterCashier, bin.QCPosition);
            Assert.Contains("count(d.ScanDate) as Scanned", uow.Sql[0].Key);
            Assert.Contains("where o.Bin is not null group by o.Bin", uow.Sql[0].Key);
            var users = uow.Sql[1];
            Assert.Contains("select N'Scan' as Process, u.UserName, cast(cast(d.ScanDate as date) as datetime) as [Date], d.ScanLocation as Location", users.Key);
            Assert.Contains("where d.ScanDate >= @p0 and d.ScanDate < @p1 group by u.UserName, cast(d.ScanDate as date), d.ScanLocation", users.Key);
            Assert.Contains("join [User] u with (nolock) on u.Id = d.RecordByUserId", users.Key);
            Assert.Equal(new object[] { filter.StartDate, filter.EndDate }, users.Value);
        }

        [Fact]
        public void ExportContent_NamesRowsOfTheBookRange_LeaveOutConfidentialNamesAndBackPosts()
        {
            var repository = Resolve<IExportRepository>(out var uow);

            repository.GetExportContent(new ExportFilter
            {
                Type = ExportType.Book, BookType = "OR", BookFrom = 10, BookTo = 20,
                ExportDocumentType = (int)ExportDocumentTypeEnum.PDA, ExcludeBackpostDocument = true
            });

            var sql = uow.Sql.Single();
            Assert.Contains("N'DPA' as RecordFormatType, n.Id as NameId", sql.Key);
            Assert.Contains("join DocumentName n with (nolock) on n.DocumentId = d.Id and isnull(n.Confidential, 0) = 0", sql.Key);
            Assert.Contains("where d.RecordDate is not null and b.Code = @p0 and dbo.fnGetIntFromAlphaNumeric(d.BookNumber) >= @p1 " +
                "and dbo.fnGetIntFromAlphaNumeric(d.BookNumber) <= @p2 and d.BackPostBatchId is null", sql.Key);
            Assert.Equal(new object[] { "OR", 10, 20 }, sql.Value);
        }

        /// <summary>A document repository whose every call fails, as when the database cannot be reached.</summary>
        private class UnreachableDocuments : RealProxy
        {
            public UnreachableDocuments() : base(typeof(IDocumentRepository)) { }

            public override IMessage Invoke(IMessage msg) =>
                new ReturnMessage(new InvalidOperationException("The database cannot be reached."), (IMethodCallMessage)msg);
        }

        [Fact]
        public void ExportImages_EveryImageFailing_ReportsTheExportAsFailed()
        {
            var service = new ExportService(null, null, new FakeSettingRepository(), null, null, null, null, null, null,
                (IDocumentRepository)new UnreachableDocuments().GetTransparentProxy(), null, null);

            Assert.False(service.ExportImages(new List<ExportContent> { new ExportContent { DocumentId = 7, ClerkFileNumber = "2024000123" } },
                new ExportFilter { DirectoryLocation = System.IO.Path.GetTempPath() }));
        }

        [Fact]
        public void FirstRunOfAContiguousSchedule_HasNoLowerDateBound_InTheStandardOrAQueryExport()
        {
            var repository = Resolve<IExportRepository>(out var uow);
            // the schedule's unset LastSentVerifyThruDate plus one day
            var filter = new ExportFilter { DateFrom = default(DateTime).AddDays(1), DateTo = new DateTime(2024, 3, 8) };

            repository.GetExportContent(filter);
            var query = repository.BuildQuery(filter, "select 1");

            var sql = uow.Sql.Single();
            Assert.Contains(" where d.RecordDate is not null and d.RecordDate < @p0 order by ", sql.Key);
            Assert.Equal(new object[] { new DateTime(2024, 3, 9) }, sql.Value);
            Assert.StartsWith("declare @DateFrom datetime = '1753-01-01T00:00:00';\r\ndeclare @DateTo datetime = '2024-03-08T00:00:00';", query);
        }

        [Fact]
        public void Metrics_AGaugePerOpenQueue_AndThePickupQueueOnlyWithItsRight()
        {
            var repository = Resolve<IRecentOrderRepository>(out var uow);
            uow.Settings.Add(Setting("SuppressIncompleteRedactionsFromVerifyQueue", "true"));
            uow.Rows[typeof(Recording)] = new[] { new Recording { NumberofRecordings = 3 }, new Recording { NumberofRecordings = 5 } };
            uow.Rows[typeof(int)] = new[] { 250 };
            Func<bool, FilterMetrics> pickup = granted => new FilterMetrics { Rights = new Dictionary<RightConstants, bool> { { RightConstants.ApprovedPickup, granted } } };

            var without = repository.GetMetrics(pickup(false));
            var counts = uow.Sql.Where(x => x.Key.Contains(" from [Queue] q ")).ToList();
            var with = repository.GetMetrics(pickup(true));

            Assert.Equal(new[] { "Index", "Verify", "Back Post Index", "Back Post Verify", "belmeTro", "Electronic Request", "Paper Request" },
                without.List.Select(x => x.Label));
            Assert.Contains("where q.CompleteDate is null and q.QueueType = @p0", counts[0].Key);
            Assert.Equal(new object[] { 1, 2, 3, 4, 7, 8, 9 }, counts.Select(x => x.Value[0]));
            Assert.All(counts, x => Assert.Equal(true, x.Value[1]));
            // the home dashboard's conditions: Index and Verify recorded documents, Index without the
            // auto-indexed ones already indexed, Verify without incomplete redactions, belmeTro without suspended orders
            Assert.EndsWith(" and d.RecordDate is not null and not (isnull(dt.AutoIndex, 0) = 1 and isnull(d.IndexStatus, 0) = 1)", counts[0].Key);
            Assert.EndsWith(" and d.RecordDate is not null and (@p1 = 0 or not (isnull(dt.Redaction, 0) = 1 and isnull(d.RedactStatus, 0) <> 2))", counts[1].Key);
            Assert.EndsWith(" and not exists (select s.Id from Suspense s with (nolock) where s.OrderId = q.OrderId and isnull(s.UnsuspendByUserId, 0) = 0)", counts[4].Key);
            Assert.Contains("left join DocumentType dt with (nolock) on dt.Id = d.DocumentTypeId", counts[0].Key);
            Assert.EndsWith("or isnull(q.DocumentId, 0) = 0 and q.OrderId > 0)", counts[2].Key);
            var index = without.List[0];
            Assert.Equal(new long[] { 250, 300, 300, 4 }, new[] { index.Queue, index.Max, index.Red, index.AvgRecordingsPerDay });
            Assert.All(without.List, x => Assert.Equal(250, x.Queue));
            Assert.Equal(without.List.Select(x => x.Label).Concat(new[] { "Pickup" }), with.List.Select(x => x.Label));
            Assert.Contains("having isnull(o.Status, '') <> @p0", uow.Sql.Last().Key);
        }

        [Fact]
        public void BackPostMove_PutsEachSelectedDocumentInTheChosenBatch()
        {
            var service = Resolve<IBackPostManagementService>(out var uow);
            var selected = new[] { 7L, 9L }.Select(id => new BackPostItem { Document = new Document { Id = id } }).ToList();

            service.Move(selected, 42);

            Assert.Equal(new[] { "Update Document set BackPostBatchId=42 where id = 7", "Update Document set BackPostBatchId=42 where id = 9" },
                uow.Sql.Select(x => x.Key));
        }

        [Fact]
        public void BackPostCompletion_GivesTheBookTypeToTheImagesOfTheDocumentsItRetypes()
        {
            var repository = Resolve<IBackPostBatchRepository>(out var uow);
            var deed = new DocumentType { Id = 100, BookForBackPost = new Book { Code = "OR" } };

            repository.UpdateDocTypeAndBookType(new BackPostBatch { Id = 42 }, deed);

            // the images are picked by their documents' type before those documents take the new one
            var images = uow.Sql.FindIndex(x => x.Key.StartsWith("Update DocumentImage set BookType='OR'"));
            var documents = uow.Sql.FindIndex(x => x.Key.StartsWith("Update Document set DocumentTypeID = 100"));
            Assert.InRange(images, 0, documents - 1);
        }

        [Fact]
        public void CustomExport_RunsTheStoredQueryWithItsParameters()
        {
            var repository = Resolve<IExportRepository>(out var uow);
            var query = new Query { QueryText = "select FileName, Result from ExportRun where AgentId = @AgentId and Code = @Code" };
            query.QueryParameters.Add(new QueryParameter { Parameter = "AgentId", ParameterType = "long", ParamValue = "12" });
            query.QueryParameters.Add(new QueryParameter { Parameter = "Code", ParameterType = "string", ParamValue = "DEED" });

            Assert.Empty(repository.RunCustomExportQuery(query));

            var sql = uow.Sql.Single();
            Assert.Equal(query.QueryText, sql.Key);
            var parameters = sql.Value.Cast<SqlParameter>().ToList();
            Assert.Equal(new[] { "@AgentId", "@Code" }, parameters.Select(x => x.ParameterName));
            Assert.Equal(new object[] { "12", "DEED" }, parameters.Select(x => x.Value));
        }

        [Fact]
        public void Talnofen_LastCFNOfTheBlock_AndTheBooksReleasedThroughTheAcceptedFile()
        {
            var repository = Resolve<IExportRepository>(out var uow);
            uow.Rows[typeof(string)] = new[] { "20240001000123" };
            var released = new DateTime(2024, 3, 1);

            Assert.Equal("20240001000123", repository.GetLastCFNForYear("20240001"));
            repository.UpdateReleaseThruSettings(new ExportFile
            {
                BookTypes = "'OR','PL'", ReleasedThroughDate = released, ReleasedThroughCFN = "20240001000123",
                ReleasedThroughBook = "100", ReleasedThroughPage = "25"
            });

            Assert.Equal("select max(ClerkFileNumber) from Document with (nolock) where ClerkFileNumber like @p0", uow.Sql[0].Key);
            Assert.Equal(new object[] { "20240001%" }, uow.Sql[0].Value);
            Assert.Equal("update Book set ReleasedThroughDate = @p0, ReleasedThroughCFN = @p1, ReleasedThroughBookNumber = @p2, " +
                "ReleasedThroughPageNumber = @p3 where Code in (@p4, @p5)", uow.Sql[1].Key);
            Assert.Equal(new object[] { released, "20240001000123", "100", "25", "OR", "PL" }, uow.Sql[1].Value);
        }

        /// <summary>An export repository whose Talnofen query finds no documents and keeps the file it was asked for.</summary>
        private class NoTalnofenDocuments : RealProxy
        {
            public readonly List<string> FilesAsked = new List<string>();

            public NoTalnofenDocuments() : base(typeof(IExportRepository)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName != "GetTalnofenExportItems")
                    return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
                FilesAsked.Add(((TalnofenExportFilter)call.Args[0]).ExportFile.ExportFormatDesc);
                return new ReturnMessage(new List<long>(), null, 0, call.LogicalCallContext, call);
            }
        }

        private class FakeExportFileRepository : FakeRepository<ExportFile>, IExportFileRepository
        {
            public FakeExportFileRepository(params ExportFile[] files) : base(files) { }
            public ExportFile ByIdWithNoLock(int id) => throw new NotImplementedException();
        }

        [Fact]
        public void SaveExportFileTalnofen_TwoAuthorityFilesListingTheSameBookType_ExportsEachFile()
        {
            var documents = new NoTalnofenDocuments();
            var files = new FakeExportFileRepository(
                new ExportFile { Id = 1, ExportFormat = "DEED", ExportFormatDesc = "Deeds", BookTypes = "'D','M'", GoodThroughDate = new DateTime(2024, 3, 8) },
                new ExportFile { Id = 2, ExportFormat = "PLAT", ExportFormatDesc = "Plats", BookTypes = "'P','D'", GoodThroughDate = new DateTime(2024, 3, 8) });
            var service = new ExportService((IExportRepository)documents.GetTransparentProxy(), null,
                new FakeSettingRepository(Setting("CountyNumber", "7")), null, null, files, null, null, null, null, null, null);

            service.SaveExportFileTalnofen(new TalnofenExportFilter { TalnofenExportType = TalnofenExportModeType.GAItems, ExportFilesDates = new List<ExportFile>() });

            Assert.Equal(new[] { "Deeds", "Plats" }, documents.FilesAsked);
        }

        [Fact]
        public void RedactionProvider_QuameRen_IsLoadedByItsSettingName()
        {
            var repository = Resolve<IRedactionRepository>(out _);

            Assert.IsType<QuameRenRedactionRepository>(repository.GetRedactionProvider("QuameRen"));
        }
    }
}
