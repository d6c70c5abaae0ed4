namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentType
    {
        /// <summary>A deed: the type that takes a transfer form (the transfer-tax return).</summary>
        public bool IsDeed()
        {
            return AllowTransferForm.GetValueOrDefault();
        }
    }
}
