using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ScheduleAdminRow : AdminGridRow<Schedule>
    {
        /// <summary>
        /// AutoGenerateField = false keeps grids that generate columns from DataAnnotations from
        /// making a column for this lookup list.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<ScheduleComboItem> DirectoryFTPTypes { get; set; }
        [Display(AutoGenerateField = false)]
        public List<ScheduleComboItem> DateRangeTypes { get; set; }
        [Display(AutoGenerateField = false)]
        public Dictionary<long, BookType> BookTypes { get; set; }
        [Display(AutoGenerateField = false)]
        public Dictionary<long, DocumentType> DocumentTypes { get; set; }
        
        public bool IncludeData { get { return Item.IncludeData; } }
        public bool IncludeImages { get { return Item.IncludeImages; } }
        public bool? UsePerDayLayout { get { return Item.UsePerDayLayout; } }
        public string ExportFileFormat { get { return Item.ExportFileFormat; } }
        public string Pagination { get { return Item.Pagination; } }
        public string ImageType { get { return Item.ImageType; } }

        /// <summary>
        /// Schedule keeps the date range type as text, so it is parsed as an int and matched
        /// against DateRangeTypes by Id. With the list from ViewModelSchedules, "1" gives
        /// "IndexDate", while "7" finds no match and gives null.
        /// </summary>
        public string DateRangeType
        {
            get
            {
                int range = -1;
                // A failed parse sets range to 0, so it is reset to -1 and unparsable or null text
                // gives null.
                if (!int.TryParse(Item.DateRangeType, out range))
                    range = -1;
                // Negative values never reach the lookup. DateRangeTypes is only read on this
                // branch, so it must be set before a parsable, non-negative value is shown.
                if (range >= 0)
                {
                    var dtype = DateRangeTypes.FirstOrDefault(x => x.Id == range);
                    return dtype == null ? null : dtype.Description;
                }
                else
                    return null;
            }
        }

        public bool? ExcludeBackpostDocuments { get { return Item.ExcludeBackpostDocuments; } }
        public bool ExportConfidential { get { return Item.ExportConfidential; } }
        public DateTime DateRangeFrom { get { return Item.DateRangeFrom; } }
        public DateTime DateRangeTo { get { return Item.DateRangeTo; } }

        public string DirectoryFTP
        {
            get
            {
                // DirectoryFTP is numeric on the entity. A negative value gives null without
                // touching DirectoryFTPTypes, which must be set for any other value.
                if (Item.DirectoryFTP >= 0)
                {
                    // With the list from ViewModelSchedules, 0 shows "Directory" and 1 shows
                    // "FTP". Any other Id matches nothing and gives null.
                    var dftp = DirectoryFTPTypes.FirstOrDefault(x => x.Id == Item.DirectoryFTP);
                    return dftp == null ? null : dftp.Description;
                }
                else
                    return null;
            }
        }

        public string DirectoryLoc { get { return Item.DirectoryLoc; } }
        public string FTPSite { get { return Item.FTPSite; } }
        public string UserName { get { return Item.UserName; } }
        public string Password { get { return Item.Password; } }
        public DateTime? NextRunDate { get { return Item.NextRunDate; } }
        public DateTime? LastRunDate { get { return Item.LastRunDate; } }
        public string Interval { get { return Item.Interval; } }
        public string BookType { get { return Item.BookType; } }
        public int? BookFrom { get { return Item.BookFrom; } }
        public int? BookTo { get { return Item.BookTo; } }
        public string PageFrom { get { return Item.PageFrom; } }
        public string PageTo { get { return Item.PageTo; } }
        public long? CFNFrom { get { return Item.CFNFrom; } }
        public long? CFNTo { get { return Item.CFNTo; } }

        public string ExportDocumentType
        {
            get
            {
                // GetValueOrDefault turns a null ExportDocumentType into key 0, so a document type
                // with Id 0 would be shown for an unset value. DocumentTypes must be assigned
                // before this getter runs.
                if (DocumentTypes.ContainsKey(Item.ExportDocumentType.GetValueOrDefault()))
                {
                    // Shows the document type's Code, not its Id. Ids missing from the dictionary
                    // fall through to null.
                    return DocumentTypes[Item.ExportDocumentType.GetValueOrDefault()].Code;
                }
                else
                    return null;
            }
        }

        public bool? IncludeTargetPages { get { return Item.IncludeTargetPages; } }
        public bool? Normal { get { return Item.Normal; } }
        public bool? Original { get { return Item.Original; } }
        public bool? TransferForm { get { return Item.TransferForm; } }
        public bool? OnlyRedactedImages { get { return Item.OnlyRedactedImages; } }
        public bool? BestCopyPossible { get { return Item.BestCopyPossible; } }
        public string ExceptionMessage { get { return Item.ExceptionMessage; } }
        public bool? PickUpMode { get { return Item.PickUpMode; } }
        public bool? HistoricalMode { get { return Item.HistoricalMode; } }
        public DateTime? HistDate { get { return Item.HistDate; } }
    }
}
