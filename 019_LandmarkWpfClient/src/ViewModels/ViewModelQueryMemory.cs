/*
 * Exposes the recorded queries as a bindable collection and keeps it current by appending each
 * newly added query.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Landmark.Infrastructure.CrossCutting.Utility.Performance;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelQueryMemory : ViewModelBase
    {
        public ViewModelQueryMemory()
            : base(false)
        {
            // Starts from a snapshot of the queries already recorded when the view model is built.
            Items = new ObservableCollection<QueryEntry>(QueryMemory.Queries.Values);

            // Each later addition is queued onto the application's UI dispatcher with
            // `BeginInvoke`, so the collection is only changed on the dispatcher thread, whichever
            // thread adds the query.
            QueryMemory.AddActions.Add(x => System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => Items.Add(x))));
        }

        public ObservableCollection<QueryEntry> Items { get; }
    }
}
