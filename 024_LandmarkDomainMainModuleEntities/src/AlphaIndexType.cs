namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Index kinds for alpha indexing.
    /// </summary>
    public enum AlphaIndexType
    {

        DEED,

        MORTGAGE,
        // name the desk client uses
        Deed = DEED,
    }
}
