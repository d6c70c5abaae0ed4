namespace ArtMarkup
{
    /// <summary>
    /// Base of the page renderers (MarkRendererBase2). Written for this build from its callers: the
    /// renderers declare all their drawing members themselves.
    /// </summary>
    internal abstract class RendererBase
    {
    }
}
