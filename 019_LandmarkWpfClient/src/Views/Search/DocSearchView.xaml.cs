/*
 * Code-behind for a document search view that implements IUnSubscribe and uses the Prism event
 * aggregator, resolved from ServiceContainer, for its ClearGridSorts event.
 */
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.Services.Container;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.Views.Search
{
    public partial class DocSearchView :IUnSubscribe
{
    public DocSearchView()
    {
        InitializeComponent();
     }

    /// <summary>
    /// The constructor does not call this, so the ClearGridSorts handler is registered only once
    /// Subscribe is invoked; UnSubscribe removes the same handler.
    /// </summary>
    public void Subscribe()
    {
        GetEvent<ClearGridSorts>().Subscribe(ClearGridSorts);
    }

    public void UnSubscribe()
    {
        GetEvent<ClearGridSorts>().Unsubscribe(ClearGridSorts);
    }

    public static Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator
    {
        get { return GetService<Microsoft.Practices.Prism.Events.IEventAggregator>(); }
    }

    public static T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
    {
        return EventAggregator.GetEvent<T>();
    }

    public static T GetService<T>() where T : class
    {
        return ServiceContainer.Instance.GetService<T>();
    }

    #region Clear Grid Filters and Sorting
    /// <summary>
    /// Empties the sort descriptors, resets each column's sort state, and clears column filters
    /// with notifications suspended; any exception is caught and ignored.
    /// </summary>
    public void ClearGridFilters(RadGridView grid)
    {
        try {
        grid.SortDescriptors.Clear();

        foreach (GridViewColumn c in grid.Columns)
        {
            c.SortingState = SortingState.None;
        }
        grid.FilterDescriptors.SuspendNotifications();
        foreach (GridViewColumn c in grid.Columns)
        {
            c.ClearFilters();
        }
        grid.FilterDescriptors.ResumeNotifications();
        }
        catch
        {

        }
    }

    public void ClearGridSorts(bool value)
    {
       
    }
    #endregion

}
    
}
