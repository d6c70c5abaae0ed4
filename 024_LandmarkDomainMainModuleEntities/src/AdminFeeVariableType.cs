/*
 * Kinds of custom fee variable value: numeric as 0 and date as 1.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum AdminFeeVariableType
    {

        Numeric,

        Date,
    }
}
