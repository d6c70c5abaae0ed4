namespace Landmark.Wpf.Client.Models
{
    /// <summary>
    /// View model that can refresh its report.
    /// </summary>
    public interface IReportViewModel
    {
        /// <summary>
        /// Rebuilds the report shown by the view model.
        /// </summary>
        void RefreshReport();
    }
}
