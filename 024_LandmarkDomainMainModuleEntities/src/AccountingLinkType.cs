namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// What to do with a linked accounting record.
    /// </summary>
    public enum AccountingLinkType
    {

        DoNothing,

        UpdateCheckNumberAndDate,

        Void,
        // names the application services use
        Comment,
        Number,
    }
}
