/*
 * Nine stamp positions on a three-by-three page grid, numbered 0 to 8 row by row from TopLeft; the
 * client names reuse those numbers, so either spelling parses to the same position.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum DefaultStampLocation
    {

        TopLeft,

        TopCenter,

        TopRight,

        CenterLeft,

        CenterCenter,

        CenterRight,

        BottomLeft,

        BottomCenter,

        BottomRight,
        // names the client uses
        UpperLeft = TopLeft,
        UpperMiddle = TopCenter,
        UpperRight = TopRight,
        MiddleLeft = CenterLeft,
        MiddleMiddle = CenterCenter,
        MiddleRight = CenterRight,
        BottomMiddle = BottomCenter,
    }
}
