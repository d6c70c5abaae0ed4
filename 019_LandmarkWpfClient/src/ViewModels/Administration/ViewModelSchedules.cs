/*
 * Administration screen for export schedules, built on ViewModelAdministrationBase. The
 * constructor sets three things: defaults for new Schedule items, a SetExtraLists step that gives
 * every ScheduleAdminRow the lookup lists its display getters read, and the column builder. Each
 * lookup list or dictionary is made on first read and cached in a field, so every row shares the
 * same instances. Some lists are fixed strings or Id/Description pairs. Others come from Main:
 * queries, document types, and book types fetched through BookTypeService. A duplicate command
 * copies the selected schedule into a new row.
 */
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelSchedules : ViewModelAdministrationBase<Schedule, ScheduleAdminRow>
    {
        /// <summary>
        /// Backing fields for the lazily built lists below. Each stays null until its property is
        /// first read.
        /// </summary>
        List<string> _exportFileTypes;
        List<string> _paginationTypes;
        List<string> _imageTypes;
        List<ScheduleComboItem> _dateRangeTypes;
        List<string> _exportFileFormats;
        List<string> _intervalTypes;
        List<Query> _scheduledExportQueries;
        Dictionary<long, DocumentType> _documentTypes;
        List<BookType> _bookTypesList;
        Dictionary<long, BookType> _bookTypes;
        List<ScheduleComboItem> _directoryFTPTypes;

        public ViewModelSchedules(string header)
            : base(header)
        {
            // Defaults for a new schedule. Both date bounds start at the current time.
            // DirectoryFTP 0 matches the "Directory" entry in DirectoryFTPTypes. ExportFileFormat
            // is the text of the configured default format type.
            CreateItem = () => new Schedule
            {
                UsePerDayLayout = false,
                IncludeTargetPages = false,
                Normal = true,
                Original = false,
                TransferForm = false,
                OnlyRedactedImages = false,
                HistoricalMode = false,
                ExportConfidential = false,
                DateRangeFrom = DateTime.Now,
                DateRangeTo = DateTime.Now,
                DirectoryFTP = 0,
                BestCopyPossible = false,
                ContiguousMode = false,
                QueryId = 0,
                PickUpMode = false,
                ExcludeBackpostDocuments = false,
                ExportFileFormat = Main.Instance().GetSettingValue.DefaultExportFileFormatType.ToString()
            };

            // The row's DateRangeType, DirectoryFTP and ExportDocumentType getters read these
            // lists. Without them, reading a non-negative DirectoryFTP or DateRangeType makes
            // FirstOrDefault throw on a null source, and ExportDocumentType throws on a null
            // dictionary.
            SetExtraLists = row =>
            {
                row.BookTypes = this.BookTypes;
                row.DirectoryFTPTypes = this.DirectoryFTPTypes;
                row.DocumentTypes = this.DocumentTypes;
                row.DateRangeTypes = DateRangeTypes;
            };

            base.CreateColumns = row => CreateColumns(row);
        }

        /// <summary>
        /// Columns are added in chain order. DateRangeType uses the int-to-string combo template
        /// because Schedule stores that value as text while the combo items have int Ids.
        /// ExportDocumentType takes its items straight from Main.DocumentTypes, not from the cached
        /// dictionary. BookType passes Code for both names since the entity holds the book type
        /// code as a string.
        /// </summary>
        public AdminColumns<Schedule> CreateColumns(ScheduleAdminRow row)
        {
            return new AdminColumns<Schedule>(row)
                .CreateNewColumn("IncludeData", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("IncludeImages", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("UsePerDayLayout", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("ExportFileFormat", AdminColumnTemplate.AdministrationListComboBoxTemplate, ExportFileFormats)
                .CreateNewColumn("Pagination", AdminColumnTemplate.AdministrationListComboBoxTemplate, PaginationTypes)
                .CreateNewColumn("ImageType", AdminColumnTemplate.AdministrationListComboBoxTemplate, ImageTypes)
                .CreateNewColumn("DateRangeType", AdminColumnTemplate.AdministrationIntStringComboBoxTemplate, DateRangeTypes, null, "Description", "Id")
                .CreateNewColumn("ExcludeBackpostDocuments", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("ExportConfidential", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("DateRangeFrom", AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("DateRangeTo", AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("DirectoryFTP", AdminColumnTemplate.AdministrationComboBoxTemplate, DirectoryFTPTypes, null, "Description", "Id")
                .CreateNewColumn("DirectoryLoc", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FTPSite", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("UserName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Password", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("NextRunDate", AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("LastRunDate", AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("Interval", AdminColumnTemplate.AdministrationListComboBoxTemplate, IntervalTypes)
                .CreateNewColumn("ExceptionMessage", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("BookType", AdminColumnTemplate.AdministrationComboBoxTemplate, BookTypesList, null, "Code", "Code")
                .CreateNewColumn("BookFrom", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("BookTo", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("PageFrom", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("PageTo", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("CFNFrom", AdminColumnTemplate.AdministrationBigNumberTemplate)
                .CreateNewColumn("CFNTo", AdminColumnTemplate.AdministrationBigNumberTemplate)
                .CreateNewColumn("ExportDocumentType", AdminColumnTemplate.AdministrationIntLongComboBoxTemplate, Main.DocumentTypes, null, "Code")
                .CreateNewColumn("IncludeTargetPages", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("Normal", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("Original", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("TransferForm", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("OnlyRedactedImages", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("BestCopyPossible", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("HistoricalMode", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("HistDate", AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("LastSentVerifyThruDate", AdminColumnTemplate.AdministrationDateTimeTemplate)
                .CreateNewColumn("ContiguousMode", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("QueryId", AdminColumnTemplate.AdministrationComboBoxTemplate, ScheduledExportQueries, null, "Code", "Id")
                .CreateNewColumn("DocumentGroupId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.DocumentGroups, null, "Description", "Id")
                .CreateNewColumn("PickUpMode", AdminColumnTemplate.AdministrationCheckboxTemplate);
        }

        List<string> ExportFileTypes
        {
            get
            {
                if (_exportFileTypes == null)
                    _exportFileTypes = new List<string> { "Normal", "Original" };
                return _exportFileTypes;
            }
        }

        /// <summary>
        /// The pagination combo offers these two fixed strings, stored as text in Pagination.
        /// </summary>
        List<string> PaginationTypes
        {
            get
            {
                if (_paginationTypes == null)
                    _paginationTypes = new List<string> { "SinglePage", "MultiPage" };
                return _paginationTypes;
            }
        }

        /// <summary>
        /// The image type combo offers these two fixed strings.
        /// </summary>
        List<string> ImageTypes
        {
            get
            {
                if (_imageTypes == null)
                    _imageTypes = new List<string> { "TIF", "PDF" };
                return _imageTypes;
            }
        }

        /// <summary>
        /// Ids 0 to 2 are what ScheduleAdminRow.DateRangeType parses back from the stored text, so
        /// changing an Id changes how existing schedules display.
        /// </summary>
        List<ScheduleComboItem> DateRangeTypes
        {
            get
            {
                if (_dateRangeTypes == null)
                    _dateRangeTypes = new List<ScheduleComboItem>
                    {
                        new ScheduleComboItem { Id = 0, Description = "RecordDate"},
                        new ScheduleComboItem { Id = 1, Description = "IndexDate"},
                        new ScheduleComboItem { Id = 2, Description = "VerifyDate"}
                    };
                    
                return _dateRangeTypes;
            }
        }

        /// <summary>
        /// Fixed list of export file format names, built once on first read.
        /// </summary>
        public List<string> ExportFileFormats
        {
            get
            {
                if (_exportFileFormats == null)
                {
                    _exportFileFormats = new List<string>();
                    _exportFileFormats.Add("Regular");
                    _exportFileFormats.Add("MelvaLia");
                }
                return _exportFileFormats;
            }
        }

        /// <summary>
        /// Fixed interval names for the Interval combo.
        /// </summary>
        List<string> IntervalTypes
        {
            get
            {
                if (_intervalTypes == null)
                    _intervalTypes = new List<string> { "Hourly", "Daily", "Weekly", "Monthly" };

                return _intervalTypes;
            }
        }

        /// <summary>
        /// Keeps queries whose QueryType equals "ScheduledExport", ignoring case under the current
        /// culture, sorted by Code. ToList takes a snapshot, so queries added to Main.Queries later
        /// are not offered.
        /// </summary>
        List<Query> ScheduledExportQueries
        {
            get
            {
                if (_scheduledExportQueries == null)
                    _scheduledExportQueries = Main.Queries.Where(x => string.Equals(x.QueryType,"ScheduledExport", StringComparison.CurrentCultureIgnoreCase)).OrderBy(x => x.Code).ToList();

                return _scheduledExportQueries;
            }
        }

        /// <summary>
        /// Keyed by Id for the row's ExportDocumentType lookup. ToDictionary throws if two document
        /// types share an Id.
        /// </summary>
        Dictionary<long, DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null)
                    _documentTypes = Main.DocumentTypes.ToDictionary(x => x.Id);

                return _documentTypes;
            }
        }

        /// <summary>
        /// Fetched from BookTypeService once. The combo column and the BookTypes dictionary both
        /// use this one result.
        /// </summary>
        List<BookType> BookTypesList
        {
            get
            {
                if (_bookTypesList == null)
                    _bookTypesList = Main.Instance().BookTypeService.BookTypeList();

                return _bookTypesList;
            }
        }

        /// <summary>
        /// Built from BookTypesList, not from a second service call. Duplicate Ids make
        /// ToDictionary throw.
        /// </summary>
        Dictionary<long, BookType> BookTypes
        {
            get
            {
                if (_bookTypes == null)
                    _bookTypes = BookTypesList.ToDictionary(x => x.Id);

                return _bookTypes;
            }
        }

        /// <summary>
        /// Ids 0 and 1 match the numeric values that ScheduleAdminRow.DirectoryFTP translates, and
        /// 0 is the default set for new schedules.
        /// </summary>
        List<ScheduleComboItem> DirectoryFTPTypes
        {
            get
            {
                if (_directoryFTPTypes == null)
                    _directoryFTPTypes = new List<ScheduleComboItem>
                    {
                        new ScheduleComboItem { Id = 0, Description = "Directory"},
                        new ScheduleComboItem { Id = 1, Description = "FTP"}
                    };
                    
                return _directoryFTPTypes;
            }
        }
        
        /// <summary>
        /// A new command object wraps Duplicate on every read.
        /// </summary>
        public System.Windows.Input.ICommand DuplicateCommand { get { return new ViewModel.SimpleDelegateCommand(Duplicate); } }

        /// <summary>
        /// Same steps as the other duplicate commands, but no text is changed. The new schedule
        /// matches the copy CopyWithoutIDs returns, so it is told apart only by its new row.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(base.CurrentItem);
            var newitem = CurrentItem.Item.CopyWithoutIDs();
            var row = CreateNewRow(newitem);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(base.CurrentItem);
        }
    }
}
