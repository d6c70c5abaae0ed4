/*
 * Holds the string keys under which Bootstrapper registers each modal window as IModalWindow. Code
 * that resolves a window passes the same field, so the value at registration and at lookup has to
 * match. Each value is spelled the same as its field name.
 */
namespace Landmark.Wpf.Client
{
    /// <summary>
    /// The fields are static and not readonly, so they are read at the moment of use rather than
    /// fixed when the class loads. A new window needs a key here and a matching keyed registration
    /// in Bootstrapper before it can be resolved.
    /// </summary>
    public class DialogConstants
    {
        public static string EditAbbreviationDialog = "EditAbbreviationDialog";
        public static string LookupAgentDialog = "LookupAgentDialog";
        public static string LookupAgentContactDialog = "LookupAgentContactDialog";
        public static string LookupStreetDialog = "LookupStreetDialog";
        public static string LookupZipDialog = "LookupZipDialog";
        public static string SelectDocTypesDialog = "SelectDocTypesDialog";
        public static string LoginDialog = "LoginDialog";
        public static string LookupDocumentDialog = "LookupDocumentDialog";
        public static string SelectPrinterDialog = "SelectPrinterDialog";
        public static string OverrideDialog = "OverrideDialog";
        public static string SearchCopyDialog = "SearchCopyDialog";
        public static string ChangePassword = "ChangePassword";
        public static string ChangePasswordWebUser = "ChangePasswordWebUser";
        public static string EditLegalGroupEntryDialog = "EditLegalGroupEntryDialog";
        public static string SuspenseEntryDialog = "SuspenseEntryDialog";
        public static string GLInfoView = "GLInfoView";
        public static string OverrideView = "OverrideView";
        public static string RaceToRecordKiosk = "RaceToRecordKiosk";
        public static string KioskOrdersDialog = "KioskOrdersDialog";
        public static string KioskOrdersListDialog = "KioskOrdersListDialog";
        public static string LookupExemptDialog = "LookupExemptDialog";
        public static string LookupJurisdictionDialog = "LookupJurisdictionDialog";
        public static string RefundEntryDialog = "RefundEntryDialog";
        public static string SelectNamesDialog = "SelectNamesDialog";
    }
}
