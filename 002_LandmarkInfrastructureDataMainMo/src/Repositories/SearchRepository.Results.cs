using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Infrastructure.CrossCutting.Utility;
using FENRIZA.Domain.Core;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
	public partial class SearchRepository : ISearchRepository
	{
		public List<SearchResult> GetSearchResults(SearchFilter searchFilter)
		{
			if (bool.TryParse(_settingRepository.GetFilteredElements(x => x.SettingKey == "UseNewSearch").FirstOrDefault()?.SettingValue, out bool useNewSearch) && useNewSearch)
				return GetSearchResultsNew(searchFilter);
			else if (searchFilter.SearchType == SearchTypeEnum.PrevNext)
				return PrevNextNavigation(searchFilter);

			Boolean HideCount;
			String sqlCount, nickname, returnSQL;
			DateTime dtStart;
			GetSearchSQL(searchFilter, out HideCount, out nickname, out sqlCount, out returnSQL, out dtStart);

			IEnumerable<SearchResult> records = _CurrentUoW.ExecuteQuery<SearchResult>(returnSQL);

			sqlCount = GetSearchSQLCount(searchFilter, HideCount, nickname, sqlCount);

			var span = DateTime.Now.Subtract(dtStart);
			Console.WriteLine(span.ToString());
			searchFilter.TotalSQLSearchTimeMilliseconds = span.TotalMilliseconds;
			searchFilter.TotalSQLSearchTimeSeconds = span.TotalSeconds;

			List<SearchResult> FinalResults = records.ToList();

			searchFilter.ExistsMoreResults = FinalResults.Count > searchFilter.MaxResults;
			if (searchFilter.ExistsMoreResults) FinalResults.RemoveAt(FinalResults.Count - 1);

			if (searchFilter.ShowSQL)
			{
				SearchResult row = new SearchResult();
				row.ReturnSQL = returnSQL;
				row.OrderId = -2;
				FinalResults.Add(row);
			}
			
			SaveSearch(searchFilter);

			// If we are paging then get the part of the results that are needed for the current Page.
			if(searchFilter.PageResults)
			{
				if (FinalResults == null || FinalResults.Count == 0) return FinalResults;
				// Get the total count of all result records.
				searchFilter.TotalRecordsReturnedForPaging = FinalResults.Count();
				// Get the count size for how many records should be returned per page.
				int numberPerPage = searchFilter.PageCount;
				if (numberPerPage > searchFilter.TotalRecordsReturnedForPaging) numberPerPage = (int)(searchFilter.TotalRecordsReturnedForPaging);

				// Subtract one from the index because we store it from the screen as 1 but need 0 to do the work.
				int pageIndex = searchFilter.PageIndex;
				pageIndex = pageIndex - 1;
				// Calculate the index into the records we received that correlate to the current page the screen is on.
				int recordIndex = searchFilter.PageCount * pageIndex;
				// Check the index. If it is more than the total of records, something is broken. Return NULL.
				if (recordIndex > searchFilter.TotalRecordsReturnedForPaging) return null;
				else
				{
					// Check if the index + the count is more than the total.
					if (recordIndex + numberPerPage > searchFilter.TotalRecordsReturnedForPaging)
					{
						// If so reduce the count to what returns the total number.
						numberPerPage = int.Parse((searchFilter.TotalRecordsReturnedForPaging - recordIndex).ToString());
					}
					// Get the range of records we want from the total.
					return FinalResults.GetRange(recordIndex, numberPerPage);
				}
			}
			else
			{
				return FinalResults;
			}


		}

		#region Helper Methods

		private void BuildCFNSQL(SearchFilter searchFilter, StringBuilder SQL, string part1, string part2, string part3)
		{
			SQL.AppendLine("	( ");
			int loopCount = 0;

			foreach (var CFN in searchFilter.GetCFNsInList())
			{
				loopCount++;

				if (loopCount > 1)
				{
					SQL.AppendLine(" OR ");
				}
				SQL.AppendLine(part1);
				SQL.AppendLine(part2 + CFN?.Replace("'", "''") + part3);
			}
			SQL.AppendLine("	) ");
		}

		private string GetSearchSQLCount(SearchFilter searchFilter, Boolean hideCount, string nickname, string countSQL)
		{
			//if they want the results count added we need to change the TSQL here
			bool.TryParse(_settingRepository.GetFilteredElements(x => x.SettingKey == "ClientShowSearchCount").FirstOrDefault()?.SettingValue, out bool showSearchCount);

			if ((searchFilter.WebPerformingSearch && !searchFilter.NameMatching && !hideCount) |
				(!searchFilter.WebPerformingSearch && showSearchCount && !searchFilter.NameMatching))
			{
				if(!countSQL.Contains("ORDER BY")) countSQL += " ORDER BY";
				int index = countSQL.LastIndexOf("ORDER BY");

				// dynamic count sql
				switch (searchFilter.SearchType)
				{
				case SearchTypeEnum.Name: //Add Fullname when doing a name search so the grid and count are in line
					countSQL = "select count(*) as Count from (select distinct d.id, thetable.FullName, RIGHT(REPLICATE('0', 20) + ISNULL(d.ClerkFileNumber, ''), 20) as clerk, security " + countSQL.Remove(index, countSQL.Length - index).Remove(0, countSQL.IndexOf("FROM")) + ") as a";
					break;
				case SearchTypeEnum.NameMatching: //Add Fullname when doing a name search so the grid and count are in line
					countSQL = "select count(*) as Count from (select distinct d.id, thetable.FullName, RIGHT(REPLICATE('0', 20) + ISNULL(d.ClerkFileNumber, ''), 20) as clerk, security " + countSQL.Remove(index, countSQL.Length - index).Remove(0, countSQL.IndexOf("FROM")) + ") as a";
					break;
				default: //else just get the distinct count
					countSQL = "select count(*) as Count from (select distinct d.id, RIGHT(REPLICATE('0', 20) + ISNULL(d.ClerkFileNumber, ''), 20) as clerk, security " + countSQL.Remove(index, countSQL.Length - index).Remove(0, countSQL.IndexOf("FROM")) + ") as a";
					break;
				}

				if (SearchFilter.SearchTalnofenTables)
				{
					countSQL = countSQL.Replace(" Document ", " DocumentGA "); //there is get cleker number search where document is replaced with something else so adding a 'space before and after' for now
					countSQL = countSQL.Replace(" DocumentName ", " DocumentNameGA ");
					countSQL = countSQL.Replace(" DocumentLegal ", " DocumentLegalGA ");
					countSQL = countSQL.Replace(" DocumentReference ", " DocumentReferenceGA ");
				}
				SearchResultCount count = _CurrentUoW.ExecuteQuery<SearchResultCount>(nickname + " " + countSQL).FirstOrDefault();
				searchFilter.TotalCount = count == null ? 0 : count.Count;
			}

			return countSQL;
		}

		#endregion
	}
}
