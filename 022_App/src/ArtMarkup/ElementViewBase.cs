using ImageGear.Core;

namespace ArtMarkup
{
    /// <summary>
    /// Base of the views a renderer draws (PageView): the renderer, the view's bounds and the page
    /// orientation. Written for this build from its callers.
    /// </summary>
    internal abstract class ElementViewBase
    {
        protected ElementViewBase(RendererBase renderer, ImGearRectangle rectangle, ImGearOrientationModes orientation)
        {
            Renderer = renderer;
            Rectangle = rectangle;
            Orientation = orientation;
        }

        public RendererBase Renderer { get; private set; }

        public ImGearRectangle Rectangle { get; private set; }

        public ImGearOrientationModes Orientation { get; private set; }
    }
}
