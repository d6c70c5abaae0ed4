/*
 * Turns rows of a DataSet's second table into ExportContent objects and writes their CustomData
 * values to a CSV file, one per line. ProcessData does the conversion. WriteData takes its output,
 * plus a filter that sets the file name and whether to append.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;


namespace Landmark.Infrastructure.Data.MainModule.Repositories.ScheduledExportData
{
    public class MobileScheduledExportDataProvider : IScheduledExportDataProvider
    {


        /// <summary>
        /// Every listed column must exist in the table, and PageCount and DocumentId must convert
        /// to numbers, or the conversion throws. All other columns are kept as strings.
        /// </summary>
        public List<ExportContent> ProcessData(DataSet dataSet)
        {
            List<ExportContent> result = new List<ExportContent>();
            foreach (DataRow row in dataSet.Tables[1].Rows)
            {
                result.Add(new ExportContent()
                {
                    ClerkFileNumber = Convert.ToString(row["ClerkFileNumber"]),
                    BookNumber = Convert.ToString(row["BookNumber"]),
                    PageCount = Convert.ToInt32(row["PageCount"]),
                    DocumentId = Convert.ToInt64(row["DocumentId"]),
                    PageNumber = Convert.ToString(row["PageNumber"]),
                    ModifyDate = Convert.ToString(row["ModifyDate"]),
                    RecordDate = Convert.ToString(row["RecordDate"]),
                    IndexDate = Convert.ToString(row["IndexDate"]),
                    VerifyDate = Convert.ToString(row["VerifyDate"]),
                    CustomData = Convert.ToString(row["CustomData"])
                });
            }
            return result;
        }



        /// <summary>
        /// Exports data to CSV.
        /// </summary>
        /// <param name="filter">filter from front end</param>
        /// <param name="contents">contents to be exported</param>
        /// <param name="fullpath">the path to the csv file</param>
        /// <returns>path if file must be renamed to other code (ie encryption process)</returns>
        public string WriteData(ExportFilter filter, List<ExportContent> contents, string fullpath)
        {
            // Only the directory of fullpath is used. The file name is Year, Month and Day joined
            // without separators, then a dot, Number and ".csv".
            string newpath = Path.Combine(Path.GetDirectoryName(fullpath), filter.Year + filter.Month + filter.Day + @"." + filter.Number + @".csv");
            // When AppendDataFile is true, lines are added to an existing file; when false, the
            // file's content is replaced.
            using (StreamWriter sw = new StreamWriter(newpath, filter.AppendDataFile))
            {
                foreach (var content in contents)
                {
                    sw.WriteLine(content.CustomData);
                }
            }
            // Returned so the caller can find the file under its new name.
            return newpath;
        }





    }
}
