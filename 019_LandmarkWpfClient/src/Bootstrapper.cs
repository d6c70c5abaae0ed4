/*
 * Sets up the client's service locator at startup by installing a Unity-backed locator and then
 * registering implementations on it. The shared dialog, message box and file-open services are
 * registered without a key. Each modal window is registered as IModalWindow under its own string
 * key from DialogConstants, so a caller resolves a specific window by passing that key. Report
 * viewer generators are registered the same way under ReportViewerConstants keys. InitializeIoc
 * has to run before any code reads SimpleServiceLocator.Instance, because that property stays null
 * until the provider is set.
 */
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views.Main;
using Landmark.Wpf.Client.Views.Orders;
using Landmark.Wpf.Client.Views.Search;
using Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service;

namespace Landmark.Wpf.Client
{
    public class Bootstrapper
    {
        /// <summary>
        /// Uses only Register, never RegisterAsSingleton, so with Unity's default lifetime each
        /// resolve of these mappings builds a new object.
        /// </summary>
        public static void InitializeIoc()
        {
            // Must come first, because every following line goes through
            // SimpleServiceLocator.Instance, which is null before this call.
            SimpleServiceLocator.SetServiceLocatorProvider(new UnityServiceLocator());
            SimpleServiceLocator.Instance.Register<IModalDialogService, ModalDialogService>();
            SimpleServiceLocator.Instance.Register<IMessageBoxService, MessageBoxService>();
            SimpleServiceLocator.Instance.Register<IFileOpenService, FileOpenService>();
            // A keyed call pairs an implementation with a name, so many windows can share the
            // IModalWindow interface; resolving needs the same key string, for example
            // DialogConstants.LoginDialog to get a LoginDialog.
            SimpleServiceLocator.Instance.Register<IModalWindow, EditAbbreviationDialog>(DialogConstants.EditAbbreviationDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, LookupAgentDialog>(DialogConstants.LookupAgentDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, LookupAgentContactDialog>(DialogConstants.LookupAgentContactDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, LookupStreetDialog>(DialogConstants.LookupStreetDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, LookupZipDialog>(DialogConstants.LookupZipDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, LookupExemptDialog>(DialogConstants.LookupExemptDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, SelectDocTypesDialog>(DialogConstants.SelectDocTypesDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, SelectNamesDialog>(DialogConstants.SelectNamesDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, LoginDialog>(DialogConstants.LoginDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, LookupDocumentDialog>(DialogConstants.LookupDocumentDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, SelectPrinterDialog>(DialogConstants.SelectPrinterDialog);
            // OverrideDialog and OverrideView are separate keys with separate types,
            // OverrideViewDialog here and OverrideView below.
            SimpleServiceLocator.Instance.Register<IModalWindow, OverrideViewDialog>(DialogConstants.OverrideDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, SearchCopyView>(DialogConstants.SearchCopyDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, ChangePassword>(DialogConstants.ChangePassword);
            SimpleServiceLocator.Instance.Register<IModalWindow, ChangePasswordWebUser>(DialogConstants.ChangePasswordWebUser);
            SimpleServiceLocator.Instance.Register<IModalWindow, LegalGroupEntryView>(DialogConstants.EditLegalGroupEntryDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, SuspenseEntryView>(DialogConstants.SuspenseEntryDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, GLInfoView>(DialogConstants.GLInfoView);
            SimpleServiceLocator.Instance.Register<IModalWindow, OverrideView>(DialogConstants.OverrideView);
            SimpleServiceLocator.Instance.Register<IModalWindow, RaceToRecordKioskView>(DialogConstants.RaceToRecordKiosk);
            SimpleServiceLocator.Instance.Register<IModalWindow, KioskOrdersDialog>(DialogConstants.KioskOrdersDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, KioskOrderListView>(DialogConstants.KioskOrdersListDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, LookupJurisdictionDialog>(DialogConstants.LookupJurisdictionDialog);
            SimpleServiceLocator.Instance.Register<IModalWindow, RefundEntryView>(DialogConstants.RefundEntryDialog);

            // Picking a key such as ReportViewerConstants.CrystalReports picks which generator is
            // built when IReportViewerGenerator is resolved.
            SimpleServiceLocator.Instance.Register<IReportViewerGenerator, SearchGridGenerator>(ReportViewerConstants.SearchGrid);
            SimpleServiceLocator.Instance.Register<IReportViewerGenerator, CrystalReportViewerGenerator>(ReportViewerConstants.CrystalReports);
            SimpleServiceLocator.Instance.Register<IReportViewerGenerator, SRSReprtViewerGenerator>(ReportViewerConstants.SRSReports);
            SimpleServiceLocator.Instance.Register<IReportViewerGenerator, TelerikReportViewerGenerator>(ReportViewerConstants.TelerikReports);
        }
    }
}
