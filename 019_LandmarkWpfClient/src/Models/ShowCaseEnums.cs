namespace Landmark.Wpf.Client.Models
{
    /// <summary>
    /// Name matching used by case searches.
    /// </summary>
    public enum ShowCaseSearchType
    {
        /// <summary>
        /// Exact is declared first and so is the default value, zero.
        /// </summary>
        Exact,
        Soundex,
        StartWith,
    }

    /// <summary>
    /// Security classes of a case.
    /// </summary>
    public enum ShowCaseSecurity
    {
        Sealed,
        NonPublic,
        Expunged,
        Juvenile,
        Adoption,
        Abortion,
        JimmyRyce,
    }
}
