namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// None is zero, so an unset field of this type reads as None.
    /// </summary>
    public enum NSFOption
    {
        None,
        AllowAndUseOrigDate,
        AllowAndUseTodaysDate,
        // names the application services use
        ReverseAll,
        InsertAll,
    }
}
