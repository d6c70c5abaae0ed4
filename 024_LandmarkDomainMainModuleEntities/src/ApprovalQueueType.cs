namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Items that can wait in an approval queue.
    /// </summary>
    public enum ApprovalQueueType
    {

        Refund,

        TransferBond,

        CondoDeposit,
        // names the application services use
        CheckRequest,
        Count,
    }
}
