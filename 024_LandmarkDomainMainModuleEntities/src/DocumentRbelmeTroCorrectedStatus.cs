namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Whether a document is a re-record or a correction.
    /// </summary>
    public enum DocumentRbelmeTroCorrectedStatus
    {

        Normal,

        RbelmeTro,

        Correction,
        Correcting,
        RbelmeTroed = RbelmeTro,
        Corrected = Correction,
        // names the desk client's search screens use
        IsRbelmeTro = RbelmeTro,
    }
}
