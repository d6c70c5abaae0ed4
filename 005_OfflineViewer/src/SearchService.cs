// Written from its callers (MainWindowViewModel): searches the Document table of the offline Access
// database through the ACE OLE DB provider that ExportToAccessOfflineViewer (part 023) writes with.
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace OfflineViewer
{
    public static class SearchService
    {
        public static List<SearchResult> GetSearchResults(SearchFilter filter)
        {
            string value = (filter.SearchValue ?? "").Trim();
            var command = new OleDbCommand();
            string where;
            switch (filter.SearchType)
            {
                case "Book/Page":
                    string[] bookPage = value.Split('/');
                    where = "[BookNumber] = ? AND [PageNumber] = ?";
                    command.Parameters.AddWithValue("@BookNumber", bookPage[0].Trim());
                    command.Parameters.AddWithValue("@PageNumber", bookPage.Length > 1 ? bookPage[1].Trim() : "");
                    break;
                case "Instrument":
                    where = "[ClerkFileNumber] = ?";
                    command.Parameters.AddWithValue("@ClerkFileNumber", value);
                    break;
                case "DocType":
                    where = "[DocumentTypeCode] = ? OR [DocumentTypeDescription] LIKE ?";
                    command.Parameters.AddWithValue("@DocumentTypeCode", value);
                    command.Parameters.AddWithValue("@DocumentTypeDescription", value + "%");
                    break;
                default:
                    where = "[FullName] LIKE ?";
                    command.Parameters.AddWithValue("@FullName", value + "%");
                    break;
            }
            command.CommandText = "SELECT [ClerkFileNumber], [RecordDate], [DocumentTypeDescription], [FullName], [PartyType], "
                + "[BookNumber], [PageNumber], [BookDescription], [DocumentLegalDescription] FROM Document WHERE " + where
                + " ORDER BY [RecordDate], [ClerkFileNumber]";

            var results = new List<SearchResult>();
            using (var connection = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Singleton.Instance().RootDatabaseLocation))
            {
                command.Connection = connection;
                connection.Open();
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        results.Add(new SearchResult
                        {
                            ClerkFileNumber = Convert.ToString(reader["ClerkFileNumber"]),
                            RecordDate = Convert.ToString(reader["RecordDate"]),
                            DocumentTypeDescription = Convert.ToString(reader["DocumentTypeDescription"]),
                            FullName = Convert.ToString(reader["FullName"]),
                            PartyType = Convert.ToString(reader["PartyType"]),
                            BookNumber = Convert.ToString(reader["BookNumber"]),
                            PageNumber = Convert.ToString(reader["PageNumber"]),
                            BookDescription = Convert.ToString(reader["BookDescription"]),
                            DocumentLegalDescription = Convert.ToString(reader["DocumentLegalDescription"])
                        });
                    }
                }
            }
            return results;
        }
    }
}
