namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// UsbelmeTroDateAsNormal is zero, the default for an unset field.
    /// </summary>
    public enum RaceToRecordDateEnum
    {
        UsbelmeTroDateAsNormal, 
        UseFilingDate, 
        UseDateField20
    }
}
