/*
 * View models for a report picker. Each UserReport wraps a Query, copies its display fields and
 * sets its visibility from a permission check. Its favorite commands go to a callback passed in
 * (add) or to its RemoveRequested event (remove). QueryGroup holds reports in an observable
 * collection and can select or clear all of them, and FavoriteQueryGroup is a group that is always
 * visible. ReportFavoritesStorageManager keeps favorite query ids as strings and stores them as
 * one comma-joined preference, so Load should run before AddReport or RemoveReport, or Save will
 * overwrite the stored ids.
 */
using Landmark.Domain.MainModule.Entities;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels
{
    public class UserReport : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor and may be null, in which case AddToFavorites does nothing.
        /// </summary>
        private readonly Action<UserReport> addToFavoritesCallback;

        public event Action<UserReport> RemoveRequested;

        public delegate void PropertyChangedEvent(Object sender, PropertyChangedEventArgs e);
        public delegate void SelectedChangedEvent(Object sender, bool state);
        public event PropertyChangedEventHandler PropertyChanged;

        public string Code { get; set; }
        public string Description { get; set; }
        public string QueryGroup { get; set; }
        public string QueryID { get; set; }
        public Query Query { get; }


        private bool _selected = false;
        public bool Selected
        {
            get
            {
                return (_selected);
            }
            set
            {
                // The event is raised only on a real change, so calling SetAll(true) on reports
                // that are already selected raises nothing.
                if (_selected != value)
                {
                    _selected = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                    }

                }
            }
        }

        public UserReport(Query q, Action<UserReport> addToFavoritesCallback)
        {
            Code = q.Code;
            Description = q.Description;
            QueryGroup = q.QueryGroup;
            QueryID = q.Id.ToString();
            // _selected already starts false, so this raises no PropertyChanged.
            Selected = false;
            // The report is visible when the query's right name is null, empty or whitespace, or
            // when the user holds that right; otherwise it is collapsed.
            HasAccessVisibility = (string.IsNullOrWhiteSpace(q.RightName) || Main.DoesHavePermission(q.RightName)) ? Visibility.Visible : Visibility.Collapsed;
            Query = q;
            this.addToFavoritesCallback = addToFavoritesCallback;
            AddToFavoritesCommand = new Wpf.Client.ViewModel.SimpleDelegateCommand(AddToFavorites);
            RemoveFromFavoritesCommand = new Wpf.Client.ViewModel.SimpleDelegateCommand(RemoveFromFavorites);
        }


        public Visibility HasAccessVisibility { get; set; }

        public ICommand AddToFavoritesCommand { get; }
        public ICommand RemoveFromFavoritesCommand { get; }

        private void AddToFavorites()
        {
            // Adding goes through the owner's callback, while removal raises RemoveRequested for
            // whoever subscribed.
            addToFavoritesCallback?.Invoke(this);
        }

        private void RemoveFromFavorites()
        {
            RemoveRequested?.Invoke(this);
        }
    }

    public class QueryGroup : NotificationObject
    {

        private ObservableCollection<UserReport> _reports = null;
        public ObservableCollection<UserReport> Reports
        {
            get
            {
                // Created on first access, so AddReport and SetAll work before any collection is
                // assigned.
                if (_reports == null)
                {
                    _reports = new ObservableCollection<UserReport>();
                }
                return _reports;
            }
            set
            {
                _reports = value;
                // Only replacing the whole collection notifies here; Add and Remove notify through
                // the collection's own events.
                RaisePropertyChanged(() => this.Reports);
            }
        }

        public delegate void PropertyChangedEvent(Object sender, PropertyChangedEventArgs e);
        public delegate void SelectedChangedEvent(Object sender, bool state);

        public QueryGroup(string group)
        {
            QueryGroupDescription = group;
            // The right name is the group name without spaces plus "Reports", e.g. "Sales Orders"
            // gives "SalesOrdersReports". A null group name throws here.
            HasAccessVisibility = Main.DoesHavePermission(QueryGroupDescription.Replace(" ", string.Empty) + "Reports") ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Each read of these properties builds a new command instance.
        /// </summary>
        public ICommand SelectAllCommand => new Wpf.Client.ViewModel.SimpleDelegateCommand(() => SetAll(true));
        public ICommand ClearAllCommand => new Wpf.Client.ViewModel.SimpleDelegateCommand(() => SetAll(false));

        public void SetAll(bool value)
        {
            foreach (var report in Reports)
            {
                report.Selected = value;
            }
        }

        public string QueryGroupDescription { get; set; }

        public Visibility HasAccessVisibility { get; set; }

        public void AddReport(UserReport report)
        {
            Reports.Add(report);
        }
    }

    public class FavoriteQueryGroup : QueryGroup
    {
        const string FavoritesGroupName = "FAVORITES";
        /// <summary>
        /// The base constructor still checks the "FAVORITESReports" right first, and its result is
        /// then overwritten with Visible.
        /// </summary>
        public FavoriteQueryGroup() : base(FavoritesGroupName) { HasAccessVisibility = Visibility.Visible; }

    }

    public class ReportFavoritesStorageManager
    {
        const string ReportFavorites = "ReportFavorites";

        public List<string> QueryIds { get; } = new List<string>();

        public void Load()
        {
            // Cleared first so that calling Load again does not duplicate ids.
            QueryIds.Clear();
            var favorites = Main.Instance().GetUserPreferenceValue.GetPreference(ReportFavorites);
            if (string.IsNullOrWhiteSpace(favorites)) return;
            // Split keeps empty entries, so "5,,7" yields "5", "" and "7".
            QueryIds.AddRange(favorites.Split(','));
        }

        public void AddReport(string queryId)
        {
            // Duplicates are ignored using exact string equality, so "5" and " 5" count as
            // different ids.
            if (QueryIds.Contains(queryId)) return;
            QueryIds.Add(queryId);

        }

        public void RemoveReport(string queryId)
        {
            // Removes the first match only, and does nothing if the id is absent.
            QueryIds.Remove(queryId);
        }

        public void Save()
        {
            // An empty list is saved as an empty string, which Load reads back as no favorites.
            string queryIdsStr = string.Join(",", QueryIds.ToArray());
            Main.SaveUserPreference(ReportFavorites, queryIdsStr);
        }
    }
}
