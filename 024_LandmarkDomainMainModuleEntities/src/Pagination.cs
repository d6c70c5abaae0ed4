namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// SinglePage is zero, the default for an unset field.
    /// </summary>
    public enum Pagination
    {
        SinglePage,
        MultiPage,
        // names the application services use
        Section,
    }
}
