// Stand-in for the ImageGear toolkit's display API (namespace ImageGear.Display): the scale-settings
// types a view's render settings hold and the scrollable-view interface. Only the members the toolkit
// parts call.
using ImageGear.Core;

namespace ImageGear.Display
{
    /// <summary>A view that scrolls a page; ClientRectangle is its visible area in device pixels.</summary>
    public interface IImGearScrollableView
    {
        ImGearRectangle ClientRectangle { get; }
    }

    public abstract class ImGearDisplayScaleSettings
    {
    }

    public class ImGearNativeDisplayScaleSettings : ImGearDisplayScaleSettings
    {
    }
}
