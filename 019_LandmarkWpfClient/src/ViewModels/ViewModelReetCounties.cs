/*
 * Lets the user edit a county worksheet list for an index field and write it back as XML.
 * ReetCountiesParms holds the IndexField and lazily builds an observable Worksheets collection
 * from that field's document. The add and delete commands on ViewModelReetCounties change that
 * collection, with SelectedWorksheet choosing the row to remove. Save then serializes the current
 * rows into the index field. Parms, with its IndexField and that field's Document, must be set
 * before Worksheets, Save or the commands are used, because each of them reads through Parms.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.REET;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels
{
    /// <summary>
    /// Raises its own PropertyChanged event, using string property names, for Parms and
    /// SelectedWorksheet.
    /// </summary>
    public class ViewModelReetCounties : ViewModelBase, INotifyPropertyChanged
    {
        private ReetCountiesParms _parms;
        
        public ReetCountiesParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        public Index.ViewModelIndexFields ViewModelIndexFields { get; set; }

        /// <summary>
        /// Edits made through the commands stay only in Worksheets until this runs. Reading
        /// Parms.Worksheets here triggers the first load if nothing has read it yet.
        /// </summary>
        public void Save()
        {
            ReetWorksheet w = new ReetWorksheet();
            w.Amounts = Parms.Worksheets.ToList();
            Parms.IndexField.ETAX_CountyWorksheet = w.ToXML();
        }

        public System.Windows.Input.ICommand AddWorksheetCommand
        {
            get
            {
                // Each read of this property returns a new DelegateCommand bound to AddWorksheet.
                return new DelegateCommand(AddWorksheet);
            }
        }      

        private void AddWorksheet()
        {
            ReetWorksheetAmounts w = new ReetWorksheetAmounts();
           
            // Worksheets is an ObservableCollection, so a bound list shows the new default row at
            // once.
            Parms.Worksheets.Add(w);
        }

        public System.Windows.Input.ICommand DeleteWorksheetCommand
        {
            get
            {
                return new DelegateCommand(DeleteWorksheet);
            }
        }

        private void DeleteWorksheet()
        {
            // With no row selected, delete does nothing.
            if (SelectedWorksheet == null)
                return;

            Parms.Worksheets.Remove(SelectedWorksheet);
        }

        public List<string> Counties
        {
            get
            {
                // Passes each name from GetCounties through NullSafeTrimToUpper, so "Grays Harbor"
                // is listed as "GRAYS HARBOR".
                return this.GetCounties.Select(t => t.NullSafeTrimToUpper()).ToList();
            }
        }

        public List<string> GetCounties
        {
            get
            {
                // Builds a new list of 39 names in alphabetical order on every read.
                List<string> counties = new List<string>();

                counties.Add("Adams");
                counties.Add("Asotin");
                counties.Add("Benton");
                counties.Add("Chelan");
                counties.Add("Clallam");
                counties.Add("Clark");
                counties.Add("Columbia");
                counties.Add("Cowlitz");
                counties.Add("Douglas");
                counties.Add("Ferry");
                counties.Add("Franklin");
                counties.Add("Garfield");
                counties.Add("Grant");
                counties.Add("Grays Harbor");
                counties.Add("Island");
                counties.Add("Jefferson");
                counties.Add("King");
                counties.Add("Kitsap");
                counties.Add("Kittitas");
                counties.Add("Klickitat");
                counties.Add("Lewis");
                counties.Add("Lincoln");
                counties.Add("Mason");
                counties.Add("Okanogan");
                counties.Add("Pacific");
                counties.Add("Pend Oreille");
                counties.Add("Pierce");
                counties.Add("San Juan");
                counties.Add("Skagit");
                counties.Add("Skamania");
                counties.Add("Snohomish");
                counties.Add("Spokane");
                counties.Add("Stevens");
                counties.Add("Thurston");
                counties.Add("Wahkiakum");
                counties.Add("Walla Walla");
                counties.Add("Whatcom");
                counties.Add("Whitman");
                counties.Add("Yakima");

                return counties;
            }
        }

        private ReetWorksheetAmounts _selectedWorksheet;
        public ReetWorksheetAmounts SelectedWorksheet
        {
            get { return _selectedWorksheet; }
            set
            {
                _selectedWorksheet = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedWorksheet"));
            }
        }

        public System.Windows.Input.ICommand ShowWorksheetCommand
        {
            get
            {
                return new DelegateCommand(ShowWorksheet);
            }
        }

        private void ShowWorksheet()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ViewModelReetCounties()
            : base(false)
        {
        }

    }

    /// <summary>
    /// Holds what ViewModelReetCounties edits: the index field and the worksheet rows loaded from
    /// its document.
    /// </summary>
    public class ReetCountiesParms : INotifyPropertyChanged
    {
        public Landmark.Domain.MainModule.Entities.Business.IndexField IndexField
        { get; set; }

        public Landmark.Domain.MainModule.Entities.Business.Services.REET.ReetInfo ReetInfo { get; set; }

        private System.Collections.ObjectModel.ObservableCollection<ReetWorksheetAmounts> _worksheets;
        public System.Collections.ObjectModel.ObservableCollection<ReetWorksheetAmounts> Worksheets
        {
            get
            {
                // The first read sets the static Document.CountyName from the county setting in
                // upper case, which affects every Document. It then has the document update its
                // county worksheet amounts and copies those amounts into a new collection. Later
                // reads return that same collection, so edits last until Save.
                if (_worksheets == null)
                {
                    Landmark.Domain.MainModule.Entities.Document.CountyName = Main.Instance().GetSettingValue.GetCountyName().ToUpper();
                    IndexField.Document.UpdateCountyWorksheetReetAmounts();
                    _worksheets = new System.Collections.ObjectModel.ObservableCollection<ReetWorksheetAmounts>(IndexField.Document.CountyWorksheet.Amounts);
                }

                return _worksheets;
            }
            set
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Worksheets"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

}
