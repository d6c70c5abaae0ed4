/*
 * Backs a report export window: the report list loads lazily from the query service, the user
 * ticks reports and picks a folder, and Export writes each ticked report there as an XML file.
 * Export calls ExportReport for each selected Query and stores the folder in user settings. It
 * closes the window only when at least one report was written. IsBusy is set around the loop so
 * the view can show progress, and the constructor seeds ExportPath from the saved setting.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ReportExportViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private Query _selectedReport;
        public event PropertyChangedEventHandler PropertyChanged;
        private ObservableCollection<Query> _Reports;
        private ObservableCollection<User> _users;
        private ObservableCollection<string> _reportTypes;
        private bool _isBusy = false;
        /// <summary>
        /// Starts empty and is replaced by the saved setting in the constructor; Export refuses to
        /// run while it is empty.
        /// </summary>
        private string _exportPath = "";

        public ReportExportViewModel() : base(false)
        {
            // Restores the folder used by the last export, which Export saves back after each run
            // that gets past the empty-path check.
            ExportPath = Properties.Settings.Default.ReportExportPath;
        }
        public Query SelectedReport
        {
            get
            {
                // Defaults to the first report on first read, so a bound list shows a selection
                // without the user choosing one; it stays null when the list is empty.
                if (_selectedReport == null)
                {
                    if (Reports != null &&
                        Reports.Count > 0)
                    {
                        _selectedReport = Reports[0];
                    }
                }
                return _selectedReport;
            }
            set
            {
                _selectedReport = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(SelectedReport)));
            }
        }

        public ObservableCollection<Query> Reports
        {
            get
            {
                if (_Reports == null)
                {
                    // Loaded once, on first read, and sorted by CodeAndDescription; later reads
                    // reuse this collection, so queries added elsewhere appear only after Reports
                    // is replaced.
                    _Reports = new ObservableCollection<Query>(Main.Instance().QueryService.GetAllQueries().OrderBy(t => t.CodeAndDescription));
                }
                return _Reports;
            }
            set
            {
                _Reports = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(Reports)));
            }
        }

        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = new ObservableCollection<User>(Main.Users);
                }
                return _users;
            }
            set
            {
                _users = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(Users)));
            }
        }

        public ObservableCollection<string> ReportTypes
        {
            get
            {
                if (_reportTypes == null)
                {
                    // The two fixed choices offered to the view, built on first read.
                    _reportTypes = new ObservableCollection<string>();
                    _reportTypes.Add("Crystal");
                    _reportTypes.Add("Search");
                }
                return _reportTypes;
            }
            set
            {
                _reportTypes = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(ReportTypes)));
            }
        }

		public ICommand SelectAllCommand
		{
			get
			{
				// A new command object is built on every read of this property.
				return new SimpleDelegateCommand(() => SelectAll());
			}
		}

		private void SelectAll()
		{
			if (Reports == null ||
				Reports.Count == 0)
				return;

			// Acts as a toggle keyed on the first row: if Reports[0] is ticked, every report is
			// unticked, otherwise every report is ticked, whatever the other rows held. An empty
			// list has already returned above, so Reports[0] is never read then.
			bool isSelected = !Reports[0].Selected;

			foreach (Query report in Reports)
			{
				report.Selected = isSelected;
			}
		}

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBusy))); }
        }

        public ICommand ExportCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.Export);
            }
        }
        private void Export()
        {
            bool anySelected = false;

            // Stops before any file work when no folder is chosen; nothing is saved and the window
            // stays open.
            if (ExportPath.IsEmpty())
            {
                adr.Show("Export Path Not Set", "Missing Path");
                return;
            }

            try
            {
                // Set before the loop and cleared in finally, so an exception from ExportReport
                // still clears the busy flag; the exception then propagates and the path is not
                // saved.
                IsBusy = true;

                foreach (Query report in Reports)
                {
                    if (report.Selected)
                    {
                        ExportReport(report);
                        anySelected = true;
                    }
                }
                // Runs even when nothing was selected, so the chosen folder is remembered either
                // way.
                Properties.Settings.Default.ReportExportPath = ExportPath;
                Properties.Settings.Default.Save();

            }
            finally
            {
                IsBusy = false;
            }

            // Checked after the busy flag is cleared; with nothing ticked the window stays open
            // for another try, otherwise it closes.
            if (!anySelected)
            {
                adr.Show("Please Selected Reports to Export", "Nothing Selected");
                return;
            }

            NavigationController.CloseReportExportWindow();
        }

        public ICommand SelectPathCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.SelectPath);
            }
        }

        private void SelectPath()
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            // Only an OK result changes ExportPath; cancelling keeps the previous folder.
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                ExportPath = folderBrowserDialog.SelectedPath;
            }
            folderBrowserDialog.Dispose();
            folderBrowserDialog = null;
        }

        public string ExportPath
        {
            get { return _exportPath; }
            set
            {
                _exportPath = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ExportPath)));
            }
        }

        private void ExportReport(Query report)
        {
            ReportDTO dto = ReportDTO.GetDTOFromDomainEntity(report);

            // The report file is fetched and embedded in the DTO only when the query has a
            // non-empty report extension; otherwise the XML carries just the DTO fields.
            if (!report.GetReportExtension().IsEmpty())
                dto.CrystalReport = Main.Instance().QueryService.GetReportFile(report);

            string path = ExportPath;
            // Adds the separator so the file name joins cleanly: with ExportPath C:\Out and
            // FileSafeDescription Sales, the file becomes C:\Out\Sales.xml.
            if (!path.EndsWith(@"\"))
                path += @"\";

            // Creates the folder, including missing parent folders, when it does not exist yet.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = path + report.FileSafeDescription + ".xml";

            // An existing file for the same report is deleted first, so a repeat export replaces
            // the earlier one.
            if (File.Exists(path))
                File.Delete(path);


            dto.SaveToXML(path);
        }

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.Fail);
            }
        }

        private void Fail()
        {
            // Closes the window without exporting or saving the path.
            NavigationController.CloseReportExportWindow();
        }
    }
}
