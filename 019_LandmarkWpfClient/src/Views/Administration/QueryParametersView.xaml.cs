/*
 * Hosts query-parameter administration for one parent Query inside an AdministrationBase. The
 * parent and the closeWindow callback are passed straight to ViewModelQueryParameters. The
 * constructor then binds and shows the Duplicate button before loading the XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for QueryParametersView.xaml
    /// </summary>
    public partial class QueryParametersView : UserControl, IAdministrationView, IAdministrationChildView
    {
        public QueryParametersView(Query parent, Action closeWindow)
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<QueryParameter>(this, new ViewModelQueryParameters("Query Parameters", parent, closeWindow));
            this.AddChild(administrationBase);
            // This depends on SetContext having set DataContext to the new view model; if it did
            // not, the as-cast returns null and this line throws.
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelQueryParameters).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
