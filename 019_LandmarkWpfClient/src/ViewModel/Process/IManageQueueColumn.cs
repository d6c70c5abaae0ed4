namespace Landmark.Wpf.Client.ViewModel.Process
{
    /// <summary>
    /// Queue column with a source.
    /// </summary>
    public interface IManageQueueColumn
    {
        /// <summary>
        /// Typed as object, so callers must cast to the type they expect.
        /// </summary>
        object Source { get; set; }
    }
}
