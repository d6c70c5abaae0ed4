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
        // the client's names: ToPost/ToUnPost list, Post/UnPost act
        ToPost = GetHeldReceipts,
        ToUnPost = GetReleasedReceipts,
        Post = PostGL,
        UnPost = UnPostGL,
    }
}
