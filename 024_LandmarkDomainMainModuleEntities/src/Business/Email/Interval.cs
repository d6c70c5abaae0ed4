/*
 * Day, Month or Year unit; Day is zero, so unset values read Day.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Email
{

    public enum Interval
    {
        Day,
        Month,
        Year
    }
}
