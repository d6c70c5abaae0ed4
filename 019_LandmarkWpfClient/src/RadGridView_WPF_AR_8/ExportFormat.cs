namespace RadGridView_WPF_AR_8
{
    /// <summary>
    /// Formats a grid can be exported to.
    /// </summary>
    public enum ExportFormat
    {
        /// <summary>
        /// Excel is zero and so is the default format.
        /// </summary>
        Excel,
        Word,
        Pdf,
        Csv,
    }
}
