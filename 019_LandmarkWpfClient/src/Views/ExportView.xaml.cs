/*
 * Code-behind for the export screen, whose starting tab and tab header depend on the
 * TalnofenExport setting, plus a template selector that picks an editor template for each query
 * parameter from its type name. The view records itself in a static field and caches its
 * ViewModelExport from the DataContext on the first finance-query selection change. It forwards
 * Refresh to the data context of the custom exports part.
 */
using System.Windows;
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Export;
using Landmark.Wpf.Client.ViewModels;
using ParameterHash = System.Collections.Generic.Dictionary<string, object>;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for ExportView.xaml
    /// </summary>
    public partial class ExportView : UserControl, IRefresh
    {
        /// <summary>
        /// Null until OnSelectedFinanceExportQueryChanged first runs; after that it keeps the
        /// DataContext seen at that moment even if DataContext changes later.
        /// </summary>
        private ViewModelExport _viewModel;
        #region constructor
        private static ExportView _this;
        public static ExportView Getinstance()
        {
            return _this;
        }

        int _tabIndex = 0;
        bool _bogusClick = false;
        /// <summary>
        /// Tab order in the XAML is Good Through 0, Talnofen Export 1, Finance Export 2, Custom
        /// Export 3.
        /// </summary>
        public ExportView()
        {
            _this = this;
            InitializeComponent();
            // Runs after InitializeComponent, so firstPass starts unchecked regardless of what the
            // XAML sets.
            firstPass.IsChecked = false;
            // Without Talnofen export, the view opens on Finance Export and the Talnofen tab's
            // header is relabelled "Export".
            if (!Client.Main.Instance().GetSettingValue.TalnofenExport)
            {
                this.tbExportType.SelectedIndex = 2;
                this.tbiHeader.Header = "Export";
            }
        }
        #endregion
        #region eventhandlers
        private void OnSelectedFinanceExportQueryChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_viewModel == null)
                _viewModel = (ViewModelExport)this.DataContext;
        }

        /// <summary>
        /// Implements IRefresh by delegating to the CustomExports data context, which must
        /// implement IRefresh; a null or different DataContext makes the cast or the call throw.
        /// </summary>
        public void Refresh()
        {
            ((IRefresh) CustomExports.DataContext).Refresh();
        }
        #endregion
    }

    #region ParamHelpers
    /// <summary>
    /// Compares QueryParameter.ParameterType case-insensitively with the invariant culture:
    /// "Boolean", "int" or "integer", "string", "combolist", and "datetime" or "date" map to their
    /// templates, and anything else maps to DefaultDataTemplate. For example, "Integer" gives
    /// IntDataTemplate and "decimal" gives the default. A template property left unassigned makes
    /// the selector return null.
    /// </summary>
    public class ParamDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate BooleanDataTemplate { get; set; }
        public DataTemplate IntDataTemplate { get; set; }
        public DataTemplate StringDataTemplate { get; set; }
        public DataTemplate ComboListDataTemplate { get; set; }
        public DataTemplate DateTimeDataTemplate { get; set; }
        public DataTemplate DefaultDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The item must be a QueryParameter with a non-null ParameterType; otherwise the first
            // Equals call throws NullReferenceException.
            QueryParameter queryTemplet = item as QueryParameter;
            if (queryTemplet.ParameterType.Equals("Boolean", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return BooleanDataTemplate;
            }
            else if (queryTemplet.ParameterType.Equals("int", System.StringComparison.InvariantCultureIgnoreCase) || queryTemplet.ParameterType.Equals("integer", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return IntDataTemplate;
            }
            else if (queryTemplet.ParameterType.Equals("string", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return StringDataTemplate;
            }
            else if (queryTemplet.ParameterType.Equals("combolist", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return ComboListDataTemplate;
            }
            else if (queryTemplet.ParameterType.Equals("datetime", System.StringComparison.InvariantCultureIgnoreCase) || queryTemplet.ParameterType.Equals("date", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return DateTimeDataTemplate;
            }
            else
                return DefaultDataTemplate;

        }
    }
    #endregion
}
