/*
 * Declares a view model that derives from ViewModelBase and whose only member is a parameterless
 * constructor passing false to the base constructor. It adds no properties, commands or state of
 * its own, so everything it exposes comes from the base class.
 */
using Telerik.Windows.Controls;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Search;
using System.Windows.Threading;
using System.Windows;
using Landmark.Wpf.Client.Services;
using Landmark.Infrastructure.CrossCutting.Utility;

using Unity;
using Landmark.Wpf.Client.Events;
using Landmark.Domain.MainModule;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Interactivity;
using Landmark.Wpf.Client;
using System.Diagnostics.Eventing.Reader;
using System.Data.SqlClient;
using Landmark.Wpf.Client.ViewModels.Administration;
using CommonServiceLocator;
using Telerik.Windows.Controls.GridView;
using System.Windows.Xps.Packaging;
using Landmark.Wpf.Client.ViewModels;
using Telerik.Windows.Controls.Charting;
using Landmark.Wpf.Client.ViewModels.Index;
using System.Windows.Media.Effects;
namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class ViewModelSearchCheck:ViewModelBase
    {
        /// <summary>
        /// Callers can create it with no arguments, and the base constructor receives false on
        /// every construction.
        /// </summary>
        public ViewModelSearchCheck() : base(false)
        {
            
        }

    }
}
