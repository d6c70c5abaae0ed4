/*
 * Reads AlphaPage and AlphaPageDirectory data for the main module in two ways. The first is LINQ
 * over the unit of work's AlphaPages set, which starts tracking on the results. The second is
 * hand-written SQL run through ExecuteQuery with SqlParameter values, whose results are returned
 * without tracking. Most SQL reads use NOLOCK hints, and ByIdWithNoLock runs ById inside a
 * read-uncommitted transaction. Every parameter goes through the Parameter helper, which turns
 * null into an empty string. The filter-driven entry points, GetAlphaPageDirectories and
 * GetAlphaPages, pick a query shape from AlphaSearchFilter.SearchType.
 */
using System;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System.Globalization;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
   public class AlphaPageRepository : Repository<AlphaPage>, IAlphaPageRepository
   {
      #region Constructors

      public AlphaPageRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
      {
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// Returns the page with this Id, or null when none matches. SingleOrDefault throws if more
      /// than one row matches. Only a found entity starts tracking, and a unit of work of the wrong
      /// type raises InvalidOperationException.
      /// </summary>
      public AlphaPage ById(int id)
      {
         var uow = this.UnitOfWork as IMainModuleUnitOfWork;

         if (uow != null)
         {
            var result = uow.AlphaPages.SingleOrDefault(x => x.Id == id);
            if (result != null) result.StartTracking();

            return result;
         }
         throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
      }


      /// <summary>
      /// Reads inside a read-uncommitted transaction; the finally block commits only when the
      /// read was not rolled back.
      /// </summary>
      public AlphaPage ByIdWithNoLock(int id)
      {
         var ts = BeginTransaction(IsolationLevel.ReadUncommitted);
         var rolledBack = false;
         try
         {
            return ById(id);
         }
         catch (Exception)
         {
            rolledBack = true;
            RollBackTransaction(ts);
            throw;
         }
         finally
         {
            if (!rolledBack) CommitTransaction(ts);
         }
      }

      #endregion


      #region IAlphaPageRepository Members

      public override IEnumerable<AlphaPage> GetAll()
      {
         var uow = this.UnitOfWork as IMainModuleUnitOfWork;
         
         if (uow != null)
         {
            var result = uow.AlphaPages.ToList();
            // ToList runs the query once, so the caller gets the same instances that start
            // tracking here.
            if (result != null) foreach (var r in result) { r.StartTracking(); }

            return result;
         }
         throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
      }

      /// <summary>
      /// A null filter throws before any query runs. The expression is applied to the AlphaPages
      /// set by the query provider. If that set is null, an empty list comes back. Each matching
      /// page starts tracking.
      /// </summary>
      public override IEnumerable<AlphaPage> ByFilter(System.Linq.Expressions.Expression<Func<AlphaPage, bool>> filter)
      {
         if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

         var uow = this.UnitOfWork as IMainModuleUnitOfWork;
        
         List<AlphaPage> results = new List<AlphaPage>();
         if (uow != null)
         {
            var result = uow.AlphaPages;
            if (result != null) { results = result.Where(filter).ToList();
               foreach (var r in results) { r.StartTracking(); }
            }
            return results;
         }
         throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
      }

      /// <summary>
      /// Aliasing the column as Name makes each distinct AlphaIndex value fill the Name property of
      /// an AlphaIndex result. For example, three pages under "A" and one under "B" give two
      /// results.
      /// </summary>
      public List<AlphaIndex> GetIndexes()
      {
          List<Domain.MainModule.Entities.AlphaIndex> results = new List<AlphaIndex>();
          string query = "select distinct AlphaIndex as Name from AlphaPage with(nolock) ";
          var uow = this.UnitOfWork as IMainModuleUnitOfWork;

          return uow.ExecuteQuery<AlphaIndex>(query).ToList();

      }

      /// <summary>
      /// Fills Status and PageCount on the passed instance and returns that same instance. Without
      /// a Name, both queries cover the whole table instead of one index.
      /// </summary>
      public AlphaIndex LoadIndex(AlphaIndex alphaIndex)
      {
          string query = "select max(status) from AlphaPage with(nolock) ";
          bool hasName = alphaIndex != null && alphaIndex.Name != null;
          if (hasName)
          {
              query = "select max(status) from AlphaPage with(nolock) where alphaindex=@alphaIndex";
          }
          var uow = this.UnitOfWork as IMainModuleUnitOfWork;

          // Status becomes the highest status string among the matching pages, compared as SQL
          // compares strings.
          alphaIndex.Status = uow.ExecuteQuery<string>(query, hasName ? new[] { Parameter("@alphaIndex", alphaIndex.Name) } : new SqlParameter[0]).FirstOrDefault();
          query = "select max(sequencenumber) from AlphaPage with(nolock) ";
          if (hasName)
          {
              query = "select max(sequencenumber) from AlphaPage with(nolock) where alphaindex=@alphaIndex";
          }
          // PageCount is the highest sequence number, not a count of rows. Pages numbered 1, 2 and
          // 5 give 5.
          alphaIndex.PageCount = uow.ExecuteQuery<int>(query, hasName ? new[] { Parameter("@alphaIndex", alphaIndex.Name) } : new SqlParameter[0]).FirstOrDefault();

          return alphaIndex;

      }
      
      /// <summary>
      /// Matches on both index name and sequence number. It returns null when no row matches, and
      /// the page is not tracked, unlike pages from ById.
      /// </summary>
      public AlphaPage GetBySequenceNumber(AlphaIndex alphaIndex, int sequenceNumber)
      {
          string query = "select * from AlphaPage with(nolock) where alphaindex=@alphaIndex and sequencenumber=@sequenceNumber";
          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          return uow.ExecuteQuery<AlphaPage>(query, Parameter("@alphaIndex", alphaIndex.Name), Parameter("@sequenceNumber", sequenceNumber)).FirstOrDefault();

      }

      public AlphaPage GetByIndex(AlphaIndex alphaIndex, string index)
      {
          // This returns the first page whose IndexText is at or after the given text. Rows are
          // ordered by IndexText, then sequence number, so the nearest page comes first.
          string query = "select * from AlphaPage with(nolock) where alphaindex=@alphaIndex and IndexText>=@index order by IndexText, sequencenumber";
          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          // Returns null when no IndexText in that index is at or after the given text. An example
          // is a lookup past the last page.
          return uow.ExecuteQuery<AlphaPage>(query, Parameter("@alphaIndex", alphaIndex.Name), Parameter("@index", index)).FirstOrDefault();

      }

      /// <summary>
      /// Matching ignores apostrophes on both sides. Quotes are stripped from the input here, and
      /// in SQL the stored NbAdditions has its quotes removed and double spaces turned into single
      /// ones. Stored "O'Hara  Park" becomes "OHara Park", which matches the input "O'Hara Park".
      /// </summary>
      public List<Domain.MainModule.Entities.AlphaPage> GetAlphaPageAdditions(string searchType, string indexType, string additions)
      {
          List<AlphaPage> results = new List<AlphaPage>();
          additions = additions.Replace("'", string.Empty);
          string selectStatement = "SELECT * from AlphaPage WITH(NOLOCK) where NbSearchType=@searchType AND NbIndexType=@indexType AND  REPLACE(REPLACE([NbAdditions],'''',''),'  ',' ')  = @additions ";

          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          return uow.ExecuteQuery<AlphaPage>(selectStatement, Parameter("@searchType", searchType), Parameter("@indexType", indexType), Parameter("@additions", additions)).ToList();
      }

      /// <summary>
      /// Same quote-insensitive match as GetAlphaPageAdditions, but against
      /// AlphaPageDirectory.AdditionName. Results are mapped to AlphaPageDirectory.
      /// </summary>
      public List<Domain.MainModule.Entities.AlphaPageDirectory> GetAlphaPageAdditionsFromAlphaPageDirectory(string searchType, string indexType, string additions)
      {
          List<AlphaPage> results = new List<AlphaPage>();
          additions = additions.Replace("'", string.Empty);
          string selectStatement = "SELECT * from AlphaPageDirectory WITH(NOLOCK) where [NbSearchType]=@searchType AND [NbIndexType]=@indexType AND  REPLACE(REPLACE([AdditionName],'''',''),'  ',' ')  = @additions ";

          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          return uow.ExecuteQuery<AlphaPageDirectory>(selectStatement, Parameter("@searchType", searchType), Parameter("@indexType", indexType), Parameter("@additions", additions)).ToList();
      }

      /// <summary>
      /// Returns pages for one section, town and range, ordered by book and then page.
      /// </summary>
      public List<Domain.MainModule.Entities.AlphaPage> GetAlphaPageLands(string searchType, string indexType, string section, string town, string range)
      {
          List<AlphaPage> results = new List<AlphaPage>();
          // The RIGHT('00000'+...,5) expression left-pads the page to five characters so a text
          // sort follows numeric order. Page 7 becomes '00007' and sorts before '00012', whereas
          // the unpadded '7' would sort after '12'.
          string selectStatement = "SELECT *  FROM AlphaPage WITH(NOLOCK) WHERE NbSearchType=@searchType AND NbIndexType=@indexType AND NbSection=@section AND NbTown=@town AND NBRange=@range ORDER BY nbbook, RIGHT('00000'+CAST(nbpage AS VARCHAR(5)),5) ";

          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          return uow.ExecuteQuery<AlphaPage>(selectStatement, Parameter("@searchType", searchType), Parameter("@indexType", indexType), Parameter("@section", section), Parameter("@town", town), Parameter("@range", range)).ToList();
      }

      /// <summary>
      /// Same lookup as GetAlphaPageLands against AlphaPageDirectory, whose columns are Section,
      /// Town, Range, Book and Page rather than the Nb-prefixed ones.
      /// </summary>
      public List<Domain.MainModule.Entities.AlphaPageDirectory> GetAlphaPageLandsFromAlphaPageDirectory(string searchType, string indexType, string section, string town, string range)
      {
          List<AlphaPageDirectory> results = new List<AlphaPageDirectory>();
          string selectStatement = "SELECT *  FROM AlphaPageDirectory WITH(NOLOCK) WHERE NbSearchType=@searchType AND NbIndexType=@indexType AND Section=@section AND Town=@town AND Range=@range ORDER BY book, RIGHT('00000'+CAST([page] AS VARCHAR(5)),5) ";

          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          return uow.ExecuteQuery<AlphaPageDirectory>(selectStatement, Parameter("@searchType", searchType), Parameter("@indexType", indexType), Parameter("@section", section), Parameter("@town", town), Parameter("@range", range)).ToList();
      }

      /// <summary>
      /// Returns every page in a book, in padded page order.
      /// </summary>
      public List<AlphaPage> GetAlphaIndexByBook(string searchType, string indexType, string book)
      {
          List<AlphaPage> results = new List<AlphaPage>();
          string selectStatement = "SELECT *  FROM AlphaPage WITH(NOLOCK) WHERE NbSearchType=@searchType AND NbIndexType=@indexType AND NbBook=@book Order BY RIGHT('00000'+CAST(NBPage AS VARCHAR(5)),5)";
          // A searchType of "all" in any letter case drops the search-type and index-type
          // conditions. All three parameters are still passed, and the query leaves the unused
          // ones out.
          if (searchType.ToLower() == "all")
          {
              selectStatement = "SELECT *  FROM AlphaPage WITH(NOLOCK) WHERE NbBook=@book Order BY RIGHT('00000'+CAST(NBPage AS VARCHAR(5)),5) ";  
          }

          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          return uow.ExecuteQuery<AlphaPage>(selectStatement, Parameter("@searchType", searchType), Parameter("@indexType", indexType), Parameter("@book", book)).ToList();
      }

      public List<string> GetAlphaIndexAdditionNames(string searchType, string indexType, string additionName)
      {
          additionName = additionName.Replace("'", string.Empty);
          List<string> results = new List<string>();
          string numberOfRows = "50";
          string selectStatement = "SELECT  DISTINCT TOP([__TOP__]) NbAdditions  FROM AlphaPage WITH(NOLOCK) WHERE NbSearchType=@searchType AND NbIndexType=@indexType AND NbAdditions LIKE @additionName + '%' ORDER BY NbAdditions";
          // Inputs under three characters get fewer suggestions. "Ma" returns at most 15 names,
          // and "Map" at most 50. The count is put into the SQL text because TOP cannot take it
          // from the string template otherwise.
          if (additionName.Length < 3) numberOfRows = "15";

          selectStatement = selectStatement.Replace("[__TOP__]", numberOfRows);
          var uow = this.UnitOfWork as IMainModuleUnitOfWork;

          return uow.ExecuteQuery<string>(selectStatement, Parameter("@searchType", searchType), Parameter("@indexType", indexType), Parameter("@additionName", additionName)).ToList();
      }

      /// <summary>
      /// Prefix search over AlphaPageDirectory.AdditionName with the same quote stripping. The
      /// names come back distinct and sorted.
      /// </summary>
      public List<string> GetAlphaIndexAdditionNamesFromAlphaPageDirectory(string searchType, string indexType, string additionName)
      {
          additionName = additionName.Replace("'", string.Empty);
          List<string> results = new List<string>();
          string numberOfRows = "50";
          string selectStatement = "SELECT  DISTINCT TOP(15) AdditionName  FROM [AlphaPageDirectory] WITH(NOLOCK) WHERE [NbSearchType]=@searchType AND [NBIndexType]=@indexType and AdditionName LIKE @additionName + '%' ORDER BY AdditionName ";
          if (additionName.Length < 3) numberOfRows = "15";

          selectStatement = selectStatement.Replace("[__TOP__]", numberOfRows);
          var uow = this.UnitOfWork as IMainModuleUnitOfWork;

          return uow.ExecuteQuery<string>(selectStatement, Parameter("@searchType", searchType), Parameter("@indexType", indexType), Parameter("@additionName", additionName)).ToList();
      }

      /// <summary>
      /// Runs the given SQL text as is, with no parameters, and maps each row to an AlphaPage.
      /// </summary>
      public List<AlphaPage> GetViaFreeFormSqlStatment(string sql)
      {
          List<AlphaPage> results = new List<AlphaPage>();          
          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          return uow.ExecuteQuery<AlphaPage>(sql).ToList();
      }

      /// <summary>
      /// Chooses the directory query from filter.SearchType. Enum values are passed as their names
      /// via ToString.
      /// </summary>
      public List<AlphaPageDirectory> GetAlphaPageDirectories(AlphaSearchFilter filter)
      {
          
          switch (filter.SearchType)
          {
              case AlphaSearchType.ADDITION:
                  return GetAlphaPageAdditionsFromAlphaPageDirectory(filter.SearchType.ToString(), filter.IndexType.ToString(), filter.Addition);
              case AlphaSearchType.LANDS:
                  return GetAlphaPageLandsFromAlphaPageDirectory(filter.SearchType.ToString(), filter.IndexType.ToString(), filter.Section.ToString(), filter.Township.ToString(), filter.Range.ToString());
              // Unlike the other two cases, the book query filters on index type and book only,
              // not on search type.
              case AlphaSearchType.BOOK:
                  List<AlphaPage> results = new List<AlphaPage>();
                  string selectStatement = "SELECT * from AlphaPageDirectory WITH(NOLOCK) where    [NbIndexType]=@indexType AND  Book  = @book Order BY RIGHT('00000'+CAST(Page AS VARCHAR(5)),5)";

                  var uow = this.UnitOfWork as IMainModuleUnitOfWork;
                  return uow.ExecuteQuery<AlphaPageDirectory>(selectStatement, Parameter("@indexType", filter.IndexType.ToString()), Parameter("@book", filter.Book)).ToList();
              // Any other search type returns null rather than an empty list, so callers must
              // check for null.
              default:
                  return null;
          }
      }

      /// <summary>
      /// Builds one parameterised query and its parameter list, then runs them together.
      /// </summary>
      public List<AlphaPage> GetAlphaPages(AlphaSearchFilter filter)
      {
          List<AlphaPage> results = new List<AlphaPage>();
          List<SqlParameter> parameters = new List<SqlParameter>();
          string selectStatement = "";
          // A selected directory entry takes precedence over SearchType. Pages are then fetched by
          // that entry's index type, book and page, each converted to a string.
          if (filter.AlphaPageDirectory != null)
          {
              selectStatement = "SELECT *  FROM AlphaPage WITH(NOLOCK) WHERE   NbIndexType=@nbIndexType AND NbBook=@nbBook and NbPage=@nbPage Order BY RIGHT('00000'+CAST(NBPage AS VARCHAR(5)),5)";
              parameters.Add(Parameter("@nbIndexType", Convert.ToString(filter.AlphaPageDirectory.NbIndexType)));
              parameters.Add(Parameter("@nbBook", Convert.ToString(filter.AlphaPageDirectory.Book)));
              parameters.Add(Parameter("@nbPage", Convert.ToString(filter.AlphaPageDirectory.Page)));

          }
          else
          {
              switch (filter.SearchType)
              {
                  case AlphaSearchType.ADDITION:
                      selectStatement = "SELECT * from AlphaPage WITH(NOLOCK) where    [NbIndexType]=@indexType AND  NbAdditions  = @addition Order BY RIGHT('00000'+CAST(NBPage AS VARCHAR(5)),5)";
                      parameters.Add(Parameter("@indexType", filter.IndexType.ToString()));
                      parameters.Add(Parameter("@addition", filter.Addition));
                      break;
                  case AlphaSearchType.LANDS:
                      selectStatement = "SELECT * from AlphaPage WITH(NOLOCK) where    [NbIndexType]=@indexType AND  NbSection  = @section AND  NbTown  = @town AND  NbRange  = @range Order BY RIGHT('00000'+CAST(NBPage AS VARCHAR(5)),5)";
                      parameters.Add(Parameter("@indexType", filter.IndexType.ToString()));
                      parameters.Add(Parameter("@section", filter.Section.ToString()));
                      parameters.Add(Parameter("@town", filter.Township.ToString()));
                      parameters.Add(Parameter("@range", filter.Range.ToString()));
                      break;
                  case AlphaSearchType.BOOK:
                      selectStatement = "SELECT * from AlphaPage WITH(NOLOCK) where    [NbIndexType]=@indexType AND  NbBook  = @book Order BY RIGHT('00000'+CAST(NBPage AS VARCHAR(5)),5)";
                      parameters.Add(Parameter("@indexType", filter.IndexType.ToString()));
                      parameters.Add(Parameter("@book", filter.Book));
                      break;
              }
          }
          var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          return uow.ExecuteQuery<AlphaPage>(selectStatement, parameters.ToArray()).ToList();
      }
      #endregion

      /// <summary>
      /// A null value is sent as an empty string, not as DBNull. A missing filter value therefore
      /// matches rows holding '' instead of failing for a missing parameter value.
      /// </summary>
      private static SqlParameter Parameter(string name, object value)
      {
          return new SqlParameter(name, value ?? string.Empty);
      }
   }
}
