/*
 * Holds one flattened export row that joins document fields, one party name with its type and
 * sequence, and legal and book details, kept mostly as strings. Static helpers sum PageCount over
 * a list of rows, split by whether a row's DocumentTypeCode is in a given list of plat type codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities {

    /// <summary>
    /// ExportContent - DTO for grouped data results.
    /// </summary>
    public class ExportContent {
        public long DocumentId{ get; set; }
        public string RecordFormatType { get; set; }
        public int CountyNumber{ get; set; }
        public string ClerkFileNumber{ get; set; }
        public string BookNumber{ get; set; }
        public string PageNumber{ get; set; }
        public string BookType { get; set; } 
        public string DocumentTypeCode { get; set; }
        public string BookCode{ get; set; }
        public string CustomData { get; set; }

        public long? NameId{ get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName{ get; set; }
        public string FullName{ get; set; }
        public string PartyType { get; set; } 
        public int NameSequence { get; set; }
        public int NameCount { get; set; }

        public long? DocumentLegalId{ get; set; }
        public string DocumentTypeDescription{ get; set; }
        public string DocumentLegalDescription{ get; set; }
        public string BookDescription{ get; set; }
        public string PageSuffix{ get; set; }
        public int PageCount{ get; set; }
        public string RecordDate{ get; set; }
        public string VerifyDate{ get; set; }
        public string ModifyDate{ get; set; }
        public string RecordTime{ get; set; }
        public string CountyInfo{ get; set; }
        public int Security{ get; set; }
        public string IndexDate{ get; set; }

        /// <summary>
        /// Parses IndexDate first. A failed parse leaves dt at DateTime.MinValue, which triggers a
        /// second try on VerifyDate. When both are null or unparsable the result is
        /// DateTime.MinValue, so callers must treat that value as no date.
        /// </summary>
        public DateTime GetFilingDate() {
            DateTime dt;
            DateTime.TryParse(IndexDate, out dt);
            if (dt == DateTime.MinValue) {
                DateTime.TryParse(VerifyDate, out dt);
            }
            return dt;
        }

        /// <summary>
        /// Returns 0 when BookNumber is null, empty, not an integer or beyond the long range, so
        /// "0123" gives 123 but "12A" gives 0.
        /// </summary>
        public long GetBookValue()
        {
            var y = 0L;
            long.TryParse(BookNumber, out y);
            return y;
        }

        public string CfnOfDocLink { get; set; }
        public string BookKeyPunch { get; set; }
        public string PageKeyPunch { get; set; }
        public string DocLinkBookType { get; set; }
        public string DocLinkCode { get; set; }
        
        public string City { get; set; }

        /// <summary>
        /// Without a type list, counts the pages of every row; with one, skips rows of the listed
        /// types. For a row of type A with 3 pages, a row of type P with 2 pages and the list
        /// {"P"}, this gives 3.
        /// </summary>
        public static int GetImagePageCount(List<ExportContent> exportContent, string[] platDocTypes) {
            int cnt = 0;
            if (platDocTypes != null && platDocTypes.Length > 0) {
                cnt = exportContent.Where(x => !platDocTypes.Contains(x.DocumentTypeCode)).ToList().Sum(x=>x.PageCount);
            } else {
                cnt = exportContent.Sum(x => x.PageCount);
            }
            return cnt;
        }

        /// <summary>
        /// Counts only the pages of rows whose type is in the list, which is 2 in the example
        /// above, and returns 0 when the list is null or empty. With a non-empty list the two
        /// counts add up to the total.
        /// </summary>
        public static int GetLargeImagePageCount(List<ExportContent> exportContent, string[] platDocTypes) {
            int cnt = 0;
            if (platDocTypes != null && platDocTypes.Length > 0) {
                cnt = exportContent.Where(x => platDocTypes.Contains(x.DocumentTypeCode)).ToList().Sum(x => x.PageCount);
            }
            return cnt;
        }

    }
}
