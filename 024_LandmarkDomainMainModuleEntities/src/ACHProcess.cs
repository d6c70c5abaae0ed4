namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Steps of ACH receipt and GL processing.
    /// </summary>
    public enum ACHProcess
    {

        GetHeldReceipts,

        GetReleasedReceipts,

        PostGL,

        UnPostGL,
        // names the application services use
        UnpostFromGL = UnPostGL,
        PostToGL = PostGL,
        GetUnpostedReceipts = GetReleasedReceipts,
        GetOnHoldReceipts = GetHeldReceipts,
    }
}
