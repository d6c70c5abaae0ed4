namespace Landmark.Domain.MainModule.Entities.Business
{
    /// <summary>
    /// A grantor or grantee name as keyed on the index screen.
    /// </summary>
    public partial class IndexNameField
    {
        public long Id { get; set; }
        public int? NameSequence { get; set; }
        public string FullName { get; set; }

        /// <summary>Added during this keying, not yet stored.</summary>
        public bool NewlyCreated { get; set; }
    }
}
