using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.Repositories;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Tests.Application;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace Landmark.Tests.Data
{
    public class SearchRepositoryTests
    {
        /// <summary>The real unit of work, except that its raw SQL is kept instead of sent (no server).</summary>
        private class SqlKeepingUnitOfWork : RecordingMainModuleUnitOfWork, IMainModuleUnitOfWork
        {
            public readonly List<string> Sql = new List<string>();

            public SqlKeepingUnitOfWork() : base(ConnectionGenerator.GenerateConnectionString("localhost", "Landmark", "landmark", "secret", false, 100, null)) { }

            IEnumerable<T> ISQL.ExecuteQuery<T>(string sqlQuery, params object[] parameters)
            {
                Sql.Add(sqlQuery);
                return new List<T>();
            }
        }

        private class FakeSearchHistoryRepository : FakeRepository<SearchHistory>, ISearchHistoryRepository { }

        [Fact]
        public void NameSearch_IsBuiltOverTheDocumentsAndTheirNames_AndKeptInTheUsersHistory()
        {
            var history = new FakeSearchHistoryRepository();
            using (var uow = new SqlKeepingUnitOfWork())
            {
                var repository = new SearchRepository(new FakeSettingRepository(), null, uow, new TraceManager(), history);
                var filter = new SearchFilter { FullName = "O'BRIEN,  JOHN", UserIdRunningSearch = 5 };

                Assert.Empty(repository.GetSearchResults(filter));

                var sql = uow.Sql.Single();
                Assert.Contains(" FROM  Document d WITH (NOLOCK) ", sql);
                Assert.Contains("exists(select * from DocumentName thetable with(nolock) where thetable.documentid = d.id", sql);
                Assert.Contains("thetable.FullName LIKE ('O''BRIEN, JOHN%')", sql);
                // one row over MaxResults, which tells the caller that more results exist
                Assert.Contains("ROWNumber BETWEEN -100 AND 101", sql);
                Assert.Equal(100, filter.MaxResults);
                Assert.Equal(SearchTypeEnum.NameSearch, Enum.Parse(typeof(SearchTypeEnum), history.Items.Single().SearchType));
                Assert.Contains("O'BRIEN", history.Items.Single().Parameters);
                Assert.Equal(new[] { "add", "commit" }, history.Log);
            }
        }

        [Fact]
        public void WebWildcardNameSearch_LeavesOutConfidentialNames_AlsoWhenNamesAreSearchedFullText()
        {
            using (var uow = new SqlKeepingUnitOfWork())
            {
                var settings = new FakeSettingRepository(
                    new Setting { SettingKey = "DocumentFieldConfidentialText", SettingValue = "CONFIDENTIAL" },
                    new Setting { SettingKey = "SearchDocumentNameFullText", SettingValue = "True" },
                    new Setting { SettingKey = "WebHideSearchCount", SettingValue = "True" });
                var repository = new SearchRepository(settings, null, uow, new TraceManager(), new FakeSearchHistoryRepository());
                repository.GetSearchResults(new SearchFilter { WebPerformingSearch = true, SearchLikeType = SearchLikeTypeEnum.Wildcard, FullName = "SMITH JOHN" });

                var sql = uow.Sql.Single();
                Assert.Contains("CONTAINS(thetable.CompressedName", sql);
                Assert.Contains(" AND isnull(thetable.Confidential, 0) <> 1 ", sql);
            }
        }

        [Fact]
        public void WebFullTextNameSearchWithAndOrAmpersand_OfALastNameOnly_SearchesFirstNamesForItsAndForm()
        {
            using (var uow = new SqlKeepingUnitOfWork())
            {
                var settings = new FakeSettingRepository(
                    new Setting { SettingKey = "SearchDocumentNameFullText", SettingValue = "True" },
                    new Setting { SettingKey = "WebHideSearchCount", SettingValue = "True" });
                var repository = new SearchRepository(settings, null, uow, new TraceManager(), new FakeSearchHistoryRepository());
                repository.GetSearchResults(new SearchFilter { WebPerformingSearch = true, SearchLikeType = SearchLikeTypeEnum.Wildcard, SearchWithAndOrAmpersand = true, FullName = "SMITH & JONES" });

                var sql = uow.Sql.Single();
                Assert.Contains("CONTAINS(thetable.FirstName, '\"SMITH AND JONES\"')", sql);
                Assert.DoesNotContain("'\"\"'", sql);
            }
        }

        [Fact]
        public void LotTabSearch_SendsTheTypedLotAndBlock()
        {
            using (var uow = new SqlKeepingUnitOfWork())
            {
                var repository = new SearchRepository(new FakeSettingRepository(), null, uow, new TraceManager(), new FakeSearchHistoryRepository());
                // what the search screen's Lot tab (its CurrentSearchType) hands on
                repository.GetSearchResults(new SearchFilter { SearchType = SearchTypeEnum.LegalIndexed, ClientPerformingSearch = true, Lot = "12", Block = "B" });

                var sql = uow.Sql.Single();
                Assert.Contains("exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id ", sql);
                Assert.Contains(" AND thetable.Lot = '12'", sql);
                Assert.Contains(" AND thetable.Block = 'B'", sql);
            }
        }

        [Fact]
        public void LegalSearchWithAndOrAmpersand_SendsTheOwnerNameWithAnAmpersandAndWithAnd()
        {
            using (var uow = new SqlKeepingUnitOfWork())
            {
                var repository = new SearchRepository(new FakeSettingRepository(), null, uow, new TraceManager(), new FakeSearchHistoryRepository());
                repository.GetSearchResults(new SearchFilter { SearchType = SearchTypeEnum.LegalIndexed, ClientPerformingSearch = true, SearchWithAndOrAmpersand = true, OwnerName = "SMITH AND SONS" });

                var sql = uow.Sql.Single();
                Assert.Contains(" AND (thetable.OwnerName = 'SMITH & SONS'", sql);
                Assert.Contains(" OR thetable.OwnerName = 'SMITH AND SONS') ", sql);
            }
        }

        [Fact]
        public void NameDocumentAndIndexFieldSearches_SendSqlThatSqlServerParses()
        {
            using (var uow = new SqlKeepingUnitOfWork())
            {
                var repository = new SearchRepository(new FakeSettingRepository(), null, uow, new TraceManager(), new FakeSearchHistoryRepository());
                // what the search screen hands on for a name, a Document Search tab and an index fields search with no document type
                repository.GetSearchResults(new SearchFilter { SearchType = SearchTypeEnum.Name, ClientPerformingSearch = true, FullName = "SMITH JOHN" });
                repository.GetSearchResults(new SearchFilter { SearchType = SearchTypeEnum.Chronicle, ClientPerformingSearch = true, DocSearch = "EASEMENT" });
                repository.GetSearchResults(new SearchFilter { SearchType = SearchTypeEnum.Index, ClientPerformingSearch = true, IndexField = new IndexField { MultiText1 = "SMITH", MultiText1s = "Exact" } });

                Assert.Equal(3, uow.Sql.Count);
                foreach (var sql in uow.Sql)
                {
                    new TSql160Parser(false).Parse(new StringReader(sql), out IList<ParseError> errors);
                    Assert.True(errors.Count == 0, string.Join("; ", errors.Select(e => e.Message)) + "\n" + sql);
                }
            }
        }

        [Fact]
        public void IndexProjectsTabSearch_SendsItsDocumentType()
        {
            using (var uow = new SqlKeepingUnitOfWork())
            {
                var repository = new SearchRepository(new FakeSettingRepository(), null, uow, new TraceManager(), new FakeSearchHistoryRepository());
                // what the search screen's Index Projects tab (its CurrentSearchType) hands on
                repository.GetSearchResults(new SearchFilter { SearchType = SearchTypeEnum.Index, ClientPerformingSearch = true, IndexField = new IndexField { DocumentTypeID = 5 } });

                Assert.Contains(" AND dt.id=5 ", uow.Sql.Single());
            }
        }

        [Fact]
        public void ExcludedDocumentTypesThatAreNotNumbers_StopTheSearchBeforeAnySqlRuns()
        {
            using (var uow = new SqlKeepingUnitOfWork())
            {
                var repository = new SearchRepository(new FakeSettingRepository(), null, uow, new TraceManager(), new FakeSearchHistoryRepository());

                Assert.Throws<FormatException>(() => repository.GetSearchResults(new SearchFilter { FullName = "SMITH", DocTypesToExclude = "4,7) OR (1=1" }));
                Assert.Empty(uow.Sql);
            }
        }
    }
}
