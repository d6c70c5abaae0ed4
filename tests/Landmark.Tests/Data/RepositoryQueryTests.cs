using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Repositories;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Xunit;

namespace Landmark.Tests.Data
{
    public class RepositoryQueryTests
    {
        private static RecordingMainModuleUnitOfWork NewUnitOfWork()
        {
            // no server: the SQL is only generated, never sent
            return new RecordingMainModuleUnitOfWork(
                ConnectionGenerator.GenerateConnectionString("localhost", "Landmark", "landmark", "secret", false, 100, null));
        }

        [Fact]
        public void FilteredQueryWithInclude_TurnsIntoSqlOverTheScriptsTables()
        {
            using (var uow = NewUnitOfWork())
            {
                var sql = new Repository<Document>(uow, null)
                    .GetFilteredElementsNoList(d => d.OrderId == 42 && d.RecordDate != null, d => d.DocumentNames)
                    .ToString();

                Assert.Contains("FROM  [dbo].[Document] AS [Extent1]", sql);
                Assert.Contains("LEFT OUTER JOIN [dbo].[DocumentName] AS [Extent2] ON [Extent1].[Id] = [Extent2].[DocumentId]", sql);
                Assert.Contains("WHERE (42 = [Extent1].[OrderId]) AND ([Extent1].[RecordDate] IS NOT NULL)", sql);
            }
        }

        [Fact]
        public void PagedOrderBy_SkipsWholePages()
        {
            using (var uow = NewUnitOfWork())
            {
                var sql = uow.Documents.OrderByDescending(d => d.RecordDate).Skip(2 * 25).Take(25).ToString();

                Assert.Contains("ORDER BY [Extent1].[RecordDate] DESC", sql);
                Assert.Contains("OFFSET 50 ROWS FETCH NEXT 25 ROWS ONLY", sql);
            }
        }

        [Fact]
        public void OverDueDeferredOrders_TurnIntoSqlWithTheCutoffAsAParameter()
        {
            using (var uow = NewUnitOfWork())
            {
                // the 30-day cutoff is worked out before the query: LINQ to Entities cannot translate DateTime.AddDays
                var sql = new OrderRepository(uow, null).GetOverDueDeferredOrdersForAgent(5).ToString();

                Assert.Contains("([Extent1].[CreateDate] < @p__linq__1)", sql);
            }
        }

        [Fact]
        public void RegisterChanges_AddsNewChildrenAndKeepsTheSavedParentUnchanged()
        {
            using (var uow = NewUnitOfWork())
            {
                var order = new Order { Id = 7 };
                order.MarkAsUnchanged();
                var document = new Document();
                order.Documents.Add(document);

                uow.RegisterChanges(order, 3);

                var states = ((IObjectContextAdapter)uow).ObjectContext.ObjectStateManager;
                Assert.Equal(EntityState.Unchanged, states.GetObjectStateEntry(order).State);
                Assert.Equal(EntityState.Added, states.GetObjectStateEntry(document).State);
                Assert.Equal(3, document.CreateByUserId);
            }
        }
    
        [Fact]
        public void AuditOfARegisteredNewEntity_NamesTheUserWhoAddedIt_NotUserZero()
        {
            using (var uow = NewUnitOfWork())
            {
                var order = new Order();
                uow.RegisterChanges(order, 3);

                var audits = (List<Audit>)typeof(RecordingMainModuleUnitOfWork).Assembly
                    .GetType("Landmark.Infrastructure.Data.MainModule.UnitOfWork.AuditHelper")
                    .GetMethod("SaveAuditRecords")
                    .Invoke(null, new object[] { new List<LandmarkEntityChange> { new LandmarkEntityChange { Entity = order } }, uow.Audits });

                var audit = Assert.Single(audits);
                Assert.Equal(3L, audit.CreateByUserId);
                Assert.Equal(3L, audit.ModifyByUserId);
            }
        }

        [Fact]
        public void RegisterChanges_MarksOnlyTheChangedColumnsOfAModifiedEntity()
        {
            using (var uow = NewUnitOfWork())
            {
                var order = new Order { Id = 7, Status = "" };
                order.MarkAsUnchanged();
                order.Status = "POSTED";

                uow.RegisterChanges(order, 3);

                var entry = ((IObjectContextAdapter)uow).ObjectContext.ObjectStateManager.GetObjectStateEntry(order);
                Assert.Equal(EntityState.Modified, entry.State);
                Assert.Equal(new[] { "ModifyByUserId", "Status" }, entry.GetModifiedProperties().OrderBy(x => x));
            }
        }
    }
}
