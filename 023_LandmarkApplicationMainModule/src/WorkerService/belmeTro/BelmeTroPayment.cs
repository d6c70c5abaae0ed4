namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    /// <summary>An agent's eRecording payment type (Agent.BelmeTroPaymentType): 0 ACH, 1 escrow, 2 web.</summary>
    public enum BelmeTroPayment
    {
        ACH = 0,
        BelmeTro = 1,
        WEB = 2
    }
}
