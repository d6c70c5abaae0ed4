namespace Landmark.Domain.MainModule.Entities
{
    public partial class Torren
    {
        /// <summary>The certificate this one was transferred to, when it was.</summary>
        public Torren TransferredTo { get; set; }

        /// <summary>Set by the desk when saving should give the certificate its number.</summary>
        public bool AssignCertNumber { get; set; }
    }
}
