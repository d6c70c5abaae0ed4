/*
 * Warning categories matching BusinessExceptionEnum member for member, value for value.
 */
namespace Landmark.Domain.MainModule.Entities.Message
{

    public enum BusinessWarningEnum
    {
        Default,
        Validation,
        Operational
    }
}
