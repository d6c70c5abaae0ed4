/*
 * TowardBack is zero and None is 2, so unset values read TowardBack.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum MoveDirection
    {
        TowardBack,
        TowardFront,
        None
    }
}
