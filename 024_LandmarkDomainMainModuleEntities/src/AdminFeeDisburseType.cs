/*
 * Ways a fee is disbursed: custom variable, flat or percentage, numbered 0 to 2.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum AdminFeeDisburseType
    {

        CustomVariable,

        Flat,

        Percentage,
    }
}
