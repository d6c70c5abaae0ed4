/*
 * Adds no behavior to ThumbnailSource; its constructor only calls the base constructor.
 */
using ImageGear.Core;

namespace ArtMarkup
{
    internal class DefaultThumbnailSource : ThumbnailSource
    {
        public DefaultThumbnailSource() : base()
        {
        }
    }
}
