/*
 * Exports document records into an offline Access database over OLE DB. It first copies an empty
 * template database, kept beside the running program, into an output folder, then inserts rows
 * into that copy's Document table. The working copy path in _WorkingCopyOfDb is the shared state:
 * CopyDbToOutputFolder sets it, and TestConnection, CleanTable and WriteToDb all connect to that
 * file, so it must be set before any of them runs. The public operations do not throw; they return
 * exception messages as a string, and an empty string means success.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Text;
using Landmark.Domain.MainModule.Entities;
using System.Reflection;

namespace ExportToAccess
{
    public class ExportToAccessOfflineViewer
    {
        #region Properties
        /// <summary>
        /// File name used both for the template database and for the working copy written to the
        /// output folder.
        /// </summary>
        public const string cAccessDatabaseName = @"Landmark_Offline_Storage.mdb";
        public string _WorkingCopyOfDb { get; set; }
        #endregion

        public string Conduct()
        {
            return string.Empty;
        }

        public string GetLocationOfEmptyDb()
        {
            // Resolves the template as DB\Landmark_Offline_Storage.mdb inside the folder of the
            // entry assembly, so the template must be deployed there.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"DB\" + cAccessDatabaseName);
        }

        public string CopyDbToOutputFolder(string outputFolder)
        {
            string result = String.Empty;

            // outputFolder is joined to the file name with no separator added, so it needs a
            // trailing one. When that result is a rooted path, Path.Combine returns it and drops
            // the first argument, so C:\Out\ gives C:\Out\Landmark_Offline_Storage.mdb.
            _WorkingCopyOfDb = Path.Combine(cAccessDatabaseName, outputFolder + cAccessDatabaseName);
            try
            {
                string mdb_Path = Path.GetDirectoryName(_WorkingCopyOfDb);

                if (!Directory.Exists(mdb_Path))
                {
                    Directory.CreateDirectory(mdb_Path);
                }

                // Overwrites any existing copy, so each export starts from the empty template.
                File.Copy(GetLocationOfEmptyDb(), _WorkingCopyOfDb, true);
            }
            catch (Exception ex)
            {
                // Only the message is kept, and _WorkingCopyOfDb stays set to the target path even
                // when the copy failed.
                result = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Opens one connection for the whole batch and inserts the items in list order. A failed
        /// row adds its message and the loop moves on to the next item.
        /// </summary>
        public string WriteToDb(List<ExportContent> ddaFile, ExportFilter filter)
        {
            StringCollection scErrors = new StringCollection();

            try
            {
                using (OleDbConnection oleDbConnection = GetConnection())
                {
                    oleDbConnection.Open();

                    foreach (ExportContent item in ddaFile)
                    {
                        InsertRows(scErrors, oleDbConnection, item);

                        // Each item adds at most one error, so the loop stops after the 26th
                        // failure. Rows already inserted stay in the database.
                        if (scErrors.Count > 25)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside single rows, such as a file or provider that cannot be
                // opened.
                scErrors.Add(ex.Message);
            }

            // Joins the messages one per line; an empty result means no error was recorded.
            StringBuilder sb = new StringBuilder();
            foreach (string item in scErrors)
                sb.AppendLine(item);

            return sb.ToString();
        }

        private void InsertRows(StringCollection scErrors, OleDbConnection oleDbConnection, ExportContent item)
        {
            try
            {
                // A date column is included only when its value is non-null, so a missing date is
                // left out of the insert rather than written.
                string datePlaceholders = "";
                if (item.RecordDate != null) datePlaceholders += ",?";
                if (item.VerifyDate != null) datePlaceholders += ",?";
                if (item.ModifyDate != null) datePlaceholders += ",?";

                StringBuilder sql = new StringBuilder();

                sql.AppendLine("insert into Document ");
                sql.AppendLine("( ");

                sql.AppendLine("[DocumentID], ");
                sql.AppendLine("[ClerkFileNumber], ");
                sql.AppendLine("[BookNumber], ");
                sql.AppendLine("[PageNumber], ");
                sql.AppendLine("[BookType], ");
                sql.AppendLine("[DocumentTypeCode], ");
                sql.AppendLine("[BookCode], ");
                sql.AppendLine("[FullName], ");
                sql.AppendLine("[PartyType], ");
                sql.AppendLine("[DocumentTypeDescription], ");
                sql.AppendLine("[DocumentLegalDescription], ");
                sql.AppendLine("[BookDescription], ");

                if (item.RecordDate != null)
                {
                    sql.AppendLine("[RecordDate], ");
                }
                if (item.VerifyDate != null)
                {
                    sql.AppendLine("[VerifyDate], ");
                }
                if (item.ModifyDate != null)
                {
                    sql.AppendLine("[ModifyDate], ");
                }

                sql.AppendLine("[CompressName] ");

                sql.AppendLine(") ");

                sql.AppendLine(" values ");
                sql.AppendLine("( ");
                // Thirteen placeholders cover the twelve fixed columns plus CompressName, and the
                // optional date placeholders follow them. OLE DB binds ? by position and ignores
                // parameter names, so the parameters below must be added in the same order as the
                // column list, with the dates before CompressName. For example, with RecordDate
                // and ModifyDate set, 15 columns receive 15 values.
                sql.AppendLine(" ?,?,?,?,?,?,?,?,?,?,?,?,? ");
                sql.AppendLine(datePlaceholders);
                sql.AppendLine(") ");

                OleDbCommand insertCommand = new OleDbCommand();
                insertCommand.CommandType = CommandType.Text;
                insertCommand.CommandText = sql.ToString();

                insertCommand.Parameters.AddWithValue("@DocumentID", item.DocumentId);
                insertCommand.Parameters.AddWithValue("@ClerkFileNumber", item.ClerkFileNumber.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@BookNumber", item.BookNumber.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@PageNumber", item.PageNumber.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@BookType", item.BookType.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@DocumentTypeCode", item.DocumentTypeCode.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@BookCode", item.BookCode.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@FullName", item.FullName.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@PartyType", item.PartyType.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@DocumentTypeDescription", item.DocumentTypeDescription.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@DocumentLegalDescription", item.DocumentLegalDescription.NullSafeTrim());
                insertCommand.Parameters.AddWithValue("@BookDescription", item.BookDescription.NullSafeTrim());

                if (item.RecordDate != null)
                {
                    // Dates are passed in their string form, which leaves the conversion to the
                    // provider and the Access column type.
                    insertCommand.Parameters.AddWithValue("@RecordDate", item.RecordDate.ToString());
                }
                if (item.VerifyDate != null)
                {
                    insertCommand.Parameters.AddWithValue("@VerifyDate", item.VerifyDate.ToString());
                }
                if (item.ModifyDate != null)
                {
                    insertCommand.Parameters.AddWithValue("@ModifyDate", item.ModifyDate.ToString());
                }

                // CompressName is computed from the untrimmed FullName, and the result is trimmed
                // afterwards.
                insertCommand.Parameters.AddWithValue("@CompressName", DocumentName.CompressName(item.FullName).NullSafeTrim());

                insertCommand.Connection = oleDbConnection;
                insertCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The error is recorded instead of thrown, so that WriteToDb can go on with the
                // next item.
                scErrors.Add(ex.Message);
            }
        }

        /// <summary>
        /// Opens and closes a connection to the working copy to check that the file and the ACE
        /// provider can be reached.
        /// </summary>
        public string TestConnection()
        {
            string result = String.Empty;

            try
            {
                using (OleDbConnection oleDbConnection = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + _WorkingCopyOfDb))
                {
                    oleDbConnection.Open();
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }

        #region Connections

        private OleDbConnection GetConnection()
        {
            // Uses the ACE 12.0 OLE DB provider, which must be installed for every method here
            // that connects.
            return new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + _WorkingCopyOfDb);
        }

        public string CleanTable()
        {
            string result = String.Empty;

            try
            {
                using (OleDbConnection cnn = GetConnection())
                {
                    cnn.Open();

                    // Removes all rows from Document, so an export into a copy that already holds
                    // rows can start from an empty table.
                    OleDbCommand cmd = new OleDbCommand("DELETE FROM Document", cnn);
                    cmd.ExecuteNonQuery();

                    cnn.Close();
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }
        #endregion

    }
}
