namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// What a Torrens certificate carries besides its stored fields.
    /// </summary>
    public partial class Torren
    {
        /// <summary>Asks the save to give the certificate the next certificate number.</summary>
        public bool AssignCertNumber { get; set; }

        /// <summary>The certificate this one was transferred to, when loaded.</summary>
        public Torren TransferredTo { get; set; }
    }
}
