/*
 * Hold states numbered 0 to 2: none, held and released.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum ACHHoldType
    {

        None,

        Held,

        Released,
    }
}
