namespace Landmark.Wpf.Client.Views.Reports
{
    /// <summary>
    /// What the search-reports window hands the order screen ("searchreport") when it starts a transaction from a
    /// report: the report as PDF, whether to add it to an existing transaction, and the report's code.
    /// </summary>
    public class SearchReport
    {
        public byte[] Report { get; set; }

        public bool Existing { get; set; }

        public string ProgramControl { get; set; }
    }
}
