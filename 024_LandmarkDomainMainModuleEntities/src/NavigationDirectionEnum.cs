/*
 * Previous, Next, or jump to ValueAt; Previous is zero, the default.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum NavigationDirectionEnum
    {
        Previous,
        Next,
        ValueAt
    }
}
