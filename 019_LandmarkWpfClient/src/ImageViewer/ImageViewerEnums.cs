namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Direction in which a page is moved.
    /// </summary>
    public enum MoveDirection
    {
        /// <summary>
        /// Order may matter: the values are numbered from zero in declaration order, so inserting a
        /// member shifts every later value.
        /// </summary>
        TowardBack,
        TowardFront,
        None,
    }

    /// <summary>
    /// Action taken with selected images.
    /// </summary>
    public enum SelectImageAction
    {
        Append,
        Replace,
        ReplaceAll,
        Insert,
        Cancel,
        Load,
        MultiScan,
    }

    /// <summary>
    /// Kind of image shown in the viewer.
    /// </summary>
    public enum ViewerImageType
    {
        /// <summary>
        /// Lowercase member names are the text that ToString and Enum.Parse produce, so renaming
        /// them changes any stored or compared name.
        /// </summary>
        normal,
        original,
        transferform,
        originaltransferform,
        originalpure,
    }
}
