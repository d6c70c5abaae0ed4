/*
 * Administration grid for stored queries. The view model creates empty Query objects, loads all
 * queries from the query service and builds the columns, and QueryAdminRow exposes the query
 * fields read-only. Besides Duplicate, it offers export and import commands that save the selected
 * row first and then open the report export or import window.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Administration;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelQuerys : ViewModelAdministrationBase<Query, QueryAdminRow>
    {
        public ViewModelQuerys(string header) : base(header)
        {
            CreateItem = () => new Query();
            GetAdminItems = () => Main.Instance().QueryService.GetAllQueries();
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<Query> CreateColumns(QueryAdminRow row)
        {
            // QueryText uses the large text template. The last column is a button that opens
            // QueryParametersView for the query, passing a callback that closes the window.
            return new AdminColumns<Query>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("QueryType", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("QueryText", AdminColumnTemplate.AdministrationLargeTextTemplate)
                .CreateNewColumn("QueryGroup", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RightName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ProgramControl", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Printer", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ShowOnWeb", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewChildButtonColumn("QueryParameters", query => query, (query, closeWindow) => new QueryParametersView(query, closeWindow));
        }

        public ICommand ExportCommand
        {
            get
            {
                // Each read of the property builds a new command object.
                return new SimpleDelegateCommand(Export);
            }
        }

        void Export()
        {
            // Pending edits are saved before the export window opens.
            SaveCurrentItem(CurrentItem);
            NavigationController.ShowReportExportWindow();
        }

        public ICommand ImportCommand
        {
            get
            {
                return new SimpleDelegateCommand(Import);
            }
        }

        void Import()
        {
            SaveCurrentItem(CurrentItem);
            NavigationController.ShowReportImportWindow();
            // After the import window, the row collection is set to null and a RefreshReports
            // event carrying true is published, so listeners are told the queries may have
            // changed.
            AdministrationRows = null;
            GetEvent<RefreshReports>().Publish(true);
        }

        public ICommand DuplicateCommand
        {
            get
            {
                return new SimpleDelegateCommand(Duplicate);
            }
        }

        void Duplicate()
        {
            // With no row selected, nothing is saved or copied.
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            // The copy has no IDs and gets "Copy" appended to Code and Description before it is
            // added, selected and saved.
            Query copy = CurrentItem.Item.CopyWithoutIDs();
            copy.Code += "Copy";
            copy.Description += "Copy";
            var copyRow = CreateNewRow(copy);
            AdministrationRows.Add(copyRow);
            CurrentItem = copyRow;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class QueryAdminRow : AdminGridRow<Query>
    {
        public string Code => Item.Code;
        public string Description => Item.Description;
        public string QueryType => Item.QueryType;
        public string QueryGroup => Item.QueryGroup;
        public string RightName => Item.RightName;
        public string ProgramControl => Item.ProgramControl;
        public string Printer => Item.Printer;
        public bool? ShowOnWeb => Item.ShowOnWeb;
    }
}
