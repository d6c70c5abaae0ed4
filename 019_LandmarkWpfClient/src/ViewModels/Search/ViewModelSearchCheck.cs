using Telerik.Windows.Controls;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModel;
using Landmark.ServiceAgents.QueryOptions;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Constant;
using Landmark.Wpf.Client.Views.Search;
using Landmark.Wpf.Client.Commands;
using System.Windows.Threading;
using System.Windows;
using Landmark.Wpf.Client.Views.MdiChildren;
using Landmark.Wpf.Client.Services;
using Landmark.Infrastructure.CrossCutting.Logging;
using Landmark.Wpf.Client.Logging;
using Landmark.Wpf.Client.Views.Indexing;
using Landmark.Wpf.Client.Utlities;
using Landmark.Infrastructure.CrossCutting.Utility;

using Microsoft.Practices.Unity;
using Landmark.Infrastructure.CrossCutting.Startup;
using Landmark.Wpf.Client.Events;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.ValueObjects;
using Landmark.Infrastructure.CrossCutting.Utility.Common;
using System.Windows.Controls;
using System.Windows.Markup;
using Landmark.Wpf.Client.Views.DataEntry;
using System.Windows.Interactivity;
using Landmark.Wpf.Client;
using Landmark.Domain.MainModule.Structs;
using System.Diagnostics.Eventing.Reader;
using Landmark.Domain.MainModule.Exceptions;
using Landmark.Wpf.Client.CustomExceptions;
using System.Data.SqlClient;
using Landmark.Wpf.Client.ViewModels.Administration;
using Microsoft.Practices.ServiceLocation;
using Landmark.Wpf.Client.ViewModels.PageNavigation;
using Landmark.Wpf.Client.ViewModels.Indexing;
using Telerik.Windows.Controls.GridView;
using System.Windows.Xps.Packaging;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Query;
using Landmark.Domain.MainModule.Entities.Trial;
using Landmark.Wpf.Client.ViewModels.TrialIndexing;
using Telerik.Windows.Controls.Charting;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.ServiceAgents.Directory;
using Landmark.Wpf.Client.Views.Directory;
using Landmark.Wpf.Client.ViewModels.Directory;
using System.Windows.Media.Effects;
namespace Landmark.Wpf.Client.ViewModels.Search
{
    /// <summary>
    /// Search view model with no members of its own; all behaviour comes from ViewModelBase.
    /// </summary>
    public class ViewModelSearchCheck:ViewModelBase
    {
        /// <summary>
        /// Passes false to the base constructor, so whatever that flag controls in ViewModelBase is
        /// always off for this view model.
        /// </summary>
        public ViewModelSearchCheck() : base(false)
        {
            
        }

    }
}
