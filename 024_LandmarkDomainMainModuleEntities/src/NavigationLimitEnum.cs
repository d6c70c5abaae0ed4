/*
 * Floor or Ceiling bound; Floor is zero, so unset values read Floor.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum NavigationLimitEnum
    {
        Floor,
        Ceiling
    }
}
