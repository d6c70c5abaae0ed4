// Stand-in for the ImageGear toolkit's display API (namespace ImageGear.Display): the scale-settings
// types a view's render settings hold. Only the members the toolkit parts call.
namespace ImageGear.Display
{
    public abstract class ImGearDisplayScaleSettings
    {
    }

    public class ImGearNativeDisplayScaleSettings : ImGearDisplayScaleSettings
    {
    }
}
