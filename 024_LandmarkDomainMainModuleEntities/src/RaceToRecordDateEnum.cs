namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// UsbelmeTroDateAsNormal is zero, the default for an unset field.
    /// </summary>
    public enum RaceToRecordDateEnum
    {
        UsbelmeTroDateAsNormal, 
        UseFilingDate, 
        UseDateField20,
        // names the application services use
        FilingDocDateMilliSeconds,
        FilingDate = UseFilingDate,
        Document = UsbelmeTroDateAsNormal,
        DateField20 = UseDateField20,
        OrderCreateDateForFilingDate = UseFilingDate,
        OrderCreateDateAsDate20 = UseDateField20,
    }
}
