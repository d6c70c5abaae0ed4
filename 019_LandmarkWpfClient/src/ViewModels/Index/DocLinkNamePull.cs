namespace Landmark.Wpf.Client.ViewModels.Index
{
    /// <summary>
    /// How names are pulled from a linked document.
    /// </summary>
    public enum DocLinkNamePull
    {
        /// <summary>
        /// Declared first, so the default value zero pulls no names.
        /// </summary>
        DontPullNames,
        BothNamesAndSwap,
        BothNames,
        DirectNamesAndSwap,
        DirectNames,
        ReverseNamesAndSwap,
        ReverseNames,
        None = DontPullNames,
    }
}
