namespace Landmark.Domain.MainModule.Entities
{
    public partial class User
    {
        /// <summary>"LAST, FIRST" in upper case, as the redaction log names the user.</summary>
        public string LastCommaFirstUpper => string.Format("{0}, {1}", LastName.NullSafeTrim(), FirstName.NullSafeTrim()).ToUpperInvariant();
    }
}
