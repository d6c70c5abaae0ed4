/*
 * Holds the fully qualified type names of the client's views as string constants, grouped by area
 * in nested static classes. Groups with a private ns prefix build names by concatenating
 * constants, which keeps each result a compile-time constant usable in switch cases and attribute
 * arguments. Some names in a group skip its prefix and point at a type directly in Views.
 */
namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Full type names of the views.
    /// </summary>
    public static class ViewNames
    {
        /// <summary>
        /// AdministrationView is a full literal in Views itself; every other name here is built
        /// from the ns prefix.
        /// </summary>
        public static class Administration
        {
            public const string AdministrationView = "Landmark.Wpf.Client.Views.AdministrationView";
            /// <summary>
            /// The trailing dot lets each constant append a bare type name, for example ns +
            /// "AgentsView" gives "Landmark.Wpf.Client.Views.Administration.AgentsView".
            /// </summary>
            private const string ns = "Landmark.Wpf.Client.Views.Administration.";
            public const string DocumentTypes = ns + "DocumentTypesView";
            public const string Agents = ns + "AgentsView";
            public const string Fees = ns + "FeesView";
            public const string Books = ns + "BooksView";
            /// <summary>
            /// Constant names do not map mechanically to type names (Users gives ManageUsersView),
            /// so callers should use the constants rather than build names.
            /// </summary>
            public const string Users = ns + "ManageUsersView";
            public const string Abbreviations = ns + "AbbreviationsView";
            public const string Settings = ns + "SettingsView";
            public const string GLNumber = ns + "GLNumbersView";
            public const string PaymentType = ns + "PaymentTypesView";
            public const string Right = ns + "RightsView";
            public const string Role = ns + "RolesView";
            public const string AccountingDate = ns + "AccountingDatesView";
            public const string Endorsement = ns + "EndoresmentsView";
            public const string FieldDefault = ns + "FieldDefaultsView";
            public const string Query = ns + "QuerysView";
            public const string SequenceNumber = ns + "SequenceNumbersView";
            public const string Version = ns + "VersionsView";
            public const string DocumentGroup = ns + "DocumentGroupsView";
            public const string SourceCode = ns + "SourceCodesView";
            public const string SuspenseCode = ns + "SuspenseCodeView";
            public const string Schedule = ns + "ScheduleView";
            public const string WebUsers = ns + "WebUsersView";
            public const string LookupListsView = ns + "LookupListsView";
            public const string NicknamesView = ns + "NickNamesView";
            public const string StreetsView = ns + "StreetsView";
            public const string TaxDistrictsView = ns + "TaxDistrictsView";
            public const string DocumentLegalLookupsView = ns + "DocumentLegalLookupsView";
            public const string EmailType = ns + "EmailTypesView";
            public const string BelmeTroDocumentTypes = ns + "BelmeTroDocumentTypesView";
            public const string Rates = ns + "RatesView";
            public const string Jurisdictions = ns + "JurisdictionsView";
            public const string JurisdictionRates = ns + "JurisdictionRatesView";
            public const string ParcelJurisdiction = ns + "ParcelJurisdictionsView";
            public const string RefundApprovalLevels = ns + "RefundApprovalLevelsView";
            public const string ProjectAccounts = ns + "ProjectAccountsView";
            public const string LegalGroups = ns + "LegalGroupsView";
        }

        /// <summary>
        /// Single-view groups like this hold one full literal and have no prefix constant.
        /// </summary>
        public static class Exit
        {
            public const string ExitView = "Landmark.Wpf.Client.Views.ExitView";
        }

        public static class Export
        {
            public const string ExportView = "Landmark.Wpf.Client.Views.ExportView";
        }

        public static class Finance
        {
            public const string FinanceView = "Landmark.Wpf.Client.Views.FinanceView";
        }

        public static class Home
        {
            public const string HomeView = "Landmark.Wpf.Client.Views.HomeView";
        }

        public static class LoadTest
        {
            /// <summary>
            /// Points into the LoadTests namespace at LoadTestsView, plural unlike the constant's
            /// name.
            /// </summary>
            public const string LoadTestView = "Landmark.Wpf.Client.Views.LoadTests.LoadTestsView";
        }

        public static class Orders
        {
            /// <summary>
            /// Only Order uses this prefix; OrdersHome is a full literal naming a type directly in
            /// Views.
            /// </summary>
            private const string ns = "Landmark.Wpf.Client.Views.Orders.";
            public const string Order = ns + "OrderView1";
            public const string OrdersHome = "Landmark.Wpf.Client.Views.OrdersStartView";
        }

        public static class Preferences
        {
            public const string PreferencesView = "Landmark.Wpf.Client.Views.PreferencesView";
        }

        public static class Process
        {
            /// <summary>
            /// Process has no prefix: ProcessView is in Views, and the others spell out
            /// Views.Processes in full.
            /// </summary>
            public const string ProcessView = "Landmark.Wpf.Client.Views.ProcessView";
            public const string DocumentProcessView = "Landmark.Wpf.Client.Views.Processes.DocumentProcessView";
            public const string QueueManagementView = "Landmark.Wpf.Client.Views.Processes.QueueManagementView";
            public const string BackPostImport = "Landmark.Wpf.Client.Views.Processes.BackPostImportView";
            public const string BulkScanningView = "Landmark.Wpf.Client.Views.Processes.BulkScanningView";
            public const string RefundsView = "Landmark.Wpf.Client.Views.Processes.RefundsView";
        }

        public static class Reports
        {
            public const string ReportsView = "Landmark.Wpf.Client.Views.ReportsView";
        }

        public static class Search
        {
            /// <summary>
            /// SearchView bypasses this prefix and names a type in Views; SearchDetail and
            /// DocSearchView use Views.Search.
            /// </summary>
            private const string ns = "Landmark.Wpf.Client.Views.Search.";
            public const string SearchDetail = ns + "SearchDetailView";
            public const string SearchView = "Landmark.Wpf.Client.Views.SearchView";
            public const string DocSearchView = ns + "DocSearchView";
        }
    }
}
