namespace ArtMarkup
{
    /// <summary>
    /// Base of the thumbnail sources (DefaultThumbnailSource, which adds nothing). Written for this
    /// build from its callers.
    /// </summary>
    internal class ThumbnailSource
    {
    }
}
