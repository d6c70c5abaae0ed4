namespace Landmark.Wpf.Client.ViewModels
{
    /// <summary>
    /// Whether documents are to be recorded.
    /// </summary>
    public enum RacbelmeTroDocs
    {
        /// <summary>
        /// Unknown is zero, so it is the default before a choice is made.
        /// </summary>
        Unknown,
        Record,
        NotRecord,
    }

    /// <summary>
    /// Return options shown in quality control.
    /// </summary>
    public enum ShowReturnQC
    {
        None,
        Return,
        Both,
    }
}
