namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Image kinds. Member names are lowercase and may be matched as text.
    /// </summary>
    public enum DocumentImageType
    {

        normal,

        original,

        transferform,

        originaltransferform,
        
        originalpure,
    }
}
