/*
 * Low is -1, so Normal, at zero, is the unset default.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum belmeTroPriority
    {
        Low = -1,
        Normal = 0,
        High = 1,
        Critical = 2
    }
}
