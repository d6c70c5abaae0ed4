/*
 * Backs a report import window: it scans a chosen folder for XML files and loads each as a
 * ReportDTO for the user to tick, and Import passes the ticked ones to the query service. The list
 * loads lazily from ImportPath. Setting Reports to null discards it, both when a new folder is
 * picked and after a successful import, so the next read rescans the folder. Each Import call
 * stores the folder in user settings, and the window closes only when at least one report was
 * imported.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ReportImportViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private ReportDTO _selectedReport;
        public event PropertyChangedEventHandler PropertyChanged;
        private ObservableCollection<ReportDTO> _Reports;
        private ObservableCollection<User> _users;
        private ObservableCollection<string> _reportTypes;
        private bool _isBusy = false;
        /// <summary>
        /// Seeded from the saved setting in the constructor; an empty value makes GetReports return
        /// no reports.
        /// </summary>
        private string _importPath = "";

        public ReportImportViewModel() : base(false)
        {
            ImportPath = Properties.Settings.Default.ReportImportPath;
        }
        public ReportDTO SelectedReport
        {
            get
            {
                // Defaults to the first loaded report on first read, and stays null when the
                // folder held no XML files.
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

        /// <summary>
        /// Builds the list shown by Reports: one ReportDTO per *.xml file in ImportPath, in the
        /// order Directory.GetFiles returns them.
        /// </summary>
        private List<ReportDTO> GetReports()
        {
            if (ImportPath.IsEmpty())
                return new List<ReportDTO>();

            List<ReportDTO> list = new List<ReportDTO>();
            ReportDTO dto = null;

            string path = ImportPath;
            // A missing folder is created rather than reported, so an unknown path yields an empty
            // folder and an empty list.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Only the top folder is searched; files in subfolders are not loaded.
            foreach (String f in Directory.GetFiles(path, "*.xml"))
            {
                dto = ReportDTO.LoadXMLFromFile(f);

                list.Add(dto);
            }
            return list;
        }

        public ObservableCollection<ReportDTO> Reports
        {
            get
            {
                if (_Reports == null)
                {
                    // The folder is read here, on first access after construction or after the
                    // property has been set to null.
                    _Reports = new ObservableCollection<ReportDTO>(GetReports());
                }
                return _Reports;
            }
            set
            {
                // Setting null both clears the cache and raises PropertyChanged, so a bound view
                // reads Reports again and triggers a fresh scan.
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
				return new SimpleDelegateCommand(() => SelectAll());
			}
		}

		private void SelectAll()
		{
			if (Reports == null ||
				Reports.Count == 0)
				return;

			// Toggle keyed on the first row: every report takes the opposite of
			// Reports[0].Selected, so a mixed list becomes all ticked when the first row is
			// unticked.
			bool isSelected = !Reports[0].Selected;

			foreach (ReportDTO report in Reports)
			{
				report.Selected = isSelected;
			}
		}

        public ICommand ShowBasedashboardQueryCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.ShowBasedashboardQuery);
            }
        }


        private void ShowBasedashboardQuery()
        {
            // Delegates to Main; nothing in this view model changes.
            Main.ShowBaseDashboardQuery();
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            // Set around the import loop so the view can show progress.
            set { _isBusy = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBusy))); }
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
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                ImportPath = folderBrowserDialog.SelectedPath;
                // Only after OK: the new folder is stored and the list dropped, so the next read
                // of Reports scans the new folder. Cancelling keeps both.
                Reports = null;
            }
            folderBrowserDialog.Dispose();
            folderBrowserDialog = null;
        }

        public string ImportPath
        {
            get { return _importPath; }
            set
            {
                _importPath = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ImportPath)));
            }
        }

        private void ExportReport(Query report)
        {
            ReportDTO dto = ReportDTO.GetDTOFromDomainEntity(report);

            if (!report.GetReportExtension().IsEmpty())
                dto.CrystalReport = Main.Instance().QueryService.GetReportFile(report);

            string path = ImportPath;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = path + report.Code + ".xml";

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
            // Closes the window without importing or saving the path.
            NavigationController.CloseReportImportWindow();
        }

        public ICommand ImportCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.Import);
            }
        }
        private void Import()
        {
            try
            {
                bool anySelected = false;
                IsBusy = true;

                foreach (var report in Reports)
                {
                    // Null entries are skipped, as are unticked ones; each ticked DTO is passed to
                    // the query service in list order.
                    if (report != null &&
                        report.Selected)
                    {
                        Main.Instance().QueryService.ImportReport(report);
                        anySelected = true;
                    }
                }

                // The folder is saved before the selection check, so it is kept even when nothing
                // was ticked.
                Properties.Settings.Default.ReportImportPath = ImportPath;
                Properties.Settings.Default.Save();

                // This return leaves the try, so finally still clears IsBusy; the list is kept and
                // the window stays open.
                if (!anySelected)
                {
                    adr.Show("Select Reports To Import", "Nothing Selected");
                    return;
                }
            }
            finally
            {
                // Also runs when ImportReport throws; the exception then propagates with the
                // window open and the path unsaved.
                IsBusy = false;
            }

            Reports = null;  // forces a refresh for the next time they read this import file in.
            NavigationController.CloseReportImportWindow();
        }
    }
}
