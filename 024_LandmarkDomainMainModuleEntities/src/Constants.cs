namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Named values of entity columns.
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// DocumentName.NameType: grantors are 0 and grantees 1 (the NameTypes DIRECT and REVERSE).
        /// </summary>
        public enum NameType
        {
            Grantor = NameTypes.DIRECT,
            Grantee = NameTypes.REVERSE
        }
    }
}
