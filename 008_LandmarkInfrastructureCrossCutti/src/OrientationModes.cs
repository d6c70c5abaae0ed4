namespace Landmark.Infrastructure.CrossCutting.Annotate
{
    /// <summary>
    /// The page orientation read from the "Orientation" setting; each step turns the stamp a
    /// further 90 degrees.
    /// </summary>
    public enum OrientationModes { NORMAL, RIGHT_TOP, BOTTOM_RIGHT, LEFT_BOTTOM }
}
