/*
 * NONE is 0, then fund, penalty and interest for CIP1 as 1 to 3 and for CIP2 as 4 to 6.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum GLMapEnum
    {

        NONE,

        CIP1Fund,

        CIP1Penalty,

        CIP1Interest,

        CIP2Fund,

        CIP2Penalty,

        CIP2Interest,
    }
}
