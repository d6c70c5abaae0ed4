/*
 * Holds the string keys that name each report viewer kind; the fields are static and settable, not
 * const.
 */
namespace Landmark.Wpf.Client
{
    public class ReportViewerConstants
    {
        public ReportViewerConstants()
        {
        }

        public static string SearchGrid = "Search";
        public static string CrystalReports = "Crystal";
        public static string SRSReports = "SSRS";
        public static string TelerikReports = "Telerik";
    }
}
